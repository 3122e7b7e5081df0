using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Translates UI texts into the current UI language from the file &lt;culture&gt;.lng next to the exe
    /// (the application's base folder):
    /// one "text TAB translation" a line, a line break inside a text written as \n.
    /// </summary>
    public static class TranslateHelper
    {
        private static string loadedCulture = null;
        private static Dictionary<string, string> translations = new Dictionary<string, string>();

        /// <summary>
        /// The translation of the text, or the text itself when the language file has no entry for it.
        /// </summary>
        public static string Translate(string text)
        {
            string culture = Thread.CurrentThread.CurrentUICulture.Name;
            if (culture != loadedCulture)
            {
                translations = Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, culture + ".lng"));
                loadedCulture = culture;
            }
            string translation;
            return translations.TryGetValue(text, out translation) ? translation : text;
        }

        private static Dictionary<string, string> Load(string filepath)
        {
            Dictionary<string, string> table = new Dictionary<string, string>();
            if (!File.Exists(filepath)) return table;
            foreach (string line in File.ReadAllLines(filepath, Encoding.UTF8))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0)
                    table[line.Substring(0, tab).Replace("\\n", "\n")] = line.Substring(tab + 1).Replace("\\n", "\n");
            }
            return table;
        }
    }
}
