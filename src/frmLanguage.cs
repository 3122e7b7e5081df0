using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Threading;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The languages of the Language menu, and the choice of UI culture. Nothing shows a language
    /// window, so this is not a form.
    /// </summary>
    public static class frmLanguage
    {
        public static List<string> LangCodes = new List<string> { "en-US", "de-DE", "el-GR" };
        public static List<string> LangDesc = new List<string> { "English", "Deutsch", "Ελληνικά" };
        public static List<Image> LangImg = new List<Image> { BlankFlag(), BlankFlag(), BlankFlag() };

        /// <summary>
        /// Makes Properties.Settings.Default.Language the UI culture; true when that changed it.
        /// </summary>
        public static bool SetLanguage()
        {
            string code = Properties.Settings.Default.Language;
            if (Thread.CurrentThread.CurrentUICulture.Name == code) return false;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(code);
            return true;
        }

        // A white 16x11 flag with a grey border, until real flags ship.
        private static Image BlankFlag()
        {
            Bitmap bmp = new Bitmap(16, 11);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.DrawRectangle(Pens.Gray, 0, 0, 15, 10);
            }
            return bmp;
        }
    }
}
