using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public class NiceLine : UserControl
    {
        public NiceLine() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public string Caption { get; set; }
    }
}
