using System.Configuration;

namespace IxveZo.PhotoSideBySide.Properties
{
    /// <summary>
    /// The user's settings, kept by the .NET settings provider in the user's profile.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono's provider saves a setting that was read but not set in this run as an empty value,
        /// so each one is set to what it holds before the save.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsPropertyValue value in this.PropertyValues) value.PropertyValue = value.PropertyValue;
            base.Save();
        }

        [UserScopedSetting, DefaultSettingValue("1")]
        public int ZoomSliderMin { get { return (int)this["ZoomSliderMin"]; } set { this["ZoomSliderMin"] = value; } }

        [UserScopedSetting, DefaultSettingValue("3200")]
        public int ZoomSliderMax { get { return (int)this["ZoomSliderMax"]; } set { this["ZoomSliderMax"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool CheckWeek { get { return (bool)this["CheckWeek"]; } set { this["CheckWeek"] = value; } }

        [UserScopedSetting, DefaultSettingValue("False")]
        public bool Maximized { get { return (bool)this["Maximized"]; } set { this["Maximized"] = value; } }

        [UserScopedSetting, DefaultSettingValue("-1")]
        public int Left { get { return (int)this["Left"]; } set { this["Left"] = value; } }

        [UserScopedSetting, DefaultSettingValue("-1")]
        public int Top { get { return (int)this["Top"]; } set { this["Top"] = value; } }

        [UserScopedSetting, DefaultSettingValue("-1")]
        public int Width { get { return (int)this["Width"]; } set { this["Width"] = value; } }

        [UserScopedSetting, DefaultSettingValue("0")]
        public int Height { get { return (int)this["Height"]; } set { this["Height"] = value; } }

        [UserScopedSetting, DefaultSettingValue("en-US")]
        public string Language { get { return (string)this["Language"]; } set { this["Language"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastFolderMain { get { return (string)this["LastFolderMain"]; } set { this["LastFolderMain"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string LastFolderCompare { get { return (string)this["LastFolderCompare"]; } set { this["LastFolderCompare"] = value; } }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool MsgActualSizeScale { get { return (bool)this["MsgActualSizeScale"]; } set { this["MsgActualSizeScale"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentImages { get { return (string)this["RecentImages"]; } set { this["RecentImages"] = value; } }

        [UserScopedSetting, DefaultSettingValue("20")]
        public int MaxRecentImages { get { return (int)this["MaxRecentImages"]; } set { this["MaxRecentImages"] = value; } }

        [UserScopedSetting, DefaultSettingValue("https://vendor-apps.example/photo-side-by-side/version.txt")]
        public string VersionURL { get { return (string)this["VersionURL"]; } set { this["VersionURL"] = value; } }

        [UserScopedSetting, DefaultSettingValue("2000-01-01")]
        public System.DateTime LastCheckVersion { get { return (System.DateTime)this["LastCheckVersion"]; } set { this["LastCheckVersion"] = value; } }
    }
}
