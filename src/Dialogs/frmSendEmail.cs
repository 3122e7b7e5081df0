using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide.Dialogs
{
    public class frmSendEmail : CustomForm { public frmSendEmail(StringArrayList files, string message) { } }
}
