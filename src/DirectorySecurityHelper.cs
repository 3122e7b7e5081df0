using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Summary description for DirectorySecurityHelper.
    /// </summary>
    class DirectorySecurityHelper
    {
        /// <summary>
        /// Modifies the security options for the Application Data dir for Derm Expert
        /// </summary>
        public static void AddLocalApplicationDataSecurity()
        {
            // The folder must exist, or GetAccessControl throws.
            string direc = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Derm Expert.Data";
            DirectoryInfo dInfo = new DirectoryInfo(direc);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();

            SecurityIdentifier everyoneIdentity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            // AddAccessRule merges with the existing rules, so Everyone gains full control
            // alongside the current entries.
            dSecurity.AddAccessRule(new FileSystemAccessRule(everyoneIdentity, FileSystemRights.FullControl, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
        }
    }
}
