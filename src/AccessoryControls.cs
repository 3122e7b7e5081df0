using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;

namespace IxveZo.PhotoSideBySide
{
  /// <summary>
  /// Context menu item that
  /// reflects the click of mapped MainMenu item
  /// </summary>
  public class CustomContextMenuItem: ToolStripMenuItem
  {
    /// <summary>
    /// Mapped MainMenu item
    /// Context Item will call PerformClick on this item when it is clicked
    /// </summary>
    public ToolStripMenuItem MainMenuToolStripMenuItem;

    /// <summary>
    /// Context Item Clicked
    /// Call the PerformClick method of the mapped MainMenu item if it exists
    /// </summary>
    /// <param name="e"></param>
    protected override void OnClick(EventArgs e)
    {
      // base.OnClick is not called, so only the mapped item's click handlers run.
      if (MainMenuToolStripMenuItem != null)
        MainMenuToolStripMenuItem.PerformClick();
    }
  }

  /// <summary>
  /// Main menu item that passes its Enabled state
  /// on to the mapped context menu item
  /// </summary>
  public class CustomMainMenuItem: ToolStripMenuItem
  {
    public ToolStripMenuItem ContextMenuToolStripMenuItem;

    protected override void OnEnabledChanged(EventArgs e)
    {
      base.OnEnabledChanged(e);
      // Enabled is copied one way only; a null mapping is skipped.
      if (ContextMenuToolStripMenuItem != null)
        ContextMenuToolStripMenuItem.Enabled = Enabled;
    }
  }
}
