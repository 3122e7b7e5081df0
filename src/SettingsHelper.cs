/*
 * Keeps a few user preferences as child elements of the Settings root in settings.xml, beside the
 * database in the common application-data folder. Initialize must run before any setter: getters
 * fall back to their defaults while nothing is loaded, but SetSetting needs the loaded document.
 * Each set writes the file at once.
 */
using System;
using System.IO;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Where the database and settings.xml live, and the settings kept in settings.xml.
    /// </summary>
    public static class SettingsHelper
    {
        public static string DBDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Module.ApplicationName);

        public static string DBFilepath = Path.Combine(DBDirectory, "Photo Side-by-Side.mdb");

        private static XmlHelper xml = null;

        /// <summary>
        /// Loads DBDirectory\settings.xml.
        /// </summary>
        public static void Initialize()
        {
            XmlHelper helper = new XmlHelper();
            helper.FilePath = Path.Combine(DBDirectory, "settings.xml");
            helper.Load();
            // Assigned only after Load returns, so a failed load leaves getters on their defaults.
            xml = helper;
        }

        public static string PersonalDetails
        {
            get { return GetSetting("PersonalDetails", ""); }
            set { SetSetting("PersonalDetails", value); }
        }

        public static bool ShowMessageOnZoomInZoomOut
        {
            // Only the exact text "true" reads as true; a missing element gives the default, any
            // other text false.
            get { return GetSetting("ShowMessageOnZoomInZoomOut", "true") == "true"; }
            set { SetSetting("ShowMessageOnZoomInZoomOut", value ? "true" : "false"); }
        }

        public static bool ShowMessageOnCrop
        {
            get { return GetSetting("ShowMessageOnCrop", "true") == "true"; }
            set { SetSetting("ShowMessageOnCrop", value ? "true" : "false"); }
        }

        private static string GetSetting(string name, string defaultValue)
        {
            if (xml == null || xml.doc.SelectSingleNode("Settings/" + name) == null) return defaultValue;
            return xml.GetElementText("Settings/" + name);
        }

        private static void SetSetting(string name, string value)
        {
            // A setting never saved before is added under the root; later sets change its text.
            if (xml.doc.SelectSingleNode("Settings/" + name) == null)
                xml.AddChildToElement(xml.doc.DocumentElement, name, value);
            else
                xml.SetElementText("Settings/" + name, value);
            xml.Save();
        }
    }
}
