using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public static class TranslateHelper { public static string Translate(string text) { return text; } }
}
