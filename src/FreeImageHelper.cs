using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public static class FreeImageHelper
    {
        public static Bitmap LoadImage(string filepath) { throw new NotImplementedException(); }
    }
}
