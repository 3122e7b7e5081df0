/*
 * Checks frmPurchase, built from a message type and two timestamps, along with the licence key
 * dialog and two menu items that start outside programs. ShowPurchase shows a frmPurchase through
 * WithDialogs, records its visible buttons and closes it with the chosen button's own
 * DialogResult. The two program tests place a program where the item looks for it, run the item,
 * then compare the record file it leaves with the arguments expected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// The licence check's screen, the licence key dialog and the two programs the menus start.
    /// </summary>
    public class LicenceTests
    {
        /// <summary>
        /// Shows the screen and returns the texts of its visible buttons, closing it with the button named.
        /// </summary>
        private static List<string> ShowPurchase(frmPurchase frm, string close)
        {
            List<string> buttons = new List<string>();
            TestSupport.WithDialogs(() => frm.ShowDialog(), f =>
            {
                // Only the form's direct child buttons count, in control order, and hidden ones
                // are left out.
                buttons.AddRange(f.Controls.OfType<Button>().Where(b => b.Visible).Select(b => b.Text));
                // Returning the button's DialogResult closes the form as clicking it would.
                return f.Controls.OfType<Button>().First(b => b.Text == close).DialogResult;
            });
            return buttons;
        }

        [Fact]
        public void DaysRemainingAreCountedAcrossAMonthEnd()
        {
            // Timestamps are yyyyMMddHHmmss; these lie exactly three days apart, crossing the end
            // of a 31-day month.
            frmPurchase frm = new frmPurchase(DisplayMessageType1.License_N_Days_Remaining, "20240130120000", "20240202120000");
            Assert.Contains("expires in 3 days", TestSupport.AllText(frm));
            Assert.Equal(new[] { "Buy", "Enter licence key", "Continue" }, ShowPurchase(frm, "Continue"));
            // Continue leaves the form undisposed, so the test disposes it.
            Assert.False(frm.IsDisposed);
            frm.Dispose();
        }

        [Fact]
        public void ExpiredOffersBuyAndExitAndNoDaysLeftMeansExit()
        {
            frmPurchase expired = new frmPurchase(DisplayMessageType1.License_Expired, "20240101000000", "20240201000000");
            Assert.Contains("has expired", TestSupport.AllText(expired));
            Assert.Equal(new[] { "Buy", "Exit" }, ShowPurchase(expired, "Exit"));
            // Exit disposes the form, unlike Continue.
            Assert.True(expired.IsDisposed);
            // The licence check sets both dates to now when the program must not run.
            Assert.True(new frmPurchase(DisplayMessageType1.License_N_Days_Remaining, "20240301101010", "20240301101010").IsDisposed);
        }

        [Fact]
        public void AnyLicenceKeyIsRefused()
        {
            // No photos are needed for the licence menu.
            frmImage form = TestSupport.OpenMainWindow();
            DialogResult result = DialogResult.None;
            List<string> messages = null;
            TestSupport.WithDialogs(() => TestSupport.Handler(form, "enterLicenseKeyToolStripMenuItem_Click"), f =>
            {
                f.Controls.Find("txtKey", true)[0].Text = "PSBS-1234-5678-9ABC";
                // The accept button is pressed inside a nested WithDialogs so the refusal message
                // box is answered and its text kept.
                messages = TestSupport.WithDialogs(() => ((Button)f.AcceptButton).PerformClick());
                result = f.DialogResult;
                return DialogResult.Cancel;
            });
            form.Close();
            // The key dialog set no result, so it stayed open after the refusal until the callback
            // returned Cancel.
            Assert.Equal(DialogResult.None, result);
            Assert.Contains(messages, s => s.Contains("The licence key was not accepted."));
        }

        [Fact]
        public void ExploreFileHandsThePhotoToTheFileManager()
        {
            // Five levels up from the test output folder; the stubs folder goes first on PATH,
            // joined with ':' as on Unix.
            string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
            Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
            string record = Path.Combine(Path.GetTempPath(), "explorer-stand-in.txt");
            File.Delete(record);
            string photo = TestSupport.Photo(TestSupport.NewFolder(), "a b.jpg", 60, 40, Color.Red);
            frmImage form = TestSupport.OpenMainWindow(photo);
            TestSupport.Handler(form, "tiMainExploreFile_Click");
            form.Close();
            // The started process runs on its own, so the test polls for its record file up to 100
            // × 50 ms, 5 s in all.
            for (int i = 0; i < 100 && !File.Exists(record); i++) System.Threading.Thread.Sleep(50);
            // The photo path, whose file name holds a space, follows "/e, /select, ".
            Assert.Equal("/e, /select, " + photo + "\n", File.ReadAllText(record));
        }

        [Fact]
        public void SetProxyRunsTheLanguageDownloader()
        {
            string record = Path.Combine(Path.GetTempPath(), "belbenexLanguageDownloader-stand-in.txt");
            File.Delete(record);
            // The item starts the downloader next to the running program, which in a test is the test host.
            string downloader = Path.Combine(Application.StartupPath, "belbenexLanguageDownloader.exe");
            // Copied into place here and deleted again in finally, even if the handler throws.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "belbenexLanguageDownloader.exe"), downloader, true);
            frmImage form = TestSupport.OpenMainWindow();
            List<string> seen;
            try { seen = TestSupport.WithDialogs(() => TestSupport.Handler(form, "setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem_Click")); }
            finally { form.Close(); File.Delete(downloader); }
            // The item opened no dialog, and the record holds the -setproxy argument.
            Assert.Empty(seen);
            Assert.Equal("-setproxy\n", File.ReadAllText(record));
        }
    }
}
