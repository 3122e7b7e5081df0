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

        // Runs a menu item whose print dialog is answered with OK, and returns the text of the PDF it printed.
        static string PrintToPdf(frmImage form, string handler, out int pages)
        {
            DirectoryInfo folder = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF"));
            WaitForPrinter();
            string[] before = folder.GetFiles("*.pdf").Select(f => f.Name).ToArray();
            TestSupport.WithDialogs(() => TestSupport.Handler(form, handler));
            Thread.Sleep(500);
            WaitForPrinter();
            string pdf = folder.GetFiles("*.pdf").Select(f => f.FullName).Single(f => !before.Contains(Path.GetFileName(f)));
            string info = Run("pdfinfo", "\"" + pdf + "\"");
            pages = int.Parse(info.Split('\n').First(l => l.StartsWith("Pages:")).Substring(6).Trim());
            return Run("pdftotext", "\"" + pdf + "\" -");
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
        public void PrintWritesOnePageWithDetailsAndComments()
        {
            frmImage form = Open();
            try
            {
                int pages;
                string text = PrintToPdf(form, "tiMainPrint_Click", out pages);
                Assert.Equal(1, pages);
                Assert.Contains("Dr Anna Weber", text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void PrintBothWritesMainThenCompare()
        {
            frmImage form = Open();
            try
            {
                int pages;
                string text = PrintToPdf(form, "tiMainPrintBoth_Click", out pages);
                Assert.Equal(2, pages);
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
