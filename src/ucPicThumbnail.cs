/*
 * A 120 x 110 tile that shows a picture filling the area above a 20-pixel caption, which cuts long
 * text short with an ellipsis.
 */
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
        public Label txtInfo = new Label();
        public ToolTip toolTip1 = new ToolTip();

        public ucPicThumbnail()
        {
            this.txtInfo.Dock = DockStyle.Bottom;
            this.txtInfo.Height = 20;
            this.txtInfo.AutoEllipsis = true;
            this.txtInfo.TextAlign = ContentAlignment.MiddleCenter;
            this.picbox.Dock = DockStyle.Fill;
            // Add order matters: WinForms docks the last-added control first, so the label takes
            // the bottom strip and the picture fills what is left. Reversed, the picture would
            // cover the label.
            this.Controls.Add(this.picbox);
            this.Controls.Add(this.txtInfo);
            this.Size = new Size(120, 110);
            this.Margin = new Padding(4);
        }
    }
}
