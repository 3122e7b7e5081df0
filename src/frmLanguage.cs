using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public class frmLanguage : CustomForm
    {
        public static List<string> LangCodes = new List<string> { "en-US", "de-DE", "el-GR" };
        public static List<string> LangDesc = new List<string> { "English", "Deutsch", "Ελληνικά" };
        public static List<Image> LangImg = new List<Image> { null, null, null };
        public static bool SetLanguage() { return false; }
    }
}
