/*
 * Drives frmImage through its private event handlers, called by reflection with hand-built mouse,
 * scroll, drag and window-message arguments. The tests then check the state of the two ImageArgs
 * (scale, size, offsets and scroll bars) together with the zoom combos, track bars, info lines and
 * overview pictures. Most tests open a 1600x900 JPEG in the main pane and a 500x1000 PNG in the
 * compare pane, each with a differently coloured left half so pixels can be told apart.
 * Application.DoEvents follows each call, so layout and paint work queued by a handler has run
 * before the assertions. Every test closes its form in finally, since the tests run one after
 * another and share the program's static state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// Opening photos into the two panes and viewing them (zoom, scroll, overview, switch, hide, clear,
    /// info line) through frmImage's own handlers, and the pane state rules behind them.
    /// </summary>
    public class ViewTests
    {
        /// <summary>
        /// Covers both private and public instance members, so designer fields and non-public
        /// handlers can be reached.
        /// </summary>
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        /// <summary>
        /// A 1600x900 JPEG (left half blue, right yellow) and a 500x1000 PNG (left half red, right green).
        /// </summary>
        static frmImage Open(out string folder, bool both = true)
        {
            // With both false, only the wide photo is opened, in the main pane, and the compare
            // pane stays empty.
            folder = TestSupport.NewFolder();
            string wide = TestSupport.Photo(folder, "wide.jpg", 1600, 900, Color.Yellow, Color.Blue);
            string tall = TestSupport.Photo(folder, "tall.png", 500, 1000, Color.Green, Color.Red);
            return TestSupport.OpenMainWindow(wide, both ? tall : "");
        }

        /// <summary>
        /// A 4x2 uncompressed TGA stored bottom row first: bottom row red, top row blue then green.
        /// </summary>
        static string Tga(string folder)
        {
            string path = Path.Combine(folder, "small.tga");
            List<byte> b = new List<byte> { 0, 0, 2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4, 0, 2, 0, 24, 0 };
            for (int x = 0; x < 4; x++) b.AddRange(new byte[] { 0, 0, 255 });
            for (int x = 0; x < 4; x++) b.AddRange(x < 2 ? new byte[] { 255, 0, 0 } : new byte[] { 0, 255, 0 });
            File.WriteAllBytes(path, b.ToArray());
            return path;
        }

        /// <summary>
        /// Calls any instance method by name, public or not, then pumps messages. The args array is
        /// handed to Invoke as it is, so a method with a ref parameter writes its new value back
        /// into the array.
        /// </summary>
        static object Run(object target, string method, params object[] args)
        {
            object result = target.GetType().GetMethod(method, Any).Invoke(target, args);
            Application.DoEvents();
            return result;
        }

        /// <summary>
        /// Reads a field, usually a private designer control. The cast throws if the stored value
        /// is not a T.
        /// </summary>
        static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Any).GetValue(target);
        }

        /// <summary>
        /// Builds a single click at x,y in the picture box's own coordinates, with no wheel delta.
        /// </summary>
        static MouseEventArgs Mouse(int x, int y, MouseButtons button = MouseButtons.Left)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        /// <summary>
        /// Hands the paths to a drag-drop handler in the file-drop format, with the form as sender
        /// and Copy as the effect.
        /// </summary>
        static void Drop(frmImage form, string handler, params string[] files)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            TestSupport.Handler(form, handler, form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>
        /// Picks a zoom combo entry as the user does: with the combo focused.
        /// </summary>
        static void PickZoom(frmImage form, bool main, string item)
        {
            // Focus is set before SelectedItem, so the selection change is raised while the combo
            // is the active control, as when the user picks an entry.
            ComboBox cmb = Get<ComboBox>(form, main ? "cmbZoomMain" : "cmbZoomCompare");
            form.ActiveControl = cmb;
            cmb.SelectedItem = item;
            Application.DoEvents();
        }

        [Fact]
        public void CommandLinePhotosOpenFittedWithInfoAndOverview()
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs, compare = form.CompareImageArgs;
                // The fit scale is the smaller of the two ratios. In an 800x600 pane, for example,
                // 800/1600 = 0.5 and 600/900 = 0.67, so the scale is 0.5 and the photo shows at
                // 800x450.
                float fit = Math.Min((float)main.PictureBox.Width / 1600, (float)main.PictureBox.Height / 900);
                Assert.Equal(fit, main.Scale);
                // Width and height are cut, not rounded, to whole pixels, and both offsets start
                // at zero.
                Assert.Equal(new[] { (int)(1600 * fit), (int)(900 * fit), 0, 0 }, new[] { main.Width, main.Height, main.Left, main.Top });
                Assert.False(main.HScrollBar.Enabled || main.VScrollBar.Enabled);
                Assert.Equal("wide.jpg - 1600 x 900", form.txtMainInfo.Text);
                Assert.StartsWith("tall.png - 500 x 1000", form.txtCompareInfo.Text);
                // The combo shows the fit rounded to a whole percent, for example 0.5 as "50%",
                // and the track bar holds the same integer.
                Assert.Equal(((int)Math.Round(fit * 100)) + "%", Get<ComboBox>(form, "cmbZoomMain").Text);
                Assert.Equal((int)Math.Round(fit * 100), form.tbMain.Value);
                // The compare photo takes the main photo's scale; each overview holds its whole photo in 120x90.
                Assert.Equal(fit, compare.Scale);
                Assert.True(Get<Panel>(form, "plCompare").Visible);
                // The 1600x900 photo fits 120 wide at 120/1600 = 0.075, giving 67 high (67.5 cut).
                // The 500x1000 photo fits 90 high at 0.09, giving 45 wide.
                Assert.Equal(new Size(120, 67), form.picOverviewMain.Image.Size);
                Assert.Equal(new Size(45, 90), form.picOverviewCompare.Image.Size);
                // Point (10,30) lies in the overview's left half, which comes from the blue half
                // of the photo. The channels are checked loosely because JPEG shifts colours.
                Color left = ((Bitmap)form.picOverviewMain.Image).GetPixel(10, 30);
                Assert.True(left.B > 200 && left.R < 60 && left.G < 60, left.ToString());
            }
            finally { form.Close(); }
        }

        [Fact]
        public void FitUsesTheRatioOfTheLimitingSide()
        {
            frmImage form = Open(out string folder);
            try
            {
                PictureBox pic = form.CompareImageArgs.PictureBox;
                TestSupport.Handler(form, "tiCompareFitImage_Click", null, EventArgs.Empty);
                // The tall photo is limited by the pane's height, the wide one by its width.
                Assert.Equal((float)pic.Height / 1000, form.CompareImageArgs.Scale);
                // The scale is the pane height over 1000. The photo's height may come out one
                // pixel short when the float product is cut to an int.
                Assert.InRange(form.CompareImageArgs.Height, pic.Height - 1, pic.Height);
                Assert.Equal("Fit in Window", Get<ComboBox>(form, "cmbZoomCompare").SelectedItem);
                // The main photo, fitted when it loaded, fills the pane's width to within a pixel.
                Assert.InRange(form.MainImageArgs.Width, form.MainImageArgs.PictureBox.Width - 1, form.MainImageArgs.PictureBox.Width);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void OpenMenuSendsFirstToMainSecondToCompareRestToRecent()
        {
            frmImage form = TestSupport.OpenMainWindow();
            try
            {
                string folder = TestSupport.NewFolder();
                string[] files = { TestSupport.Photo(folder, "a.png", 60, 40, Color.Red), TestSupport.Photo(folder, "b.png", 40, 60, Color.Blue),
                                   TestSupport.Photo(folder, "c.png", 30, 30, Color.Green) };
                // The dialog starts in an empty folder: Mono's file dialog hangs when it closes while still
                // making thumbnails of the photos it lists. It is answered by typing the three names and pressing Open.
                IxveZo.PhotoSideBySide.Properties.Settings.Default.LastFolderMain = TestSupport.NewFolder();
                // The answer callback finds the editable name combo that sits directly on the
                // dialog, types the paths into it, and clicks the button labelled Open, with or
                // without its & mnemonic. The OK it returns is then set on the dialog too.
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "tiMainOpen_Click", null, EventArgs.Empty), f =>
                {
                    ComboBox name = AllControls(f).OfType<ComboBox>().First(c => c.Parent == f && c.DropDownStyle == ComboBoxStyle.DropDown);
                    // Several files are given as quoted paths separated by spaces.
                    name.Text = string.Join(" ", files.Select(p => "\"" + p + "\""));
                    ((Button)AllControls(f).First(c => c is Button && (c.Text == "Open" || c.Text == "&Open"))).PerformClick();
                    return DialogResult.OK;
                });
                Assert.Equal(files[0], form.MainImageArgs.Filepath);
                Assert.Equal(files[1], form.CompareImageArgs.Filepath);
                // There are only two panes, so the third file goes to the static recent list.
                Assert.Contains(files[2], frmImage.OpenedImageFilepaths);
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Walks the controls depth first, each control coming before the controls it holds.
        /// </summary>
        static IEnumerable<Control> AllControls(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control inner in AllControls(child)) yield return inner;
            }
        }

        [Fact]
        public void DroppedPhotosOpenAndTgaComesThroughFreeImage()
        {
            frmImage form = TestSupport.OpenMainWindow();
            try
            {
                string folder = TestSupport.NewFolder();
                Drop(form, "plMain_DragDrop", Tga(folder));
                ImageArgs main = form.MainImageArgs;
                // The TGA is opened through FreeImage rather than loaded directly.
                Assert.True(main.OpenedWithFreeImage);
                Assert.Equal(new Size(4, 2), main.bmp.Size);
                Bitmap bmp = (Bitmap)main.bmp;
                // Once loaded, row 0 is the top row even though the file stores the bottom row
                // first. So (0,0) is blue, (3,0) is green and (0,1) is red.
                Assert.Equal(new[] { Color.FromArgb(0, 0, 255), Color.FromArgb(0, 255, 0), Color.FromArgb(255, 0, 0) },
                    new[] { bmp.GetPixel(0, 0), bmp.GetPixel(3, 0), bmp.GetPixel(0, 1) });
                // Saving is turned off for the pane whose photo came through FreeImage.
                Assert.False(form.tiMainSave.Enabled);
                // A single file dropped on the compare pane goes there; two on the window fill both panes.
                string jpg = TestSupport.Photo(folder, "c.jpg", 80, 60, Color.White);
                Drop(form, "plCompare_DragDrop", jpg);
                Assert.Equal(jpg, form.CompareImageArgs.Filepath);
                // A JPEG opens without FreeImage.
                Assert.False(form.CompareImageArgs.OpenedWithFreeImage);
                string png = TestSupport.Photo(folder, "d.png", 80, 60, Color.Black);
                Drop(form, "frmImage_DragDrop", png, Tga(folder));
                // The first dropped file goes to the main pane and the second to the compare pane.
                // Here that is the PNG, then a newly written TGA at the same small.tga path.
                Assert.Equal(new[] { png, Path.Combine(folder, "small.tga") }, new[] { form.MainImageArgs.Filepath, form.CompareImageArgs.Filepath });
            }
            finally { form.Close(); }
        }

        [Fact]
        public void OpenedPhotosWindowShowsThumbnailsAndOpensOneOnDoubleClick()
        {
            frmImage form = Open(out string folder, false);
            // Instance is read before try so finally can close it. After the window is closed, it
            // is read again to get the window opened anew.
            frmOpenedImages opened = frmOpenedImages.Instance;
            try
            {
                string extra = TestSupport.Photo(folder, "extra.png", 50, 50, Color.Purple);
                // The same photo in another case is kept once, as it was given last.
                frmOpenedImages.AddImageToRecent(extra.ToLower());
                frmOpenedImages.AddImageToRecent(extra);
                // RecentImages joins paths with |||, most recently added first. Adding the
                // lower-case path first and the real path second must leave only the real path.
                Assert.StartsWith(extra + "|||", IxveZo.PhotoSideBySide.Properties.Settings.Default.RecentImages);
                Assert.DoesNotContain(extra.ToLower(), IxveZo.PhotoSideBySide.Properties.Settings.Default.RecentImages);
                // Recent photos of earlier runs that are gone show an error, which is answered.
                TestSupport.WithDialogs(() => TestSupport.Handler(opened, "frmOpenedImages_Activated", opened, EventArgs.Empty));
                // The thumbnail is found by its tooltip, which holds the full path, while txtInfo
                // shows only the file name.
                ucPicThumbnail thumb = Get<FlowLayoutPanel>(opened, "fplImages").Controls.OfType<ucPicThumbnail>()
                    .First(t => t.toolTip1.GetToolTip(t.txtInfo) == extra);
                Assert.Equal("extra.png", thumb.txtInfo.Text);
                // The 50x50 photo keeps its size in the thumbnail, and its picture sits above the
                // name.
                Assert.Equal(new Size(50, 50), thumb.picbox.Image.Size);
                Assert.True(thumb.picbox.Bottom <= thumb.txtInfo.Top);
                // The main photo is there, so the double-click sends the photo to the right pane.
                TestSupport.Handler(opened, "pbox_DoubleClick", thumb.picbox, EventArgs.Empty);
                Assert.Equal(extra, form.CompareImageArgs.Filepath);
                // Closed with its X and opened again from the main window, the new window shows the photos too.
                opened.Close();
                // Calling the label's MouseEnter handler opens the window again. WithDialogs
                // answers any error about recent photos that no longer exist.
                TestSupport.WithDialogs(() => TestSupport.Handler(form, "lblOpenedImages_MouseEnter"));
                opened = frmOpenedImages.Instance;
                TestSupport.WithDialogs(() => TestSupport.Handler(opened, "frmOpenedImages_Activated", opened, EventArgs.Empty));
                // Single checks that the photo appears once and has not been added again by the
                // second activation.
                thumb = Get<FlowLayoutPanel>(opened, "fplImages").Controls.OfType<ucPicThumbnail>().Single(t => t.toolTip1.GetToolTip(t.txtInfo) == extra);
                // Clear list lets go of the thumbnails.
                TestSupport.Handler(opened, "btnClear_Click");
                // The thumbnail control taken before the clear has been disposed.
                Assert.True(thumb.IsDisposed);
            }
            finally { opened.Close(); form.Close(); }
        }

        [Fact]
        public void FileThatIsNoImageShowsInvalidImageFileType()
        {
            frmImage form = Open(out string folder, false);
            try
            {
                string text = Path.Combine(folder, "notes.jpg");
                File.WriteAllText(text, "not a photo");
                ImageArgs before = form.MainImageArgs;
                // LoadPhoto with true targets the main pane. The text file named .jpg fails to
                // load, and a message box reports it.
                List<string> seen = TestSupport.WithDialogs(() => form.LoadPhoto(text, true));
                Assert.Contains(seen, s => s.Contains("Invalid Image File Type !"));
                // The main pane keeps the same ImageArgs object, so the failed load changed
                // nothing there.
                Assert.Same(before, form.MainImageArgs);
                // Loading the same file directly through FreeImageHelper throws
                // NotValidImageTypeException.
                Assert.Throws<NotValidImageTypeException>(() => FreeImageHelper.LoadImage(text));
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ZoomComboSetsScaleAndLastRatioGoesBack()
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs;
                float fit = main.Scale;
                PickZoom(form, true, "200%");
                Assert.Equal(2f, main.Scale);
                // At 200% the photo is 3200x1800, larger than the pane in both directions, so both
                // scroll bars are turned on.
                Assert.Equal(new[] { 3200, 1800, 200 }, new[] { main.Width, main.Height, form.tbMain.Value });
                Assert.True(main.HScrollBar.Enabled && main.VScrollBar.Enabled);
                // Last Ratio goes back to the scale before the last change, which here is the fit
                // from loading.
                PickZoom(form, true, "Last Ratio");
                Assert.Equal(fit, main.Scale);
                PickZoom(form, true, "Actual View");
                Assert.Equal(new[] { 1600, 900 }, new[] { main.Width, main.Height });
                // With "both", the compare combo zooms the main photo too.
                Get<CheckBox>(form, "chkBoth").Checked = true;
                PickZoom(form, false, "50%");
                // With chkBoth on, both scales become 0.5 and the main combo's text follows.
                Assert.Equal(new[] { 0.5f, 0.5f }, new[] { form.CompareImageArgs.Scale, main.Scale });
                Assert.Equal("50%", Get<ComboBox>(form, "cmbZoomMain").Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void TrackBarZoomsAndMovingItFromCodeDoesNotZoomAgain()
        {
            frmImage form = Open(out string folder);
            try
            {
                // Setting Value from code does not raise Scroll, so the handler is called
                // afterwards, as a drag of the bar would call it.
                form.tbMain.Value = 150;
                TestSupport.Handler(form, "tbMain_Scroll", form.tbMain, EventArgs.Empty);
                Assert.Equal(1.5f, form.MainImageArgs.Scale);
                Assert.Equal("150%", Get<ComboBox>(form, "cmbZoomMain").Text);
                form.tbCompare.Value = 25;
                Get<CheckBox>(form, "chkBoth").Checked = true;
                TestSupport.Handler(form, "tbCompare_Scroll", form.tbCompare, EventArgs.Empty);
                Assert.Equal(new[] { 0.25f, 0.25f }, new[] { form.CompareImageArgs.Scale, form.MainImageArgs.Scale });
                // With chkBoth on, the compare bar's value is copied to the main bar as well.
                Assert.Equal(25, form.tbMain.Value);
                // A zoom from code moves the bar without running its zoom handler.
                TestSupport.Handler(form, "zoomInMain_Click", null, EventArgs.Empty);
                // Zooming in adds 0.1 to 0.25, giving 0.35 and a bar value of 35. InScaleChange is
                // back to false once the zoom is done.
                Assert.Equal(35, form.tbMain.Value);
                Assert.False(ImageArgs.InScaleChange);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ZoomInOutMenusAndCtrlAndShiftClicks()
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs, compare = form.CompareImageArgs;
                PickZoom(form, true, "100%");
                // From 100%, each step adds 0.1. At 1.1 the photo is 1600*1.1 = 1760 wide.
                TestSupport.Handler(form, "zoomInMain_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { 1.1f, 1760 }, new[] { main.Scale, main.Width });
                TestSupport.Handler(form, "zoomOutCtrlRightMouseClickToolStripMenuItem_Click", null, EventArgs.Empty);
                // Zooming out returns the scale to 1, compared to three decimal places because of
                // float rounding.
                Assert.Equal(1f, main.Scale, 3);
                float c = compare.Scale;
                // Parallel zoom-in steps both photos. The main photo goes from 1 to 1.1, which is
                // the starting scale for the clicks below.
                TestSupport.Handler(form, "parallelZoomInShiftLeftMouseClickToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(c + 0.1f, compare.Scale, 3);
                // Ctrl + left click zooms in on the clicked point, right click zooms out; Shift zooms both.
                form.ZoomInZoomOut = true;
                TestSupport.Handler(form, "picMain_MouseClick", Get<PictureBox>(form, "picMain"), Mouse(400, 300));
                Assert.Equal(1.2f, main.Scale, 3);
                // The click at x=400 at scale 1.1, carried to 1.2, lands at 400 / 1.1 * 1.2 ≈ 436.
                // The view is centred there by subtracting half the pane's width, with a pixel of
                // slack.
                Assert.InRange(main.Left, 436 - main.PictureBox.Width / 2 - 1, 436 - main.PictureBox.Width / 2 + 1);
                TestSupport.Handler(form, "picMain_MouseClick", Get<PictureBox>(form, "picMain"), Mouse(400, 300, MouseButtons.Right));
                Assert.Equal(1.1f, main.Scale, 3);
                form.ZoomInZoomOut = false;
                // With SmartZoom set instead of ZoomInZoomOut, the same plain left click zooms
                // both photos one step.
                form.SmartZoom = true;
                c = compare.Scale;
                TestSupport.Handler(form, "picMain_MouseClick", Get<PictureBox>(form, "picMain"), Mouse(100, 100));
                Assert.Equal(new[] { 1.2f, c + 0.1f }, new[] { main.Scale, compare.Scale }, new Close3());
                // Right clicks stop zooming out before the scale would reach zero.
                form.SmartZoom = false;
                form.ZoomInZoomOut = true;
                // From 1.2, twelve steps of 0.1 would reach zero. Fifteen right clicks leave the
                // scale at a small positive value instead.
                for (int i = 0; i < 15; i++) TestSupport.Handler(form, "picMain_MouseClick", Get<PictureBox>(form, "picMain"), Mouse(100, 100, MouseButtons.Right));
                Assert.InRange(main.Scale, 0.05f, 0.15f);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void FirstPhotoParallelZoomOutItemZoomsBothOut()
        {
            frmImage form = Open(out string folder);
            try
            {
                TestSupport.Handler(form, "tiMainActualSize_Click");
                TestSupport.Handler(form, "tiCompareActualSize_Click");
                // PerformClick raises the item's Click event as the menu would. From actual size
                // on both photos, it lowers each scale by 0.1, to 0.9.
                Get<ToolStripMenuItem>(form, "customMainMenuItem1").PerformClick();
                Application.DoEvents();
                Assert.Equal(new[] { 0.9f, 0.9f }, new[] { form.MainImageArgs.Scale, form.CompareImageArgs.Scale }, new Close3());
            }
            finally { form.Close(); }
        }

        [Theory]
        [InlineData(100, 200)]
        [InlineData(200, 100)]
        public void ZoomRectangleMakesTheDraggedWidthFillThePane(int x1, int x2)
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs;
                float old = main.Scale;
                int top = main.Top;
                PictureBox pic = main.PictureBox;
                TestSupport.Handler(form, "tiMainZoomSelection_Click", null, EventArgs.Empty);
                // Zoom-selection mode shows a cross cursor. The drag then sets ZoomMode to 2 and
                // records the pointer's current corner, whichever way it moved.
                Assert.Equal(Cursors.Cross, pic.Cursor);
                TestSupport.Handler(form, "picMain_MouseDown", pic, Mouse(x1, 50));
                TestSupport.Handler(form, "picMain_MouseMove", pic, Mouse(x2, 120));
                Assert.Equal(new[] { 2, x2, 120 }, new[] { main.ZoomMode, main.ZoomModeRight, main.ZoomModeBottom });
                // The frame is drawn whichever way the pointer went: its top edge lies on the first click's row.
                using (Bitmap shown = new Bitmap(pic.Width, pic.Height))
                {
                    pic.DrawToBitmap(shown, new Rectangle(0, 0, pic.Width, pic.Height));
                    // Point (150,50) lies between x=100 and x=200 on the first click's row, so it
                    // is black in both inline cases.
                    Assert.Equal(Color.Black.ToArgb(), shown.GetPixel(150, 50).ToArgb());
                }
                TestSupport.Handler(form, "picMain_MouseUp", pic, Mouse(x2, 120));
                // The dragged width is 100 pixels, so the scale grows by the pane width over 100.
                // For example, 0.5 in an 800-wide pane becomes 4.
                Assert.Equal(old * pic.Width / 100f, main.Scale, 3);
                Assert.Equal(0, main.ZoomMode);
                // The selection's left edge is x=100 in both cases. Multiplied by the growth
                // factor (pane width / 100), it lands at Left ≈ pane width.
                Assert.InRange(main.Left, pic.Width - 1, pic.Width + 1);
                // The expected Top carries the first click's row (old Top + 50) to the new scale,
                // subtracts a centring term, and never goes below 0.
                Assert.Equal(Math.Max(0, -(int)(pic.Height / main.Scale) / 2 + (int)((top + 50) * main.Scale / old)), main.Top);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ActualSizeThenPreviousViewRestoresScaleAndPosition()
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs;
                TestSupport.Handler(form, "tiMainActualSize_Click", null, EventArgs.Empty);
                Assert.Equal(new[] { 1600, 900, 0, 0 }, new[] { main.Width, main.Height, main.Left, main.Top });
                Assert.Equal(1f, main.Scale);
                // Scroll events of type ThumbPosition put Left at 300 and Top at 100 at scale 1.
                TestSupport.Handler(form, "hsbMain_Scroll", Get<HScrollBar>(form, "hsbMain"), new ScrollEventArgs(ScrollEventType.ThumbPosition, 300));
                TestSupport.Handler(form, "vsbMain_Scroll", Get<VScrollBar>(form, "vsbMain"), new ScrollEventArgs(ScrollEventType.ThumbPosition, 100));
                PickZoom(form, true, "300%");
                Assert.Equal(3f, main.Scale);
                // Previous view goes back past the 300% zoom, to scale 1 with the 300,100 offsets.
                TestSupport.Handler(form, "previousViewToolStripMenuItem_Click", null, EventArgs.Empty);
                Assert.Equal(1f, main.Scale);
                Assert.Equal(new[] { 1600, 900, 300, 100 }, new[] { main.Width, main.Height, main.Left, main.Top });
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ScrollBarsCoverTheHiddenPartAndOffsetsStayInRange()
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs, compare = form.CompareImageArgs;
                PickZoom(form, true, "100%");
                // At 100% the horizontal range is the part of the photo outside the pane, so
                // Maximum is 1600 minus the pane width.
                int hidden = 1600 - main.PictureBox.Width;
                HScrollBar hsb = main.HScrollBar;
                Assert.Equal(hidden, hsb.Maximum);
                // The Left and Top setters clamp to the scroll range and move the bar to match.
                // 5000 becomes the hidden width, and -40 becomes 0.
                main.Left = 5000;
                main.Top = -40;
                Assert.Equal(new[] { hidden, 0, hidden }, new[] { main.Left, main.Top, hsb.Value });
                // Zooming out to fit brings the offset back into the smaller photo.
                TestSupport.Handler(form, "tiMainFitScreen_Click", null, EventArgs.Empty);
                // After fitting, the photo no longer overflows the pane, so Left returns to 0 and
                // the bar is disabled.
                Assert.Equal(new[] { 0, 0 }, new[] { main.Left, hsb.Value });
                Assert.False(hsb.Enabled);
                // Parallel scroll moves the other photo by the same step.
                PickZoom(form, true, "200%");
                PickZoom(form, false, "200%");
                Get<ToolStripMenuItem>(form, "parallelScrollMain").Checked = true;
                // OldVScrollValue is the base the parallel step is measured from. Setting it to
                // the current Top makes the step the 60 of this event.
                main.OldVScrollValue = main.Top;
                int top = compare.Top;
                TestSupport.Handler(form, "vsbMain_Scroll", main.VScrollBar, new ScrollEventArgs(ScrollEventType.ThumbPosition, main.Top + 60));
                Assert.Equal(top + 60, compare.Top);
                Assert.Equal(compare.Top, compare.VScrollBar.Value);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void DraggingThePhotoMovesTheViewUpToItsEdges()
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs;
                PictureBox pic = main.PictureBox;
                PickZoom(form, true, "100%");
                // A plain left press grabs the photo and shows the hand cursor. Moving the pointer
                // 100 left and 50 up then moves the view 100 right and 50 down.
                TestSupport.Handler(form, "picMain_MouseDown", pic, Mouse(300, 300));
                Assert.Equal(Cursors.Hand, pic.Cursor);
                TestSupport.Handler(form, "picMain_MouseMove", pic, Mouse(200, 250));
                Assert.Equal(new[] { 100, 50, 100, 50 }, new[] { main.Left, main.Top, main.HScrollBar.Value, main.VScrollBar.Value });
                // A move far past the edge stops at the photo's far corner: 1600 and 900 minus the
                // pane's size.
                TestSupport.Handler(form, "picMain_MouseMove", pic, Mouse(-3000, -3000));
                Assert.Equal(new[] { 1600 - pic.Width, 900 - pic.Height }, new[] { main.Left, main.Top });
                TestSupport.Handler(form, "picMain_MouseUp", pic, Mouse(0, 0));
                // Release clears picMouseDown, so later moves no longer drag the photo.
                Assert.False(main.picMouseDown);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void MouseWheelScrollsTheActivePhotoByOneStep()
        {
            frmImage form = Open(out string folder, false);
            try
            {
                ImageArgs main = form.MainImageArgs;
                PickZoom(form, true, "100%");
                // The wheel delta is in the high word of wParam. -120 is one notch toward the
                // user, which should scroll down by one SmallChange.
                Message down = Message.Create(form.Handle, frmImage.WM_MOUSEWHEEL, new IntPtr(-120 << 16), IntPtr.Zero);
                // WndProc takes its message by ref, so it is passed in an array that Invoke can
                // write back to.
                object[] args = { down };
                Run(form, "WndProc", args);
                Assert.Equal(main.VScrollBar.SmallChange, main.Top);
                Assert.Equal(main.Top, main.VScrollBar.Value);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void OverviewShowsTheViewAndMovesItWhenClicked()
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs;
                OverviewPictureBox overview = form.picOverviewMain;
                // At 400% the photo is 6400 wide. The overview is bound to the main ImageArgs.
                PickZoom(form, true, "400%");
                Assert.Same(main, overview.ImageArgs);
                Run(overview, "OnMouseEnter", EventArgs.Empty);
                Assert.True(overview.MouseIsAbove);
                // A click on the middle of the 120x67 overview centres the view on the photo's middle.
                Run(overview, "OnMouseDown", Mouse(60, 33));
                // (60,33) on the 120x67 overview is 800 pixels into the photo, which is 3200 at
                // 400%. The view's left edge is that point minus half the pane, allowing 60 pixels
                // for the overview's coarse steps.
                Assert.InRange(main.Left, 3200 - main.PictureBox.Width / 2 - 60, 3200 - main.PictureBox.Width / 2 + 60);
                Assert.Equal(main.Left, main.HScrollBar.Value);
                // A move with no button held leaves the view where it is. The same move with the
                // left button held takes it to the top-left corner.
                Run(overview, "OnMouseMove", Mouse(0, 0, MouseButtons.None));
                Assert.NotEqual(0, main.Left);
                Run(overview, "OnMouseMove", Mouse(0, 0));
                Assert.Equal(new[] { 0, 0 }, new[] { main.Left, main.Top });
                Run(overview, "OnMouseLeave", EventArgs.Empty);
                Assert.False(overview.MouseIsAbove);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void SwitchSwapsThePhotosAndRebindsTheirControls()
        {
            frmImage form = Open(out string folder);
            try
            {
                ImageArgs main = form.MainImageArgs, compare = form.CompareImageArgs;
                // The compare overview's image is kept, to check that it moves to the main side
                // with its photo.
                Image overview = form.picOverviewCompare.Image;
                PickZoom(form, true, "200%");
                TestSupport.Handler(form, "btnSwitchImages_Click", null, EventArgs.Empty);
                // Each zoom track bar shows the zoom of the photo now in its pane.
                Assert.Equal(new[] { (int)Math.Round(compare.Scale * 100), 200 }, new[] { form.tbMain.Value, form.tbCompare.Value });
                Assert.Same(compare, form.MainImageArgs);
                Assert.Same(main, form.CompareImageArgs);
                // The ImageArgs objects themselves are swapped between the panes. Each one is then
                // rebound to the picture box, scroll bars, info box, track bar and overview of its
                // new pane, and IsMainImgArgs is updated.
                Assert.Equal(new object[] { Get<PictureBox>(form, "picMain"), Get<HScrollBar>(form, "hsbMain"), Get<VScrollBar>(form, "vsbMain"), form.txtMainInfo, form.tbMain, form.picOverviewMain, true },
                    new object[] { compare.PictureBox, compare.HScrollBar, compare.VScrollBar, compare.TxtInfo, compare.TbZoom, compare.PicOverview, compare.IsMainImgArgs });
                Assert.Equal(Get<PictureBox>(form, "picCompare"), main.PictureBox);
                Assert.Same(overview, form.picOverviewMain.Image);
                Assert.StartsWith("tall.png", form.txtMainInfo.Text);
            }
            finally { form.Close(); }

            // With a photo in the compare pane only, there is nothing to swap it with.
            form = TestSupport.OpenMainWindow();
            try
            {
                // LoadPhoto with false fills only the compare pane. The switch then leaves the
                // main pane empty and the compare photo where it was.
                form.LoadPhoto(Path.Combine(folder, "tall.png"), false);
                TestSupport.Handler(form, "btnSwitchImages_Click", null, EventArgs.Empty);
                Assert.Null(form.MainImageArgs);
                Assert.NotNull(form.CompareImageArgs);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void HideCompareThenClearEmptiesTheWindow()
        {
            frmImage form = Open(out string folder);
            try
            {
                // Hiding the compare photo drops its ImageArgs, hides its pane and overview,
                // clears its info line and makes the main photo the active one.
                TestSupport.Handler(form, "tiCompareHide_Click", null, EventArgs.Empty);
                Assert.Null(form.CompareImageArgs);
                Assert.False(Get<Panel>(form, "plCompare").Visible || form.picOverviewCompare.Visible);
                Assert.Same(form.MainImageArgs, form.ActiveImageArgs);
                Assert.Equal("", form.txtCompareInfo.Text);
                // Clear then empties the main pane, hides it and puts the window title back to the
                // program's name.
                TestSupport.Handler(form, "btnClear_Click", null, EventArgs.Empty);
                Assert.Null(form.MainImageArgs);
                Assert.False(Get<Panel>(form, "plMain").Visible);
                Assert.Equal(IxveZo.PhotoSideBySide.Module.ApplicationTitle, form.Text);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void ShowHideButtonHidesTheControlsAndShowsThemAgain()
        {
            frmImage form = Open(out string folder, false);
            try
            {
                Panel controls = Get<Panel>(form, "plMainControls");
                TestSupport.Handler(form, "btnMainShowHide_Click", null, EventArgs.Empty);
                Assert.False(controls.Visible);
                // With its controls hidden, the pane takes the whole client height. Shown again,
                // it gives the controls their height back.
                Assert.Equal(form.DisplayRectangle.Height, Get<Panel>(form, "plMain").Height);
                TestSupport.Handler(form, "btnMainShowHide_Click", null, EventArgs.Empty);
                Assert.True(controls.Visible);
                Assert.Equal(form.DisplayRectangle.Height - controls.Height, Get<Panel>(form, "plMain").Height);
            }
            finally { form.Close(); }
        }

        [Fact]
        public void InfoLineShowsSizeAndPointerPositionInPhotoPixels()
        {
            frmImage form = Open(out string folder, false);
            try
            {
                PickZoom(form, true, "200%");
                // At 200%, pointer (50,40) is photo pixel (25,20), since each coordinate is
                // halved.
                TestSupport.Handler(form, "picMain_MouseMove", Get<PictureBox>(form, "picMain"), Mouse(50, 40));
                Assert.Equal("wide.jpg - 1600 x 900 Current Position : X:25 Y:20", form.txtMainInfo.Text);
                // With Left at 30, x becomes (50 + 30) / 2 = 40. Top is unchanged, so y stays 20.
                form.MainImageArgs.Left = 30;
                TestSupport.Handler(form, "picMain_MouseMove", Get<PictureBox>(form, "picMain"), Mouse(50, 40));
                Assert.Equal("wide.jpg - 1600 x 900 Current Position : X:40 Y:20", form.txtMainInfo.Text);
            }
            finally { form.Close(); }
        }

        /// <summary>
        /// Treats floats within 0.001 as equal for comparing arrays of scales. Every hash is 0, so
        /// hashing never separates values that compare equal.
        /// </summary>
        class Close3 : IEqualityComparer<float>
        {
            public bool Equals(float a, float b) { return Math.Abs(a - b) < 0.001f; }
            public int GetHashCode(float f) { return 0; }
        }
    }
}
