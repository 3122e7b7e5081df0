using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public static class ImagesViewHelper { public static void GeneratePreviewItems() { } }
}
