using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Thumbnails of the recent photos, made once after start.
    /// </summary>
    public static class ImagesViewHelper
    {
        /// <summary>
        /// Writes the thumbnail of each photo in the recent list through frmImage's SaveThumbnail,
        /// where it is missing or older than the photo. Photos that are gone or can't be read are
        /// passed over.
        /// </summary>
        public static void GeneratePreviewItems()
        {
            List<string> done = new List<string>();
            foreach (string filepath in new List<string>(frmImage.OpenedImageFilepaths))
            {
                if (done.Contains(filepath) || !File.Exists(filepath)) continue;
                done.Add(filepath);
                string thumbpath = Module.GetThumbnailFilepathFromFilepath(filepath);
                if (File.Exists(thumbpath) && File.GetLastWriteTime(thumbpath) >= File.GetLastWriteTime(filepath)) continue;
                try
                {
                    Image img;
                    try
                    {
                        img = Module.ImageFromFile(filepath);
                    }
                    catch
                    {
                        img = FreeImageHelper.LoadImage(filepath);
                    }
                    frmImage.Instance.SaveThumbnail(filepath, img);
                    img.Dispose();
                }
                catch
                {
                }
            }
        }
    }
}
