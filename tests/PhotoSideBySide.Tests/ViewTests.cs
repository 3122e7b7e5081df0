using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    public class ViewTests
    {
        [Fact]
        public void Diag()
        {
            File.WriteAllText("/tmp/view-diag.txt", "DISPLAY=" + Environment.GetEnvironmentVariable("DISPLAY") + " startup=" + Application.StartupPath);
            var f = new Form();
            try { f.Show(); File.AppendAllText("/tmp/view-diag.txt", " plain form ok"); } catch (Exception e) { File.AppendAllText("/tmp/view-diag.txt", " plain form: " + e); }
            f.Close();
            Application.ThreadException += (o, e) => File.AppendAllText("/tmp/view-diag.txt", "\nTHREADEX " + e.Exception);
            AppDomain.CurrentDomain.FirstChanceException += (o, e) => File.AppendAllText("/tmp/view-diag.txt", "\nFIRST " + e.Exception.GetType().Name + ": " + e.Exception.Message + "\n" + new System.Diagnostics.StackTrace(true).ToString().Substring(0, 1500));
            try { TestSupport.OpenMainWindow().Close(); } catch (Exception e) { File.AppendAllText("/tmp/view-diag.txt", "\nOPEN " + e.Message); }
        }

        [Fact]
        public void Look()
        {
            string folder = TestSupport.NewFolder();
            frmImage form = TestSupport.OpenMainWindow(TestSupport.Photo(folder, "a.jpg", 1600, 900, Color.Yellow, Color.Blue), TestSupport.Photo(folder, "b.png", 500, 1000, Color.Green, Color.Red));
            try
            {
                using (Bitmap b = new Bitmap(form.Width, form.Height))
                {
                    form.DrawToBitmap(b, new Rectangle(0, 0, form.Width, form.Height));
                    b.Save("/tmp/view-look.png", ImageFormat.Png);
                }
                File.WriteAllText("/tmp/view-look.txt", form.MainImageArgs.Scale + " " + form.MainImageArgs.Width + "x" + form.MainImageArgs.Height + " | " + form.CompareImageArgs.Scale + " " + form.txtMainInfo.Text + " | " + form.txtCompareInfo.Text);
            }
            finally { form.Close(); }
        }
    }
}
