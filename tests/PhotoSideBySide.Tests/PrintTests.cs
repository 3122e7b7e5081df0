using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// Printing through docMain and docBoth as frmImage sets them up. The printer is CUPS' PDF
    /// printer, which writes each job to $HOME/PDF.
    /// </summary>
    public class PrintTests
    {
        static frmImage Open()
        {
            string dir = TestSupport.NewFolder();
            frmImage form = TestSupport.OpenMainWindow(TestSupport.Photo(dir, "red.png", 300, 200, Color.Red),
                                                       TestSupport.Photo(dir, "blue.png", 200, 300, Color.Blue));
            SettingsHelper.PersonalDetails = "Dr Anna Weber";
            form.MainImageArgs.TxtComments.Text = "left mole";
            form.CompareImageArgs.TxtComments.Text = "right mole";
            return form;
        }

        // Runs a menu item whose print dialog is answered with OK, and returns the pages of the PDF it printed.
        static Bitmap[] PrintToPdf(frmImage form, string handler)
        {
            DirectoryInfo folder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"));
            WaitForPrinter();
            string[] before = folder.GetFiles("*.pdf").Select(f => f.Name).ToArray();
            TestSupport.WithDialogs(() => TestSupport.Handler(form, handler));
            Thread.Sleep(500);
            WaitForPrinter();
            string pdf = folder.GetFiles("*.pdf").Select(f => f.FullName).Single(f => !before.Contains(Path.GetFileName(f)));
            string prefix = Path.Combine(TestSupport.NewFolder(), "page");
            Run("pdftoppm", "-r 50 -png \"" + pdf + "\" \"" + prefix + "\"");
            return Directory.GetFiles(Path.GetDirectoryName(prefix), "page*.png").OrderBy(f => f).Select(f => new Bitmap(f)).ToArray();
        }

        // Whether some pixel in the band, given in fractions of the page, is dark like printed text.
        static bool Written(Bitmap page, float left, float top, float right, float bottom)
        {
            for (int y = (int)(top * page.Height); y < bottom * page.Height; y++)
                for (int x = (int)(left * page.Width); x < right * page.Width; x++)
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f) return true;
            return false;
        }

        // Whether the photo, a third of the way down the page, shows in this colour.
        static bool Shows(Bitmap page, Color want)
        {
            Color c = page.GetPixel(page.Width / 2, page.Height / 3);
            return Math.Abs(c.R - want.R) < 10 && Math.Abs(c.G - want.G) < 10 && Math.Abs(c.B - want.B) < 10;
        }

        static void WaitForPrinter()
        {
            for (int i = 0; i < 100 && Run("lpstat", "-o").Trim() != ""; i++) Thread.Sleep(200);
        }

        static string Run(string program, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo(program, args) { RedirectStandardOutput = true, UseShellExecute = false };
            using (Process p = Process.Start(psi))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void PrintWritesOnePageWithDateDetailsPhotoAndComments()
        {
            frmImage form = Open();
            try
            {
                Bitmap[] pages = PrintToPdf(form, "tiMainPrint_Click");
                Assert.Single(pages);
                // The date at the top right, the details below it at the left, the photo, and the
                // comments above the bottom margin, all inside the page.
                Assert.True(Written(pages[0], 0.7f, 0.07f, 0.9f, 0.1f), "date");
                Assert.True(Written(pages[0], 0.1f, 0.1f, 0.3f, 0.12f), "details");
                Assert.True(Shows(pages[0], Color.Red));
                Assert.True(Written(pages[0], 0.1f, 0.85f, 0.5f, 0.92f), "comments");
            }
            finally { form.Close(); }
        }

        [Fact]
        public void PrintBothWritesMainThenCompare()
        {
            frmImage form = Open();
            try
            {
                Bitmap[] pages = PrintToPdf(form, "tiMainPrintBoth_Click");
                Assert.Equal(2, pages.Length);
                Assert.True(Shows(pages[0], Color.Red));
                Assert.True(Shows(pages[1], Color.Blue));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void PagesDrawThePhotoFittedAndTheComments()
        {
            frmImage form = Open();
            try
            {
                PreviewPrintController preview = new PreviewPrintController();
                form.docBoth.PrintController = preview;
                typeof(frmImage).GetField("PrintImagePageForBoth", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(form, true);
                form.docBoth.Print();
                PreviewPageInfo[] pages = preview.GetPreviewPageInfo();
                Assert.Equal(2, pages.Length);
                Bitmap first = new Bitmap(pages[0].Image), second = new Bitmap(pages[1].Image);
                // The photo starts five lines below the top margin, in the middle of the page width.
                Color c1 = first.GetPixel(first.Width / 2, first.Height / 4), c2 = second.GetPixel(second.Width / 3, second.Height / 3);
                Assert.True(c1.R > 200 && c1.G < 60 && c1.B < 60, c1.ToString());
                Assert.True(c2.B > 200 && c2.R < 60 && c2.G < 60, c2.ToString());
                // The comments are written in the four lines above the bottom margin.
                Rectangle band = new Rectangle(pages[0].PhysicalSize.Width / 8, first.Height * 3 / 4, first.Width / 2, first.Height / 5);
                Assert.Contains(Enumerable.Range(band.Top, band.Height).SelectMany(y => Enumerable.Range(band.Left, band.Width).Select(x => first.GetPixel(x, y))), c => c.R < 100 && c.G < 100 && c.B < 100);
            }
            finally { form.Close(); }
        }
    }
}
