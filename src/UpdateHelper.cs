using System;
using System.IO;
using System.Net;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The weekly check for a new version at the vendor's version address.
    /// </summary>
    public static class UpdateHelper
    {
        /// <summary>
        /// When the last check is a week old or more, reads the newest version number from
        /// Settings.VersionURL and tells the user when it is higher than Module.Ver. A server that
        /// can't be reached is passed over quietly and asked again at the next start.
        /// </summary>
        public static CheckVersionResult InitializeCheckVersionWeek()
        {
            CheckVersionResult result = new CheckVersionResult();
            Properties.Settings settings = Properties.Settings.Default;
            if (DateTime.Now < settings.LastCheckVersion.AddDays(7))
            {
                result.OutputMessage = "Last checked on " + settings.LastCheckVersion.ToString();
                return result;
            }

            string newest;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(settings.VersionURL);
                request.Timeout = 5000;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    newest = reader.ReadToEnd().Trim();
                }
                result.NewVersionReleased = int.Parse(newest) > int.Parse(Module.Ver);
                settings.LastCheckVersion = DateTime.Now;
                settings.Save();
            }
            catch (Exception ex)
            {
                result.OutputMessage = ex.Message;
                return result;
            }

            if (result.NewVersionReleased)
            {
                result.OutputMessage = "A new version of " + Module.ApplicationTitle + " is available: version " + newest + ".";
                Module.ShowMessage(result.OutputMessage);
            }
            else
            {
                result.OutputMessage = "You have the newest version.";
            }
            return result;
        }
    }
}
