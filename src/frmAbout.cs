using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public class frmAbout : CustomForm { public static string LDT = ""; }
}
