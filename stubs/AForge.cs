// Stand-in for the two AForge.NET imaging members the Sharpen item calls; AForge.NET is not served by any registry here.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace AForge.Imaging
{
    public static class Image
    {
        /// <summary>
        /// Replaces a bitmap whose pixel format the filters can't take with a 24 bpp RGB copy.
        /// </summary>
        public static void FormatImage(ref Bitmap image)
        {
            if (Filters.GaussianSharpen.Takes(image.PixelFormat)) return;
            Bitmap copy = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            copy.SetResolution(image.HorizontalResolution, image.VerticalResolution);
            using (Graphics g = Graphics.FromImage(copy))
            {
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height));
            }
            image = copy;
        }
    }
}

namespace AForge.Imaging.Filters
{
    /// <summary>
    /// Unsharp masking: each colour channel becomes 2 * pixel - gaussian blur of the pixel, so a flat
    /// area stays as it is and the step across an edge grows. Alpha is left alone.
    /// </summary>
    public class GaussianSharpen
    {
        private readonly double[] kernel;

        public GaussianSharpen(double sigma, int size)
        {
            int r = size / 2;
            kernel = new double[2 * r + 1];
            double sum = 0;
            for (int i = -r; i <= r; i++)
            {
                kernel[i + r] = Math.Exp(-i * i / (2 * sigma * sigma));
                sum += kernel[i + r];
            }
            for (int i = 0; i < kernel.Length; i++) kernel[i] /= sum;
        }

        internal static bool Takes(PixelFormat format)
        {
            return format == PixelFormat.Format24bppRgb || format == PixelFormat.Format32bppRgb || format == PixelFormat.Format32bppArgb;
        }

        public void ApplyInPlace(Bitmap image)
        {
            if (!Takes(image.PixelFormat)) throw new ArgumentException("Unsupported pixel format " + image.PixelFormat);
            int w = image.Width, h = image.Height, r = kernel.Length / 2;
            int bpp = image.PixelFormat == PixelFormat.Format24bppRgb ? 3 : 4;
            BitmapData data = image.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, image.PixelFormat);
            try
            {
                byte[] px = new byte[data.Stride * h];
                Marshal.Copy(data.Scan0, px, 0, px.Length);
                double[] across = new double[w * h];
                for (int c = 0; c < 3; c++)
                {
                    // The gaussian is separable: blur each row, then each column of the result.
                    // Pixels beyond the border repeat the border pixel.
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x++)
                        {
                            double s = 0;
                            for (int k = -r; k <= r; k++)
                                s += kernel[k + r] * px[y * data.Stride + Math.Min(w - 1, Math.Max(0, x + k)) * bpp + c];
                            across[y * w + x] = s;
                        }
                    for (int y = 0; y < h; y++)
                        for (int x = 0; x < w; x++)
                        {
                            double s = 0;
                            for (int k = -r; k <= r; k++)
                                s += kernel[k + r] * across[Math.Min(h - 1, Math.Max(0, y + k)) * w + x];
                            int i = y * data.Stride + x * bpp + c;
                            px[i] = (byte)Math.Min(255, Math.Max(0, Math.Round(2 * px[i] - s)));
                        }
                }
                Marshal.Copy(px, 0, data.Scan0, px.Length);
            }
            finally
            {
                image.UnlockBits(data);
            }
        }
    }
}
