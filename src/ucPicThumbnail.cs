using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public class ucPicThumbnail : UserControl
    {
        public PictureBox picbox = new PictureBox();
        public TextBox txtInfo = new TextBox();
        public ToolTip toolTip1 = new ToolTip();
    }
}
