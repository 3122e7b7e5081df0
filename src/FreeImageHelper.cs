/*
 * Decodes a file with the native FreeImage library and copies its pixels into a new GDI+ bitmap.
 * LoadImage finds the format from the file's contents, or else from its name, loads it and
 * converts it to 32 bits per pixel. It then copies the pixels row by row, turning the image
 * upright. Each FreeImage handle is unloaded before LoadImage returns or throws, so the caller
 * owns only the returned Bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Loads the photo formats GDI+ can't read (TGA, PSD, PCX, ...) through the native FreeImage library.
    /// </summary>
    public static class FreeImageHelper
    {
        /// <summary>
        /// The platform's loader resolves this library when the first imported function is called.
        /// </summary>
        private const string Lib = "libfreeimage.so.3";

        [DllImport(Lib)] private static extern int FreeImage_GetFileType(string filename, int size);
        [DllImport(Lib)] private static extern int FreeImage_GetFIFFromFilename(string filename);
        [DllImport(Lib)] private static extern IntPtr FreeImage_Load(int fif, string filename, int flags);
        [DllImport(Lib)] private static extern IntPtr FreeImage_ConvertTo32Bits(IntPtr dib);
        [DllImport(Lib)] private static extern uint FreeImage_GetWidth(IntPtr dib);
        [DllImport(Lib)] private static extern uint FreeImage_GetHeight(IntPtr dib);
        [DllImport(Lib)] private static extern uint FreeImage_GetPitch(IntPtr dib);
        [DllImport(Lib)] private static extern IntPtr FreeImage_GetBits(IntPtr dib);
        [DllImport(Lib)] private static extern void FreeImage_Unload(IntPtr dib);

        /// <summary>
        /// Reads the file as a 32-bit ARGB bitmap; throws NotValidImageTypeException when FreeImage can't read it.
        /// </summary>
        public static Bitmap LoadImage(string filepath)
        {
            int fif = FreeImage_GetFileType(filepath, 0);
            // A negative type means the contents weren't recognised, so the extension is tried
            // next.
            if (fif < 0)
            {
                fif = FreeImage_GetFIFFromFilename(filepath);
            }
            IntPtr dib = fif < 0 ? IntPtr.Zero : FreeImage_Load(fif, filepath, 0);
            if (dib == IntPtr.Zero)
            {
                throw new NotValidImageTypeException();
            }
            IntPtr dib32 = FreeImage_ConvertTo32Bits(dib);
            // The original is freed right after conversion because only the 32-bit copy is read;
            // if conversion failed, nothing is left to free.
            FreeImage_Unload(dib);
            if (dib32 == IntPtr.Zero)
            {
                throw new NotValidImageTypeException();
            }
            try
            {
                int width = (int)FreeImage_GetWidth(dib32);
                int height = (int)FreeImage_GetHeight(dib32);
                // The pitch is the byte length of a stored row. Source rows are addressed by the
                // pitch and destination rows by the Stride, each side's own row length.
                int pitch = (int)FreeImage_GetPitch(dib32);
                IntPtr bits = FreeImage_GetBits(dib32);
                Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                byte[] row = new byte[width * 4];
                // FreeImage keeps the bottom row first; its 32-bit pixels are B, G, R, A like GDI+'s.
                for (int y = 0; y < height; y++)
                {
                    // Row y reads stored row height-1-y, so with a height of 3, y 0 takes row 2.
                    // Offsets are computed as long so large images don't overflow int.
                    Marshal.Copy(new IntPtr(bits.ToInt64() + (long)(height - 1 - y) * pitch), row, 0, row.Length);
                    Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row.Length);
                }
                bmp.UnlockBits(data);
                return bmp;
            }
            finally
            {
                // This also runs when building the bitmap throws.
                FreeImage_Unload(dib32);
            }
        }
    }
}
