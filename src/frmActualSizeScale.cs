using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public class frmActualSizeScale : CustomForm
    {
        public static bool IsVisible = false;
        public frmActualSizeScale(Point p1, Point p2, bool isMain) { }
        public static string GetScaleModePosition(bool isMain, int x, int y) { return ""; }
        public static void MeasureDistance(bool isMain, Point p1, Point p2) { }
    }
}
