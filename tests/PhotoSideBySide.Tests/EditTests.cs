/*
 * Drives the edit items of frmImage by calling its click handlers directly through
 * TestSupport.Handler, then reads the pane's ImageArgs.bmp pixel by pixel to see the effect. Most
 * tests open the main window on two copies of a 40×20 photo whose top left quarter is red and the
 * rest blue, so each edit moves or changes the red area in a way that can be worked out by hand.
 * Dialogs that a handler opens are answered by callbacks passed to TestSupport.WithDialogs, which
 * also gives back the texts of the dialogs it saw. Each test that opens a window closes it in a
 * finally block, and the last two run the AForge sharpen filter on their own bitmaps without a
 * window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// The edit jobs of either pane through frmImage's own menu handlers, and the sharpen filter behind them.
    /// </summary>
    public class EditTests
    {
        /// <summary>
        /// Pure red and pure blue; Same compares only R, G and B, so these match pixels read back
        /// whatever their alpha.
        /// </summary>
        static readonly Color Red = Color.FromArgb(255, 0, 0), Blue = Color.FromArgb(0, 0, 255);

        /// <summary>
        /// A 40x20 PNG photo, blue with its top left quarter red.
        /// </summary>
        static string Quarter(string folder, string name)
        {
            string path = Path.Combine(folder, name);
            // 24 bpp has no alpha channel, and PNG keeps every pixel exactly, so the colours read
            // back from the file are the ones drawn here.
            using (Bitmap bmp = new Bitmap(40, 20, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Blue);
                    // Covers x 0–19 and y 0–9, exactly the top left quarter of the 40×20 bitmap;
                    // the expected positions in the tests below rest on these bounds.
                    g.FillRectangle(new SolidBrush(Red), 0, 0, 20, 10);
                }
                bmp.Save(path, ImageFormat.Png);
            }
            return path;
        }

        /// <summary>
        /// Opens the main window with a quarter photo in each pane.
        /// </summary>
        static frmImage Open(out string folder)
        {
            // The folder is handed back so tests can reach main.png and compare.png on disk again,
            // for reloading, saving and opening a photo.
            folder = TestSupport.NewFolder();
            return TestSupport.OpenMainWindow(Quarter(folder, "main.png"), Quarter(folder, "compare.png"));
        }

        /// <summary>
        /// Tests pass !main as well, to check that an edit of one pane leaves the other as it was.
        /// </summary>
        static ImageArgs Pane(frmImage form, bool main)
        {
            return main ? form.MainImageArgs : form.CompareImageArgs;
        }

        /// <summary>
        /// The cast throws InvalidCastException if the image is not a Bitmap.
        /// </summary>
        static Color Pixel(Image img, int x, int y)
        {
            return ((Bitmap)img).GetPixel(x, y);
        }

        /// <summary>
        /// Passes when each of R, G and B differs by at most tolerance; alpha is ignored. With
        /// tolerance 1, an expected 77 matches 76, 77 or 78.
        /// </summary>
        static void Same(Color expected, Color actual, int tolerance = 0)
        {
            Assert.True(Math.Abs(expected.R - actual.R) <= tolerance && Math.Abs(expected.G - actual.G) <= tolerance
                && Math.Abs(expected.B - actual.B) <= tolerance, "expected " + expected + " got " + actual);
        }

        /// <summary>
        /// Depth-first in control order, the root itself first; returns the first control that
        /// matches, or null when none does, so callers that cast the result at once expect the
        /// control to exist.
        /// </summary>
        static Control Find(Control c, Func<Control, bool> match)
        {
            if (match(c)) return c;
            foreach (Control child in c.Controls)
            {
                Control found = Find(child, match);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// The red quarter spans x 0–19, y 0–9. Turning right maps (x, y) to (19 − y, x) in a 20×40
        /// image, so red fills x 10–19, y 0–19 and (15, 5) is red; turning 270 maps to (y, 39 − x),
        /// red x 0–9, y 20–39; 180 gives x 20–39, y 10–19; the horizontal flip x 20–39, y 0–9; the
        /// vertical flip x 0–19, y 10–19.
        /// </summary>
        [Theory]
        [InlineData("tiMainRotateRight90_Click", true, 20, 40, 15, 5)]
        [InlineData("tiCompareRot270_Click", false, 20, 40, 5, 35)]
        [InlineData("tiMainRotate180_Click", true, 40, 20, 35, 15)]
        [InlineData("tiCompareFlipH_Click", false, 40, 20, 35, 5)]
        [InlineData("tiMainFlipVertical_Click", true, 40, 20, 5, 15)]
        public void RotateAndFlipMoveTheRedQuarter(string handler, bool main, int width, int height, int redX, int redY)
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                TestSupport.Handler(form, handler);
                Image img = Pane(form, main).bmp;
                // A quarter turn swaps width and height; the half turn and the flips keep 40×20.
                Assert.Equal(new Size(width, height), img.Size);
                Same(Red, Pixel(img, redX, redY));
                // The point opposite the red one through the image centre lies in the blue area in
                // each of the five cases, e.g. (4, 34) after turning right.
                Same(Blue, Pixel(img, width - 1 - redX, height - 1 - redY));
                // (5, 5) of the other pane is still inside its red quarter, so that pane was not
                // touched.
                Same(Red, Pixel(Pane(form, !main).bmp, 5, 5));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void CropShowsItsHelpUntilTurnedOffAndCutsTheDraggedArea()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                // Turned on first so the help message appears whatever an earlier run left in the
                // setting; the callback ticks the first check box found in the dialog before
                // pressing OK.
                SettingsHelper.ShowMessageOnCrop = true;
                var seen = TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiCompareCrop_Click"), f =>
                {
                    ((CheckBox)Find(f, c => c is CheckBox)).Checked = true;
                    ((Button)Find(f, c => c is Button && c.Text == "OK")).PerformClick();
                    return f.DialogResult;
                });
                // WithDialogs returns the texts of the dialogs it answered, so the crop help must
                // be among them.
                Assert.Contains(seen, s => s.Contains("To crop an Area of the Photo"));
                Assert.False(SettingsHelper.ShowMessageOnCrop);
                // With the setting now off, a second crop request opens no dialog at all; this
                // call is also what starts the drag below.
                Assert.Empty(TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiCompareCrop_Click")));

                // Drag over bitmap pixels (2,2)-(16,8) of the red quarter, then click inside the area.
                ImageArgs ia = form.CompareImageArgs;
                // Maps a bitmap pixel to picture box coordinates: scale by ia.Scale, round up,
                // subtract the pane's Left and Top offset. Example: with Scale 2.5 and Left 0,
                // pixel 3 becomes Ceiling(7.5) = 8. The lambda reads the variable ia each time it
                // runs, so assigning ia later retargets it.
                Func<int, int, MouseEventArgs> at = (bx, by) => new MouseEventArgs(MouseButtons.Left, 1,
                    (int)Math.Ceiling(bx * ia.Scale) - ia.Left, (int)Math.Ceiling(by * ia.Scale) - ia.Top, 0);
                // Replays a drag as down, move, up and click on the pane's picture box, then a
                // further down, up and click at a point inside the dragged area; each event goes
                // to the handler named pane_MouseDown and so on, with ia.PictureBox as sender.
                Action<string, MouseEventArgs, MouseEventArgs, MouseEventArgs> crop = (pane, from, to, inside) =>
                {
                    foreach (var step in new[] { Tuple.Create("MouseDown", from), Tuple.Create("MouseMove", to), Tuple.Create("MouseUp", to), Tuple.Create("MouseClick", to),
                        Tuple.Create("MouseDown", inside), Tuple.Create("MouseUp", inside), Tuple.Create("MouseClick", inside) })
                        TestSupport.Handler(form, pane + "_" + step.Item1, ia.PictureBox, step.Item2);
                };
                // Bitmap corners (2, 2) and (16, 8) give a 14×6 area (16 − 2 by 8 − 2), wholly
                // inside the red quarter, so opposite corners of the result are both red.
                crop("picCompare", at(2, 2), at(16, 8), at(9, 5));

                Image img = form.CompareImageArgs.bmp;
                Assert.Equal(new Size(14, 6), img.Size);
                Same(Red, Pixel(img, 0, 0));
                Same(Red, Pixel(img, 13, 5));

                // An area dragged past the photo's bottom edge is cut at that edge.
                ia = form.MainImageArgs;
                // ia now holds the main pane's ImageArgs, so at and crop work on picMain; this
                // time the crop is started through tiMainCropSelection_Click.
                TestSupport.Handler(form, "tiMainCropSelection_Click");
                // The drag ends at y 30 in a 20-high photo, so the area is cut to 38 − 22 = 16
                // wide and 20 − 12 = 8 high.
                crop("picMain", at(22, 12), at(38, 30), at(30, 15));
                Assert.Equal(new Size(16, 8), form.MainImageArgs.bmp.Size);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void NegativeInvertsTheComparePhoto()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                // Negative takes 255 − c in each channel: red (255, 0, 0) becomes (0, 255, 255)
                // and blue becomes (255, 255, 0); tolerance 1 allows for rounding.
                TestSupport.Handler(form, "tiCompareNegative_Click");
                Same(Color.FromArgb(0, 255, 255), Pixel(form.CompareImageArgs.bmp, 5, 5), 1);
                Same(Color.FromArgb(255, 255, 0), Pixel(form.CompareImageArgs.bmp, 35, 15), 1);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void GrayscaleWeighsTheChannelsOfTheMainPhoto()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                // Each grey level is a weighted sum of the channels: pure red gives about 0.3 ×
                // 255 ≈ 77 and pure blue about 0.11 × 255 ≈ 28, each within a tolerance of 1.
                TestSupport.Handler(form, "tiMainGrayscale_Click");
                Same(Color.FromArgb(77, 77, 77), Pixel(form.MainImageArgs.bmp, 5, 5), 1);
                Same(Color.FromArgb(28, 28, 28), Pixel(form.MainImageArgs.bmp, 35, 15), 1);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void SharpenRaisesTheEdgeOfTheComparePhotoAndKeepsItsFlatArea()
        {
            string folder = TestSupport.NewFolder();
            // The assertions treat the left half as grey 60 and the right half as grey 200, with
            // the edge between columns 19 and 20.
            string grey = TestSupport.Photo(folder, "grey.png", 40, 20, Color.FromArgb(200, 200, 200), Color.FromArgb(60, 60, 60));
            frmImage form = TestSupport.OpenMainWindow(Quarter(folder, "main.png"), grey);
            try
            {
                TestSupport.Handler(form, "tiCompareSharpen_Click");
                Image img = form.CompareImageArgs.bmp;
                // Sharpening overshoots on both sides of the edge: the dark column just left of it
                // drops below 60 and the light column just right of it rises above 200.
                Assert.True(Pixel(img, 19, 10).R < 60 && Pixel(img, 20, 10).R > 200, Pixel(img, 19, 10) + " " + Pixel(img, 20, 10));
                // Columns 3 and 36 lie far enough from the edge that the flat grey stays exact.
                Same(Color.FromArgb(60, 60, 60), Pixel(img, 3, 10));
                Same(Color.FromArgb(200, 200, 200), Pixel(img, 36, 10));
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Reads what the picture box shows rather than ImageArgs.bmp, by drawing the control into
        /// a bitmap of its size; p is in picture box coordinates. This is how a preview that has
        /// not reached the bitmap yet can be seen.
        /// </summary>
        static Color Shown(PictureBox pic, Point p)
        {
            using (Bitmap screen = new Bitmap(pic.Width, pic.Height))
            {
                pic.DrawToBitmap(screen, new Rectangle(0, 0, pic.Width, pic.Height));
                return screen.GetPixel(p.X, p.Y);
            }
        }

        [Fact]
        public void BrightnessPreviewsWhileDraggingOkAppliesAndCloseRestores()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                PictureBox pic = form.MainImageArgs.PictureBox;
                // Picture box point over bitmap pixel (5, 5), inside the red quarter; the int cast
                // truncates the scaled position.
                Point red = new Point((int)(5 * form.MainImageArgs.Scale) - form.MainImageArgs.Left, (int)(5 * form.MainImageArgs.Scale) - form.MainImageArgs.Top);
                Color preview = Color.Empty;
                // Builds a dialog callback that moves tbBrightness to value, records the colour
                // then shown at red, and presses the named button.
                Func<string, int, Func<Form, DialogResult>> drag = (button, value) => f =>
                {
                    TrackBar tb = (TrackBar)Find(f, c => c.Name == "tbBrightness");
                    tb.Value = value;
                    // Setting Value from code does not raise TrackBar.Scroll, so the protected
                    // OnScroll is called through reflection to raise it as a user's drag would.
                    typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { EventArgs.Empty });
                    // Lets the picture box repaint with the preview before it is read.
                    Application.DoEvents();
                    preview = Shown(pic, red);
                    ((Button)Find(f, c => c.Name == button)).PerformClick();
                    return f.DialogResult;
                };
                // Before any change the pane shows plain red.
                Same(Red, Shown(pic, red));
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiMainBrightnessContrast_Click"), drag("btnOK", 50));
                // The expected colours fit adding value percent of 255 to each channel and
                // clamping: 50 adds 127.5, rounded to 128, so red stays at 255 and green and blue
                // go to 128.
                Same(Color.FromArgb(255, 128, 128), preview, 2);
                // OK writes the change into the bitmap itself, not only the display.
                Same(Color.FromArgb(255, 128, 128), Pixel(form.MainImageArgs.bmp, 5, 5), 2);

                // Lowering it holds dark channels at 0 rather than wrapping them round.
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiMainBrightnessContrast_Click"), drag("btnClose", -60));
                // −60 takes off 153: red becomes 255 − 153 = 102, and green and blue, 0 − 153,
                // stay at 0.
                Same(Color.FromArgb(102, 0, 0), preview, 2);
                // Close throws the preview away: the bitmap keeps the colour of the first change
                // and the display shows it again.
                Same(Color.FromArgb(255, 128, 128), Pixel(form.MainImageArgs.bmp, 5, 5), 2);
                Same(Color.FromArgb(255, 128, 128), Shown(pic, red), 2);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void UndoBringsBackTheComparePhotoBeforeTheRotation()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                // A freshly opened photo has nothing to undo.
                Assert.False(form.tiCompareUndo.Enabled);
                TestSupport.Handler(form, "tiCompareRot90_Click");
                Assert.True(form.tiCompareUndo.Enabled);
                TestSupport.Handler(form, "tiCompareUndo_Click");
                // One edit done and one undone leaves the item disabled again, and the photo back
                // at its first size and layout.
                Assert.False(form.tiCompareUndo.Enabled);
                Image img = form.CompareImageArgs.bmp;
                Assert.Equal(new Size(40, 20), img.Size);
                Same(Red, Pixel(img, 5, 5));
                Same(Blue, Pixel(img, 35, 5));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void UndoOfTheMainPhotoIsOfferedOnlyWhileAnEditCanBeUndone()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                Assert.False(form.tiMainUndo.Enabled);
                TestSupport.Handler(form, "tiMainNegative_Click");
                Assert.True(form.tiMainUndo.Enabled);
                TestSupport.Handler(form, "tiMainUndo_Click");
                Assert.False(form.tiMainUndo.Enabled);
                Same(Red, Pixel(form.MainImageArgs.bmp, 5, 5));

                // A photo opened after an edit has nothing to undo.
                TestSupport.Handler(form, "tiMainNegative_Click");
                // LoadPhoto is called with true over the edited photo, after which the main undo
                // item must be off.
                form.LoadPhoto(Path.Combine(folder, "compare.png"), true);
                Assert.False(form.tiMainUndo.Enabled);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ReloadReadsTheMainPhotoFromDiskAgain()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                TestSupport.Handler(form, "tiMainNegative_Click");
                // The negative was never saved, so reading main.png again gives the file's red and
                // blue.
                TestSupport.Handler(form, "tiMainReload_Click");
                Same(Red, Pixel(form.MainImageArgs.bmp, 5, 5));
                Same(Blue, Pixel(form.MainImageArgs.bmp, 35, 15));
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Opens the file and checks by RawFormat that it was encoded in the expected format, not
        /// merely named with its extension. The pixel is read inside the using blocks because an
        /// image from Image.FromStream needs its stream open while in use.
        /// </summary>
        static Color Saved(string path, ImageFormat format, int x, int y)
        {
            using (FileStream fs = File.OpenRead(path))
            using (Image img = Image.FromStream(fs))
            {
                Assert.Equal(format.Guid, img.RawFormat.Guid);
                return Pixel(img, x, y);
            }
        }

        [Fact]
        public void SaveOverwritesTheMainPhotoInItsFormat()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                TestSupport.Handler(form, "tiMainGrayscale_Click");
                TestSupport.Handler(form, "tiMainSave_Click");
                // Save wrote over main.png as PNG, and the grey 77 of the red quarter reads back
                // from it.
                Same(Color.FromArgb(77, 77, 77), Saved(Path.Combine(folder, "main.png"), ImageFormat.Png, 5, 5), 1);
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Types the file name over the one the save dialog offers (stem) and presses its Save button.
        /// </summary>
        static List<string> SaveAs(frmImage form, string handler, string stem, string path)
        {
            // Every dialog the handler opens reaches this callback; only the save dialog has a
            // ComboBox holding stem, the name it offers, so any other dialog, such as an error
            // message, is just answered OK. The texts of all dialogs seen are returned.
            return TestSupport.WithDialogs(() => TestSupport.Handler(form, handler), f =>
            {
                if (Find(f, c => c is ComboBox && c.Text == stem) == null) return DialogResult.OK;
                // Mono's dialog makes thumbnails of the folder's photos on a thread that deadlocks with
                // a close while it runs, so they are given time to finish, as they have for a user.
                for (int i = 0; i < 50; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                // The full path is typed in place of the offered name.
                Find(f, c => c is ComboBox && c.Text == stem).Text = path;
                ((Button)Find(f, c => c is Button && c.Text == "Save")).PerformClick();
                return DialogResult.OK;
            });
        }

        [Fact]
        public void SaveAsWritesTheFormatOfTheChosenExtension()
        {
            string folder;
            frmImage form = Open(out folder);
            try
            {
                TestSupport.Handler(form, "tiMainNegative_Click");
                SaveAs(form, "tiMainSaveAs_Click", "main", Path.Combine(folder, "out.jpg"));
                // The negative of red is (0, 255, 255); the tolerance of 40 allows for JPEG's
                // lossy coding.
                Same(Color.FromArgb(0, 255, 255), Saved(Path.Combine(folder, "out.jpg"), ImageFormat.Jpeg, 5, 5), 40);
                SaveAs(form, "tiCompareSaveAs_Click", "compare", Path.Combine(folder, "out.png"));
                // The compare pane was never edited, so its saved copy is still red.
                Same(Red, Saved(Path.Combine(folder, "out.png"), ImageFormat.Png, 5, 5));
                // Save As left main.png as it was.
                Same(Red, Saved(Path.Combine(folder, "main.png"), ImageFormat.Png, 5, 5));
                // A file that can't be written is told on either side, and the program goes on.
                Assert.Contains(SaveAs(form, "tiCompareSaveAs_Click", "compare", "/proc/out.png"), t => t.Contains("Could not Save Image"));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void SharpenRaisesContrastAcrossAnEdge()
        {
            // Runs the filter directly on a 24 bpp bitmap, dark 60 on x 0–19 and light 200 on x
            // 20–39.
            using (Bitmap bmp = new Bitmap(40, 20, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(200, 200, 200));
                    g.FillRectangle(new SolidBrush(Color.FromArgb(60, 60, 60)), 0, 0, 20, 20);
                }
                // AForge's GaussianSharpen with sigma 4.0 and an 11-pixel kernel, which reaches 5
                // pixels either side of each pixel.
                new AForge.Imaging.Filters.GaussianSharpen(4.0, 11).ApplyInPlace(bmp);
                Assert.True(bmp.GetPixel(19, 10).R < 60 && bmp.GetPixel(20, 10).R > 200, bmp.GetPixel(19, 10) + " " + bmp.GetPixel(20, 10));
                // Column 2 lies 17 pixels from the edge, beyond the kernel's reach, so it keeps
                // exactly 60.
                Assert.Equal(60, bmp.GetPixel(2, 10).R);
            }
        }

        [Fact]
        public void SharpenLeavesAFlatAreaAsItWas()
        {
            // Photos are loaded as 32 bpp ARGB (Module.ImageFromFile), which the filter takes as it is.
            Bitmap bmp = new Bitmap(30, 30, PixelFormat.Format32bppArgb);
            // One opaque colour everywhere, so sharpening has no edge to raise.
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.FromArgb(255, 30, 128, 250));
            Color before = bmp.GetPixel(5, 5);
            // FormatImage may put a converted bitmap into bmp, which is why it takes bmp by ref.
            AForge.Imaging.Image.FormatImage(ref bmp);
            new AForge.Imaging.Filters.GaussianSharpen(4.0, 11).ApplyInPlace(bmp);
            // Samples every seventh pixel in both directions, 0, 7, 14, 21 and 28, border pixels
            // included; ToArgb compares alpha as well.
            for (int x = 0; x < 30; x += 7)
                for (int y = 0; y < 30; y += 7)
                    Assert.Equal(before.ToArgb(), bmp.GetPixel(x, y).ToArgb());
            // Disposed by hand because a using variable is read-only and could not be passed by
            // ref to FormatImage.
            bmp.Dispose();
        }
    }
}
