/*
 * Decrypts a record kept in a text file under the common application data folder, checks it
 * against values built from the system volume serial number, and decides which forms to run.
 * InitApp prepares the file first: it creates the folder, moves an older copy in or seeds it from
 * ddb.dat, and grants Everyone full control. DisplayContextMenu decrypts the record, encrypts
 * field 0 with the serial, unwraps field 1 by repeated decryption, and runs frmImage when
 * Levenshtein.iLD finds no difference between the two results. Otherwise it may call
 * HideContextMenu, which shows a frmPurchase dialog using dates from the record or the current
 * time.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using IxveZo;
using System.Data;
using System.Threading;
using System.Net.Mail;
using System.Net.Security;
using System.Security.Principal;
using System.Security.AccessControl;

namespace IxveZo.PhotoSideBySide
{
    class ContextMenuHelper
    {
        /// <summary>
        /// Only vsnum, the volume serial number, is read after this call; the name, length, flag
        /// and file-system outputs are not used.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern Int64 GetVolumeInformation(String PathName, StringBuilder VolumeNameBuffer, UInt32 VolumeNameSize,
                                                         ref UInt32 VolumeSerialNumber, ref UInt32 MaximumComponentLength,
                                                         ref UInt32 FileSystemFlags, StringBuilder FileSystemNameBuffer,
                                                         UInt32 FileSystemNameSize);
        /// <summary>
        /// The steps run in a fixed order: make sure the record file exists, decrypt it, split it,
        /// encrypt field 0 with the volume serial, unwrap field 1, then compare the two. Any
        /// exception inside, including a missing field, is replaced by one tagged L3, so the inner
        /// error IDs never reach callers.
        /// </summary>
        public static void DisplayContextMenu()
        {
            try
            {
                string str = "";
                // The path is CommonApplicationData\ApplicationName plus the translated string
                // with its first character and extension removed and .txt added. InitApp and
                // HideContextMenu build the same path.
                string fileconf = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Module.ApplicationName), System.IO.Path.GetFileNameWithoutExtension(TranslateHelper.Translate("Προβολή Εικόνων").Substring(1)) + ".txt");
                string path = fileconf;

                string test = null;
                try
                {
                    test = System.IO.File.ReadAllText(path);
                }
                catch { }
                // A null test means the read failed for any reason, so ddb.dat is copied in from
                // the startup folder. If the file exists but could not be read, File.Copy throws
                // because it does not overwrite.
                if (test == null)
                {
                    System.IO.File.Copy(Application.StartupPath + "\\ddb.dat", path);
                }

                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fileconf))
                    {
                        str = sr.ReadToEnd();
                    }
                }
                catch (Exception) { throw new Exception(TranslateHelper.Translate("MessageTitle") + " Error ID:A1"); }

                //Get Serial Number
                string Serial = TranslateHelper.Translate("Προβολή Εικόνας 1");

                uint vsnumadd = 0;
                uint vsnumadd2 = 0;
                StringBuilder cvnbuff = new StringBuilder(256);
                UInt32 vsnum = 0;
                StringBuilder cvsnbuff = new StringBuilder(256);

                try
                {
                    // The return value is not checked, so if the call fails, vsnum stays 0 and
                    // serial1 becomes "0".
                    GetVolumeInformation(Serial, cvnbuff, (UInt32)cvnbuff.Capacity, ref vsnum, ref vsnumadd, ref vsnumadd2, cvsnbuff, (UInt32)cvsnbuff.Capacity);
                }
                catch
                {
                    throw new Exception(TranslateHelper.Translate("MessageTitle") + " Error ID:3");
                }

                //Decode string
                try
                {
                    byte[] btencode = Convert.FromBase64String(str);
                    str = Encoding.ASCII.GetString(btencode);

                    Byte[] originalBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Φίλτρο Εικόνας"));
                    Byte[] encodedBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Αλλαγή Φίλτρου Εικόνας"));
                    byte[] input = btencode;
                    Byte[] result = new Byte[0];
                    using (TripleDES tdes = TripleDES.Create())
                    {
                        // TripleDES needs an 8-byte IV and a 16- or 24-byte key, so the translated
                        // strings must have those ASCII lengths or the setters throw, which
                        // becomes Error ID:5.
                        tdes.IV = encodedBytes;
                        tdes.Key = originalBytes;
                        tdes.Mode = System.Security.Cryptography.CipherMode.CBC;
                        // With zero padding, the decrypted text keeps trailing NUL characters up
                        // to the 8-byte block boundary.
                        tdes.Padding = System.Security.Cryptography.PaddingMode.Zeros;

                        result = tdes.CreateDecryptor().TransformFinalBlock(input, 0, input.Length);
                        str = System.Text.Encoding.ASCII.GetString(result);
                    }

                }
                catch { throw new Exception(TranslateHelper.Translate("MessageTitle") + " Error ID:5"); }


                //Parse fields from string
                string[] strarrsplit = str.Split(new string[] { TranslateHelper.Translate("Καθορισμός Ονόματος") }, StringSplitOptions.None);
                string enc = "";
                // Fields 0, 1 and 4 must exist or the indexing throws. The record WriteTest
                // produces splits into 6 fields, and the first one is empty.
                string dtFrom = strarrsplit[0];
                frmAbout.LDT = dtFrom;
                enc = strarrsplit[1];
                string dtTo = strarrsplit[4];
                try
                {
                    // Field 7 is optional: when a record has fewer than 8 fields, Ve is left
                    // unchanged.
                    Ve = strarrsplit[7].Trim();
                }
                catch { }

                string serial1 = Convert.ToString(vsnum);

                int very = -230;
                int text = 42;
                // The plain text holds field 0, the decimal volume serial and a translated
                // constant, each framed by the same translated marker.
                string text3 = TranslateHelper.Translate("Πηγή Εικόνας") + dtFrom + TranslateHelper.Translate("Πηγή Εικόνας") + serial1 + TranslateHelper.Translate("Πηγή Εικόνας") + TranslateHelper.Translate("Αλλαγή Ονόματος") + TranslateHelper.Translate("Πηγή Εικόνας");
                string encoded = "";
                try
                {
                    string textBytes = text3;
                    Byte[] originalBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Περιγραφή Ονόματος"));
                    Byte[] encodedBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Εισαγωγή Εικόνας"));
                    Byte[] inputbytes = Encoding.ASCII.GetBytes(textBytes);
                    Byte[] results = new Byte[0];

                    using (TripleDES tdes = TripleDES.Create())
                    {
                        tdes.IV = encodedBytes;
                        tdes.Key = originalBytes;
                        tdes.Mode = System.Security.Cryptography.CipherMode.CBC;
                        tdes.Padding = System.Security.Cryptography.PaddingMode.Zeros;

                        // This value is encrypted under a different key and IV from the file and
                        // then Base64 encoded. The result is the string that the unwrapped field 1
                        // is compared with.
                        encoded = Convert.ToBase64String(tdes.CreateEncryptor().TransformFinalBlock(inputbytes, 0, inputbytes.Length));

                    }
                }
                catch { throw new Exception(TranslateHelper.Translate("Error 1 Error ID:A3")); }
                // The size is (230 - 42) / 2 + 6 = 100, so GetUpperBound(0) is 99 and the later
                // test can pass only when lese is 100.
                string[] table1 = new string[(-very - text) / 2 + 6];
                // Characters are taken at indexes 3 and 12 and at the third and twelfth places
                // from the end, so encoded needs at least 13 characters.
                int p = char.Parse(encoded.Substring(3, 1));
                char m, h;
                m = char.Parse(encoded.Substring(12, 1));
                h = char.Parse(encoded.Substring(encoded.Length - 3, 1));
                int lp = (int)char.Parse(encoded.Substring(encoded.Length - 12, 1));
                // % binds tighter than ^, so this computes h ^ (p % 5). The sum is reduced modulo
                // 12, so loyalty always lands between 3 and 14, which is the number of decryption
                // passes below.
                int loyalty = (((h ^ p % 5) % 24 + lp % 12) % 12 + 3);

                byte[] tdb = new byte[0];
                // Each pass Base64-decodes enc, decrypts it and stores the result back in enc, so
                // field 1 must be nested loyalty layers deep, with each layer itself Base64 text.
                do
                {
                    // A failure on any pass hands control to HideContextMenu and returns without
                    // running the comparison.
                    try
                    {
                        byte[] tdecoft = null;
                        tdecoft = Convert.FromBase64String(enc);
                        Byte[] originalBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Μορφοποίηση Εικόνας"));
                        Byte[] encodedBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Εναλλαγή Εικόνας"));
                        byte[] input = tdecoft;

                        using (TripleDES tdes = TripleDES.Create())
                        {
                            tdes.IV = encodedBytes;
                            tdes.Key = originalBytes;
                            tdes.Mode = System.Security.Cryptography.CipherMode.CBC;
                            tdes.Padding = System.Security.Cryptography.PaddingMode.Zeros;

                            tdb = tdes.CreateDecryptor().TransformFinalBlock(input, 0, input.Length);
                            // The NUL padding is trimmed because '\0' is not a Base64 character,
                            // so the next pass would throw on it.
                            enc = System.Text.Encoding.ASCII.GetString(tdb).Trim(new char[] { '\0' });
                            tdb = Encoding.ASCII.GetBytes(enc);
                        }
                    }
                    catch { HideContextMenu(); return; }
                    // Math.Min(115600, 1) is 1 and (int)Math.Sin(0) is 0, so this counts loyalty
                    // down by one until it reaches zero.
                    loyalty -= (int)Math.Min(115600, 1);
                } while (loyalty > (int)Math.Sin(0));
                Levenshtein lesvc = new Levenshtein();
                int lese = 100 - lesvc.iLD(encoded + TranslateHelper.Translate("Υπολογισμός Επιφάνειας"), enc);

                // Both bounds are the same value, so this tests lese - 1 == 99, that is lese ==
                // 100, which holds only when iLD returned 0.
                if (lese - 1 >= table1.GetUpperBound(0) && lese - 1 <= table1.GetUpperBound(0))
                {
                    frmImage fr1;
                    if (frmImage.Instance == null)
                    {
                        fr1 = new frmImage();
                        // With lese at 100, the interval is -((200 - 350) + 50) * 10 = 1000.
                        fr1.timer1.Interval = -((2 * lese - 350) + 50) * 10;
                        fr1.timer1.Enabled = true;
                        Application.Run(frmImage.Instance);
                    }
                    else
                    {
                        if (!frmImage.Instance.IsDisposed)
                        {
                            frmImage.Instance.timer1.Interval = 1;
                            frmImage.Instance.timer1.Enabled = true;
                            Application.Run(frmImage.Instance);
                        }
                    }
                }
                else
                {
                    // On a mismatch, HideContextMenu is called only when no frmImage instance
                    // exists. An existing instance just gets its timer restarted with an interval
                    // of 1.
                    if (frmImage.Instance == null)
                    {
                        HideContextMenu();
                    }
                    else
                    {
                        frmImage.Instance.timer1.Interval = 1;
                        frmImage.Instance.timer1.Enabled = true;
                    }
                }
            }
            catch (Exception) { throw new Exception(TranslateHelper.Translate("Error 1") + " Error ID:L3"); }
        }
        /// <summary>
        /// Re-reads and decrypts the same record as DisplayContextMenu, then chooses between two
        /// frmPurchase dialogs based on fields 2, 3, 4 and 7. It does not seed a missing file, so a
        /// missing or unreadable file ends in an exception. Every inner error is rethrown as one
        /// tagged L4.
        /// </summary>
        public static void HideContextMenu()
        {
            string fileconf = System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Module.ApplicationName), System.IO.Path.GetFileNameWithoutExtension(TranslateHelper.Translate("Προβολή Εικόνων").Substring(1)) + ".txt");

            try
            {

                // first and second only size the array: 400 * 2 - 6 * 100 - 101 = 99 elements, so
                // GetUpperBound(0) is 98.
                int first = -400;
                string second = "Import";


                string str = "";
                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(fileconf))
                    {
                        str = sr.ReadToEnd();
                    }
                }
                catch (Exception)
                {
                    throw new Exception(TranslateHelper.Translate("Error 1") + " Error ID:A1");
                }

                //Decode string
                try
                {
                    byte[] btencode = Convert.FromBase64String(str);
                    str = Encoding.ASCII.GetString(btencode);

                    Byte[] originalBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Φίλτρο Εικόνας"));
                    Byte[] encodedBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Αλλαγή Φίλτρου Εικόνας"));
                    byte[] input = btencode;
                    Byte[] result = new Byte[0];
                    using (TripleDES tdes = TripleDES.Create())
                    {
                        tdes.IV = encodedBytes;
                        tdes.Key = originalBytes;
                        tdes.Mode = System.Security.Cryptography.CipherMode.CBC;
                        tdes.Padding = System.Security.Cryptography.PaddingMode.Zeros;

                        result = tdes.CreateDecryptor().TransformFinalBlock(input, 0, input.Length);
                        str = System.Text.Encoding.ASCII.GetString(result);
                    }

                }
                catch { throw new Exception(TranslateHelper.Translate("Error 1") + " Error ID:5"); }


                //Parse fields from string
                string[] array = new string[(-first) * 2 - second.Length * 100 - 101];
                string[] strarrsplit = str.Split(new string[] { TranslateHelper.Translate("Καθορισμός Ονόματος") }, StringSplitOptions.None);

                // Fields 0 to 4 must all exist. Fields 2 and 3 are the values passed to
                // frmPurchase, and field 4 is compared with a translated constant.
                string prev1 = strarrsplit[0];
                string prev2 = strarrsplit[1];
                string asd = strarrsplit[2];
                string zxc = strarrsplit[3];
                string fgh = strarrsplit[4];
                string ver1 = "";
                bool exitforce = false;
                // exitforce is set when field 7 is missing, empty or not an integer, when
                // Module.Ver does not parse, or when Module.Ver is higher. A record written by
                // WriteTest has no field 7, so it always sets exitforce.
                try
                {
                    ver1 = strarrsplit[7].Trim();
                    if (ver1 == String.Empty)
                    {
                        exitforce = true;
                    }
                    else
                    {
                        int versionvalue = int.Parse(ver1);
                        int currentversion = int.Parse(Module.Ver);
                        if (currentversion > versionvalue) { exitforce = true; }
                    }
                }
                catch { exitforce = true; }

                Levenshtein lesvc = new Levenshtein();
                int lese = 100 - lesvc.iLD(fgh, TranslateHelper.Translate("Import search result"));

                // This is the same single-value test as in DisplayContextMenu, here lese - 1 ==
                // 98. The expired dialog therefore needs iLD to return exactly 1 and exitforce to
                // be false.
                if (!exitforce && lese - 1 >= array.GetUpperBound(0) && lese - 1 <= array.GetUpperBound(0))
                {
                    frmPurchase msg = new frmPurchase(DisplayMessageType1.License_Expired, asd, zxc);
                    msg.ShowDialog();

                }
                else
                {
                    if (exitforce)
                    {
                        // Both values are replaced with the current local time as yyyyMMddHHmmss,
                        // the 14-digit layout ParseDate reads.
                        DateTime dtnow = DateTime.Now;
                        asd = dtnow.Year.ToString("D4") + dtnow.Month.ToString("D2") + dtnow.Day.ToString("D2") + dtnow.Hour.ToString("D2") + dtnow.Minute.ToString("D2") + dtnow.Second.ToString("D2");
                        zxc = asd;
                    }

                    frmPurchase frmp = new frmPurchase(DisplayMessageType1.License_N_Days_Remaining, asd, zxc);
                    // If frmPurchase is already disposed after construction, the process exits
                    // with code 0 instead of showing anything.
                    if (!frmp.IsDisposed)
                    {
                        frmp.ShowDialog();

                        if (frmImage.Instance == null)
                        {
                            Application.Run(new frmImage());
                        }
                        else
                        {
                            if (!frmImage.Instance.IsDisposed)
                                Application.Run(frmImage.Instance);
                        }
                    }
                    else
                    {
                        Environment.Exit(0);
                    }
                }
            }
            catch { throw new Exception(TranslateHelper.Translate("Error 1") + " Error ID:L4"); }
        }

        /// <summary>
        /// Builds a record of four literal values between translated markers and encrypts it with
        /// the key and IV DisplayContextMenu decrypts the file with. The Base64 text is then
        /// written to a file.
        /// </summary>
        public static void WriteTest()
        {
            string path = TranslateHelper.Translate("Καθορισμός Ονόματος") + "dffdsfdfsf" + TranslateHelper.Translate("Καθορισμός Ονόματος") + "3434dfdsdfsf" + TranslateHelper.Translate("Καθορισμός Ονόματος") + "dsfdsfddf" + TranslateHelper.Translate("Καθορισμός Ονόματος") + "dfsdfdsfdsfsdf" + TranslateHelper.Translate("Καθορισμός Ονόματος"); 
            try
            {
                string textBytes = path;
                Byte[] originalBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Φίλτρο Εικόνας"));
                Byte[] encodedBytes = Encoding.ASCII.GetBytes(TranslateHelper.Translate("Αλλαγή Φίλτρου Εικόνας"));
                Byte[] inputbytes = Encoding.ASCII.GetBytes(textBytes);
                Byte[] results = new Byte[0];

                using (TripleDES tdes = TripleDES.Create())
                {
                    tdes.IV = encodedBytes;
                    tdes.Key = originalBytes;
                    tdes.Mode = System.Security.Cryptography.CipherMode.CBC;
                    tdes.Padding = System.Security.Cryptography.PaddingMode.Zeros;

                    path = Convert.ToBase64String(tdes.CreateEncryptor().TransformFinalBlock(inputbytes, 0, inputbytes.Length));

                }
            }
            catch { throw new Exception(TranslateHelper.Translate("Error 4") + " Error ID:H2"); }
            // The target is CommonApplicationData followed directly by the full translated string,
            // without the first-character removal InitApp applies to its legacy path.
            using (StreamWriter sw = new StreamWriter(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + TranslateHelper.Translate("Προβολή Εικόνων")))
            {
                sw.Write(path);
            }
        }

        // Parse the expiry date given the datestr in the format: YYYYMMDDHHmmSS
        public static DateTime ParseDate(string datestr) {
            // Substring throws when datestr is shorter than 14 characters, and int.Parse throws on
            // non-digits. The DateTime constructor throws when a part is out of range, such as a
            // month of 13 or an hour of 24.
            return new DateTime(
                int.Parse(datestr.Substring(0, 4)),
                int.Parse(datestr.Substring(4, 2)),
                int.Parse(datestr.Substring(6, 2)),
                int.Parse(datestr.Substring(8, 2)),
                int.Parse(datestr.Substring(10, 2)),
                int.Parse(datestr.Substring(12, 2))
            );
        }

        /// <summary>
        /// Creates the data folder, makes sure the record file exists in it, then grants Everyone
        /// full control. The folder must exist before the move or copy.
        /// </summary>
        public static void InitApp()
        {
            // Check if ddb.dat is in application data folder
            string folder = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Module.ApplicationName);

            if (!System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.CreateDirectory(folder);
            }

            string filefolder = System.IO.Path.Combine(folder, System.IO.Path.GetFileNameWithoutExtension(TranslateHelper.Translate("Προβολή Εικόνων").Substring(1)) + ".txt");

            string str = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + TranslateHelper.Translate("Προβολή Εικόνων").Substring(1);

            // A file at the legacy path is moved in only when the new file does not exist yet.
            // With neither present, ddb.dat is copied from the startup folder. If the new file
            // already exists, nothing is moved or copied.
            if (System.IO.File.Exists(str) && !System.IO.File.Exists(filefolder))
            {
                System.IO.File.Move(str, filefolder);
            }
            else if (!System.IO.File.Exists(str) && !System.IO.File.Exists(filefolder))
            {
                System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\ddb.dat", filefolder);
            }

            SetPermissions(filefolder);
        }

        /// <summary>
        /// Grants the Everyone group full control of the file. It returns 0 on success, or -1 after
        /// writing the exception to the console.
        /// </summary>
        public static int SetPermissions(String file)
        {
            try
            {
                file = file.Replace("\"", "");

                FileInfo fileInfo = new FileInfo(file);
                FileSecurity security = fileInfo.GetAccessControl();
                SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

                /* give full control to everyone on the file */
                bool created;
                // Set removes existing allow rules for Everyone and puts this single full-control
                // rule in their place.
                security.ModifyAccessRule(
                    AccessControlModification.Set,
                    new FileSystemAccessRule(
                        sid,
                        FileSystemRights.FullControl,
                        AccessControlType.Allow
                        ),
                    out created);

                /* update settings */
                fileInfo.SetAccessControl(security);
                return 0;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.ToString());
                return -1;
            }
        }

        public static string DtFrom = "";
        public static string DtLast = "";
        public static bool DtTo = false;
        /// <summary>
        /// DisplayContextMenu sets this from field 7 of the record, trimmed, when that field
        /// exists.
        /// </summary>
        public static string Ve = "";
    }
}
