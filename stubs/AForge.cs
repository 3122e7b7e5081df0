// Stand-in for the two AForge.NET imaging members the Sharpen item calls; AForge.NET is not served by any registry here.
using System.Drawing;

namespace AForge.Imaging
{
    public static class Image
    {
        public static void FormatImage(ref Bitmap image) { }
    }
}

namespace AForge.Imaging.Filters
{
    public class GaussianSharpen
    {
        public GaussianSharpen(double sigma, int size) { }
        public void ApplyInPlace(Bitmap image) { }
    }
}
