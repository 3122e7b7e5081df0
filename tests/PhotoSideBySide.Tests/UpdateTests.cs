/*
 * Tests the weekly version check against a small HttpListener server on a free loopback port. Each
 * test points Settings.Default.VersionURL at that server, then either loads the main window or
 * calls UpdateHelper.InitializeCheckVersionWeek directly. TestSupport.WithDialogs collects and
 * answers any message box the check raises. Because the tests change persisted settings, the
 * instance saves VersionURL and LastCheckVersion when it is created and writes them back in
 * Dispose. Two further tests open the main window to compare the Download menu with
 * suggestions.txt and to run the thumbnail timer over a recent-photo list.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;
using Settings = IxveZo.PhotoSideBySide.Properties.Settings;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// The weekly version check against a version server on 127.0.0.1, the Download menu and the
    /// thumbnails of the recent photos.
    /// </summary>
    public class UpdateTests : IDisposable
    {
        /// <summary>
        /// These fields are read when xunit creates the instance for a test, before the test
        /// changes them, so Dispose can put them back.
        /// </summary>
        private readonly string url = Settings.Default.VersionURL;
        private readonly DateTime last = Settings.Default.LastCheckVersion;

        /// <summary>
        /// Runs after each test. Save persists the restored values and turns CheckWeek off, so the
        /// next window opened in the run does not check for a new version.
        /// </summary>
        public void Dispose()
        {
            Settings.Default.VersionURL = url;
            Settings.Default.LastCheckVersion = last;
            Settings.Default.CheckWeek = false;
            Settings.Default.Save();
        }

        /// <summary>
        /// Answers every request with the version number given, counting them.
        /// </summary>
        private sealed class VersionServer : IDisposable
        {
            /// <summary>
            /// Serves requests on a background thread until Dispose closes it.
            /// </summary>
            private readonly HttpListener listener = new HttpListener();
            /// <summary>
            /// Incremented on the listener thread with Interlocked and read by the test once the
            /// check has finished. It counts every request, whatever path was asked.
            /// </summary>
            public int Requests;
            public readonly string Url;

            public VersionServer(string version)
            {
                // HttpListener prefixes must end with a slash. Url names a file under that prefix,
                // but the server answers the same body for any path.
                int port = FreePort();
                this.Url = "http://127.0.0.1:" + port + "/version.txt";
                this.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                this.listener.Start();
                // Handles one request at a time. Closing the listener in Dispose makes GetContext
                // throw, and the empty catch then ends the loop and the thread.
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            HttpListenerContext context = this.listener.GetContext();
                            Interlocked.Increment(ref this.Requests);
                            // The body is the version followed by a newline, for example "2\n" in
                            // the first test.
                            byte[] body = Encoding.ASCII.GetBytes(version + "\n");
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.Close();
                        }
                    }
                    catch { }
                });
                // As a background thread it does not keep the test process alive.
                thread.IsBackground = true;
                thread.Start();
            }

            public void Dispose() { this.listener.Close(); }
        }

        /// <summary>
        /// Binding to port 0 lets the operating system choose an unused port. The listener is
        /// stopped at once, so only the number is kept. UnreachableServerGoesOnQuietly uses such a
        /// port with nothing listening on it.
        /// </summary>
        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>
        /// The main window as TestSupport.OpenMainWindow opens it, but with the weekly check ticked.
        /// </summary>
        private static frmImage OpenWithWeeklyCheck()
        {
            string data = TestSupport.NewFolder();
            SettingsHelper.DBDirectory = data;
            SettingsHelper.DBFilepath = Path.Combine(data, "Photo Side-by-Side.mdb");
            File.WriteAllText(Path.Combine(data, "settings.xml"), "<Settings><ShowMessageOnZoomInZoomOut>false</ShowMessageOnZoomInZoomOut><ShowMessageOnCrop>false</ShowMessageOnCrop><PersonalDetails></PersonalDetails></Settings>");
            // Unlike OpenMainWindow, CheckWeek is set true here, so loading the form runs the
            // check against VersionURL.
            Settings.Default.CheckWeek = true;
            frmImage.SELECTED_FIRST_IMAGE_FILEPATH = "";
            frmImage.SELECTED_SECOND_IMAGE_FILEPATH = "";
            frmImage form = new frmImage();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void LoadTellsOfANewerVersionOnceAWeek()
        {
            using (VersionServer server = new VersionServer("2"))
            {
                Settings.Default.VersionURL = server.Url;
                // Setting the last check eight days back puts it more than a week ago, so the
                // first load checks.
                Settings.Default.LastCheckVersion = DateTime.Now.AddDays(-8);
                frmImage form = null;
                // The form is assigned inside the action, so it can be closed after WithDialogs
                // has answered the message box shown while it loaded.
                var first = TestSupport.WithDialogs(() => form = OpenWithWeeklyCheck());
                form.Close();
                Assert.Contains(first, s => s.Contains("new version") && s.Contains("version 2"));

                // The first check stored a fresh LastCheckVersion. The second load within the week
                // therefore shows no message and does not ask the server again, which leaves
                // Requests at 1.
                var second = TestSupport.WithDialogs(() => form = OpenWithWeeklyCheck());
                form.Close();
                Assert.DoesNotContain(second, s => s.Contains("new version"));
                Assert.Equal(1, server.Requests);
            }
        }

        [Fact]
        public void SameVersionSaysNothing()
        {
            // Module.Ver is the program's own version, so the server reports nothing newer.
            using (VersionServer server = new VersionServer(Module.Ver))
            {
                Settings.Default.VersionURL = server.Url;
                Settings.Default.LastCheckVersion = DateTime.Now.AddDays(-8);
                CheckVersionResult result = null;
                // The check is called directly rather than by loading a form, and its result says
                // whether a newer version was found.
                var seen = TestSupport.WithDialogs(() => result = UpdateHelper.InitializeCheckVersionWeek());
                Assert.Empty(seen);
                Assert.False(result.NewVersionReleased);
                Assert.Equal(1, server.Requests);
                // A check that reached the server moves LastCheckVersion to now, tested here as
                // within the last minute.
                Assert.True(Settings.Default.LastCheckVersion > DateTime.Now.AddMinutes(-1));
            }
        }

        [Fact]
        public void UnreachableServerGoesOnQuietly()
        {
            // A port just released by FreePort has no listener, so the request cannot connect.
            Settings.Default.VersionURL = "http://127.0.0.1:" + FreePort() + "/version.txt";
            DateTime before = DateTime.Now.AddDays(-8);
            Settings.Default.LastCheckVersion = before;
            CheckVersionResult result = null;
            var seen = TestSupport.WithDialogs(() => result = UpdateHelper.InitializeCheckVersionWeek());
            Assert.Empty(seen);
            Assert.False(result.NewVersionReleased);
            // A failed check gives a non-empty message, shows no dialog and leaves
            // LastCheckVersion at its old value.
            Assert.NotEqual("", result.OutputMessage);
            Assert.Equal(before, Settings.Default.LastCheckVersion);
        }

        [Fact]
        public void DownloadMenuListsTheSuggestions()
        {
            frmImage form = TestSupport.OpenMainWindow();
            try
            {
                // The menu item is a private designer field, so it is read by reflection.
                ToolStripMenuItem menu = (ToolStripMenuItem)typeof(frmImage).GetField("downloadToolStripMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                // TestSupport copies suggestions.txt into Application.StartupPath. Each of its
                // lines must match one drop-down item, in order, as the item's text and tooltip
                // joined by a tab.
                string[] lines = File.ReadAllLines(Path.Combine(Application.StartupPath, "suggestions.txt"));
                Assert.NotEmpty(lines);
                Assert.Equal(lines.Length, menu.DropDownItems.Count);
                for (int i = 0; i < lines.Length; i++)
                {
                    Assert.Equal(lines[i], menu.DropDownItems[i].Text + "\t" + menu.DropDownItems[i].ToolTipText);
                }
            }
            finally { form.Close(); }
        }

        [Fact]
        public void RecentPhotosGetThumbnailsWhereMissingOrOlder()
        {
            frmImage form = TestSupport.OpenMainWindow();
            try
            {
                string dir = TestSupport.NewFolder();
                string missing = TestSupport.Photo(dir, "a.jpg", 600, 300, Color.Red);
                string older = TestSupport.Photo(dir, "b.png", 100, 400, Color.Blue);
                string current = TestSupport.Photo(dir, "c.jpg", 300, 300, Color.Green);
                // Text files are written at the thumbnail paths. The one for b.png is dated an
                // hour before its photo, and the one for c.jpg an hour after.
                File.WriteAllText(Module.GetThumbnailFilepathFromFilepath(older), "old");
                File.SetLastWriteTime(Module.GetThumbnailFilepathFromFilepath(older), File.GetLastWriteTime(older).AddHours(-1));
                File.WriteAllText(Module.GetThumbnailFilepathFromFilepath(current), "current");
                File.SetLastWriteTime(Module.GetThumbnailFilepathFromFilepath(current), File.GetLastWriteTime(current).AddHours(1));
                frmImage.OpenedImageFilepaths.Clear();
                // No file is written for gone.jpg, so the tick handler must pass over a recent
                // path that does not exist without throwing.
                foreach (string path in new[] { missing, older, current, Path.Combine(dir, "gone.jpg") }) frmOpenedImages.AddImageToRecent(path);

                // The tick handler is called directly rather than waiting for the timer to fire.
                TestSupport.Handler(form, "timer3_Tick");

                // Thumbnails keep the photo's ratio within 150x150. 600x300 becomes 150x75, and
                // 100x400 becomes 37x150 because 150*100/400 = 37.5 is cut to 37.
                using (Image thumb = Image.FromFile(Module.GetThumbnailFilepathFromFilepath(missing)))
                    Assert.Equal(new Size(150, 75), thumb.Size);
                using (Image thumb = Image.FromFile(Module.GetThumbnailFilepathFromFilepath(older)))
                    Assert.Equal(new Size(37, 150), thumb.Size);
                // The thumbnail dated after its photo is left unchanged.
                Assert.Equal("current", File.ReadAllText(Module.GetThumbnailFilepathFromFilepath(current)));
            }
            finally
            {
                // OpenedImageFilepaths is static, so it is emptied here for the tests that follow.
                frmImage.OpenedImageFilepaths.Clear();
                form.Close();
            }
        }
    }
}
