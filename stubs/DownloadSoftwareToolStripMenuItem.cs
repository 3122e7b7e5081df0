// Stand-in for the vendor's download menu item library, which no package registry serves: a plain menu item.
using System.Windows.Forms;

namespace com.softpcapps.download_software
{
    public class DownloadSoftwareToolStripMenuItem : ToolStripMenuItem
    {
    }
}
