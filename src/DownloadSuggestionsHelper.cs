using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Fills the Download menu with the vendor's suggested programs, read from suggestions.txt
    /// next to the exe: one "name&lt;TAB&gt;address" a line.
    /// </summary>
    public class DownloadSuggestionsHelper
    {
        public void SetupDownloadMenuItems(ToolStripMenuItem menu)
        {
            string filepath = Path.Combine(Application.StartupPath, "suggestions.txt");
            if (!File.Exists(filepath)) return;

            foreach (string line in File.ReadAllLines(filepath))
            {
                string[] parts = line.Split('\t');
                if (parts.Length < 2) continue;
                ToolStripMenuItem item = new ToolStripMenuItem(parts[0]);
                item.Tag = parts[1];
                item.ToolTipText = parts[1];
                item.Click += new EventHandler(this.item_Click);
                menu.DropDownItems.Add(item);
            }
        }

        private void item_Click(object sender, EventArgs e)
        {
            Process.Start(((ToolStripMenuItem)sender).Tag.ToString());
        }
    }
}
