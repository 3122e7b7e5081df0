using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public class frmPurchase : CustomForm
    {
        public static bool RenMove = true;
        public frmPurchase(DisplayMessageType1 type, string from, string to) { }
    }
}
