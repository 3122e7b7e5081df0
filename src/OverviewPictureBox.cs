using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public class OverviewPictureBox : PictureBox
    {
        public bool MouseIsAbove;
        public ImageArgs ImageArgs;
        public void LoadImageArgs(ImageArgs imgargs) { throw new NotImplementedException(); }
    }
}
