using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// One recent photo in the opened-photos window: the picture above its file name.
    /// </summary>
    public class ucPicThumbnail : UserControl
    {
        public PictureBox picbox = new PictureBox();
        public TextBox txtInfo = new TextBox();
        public ToolTip toolTip1 = new ToolTip();

        public ucPicThumbnail()
        {
            this.txtInfo.Dock = DockStyle.Bottom;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.TabStop = false;
            this.txtInfo.BorderStyle = BorderStyle.None;
            this.txtInfo.TextAlign = HorizontalAlignment.Center;
            this.picbox.Dock = DockStyle.Fill;
            this.Controls.Add(this.picbox);
            this.Controls.Add(this.txtInfo);
            this.Size = new Size(120, 110);
            this.Margin = new Padding(4);
        }
    }
}
