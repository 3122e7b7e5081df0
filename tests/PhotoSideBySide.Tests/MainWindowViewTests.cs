/*
 * Opens the main window without photos and checks the layout loaded from its resources: menu
 * texts, where the two photo panes sit against the menu and the controls strip, and some control
 * captions. Items walks every menu item at any depth so that empty texts can be found.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// The main window's .resx view: menus, the two photo panes and the controls strip.
    /// </summary>
    public class MainWindowViewTests
    {
        [Fact]
        public void MenusPanesAndButtonsArePlacedAndLabelled()
        {
            frmImage form = TestSupport.OpenMainWindow();
            try
            {
                MenuStrip menu = (MenuStrip)form.Controls["msImage"];
                Assert.Equal(new[] { "File", "First Photo", "Second Photo", "View", "Tools" },
                    menu.Items.Cast<ToolStripItem>().Take(5).Select(i => i.Text));
                Assert.DoesNotContain(Items(menu.Items), i => string.IsNullOrEmpty(i.Text));

                // Both panes sit side by side between the menu and the controls strip, each control inside its pane.
                Control main = form.Controls["plMain"], compare = form.Controls["plCompare"], strip = form.Controls["plMainControls"];
                // The compare pane starts at half the client width, so the panes split the window
                // between them.
                Assert.Equal(form.ClientSize.Width / 2, compare.Left);
                foreach (Control pane in new[] { main, compare })
                {
                    Assert.True(pane.Top >= menu.Bottom && pane.Bottom == strip.Top);
                    // plMain holds 11 controls and plCompare 12; each must lie wholly inside its
                    // pane's client area and be wider than zero.
                    Assert.Equal(pane == main ? 11 : 12, pane.Controls.Count);
                    Assert.All(pane.Controls.Cast<Control>(), c => Assert.True(pane.ClientRectangle.Contains(c.Bounds) && c.Width > 0, c.Name));
                }
                Assert.Equal("Zoom Both", compare.Controls["chkBoth"].Text);
                Assert.Equal("Compare", strip.Controls["groupBox4"].Controls["btnCompare"].Text);
                Assert.DoesNotContain(form.Controls["grpCompareMove"].Controls.Cast<Control>(), b => b.Text == "");
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Yields each menu item before its own drop-down items, at any depth; separators and other
        /// non-menu items are skipped by OfType.
        /// </summary>
        private static IEnumerable<ToolStripMenuItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem sub in Items(item.DropDownItems)) yield return sub;
            }
        }
    }
}
