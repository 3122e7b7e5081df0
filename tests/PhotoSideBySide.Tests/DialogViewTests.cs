/*
 * Checks that the program's resources load, and that each dialog opens on screen with its controls
 * placed and labelled. One test opens a main window on two photos. It drives handlers by name
 * through TestSupport.Handler, and each dialog passes through the look callback. Problems go into
 * one list and are reported together at the end, so a single run shows every fault. The text of
 * each dialog is gathered too, and the expected labels are searched for anywhere in it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using Xunit;

namespace PhotoSideBySide.Tests
{
    /// <summary>
    /// The .resx views of the five dialogs, the images and icon they show, and the magnifier cursor.
    /// </summary>
    public class DialogViewTests
    {
        [Fact]
        public void ImagesIconAndCursorLoad()
        {
            // Embedded images are checked by size alone.
            Assert.Equal(new Size(16, 16), IxveZo.PhotoSideBySide.Properties.Resources.exit.Size);
            Assert.Equal(48, IxveZo.PhotoSideBySide.Properties.Resources.photo_side_by_side_48.Width);
            // The program's folder as the build left it (the test host runs from elsewhere), in the code's own form.
            using (Cursor cursor = new Cursor(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\\magnify.cur"))
                Assert.Equal(new Size(32, 32), cursor.Size);
        }

        [Fact]
        public void EachDialogOpensPlacedAndLabelled()
        {
            string dir = TestSupport.NewFolder();
            // One landscape and one portrait photo, so the fullscreen view has two different
            // pictures to place side by side.
            frmImage main = TestSupport.OpenMainWindow(TestSupport.Photo(dir, "a.png", 400, 300, Color.Red),
                TestSupport.Photo(dir, "b.png", 300, 400, Color.Blue));
            List<string> bad = new List<string>();
            List<string> texts = new List<string>();
            // Runs for each modally shown dialog and answers Cancel; the brightness dialog is
            // first closed through its own Close handler.
            Func<Form, DialogResult> look = f =>
            {
                bad.AddRange(Misplaced(f));
                // Fullscreen must span the primary screen's width, with the left photo ending
                // before the compare photo begins.
                if (f is frmImageFullscreen && !(f.Width == Screen.PrimaryScreen.Bounds.Width && f.Controls["picCompare"].Visible
                    && f.Controls["picImage"].Right < f.Controls["picCompare"].Left))
                    bad.Add("fullscreen does not show both photos across the screen");
                // The slideshow picture must sit above the Play button, the Close button must be
                // 12 px from the right edge, and the window must span the working area.
                if (f is frmPlayImage && !(f.Controls["picAnimation"].Bottom < f.Controls["btnPlay"].Top
                    && f.ClientSize.Width - f.Controls["btnClose"].Right == 12 && f.Width == Screen.PrimaryScreen.WorkingArea.Width))
                    bad.Add("slideshow picture and buttons do not follow the window");
                if (f is frmImageBrightnessContrast) TestSupport.Handler(f, "btnClose_Click");
                return DialogResult.Cancel;
            };
            // The finally block closes the main window even when a check throws.
            try
            {
                texts.AddRange(TestSupport.WithDialogs(() => TestSupport.Handler(main, "tiMainBrightnessContrast_Click"), look));
                texts.AddRange(TestSupport.WithDialogs(() => TestSupport.Handler(main, "btnFullScreen_Click"), look));
                texts.AddRange(TestSupport.WithDialogs(() => TestSupport.Handler(main, "btnPlayImage_Click"), look));

                // The overlay and opened-photos windows are reached through their static Instance
                // rather than WithDialogs; DoEvents lets them finish showing before they are
                // measured.
                TestSupport.Handler(main, "btnOverlay_Click");
                Form overlay = frmOverlayProperties.Instance;
                Application.DoEvents();
                bad.AddRange(Misplaced(overlay));
                texts.Add(TestSupport.AllText(overlay));
                Control picCompare = main.Controls.Find("picCompare", true)[0];
                // Screen coordinates on both sides: the overlay's right edge must match the right
                // edge of the compare photo.
                if (overlay.Bounds.Right != picCompare.PointToScreen(new Point(picCompare.Width, 0)).X)
                    bad.Add("overlay window is not at the right edge of the compare photo " + overlay.Bounds);
                TestSupport.Handler(overlay, "btnClose_Click");

                // The pointer rests on the label, as when the user hovers it (off the photo, which hides the window).
                Control label = main.Controls.Find("lblOpenedImages", true)[0];
                // The pointer is moved first, because the hover handler alone is not enough; the
                // label is away from the photo, which hides the window.
                Cursor.Position = label.PointToScreen(new Point(label.Width / 2, label.Height / 2));
                TestSupport.Handler(main, "lblOpenedImages_MouseEnter");
                Form opened = frmOpenedImages.Instance;
                Application.DoEvents();
                bad.AddRange(Misplaced(opened));
                texts.Add(TestSupport.AllText(opened));
                Control strip = main.Controls.Find("plMainControls", true)[0];
                // The window must be as wide as the controls strip, and its bottom must meet the
                // strip's top on screen.
                if (opened.Width != strip.Width || opened.Bottom != main.PointToScreen(new Point(0, strip.Top)).Y)
                    bad.Add("opened photos window is not just above the controls strip " + opened.Bounds);
                opened.Close();
            }
            finally
            {
                main.Close();
            }
            // Every collected problem is put into a single failure message.
            Assert.True(bad.Count == 0, string.Join("; ", bad));
            string all = string.Join("\n", texts);
            // Each label only has to appear somewhere in the gathered text; which dialog shows it
            // is not checked.
            foreach (string text in new[] { "Brightness / Contrast", "OK", "Cancel", "Esc: back to the photos", "Slideshow - ",
                "Close", "Transparency", "Grayscale", "Open in left pane", "Open in right pane", "Clear list" })
                Assert.Contains(text, all);
        }

        /// <summary>
        /// Every shown control must lie inside the window with a size; buttons need a text or image,
        /// check boxes and labels a text.
        /// </summary>
        private static List<string> Misplaced(Form f)
        {
            List<string> bad = new List<string>();
            // The form must be visible and have a non-empty title.
            if (!f.Visible || f.Text == "") bad.Add(f.Name + " is not shown with a title");
            // Only direct children are checked, and hidden ones are skipped; each must have a size
            // and lie wholly inside the client area.
            foreach (Control c in f.Controls)
            {
                if (!c.Visible) continue;
                if (c.Width <= 0 || c.Height <= 0 || !f.ClientRectangle.Contains(c.Bounds))
                    bad.Add(f.Name + "." + c.Name + " at " + c.Bounds + " outside " + f.ClientRectangle);
                if ((c is Button && c.Text == "" && ((Button)c).Image == null) || ((c is CheckBox || c is Label) && c.Text == ""))
                    bad.Add(f.Name + "." + c.Name + " has no label");
            }
            return bad;
        }
    }
}
