/*
 * Drives the slideshow, full screen, overlay and grid features by calling frmImage's handlers by
 * name and checking the result in pixels drawn from controls or in private fields read by
 * reflection. Modal windows that a handler opens are inspected inside WithDialogs callbacks while
 * they are shown, and each callback returns Cancel. Shown renders a control off screen and samples
 * one pixel. WheelDown sends one synthetic wheel message with Shift forced on or off in Mono's X11
 * keyboard table, and reads back the offsets and bar values it caused.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// Slideshow, full screen, overlay and grids as frmImage starts them.
    /// </summary>
    public class ShowTests
    {
        /// <summary>
        /// DrawToBitmap captures what the control paints, so the sampled colour is the drawn result
        /// and not the bitmap behind it; x and y must lie inside the control or GetPixel throws.
        /// </summary>
        static Color Shown(Control c, int x, int y)
        {
            using (Bitmap b = new Bitmap(c.Width, c.Height))
            {
                c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
                return b.GetPixel(x, y);
            }
        }

        [Fact]
        public void SlideshowPlaysTheFolderAndNeedsTwoPhotos()
        {
            string dir = TestSupport.NewFolder();
            string first = TestSupport.Photo(dir, "a.png", 80, 60, Color.Red);
            frmImage form = TestSupport.OpenMainWindow(first);
            try
            {
                // With one photo in the folder, starting play must produce a message naming the
                // two-photo minimum.
                Assert.Contains(TestSupport.WithDialogs(() => TestSupport.Handler(form, "btnPlayImage_Click")), t => t.Contains("at least two Photos"));

                // These photos are added after the window opened, so a count of 3 shows the
                // slideshow gathers the folder when it starts and takes the .jpg as well as the
                // .png files.
                TestSupport.Photo(dir, "b.png", 80, 60, Color.Green);
                TestSupport.Photo(dir, "c.jpg", 80, 60, Color.Blue);
                string title = null;
                int count = 0;
                Color held = Color.Empty, shown = Color.Empty;
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiMainPlayAnimation_Click"), f =>
                {
                    title = f.Text;
                    count = ((System.Collections.ArrayList)f.GetType().GetField("alFilepaths", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).Count;
                    // Paused, the show's own ticks bring it to the hold; a repaint then shows the held photo.
                    TestSupport.Handler(f, "btnPause_Click");
                    Timer timer = (Timer)f.GetType().GetField("timAnimate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    while (timer.Interval != 1000) TestSupport.Handler(f, "timAnimate_Tick");
                    Bitmap photo = (Bitmap)f.GetType().GetField("CurrentImageObject", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    // The colour is sampled near the bottom left of the held photo, and the same
                    // coordinates are then read from the picture box as it paints.
                    held = photo.GetPixel(10, photo.Height - 10);
                    shown = Shown(f.Controls.Find("picAnimation", true)[0], 10, photo.Height - 10);
                    return DialogResult.Cancel;
                });
                Assert.Equal(3, count);
                Assert.Contains(dir, title);
                Assert.Equal(held.ToArgb(), shown.ToArgb());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void FullScreenShowsBothPhotosAndEscapeCloses()
        {
            string dir = TestSupport.NewFolder();
            frmImage form = TestSupport.OpenMainWindow(TestSupport.Photo(dir, "a.png", 400, 300, Color.Red), TestSupport.Photo(dir, "b.png", 400, 300, Color.Blue));
            try
            {
                Color left = Color.Empty, right = Color.Empty;
                bool closedByEscape = false;
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "btnFullScreen_Click"), f =>
                {
                    Control main = f.Controls.Find("picImage", true)[0], compare = f.Controls.Find("picCompare", true)[0];
                    left = Shown(main, 10, 10);
                    right = Shown(compare, 10, 10);
                    // Escape goes through the form's own KeyDown handler; either a hidden form or
                    // a DialogResult that has been set counts as closed.
                    TestSupport.Handler(f, "frmImageFullscreen_KeyDown", f, new KeyEventArgs(Keys.Escape));
                    closedByEscape = !f.Visible || f.DialogResult != DialogResult.None;
                    return DialogResult.Cancel;
                });
                Assert.Equal(Color.Red.ToArgb(), left.ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), right.ToArgb());
                Assert.True(closedByEscape);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void FullScreenOpensWhereTheZoomedPaneWasScrolled()
        {
            string dir = TestSupport.NewFolder();
            frmImage form = TestSupport.OpenMainWindow(TestSupport.Photo(dir, "a.png", 300, 200, Color.Red));
            try
            {
                form.tbMain.Value = 800;
                TestSupport.Handler(form, "tbMain_Scroll", form.tbMain);
                form.MainImageArgs.Left = 2400;
                int left = 0, hidden = -1, end = 0;
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiMainSingleFullscreen_Click"), f =>
                {
                    left = ((frmImageFullscreen)f).MainLeft;
                    // Expected offset: the full screen should open at 2400 less its own picture
                    // box width, and End must bring the bar back to that same value.
                    hidden = 2400 - f.Controls.Find("picImage", true)[0].Width;
                    // The user takes the bar home and then to its end, which shows the photo's right edge again.
                    Control hsb = f.Controls.Find("hsbMain", true)[0];
                    foreach (Keys key in new[] { Keys.Home, Keys.End })
                        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(hsb, new object[] { new KeyEventArgs(key) });
                    end = ((frmImageFullscreen)f).MainLeft;
                    return DialogResult.Cancel;
                });
                Assert.Equal(new[] { hidden, hidden }, new[] { left, end });
            }
            finally { form.Close(); }
        }

        // One notch of the wheel down on the full screen, Shift held or not (Mono's X11 keyboard state);
        // gives each photo's offset and bar value, and the main bar's step.
        static int[] WheelDown(Form f, bool shift)
        {
            object keyboard = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(keyboard);
            // 0x80 is the key-down bit of a key state entry, so modifier checks read while the
            // message is handled see Shift as held.
            keys[(int)Keys.ShiftKey] = (byte)(shift ? 0x80 : 0);
            // 0x20A is WM_MOUSEWHEEL; a high word of -120 in wParam is one notch toward the user,
            // which is a scroll down. The finally clears Shift so later calls and tests don't see
            // it held.
            try { typeof(frmImageFullscreen).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { Message.Create(f.Handle, 0x20A, (IntPtr)(-120 << 16), IntPtr.Zero) }); }
            finally { keys[(int)Keys.ShiftKey] = 0; }
            frmImageFullscreen full = (frmImageFullscreen)f;
            Func<string, ScrollBar> bar = name => (ScrollBar)f.Controls.Find(name, true)[0];
            // The order is main offset, main bar value, compare offset, compare bar value and the
            // main bar's SmallChange; the assertions index into it by these positions.
            return new[] { full.MainTop, bar("vsbMain").Value, full.CompareTop, bar("vsbCompare").Value, bar("vsbMain").SmallChange };
        }

        [Fact]
        public void FullScreenWheelScrollsThePhotoUnderThePointerAndShiftBoth()
        {
            string dir = TestSupport.NewFolder();
            frmImage form = TestSupport.OpenMainWindow(TestSupport.Photo(dir, "a.png", 300, 200, Color.Red), TestSupport.Photo(dir, "b.png", 300, 200, Color.Blue));
            try
            {
                // Both panes are zoomed first so that each photo has room to scroll vertically.
                form.tbMain.Value = form.tbCompare.Value = 800;
                TestSupport.Handler(form, "tbMain_Scroll", form.tbMain);
                TestSupport.Handler(form, "tbCompare_Scroll", form.tbCompare);
                int[] early = null, both = null, single = null, compare = null;
                Func<Form, int[]> enterAndShiftWheel = f =>
                {
                    // Entering the main picture box marks it as the photo under the pointer before
                    // the shifted notch is sent.
                    TestSupport.Handler(f, "picImage_MouseEnter_1", f.Controls.Find("picImage", true)[0]);
                    return WheelDown(f, true);
                };
                // The pointer rests in the screen's corner, on no photo, as the full screen opens.
                Cursor.Position = new Point(Screen.PrimaryScreen.Bounds.Right - 1, Screen.PrimaryScreen.Bounds.Bottom - 1);
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "btnFullScreen_Click"), f =>
                {
                    early = WheelDown(f, false);
                    both = enterAndShiftWheel(f);
                    return DialogResult.Cancel;
                });
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiMainSingleFullscreen_Click"), f => { single = enterAndShiftWheel(f); return DialogResult.Cancel; });
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiCompareSingleFullscreen_Click"), f => { compare = enterAndShiftWheel(f); return DialogResult.Cancel; });
                int step = both[4];
                Assert.True(step > 0);
                // With the pointer on no photo and no Shift, nothing moves; with Shift, both
                // photos and both bars move by one step of the main bar.
                Assert.Equal(new[] { 0, 0, 0, 0 }, early.Take(4));
                Assert.Equal(new[] { step, step, step, step }, both.Take(4));
                // In each single-photo full screen, the first pane's offset and bar both move by
                // that screen's own step.
                Assert.Equal(new[] { single[4], single[4] }, single.Take(2));
                Assert.Equal(new[] { compare[4], compare[4] }, compare.Take(2));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void OverlayBlendsTheComparePhotoAndClosingRestoresThePanes()
        {
            string dir = TestSupport.NewFolder();
            frmImage form = TestSupport.OpenMainWindow(TestSupport.Photo(dir, "a.png", 400, 300, Color.Red), TestSupport.Photo(dir, "b.png", 400, 300, Color.Blue));
            try
            {
                TestSupport.Handler(form, "btnOverlay_Click");
                // While the overlay is on, the compare pane, as its box or its panel, must be
                // hidden.
                Assert.False(form.CompareImageArgs.PictureBox.Visible && form.CompareImageArgs.Panel.Visible);
                Color blended = Shown(form.MainImageArgs.PictureBox, 20, 20);
                // One pixel with both red and blue shows the compare photo blended over the main
                // one.
                Assert.True(blended.R > 0 && blended.B > 0, blended.ToString());

                CheckBox gray = (CheckBox)frmOverlayProperties.Instance.Controls.Find("chkGrayscale", true)[0];
                gray.Checked = true;
                Application.DoEvents();
                Color grayed = Shown(form.MainImageArgs.PictureBox, 20, 20);
                // Grayscale must change the blended pixel, so the option acts on the pane at once.
                Assert.NotEqual(blended.ToArgb(), grayed.ToArgb());

                TestSupport.Handler(frmOverlayProperties.Instance, "btnClose_Click");
                Application.DoEvents();
                Assert.True(form.CompareImageArgs.Panel.Visible);
                Assert.Null(form.MainImageArgs.OverlayCompareImageArgs);
                // After closing, the overlay reference is cleared, the compare panel is back and
                // the main pane shows plain red again.
                Assert.Equal(Color.Red.ToArgb(), Shown(form.MainImageArgs.PictureBox, 20, 20).ToArgb());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void GridsDrawACrossOrSquaresOnBothPanes()
        {
            string dir = TestSupport.NewFolder();
            frmImage form = TestSupport.OpenMainWindow(TestSupport.Photo(dir, "a.png", 400, 300, Color.White), TestSupport.Photo(dir, "b.png", 400, 300, Color.White));
            try
            {
                // Counts pixels whose red channel is below 200; the photos are white, so only grid
                // lines drawn on top are counted.
                Func<PictureBox, int> darkPixels = pic =>
                {
                    using (Bitmap b = new Bitmap(pic.Width, pic.Height))
                    {
                        pic.DrawToBitmap(b, new Rectangle(0, 0, pic.Width, pic.Height));
                        int n = 0;
                        for (int y = 0; y < b.Height; y++)
                            for (int x = 0; x < b.Width; x++)
                                if (b.GetPixel(x, y).R < 200) n++;
                        return n;
                    }
                };
                TestSupport.Handler(form, "btnGrid1_Click");
                int none = darkPixels(form.MainImageArgs.PictureBox);
                TestSupport.Handler(form, "btnGrid2_Click");
                int cross = darkPixels(form.MainImageArgs.PictureBox);
                TestSupport.Handler(form, "btnGrid3_Click");
                int squares = darkPixels(form.MainImageArgs.PictureBox), squaresCompare = darkPixels(form.CompareImageArgs.PictureBox);
                // Grid 1 is the baseline with no lines, a cross adds some dark pixels, and squares
                // add more.
                Assert.True(none < cross && cross < squares, none + " " + cross + " " + squares);
                // The squares are drawn on the compare pane too, not only on the main one.
                Assert.True(squaresCompare > none);
            }
            finally { form.Close(); }
        }
    }
}
