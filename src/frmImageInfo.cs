using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public class frmImageInfo : CustomForm
    {
        public string Comments;
        public frmImageInfo(string filepath, string comments, MoleImage mi, ImageArgs imgargs) { Comments = comments; }
    }
}
