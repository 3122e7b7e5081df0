using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Application wide names, addresses, file filters and message helpers.
    /// </summary>
    public static class Module
    {
        public static string ApplicationName = "Photo Side-by-Side";
        public static string ApplicationTitle = "Photo Side-by-Side";
        public static string ShortApplicationTitle = "PhotoSideBySide";
        public static string Ver = "1";
        public static string HelpURL = "https://vendor-apps.example/photo-side-by-side/help.html";
        public static string BuyURL = "https://vendor-apps.example/photo-side-by-side/buy.html";

        /// <summary>
        /// The command line, index 0 being the program, as ArgsHelper last set it.
        /// </summary>
        public static string[] args = null;

        // The extensions of each filter entry, in the order of ImageFilterForSave.
        private static readonly string[][] SaveExtensions = {
            new string[] { "jpg", "jpeg", "jpe" }, new string[] { "png" }, new string[] { "bmp" },
            new string[] { "gif" }, new string[] { "tif", "tiff" } };

        private static readonly ImageFormat[] SaveFormats = {
            ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Bmp, ImageFormat.Gif, ImageFormat.Tiff };

        // Formats that only FreeImage reads.
        private static readonly string[] FreeImageExtensions = { "tga", "psd", "pcx", "ppm", "pgm", "pbm", "dds", "jp2", "j2k", "exr", "hdr", "ras", "sgi" };

        public static string ImageFilterForSave =
            "JPEG (*.jpg;*.jpeg;*.jpe)|*.jpg;*.jpeg;*.jpe|PNG (*.png)|*.png|Bitmap (*.bmp)|*.bmp|GIF (*.gif)|*.gif|TIFF (*.tif;*.tiff)|*.tif;*.tiff";

        public static string ImageFilter =
            "Image Files|*.jpg;*.jpeg;*.jpe;*.png;*.bmp;*.gif;*.tif;*.tiff;*.ico;*.tga;*.psd;*.pcx;*.ppm;*.pgm;*.pbm;*.dds;*.jp2;*.j2k;*.exr;*.hdr;*.ras;*.sgi|"
            + ImageFilterForSave + "|Other (*.ico;*.tga;*.psd;*.pcx;*.ppm;*.pgm;*.pbm;*.dds;*.jp2;*.j2k;*.exr;*.hdr;*.ras;*.sgi)|*.ico;*.tga;*.psd;*.pcx;*.ppm;*.pgm;*.pbm;*.dds;*.jp2;*.j2k;*.exr;*.hdr;*.ras;*.sgi|All Files (*.*)|*.*";

        /// <summary>
        /// The key a photo is stored under in the database: its full path, or "" when there is none.
        /// </summary>
        public static string GetRelativePath(string filepath)
        {
            if (string.IsNullOrEmpty(filepath)) return "";
            return Path.GetFullPath(filepath);
        }

        public static string GetThumbnailFilepathFromFilepath(string filepath)
        {
            string folder = Path.Combine(SettingsHelper.DBDirectory, "Thumbnails");
            Directory.CreateDirectory(folder);
            string name = GetRelativePath(filepath).Replace(Path.DirectorySeparatorChar, '_').Replace(':', '_').Replace('/', '_');
            return Path.Combine(folder, name + ".jpg");
        }

        /// <summary>
        /// Loads a photo through GDI+ without keeping the file locked; throws when GDI+ can't read it.
        /// </summary>
        public static Image ImageFromFile(string filepath)
        {
            using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            using (Image img = Image.FromStream(fs))
            {
                return new Bitmap(img);
            }
        }

        public static bool IsImage(string filepath)
        {
            string ext = Path.GetExtension(filepath).ToLower().Replace(".", "");
            if (ext == "ico") return true;
            if (Array.IndexOf(FreeImageExtensions, ext) >= 0) return true;
            return String2ImageFilterIndex(ext) >= 0;
        }

        public static void ShowError(Exception ex)
        {
            MessageBox.Show(ex.Message, ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(string message, Exception ex)
        {
            MessageBox.Show(message + "\n\n" + ex.Message, ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowError(string message)
        {
            MessageBox.Show(message, ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowMessage(string message)
        {
            MessageBox.Show(message, ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The format to save a file in, from its extension; JPEG when the extension is unknown.
        /// </summary>
        public static ImageFormat String2ImageFormat(string filepath)
        {
            int index = String2ImageFilterIndex(Path.GetExtension(filepath).Replace(".", ""));
            return index < 0 ? ImageFormat.Jpeg : SaveFormats[index];
        }

        /// <summary>
        /// The zero based index of the entry of ImageFilterForSave that holds the extension, or -1.
        /// </summary>
        public static int String2ImageFilterIndex(string ext)
        {
            ext = ext.ToLower();
            for (int i = 0; i < SaveExtensions.Length; i++)
            {
                if (Array.IndexOf(SaveExtensions[i], ext) >= 0) return i;
            }
            return -1;
        }

        public static decimal StringToDecimal(string s)
        {
            return decimal.Parse(s.Replace(",", "."), CultureInfo.InvariantCulture);
        }
    }
}
