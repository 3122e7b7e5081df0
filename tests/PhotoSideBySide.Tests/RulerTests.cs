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
    /// Rulers, the actual size scale and distance measuring, through frmImage's own menu and mouse handlers.
    /// </summary>
    public class RulerTests : IDisposable
    {
        readonly string folder = TestSupport.NewFolder();
        frmImage form;

        public void Dispose()
        {
            if (this.form != null) this.form.Close();
            frmActualSizeScale.IsVisible = false;
        }

        /// <summary>Opens a 1600 x 1200 photo with the rulers on in the given unit, at the given zoom.</summary>
        frmImage Open(string unitHandler, float zoom)
        {
            IxveZo.PhotoSideBySide.Properties.Settings.Default.MsgActualSizeScale = false;
            this.form = TestSupport.OpenMainWindow(TestSupport.Photo(this.folder, "marks.png", 1600, 1200, Color.White));
            Run("tiViewRuler_Click", null, null);
            Run(unitHandler, null, null);
            Run("ZoomMain", zoom);
            return this.form;
        }

        T Field<T>(string name)
        {
            return (T)typeof(frmImage).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this.form);
        }

        /// <summary>Scrolls the main photo with its horizontal bar and lets it repaint.</summary>
        void Scroll(int value)
        {
            Run("hsbMain_Scroll", null, new ScrollEventArgs(ScrollEventType.ThumbPosition, value));
            Field<PictureBox>("picMain").Refresh();
        }

        void Run(string method, params object[] args)
        {
            typeof(frmImage).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(this.form, args);
            Application.DoEvents();
        }

        /// <summary>Two clicks on the main photo, as the user makes them after a ruler menu item.</summary>
        void Click(Point p1, Point p2)
        {
            this.form.picMain_MouseUp(null, new MouseEventArgs(MouseButtons.Left, 1, p1.X, p1.Y, 0));
            this.form.picMain_MouseUp(null, new MouseEventArgs(MouseButtons.Left, 1, p2.X, p2.Y, 0));
        }

        /// <summary>Measures between two points and returns the message the program shows.</summary>
        string Measure(Point p1, Point p2)
        {
            List<string> texts = TestSupport.WithDialogs(() =>
            {
                Run("tiViewRulerMeasureDistance_Click", null, null);
                Click(p1, p2);
            });
            Assert.Single(texts);
            return texts[0];
        }

        /// <summary>Sets the actual size scale from two points, typing the distance into the scale window.</summary>
        void SetScale(Point p1, Point p2, decimal distance)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!(f is frmActualSizeScale) || !f.Visible) continue;
                    timer.Stop();
                    Assert.True(frmActualSizeScale.IsVisible);
                    ((NumericUpDown)f.Controls["nudDistance"]).Value = distance;
                    ((Button)f.Controls["btnOK"]).PerformClick();
                    return;
                }
            };
            timer.Start();
            Run("tiViewRulerActualSizeScale_Click", null, null);
            Click(p1, p2);
            timer.Dispose();
        }

        [Fact]
        public void ScaleSetOnTwoMarksGivesTheirDistanceBackAndOthersInProportion()
        {
            Open("tiViewRulerCm_Click", 1f);
            SetScale(new Point(20, 30), new Point(120, 30), 10m);

            Assert.True(this.form.MainImageArgs.RulerScaleWasSet);
            Assert.False(frmActualSizeScale.IsVisible);
            Assert.Contains("10.00 Cm - Actual Scale", Measure(new Point(20, 30), new Point(120, 30)));
            // At 200% the same 100 photo pixels span 200 screen pixels; 60 by 80 of them are 5 cm.
            Run("ZoomMain", 2f);
            Assert.Contains("10.00 Cm", Measure(new Point(10, 10), new Point(210, 10)));
            Assert.Contains("5.00 Cm", Measure(new Point(10, 10), new Point(70, 90)));
            // The rulers now read real centimetres: 100 screen pixels = 50 photo pixels = 5 cm.
            Assert.Equal(5, 100 / (this.form.rlMainHorizontal.PixelsPerUnit * this.form.rlMainHorizontal.ZoomFactor), 6);
        }

        [Fact]
        public void UnitChangesMeasureAndKeepTheRulersStart()
        {
            Open("tiViewRulerPixels_Click", 2f);
            Scroll(300);
            Assert.Equal(150, this.form.rlMainHorizontal.StartValue, 6);
            Assert.Contains("100.00 Pixels", Measure(new Point(5, 5), new Point(205, 5)));

            // 100 photo pixels at the screen's DPI, and the ruler's start kept at photo pixel 150.
            Run("tiViewRulerInches_Click", null, null);
            double dpi = this.form.rlMainHorizontal.PixelsPerUnit;
            Assert.Contains((100 / dpi).ToString("0.00") + " Inches", Measure(new Point(5, 5), new Point(205, 5)));
            Assert.Equal(150 / dpi, this.form.rlMainHorizontal.StartValue, 6);

            Run("tiViewRulerMillimeters_Click", null, null);
            Assert.Contains((100 / dpi * 25.4).ToString("0.00") + " Millimeters", Measure(new Point(5, 5), new Point(205, 5)));
        }

        [Fact]
        public void RulersKeepThePhotoAtItsScaleAndCropCutsTheMarkedPixels()
        {
            IxveZo.PhotoSideBySide.Properties.Settings.Default.MsgActualSizeScale = false;
            string photo = System.IO.Path.Combine(this.folder, "marked.png");
            using (Bitmap bmp = new Bitmap(400, 300))
            {
                using (Graphics g = Graphics.FromImage(bmp)) { g.Clear(Color.White); g.FillRectangle(Brushes.Red, 100, 50, 120, 100); }
                bmp.Save(photo);
            }
            this.form = TestSupport.OpenMainWindow(photo);
            Run("ZoomMain", 2f);
            ScrollBar hsb = Field<HScrollBar>("hsbMain"), vsb = Field<VScrollBar>("vsbMain");
            int[] bars = { hsb.Maximum, vsb.Maximum };
            Run("tiViewRuler_Click", null, null);
            Run("tiViewRuler_Click", null, null);
            // Off again, the scroll bars cover what the whole picture box hides, as before.
            Assert.Equal(bars, new[] { hsb.Maximum, vsb.Maximum });
            Run("ZoomMain", 1f);
            Run("tiViewRuler_Click", null, null);

            // On, off and on again: the photo is drawn at bitmap x Scale, the mark's edges where they are.
            ImageArgs ia = this.form.MainImageArgs;
            Assert.Equal(new Size(400, 300), new Size(ia.Width, ia.Height));
            PictureBox pic = Field<PictureBox>("picMain");
            Func<int, int, Point> at = (bx, by) => new Point(bx - ia.Left, by - ia.Top);
            using (Bitmap shown = new Bitmap(pic.Width, pic.Height))
            {
                pic.DrawToBitmap(shown, new Rectangle(0, 0, pic.Width, pic.Height));
                Func<int, int, Color> px = (bx, by) => shown.GetPixel(at(bx, by).X, at(bx, by).Y);
                Assert.Equal(Color.Red.ToArgb(), px(219, 149).ToArgb());
                Assert.Equal(Color.White.ToArgb(), px(221, 151).ToArgb());
            }

            Run("tiMainCropSelection_Click", null, null);
            Func<Point, MouseEventArgs> mouse = p => new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0);
            Run("picMain_MouseDown", pic, mouse(at(100, 50)));
            Run("picMain_MouseMove", pic, mouse(at(220, 150)));
            Run("picMain_MouseUp", pic, mouse(at(220, 150)));
            Run("picMain_MouseClick", pic, mouse(at(220, 150)));
            Run("picMain_MouseDown", pic, mouse(at(160, 100)));
            Run("picMain_MouseUp", pic, mouse(at(160, 100)));
            Run("picMain_MouseClick", pic, mouse(at(160, 100)));
            Bitmap cut = (Bitmap)this.form.MainImageArgs.bmp;
            Assert.Equal(new Size(120, 100), cut.Size);
            Assert.Equal(Color.Red.ToArgb(), cut.GetPixel(0, 0).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), cut.GetPixel(119, 99).ToArgb());
        }

        [Fact]
        public void InfoLineShowsTheRulerValueUnderThePointer()
        {
            // Before any photo is opened, the rulers can be on and report the pointer with nothing to tell.
            this.form = TestSupport.OpenMainWindow();
            Run("tiViewRuler_Click", null, null);
            Run("rlMainHorizontal_HooverValue", this.form.rlMainHorizontal, new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventArgs(3));
            Run("rlMainVertical_HooverValue", this.form.rlMainVertical, new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventArgs(3));
            this.form.Close();

            Open("tiViewRulerPixels_Click", 2f);
            Scroll(100);

            // The pointer moves to (60, 40) over the photo: the rulers see the move first, through the
            // message loop's filters, then the photo's own MouseMove handler writes the info line.
            Cursor.Position = Field<PictureBox>("picMain").PointToScreen(new Point(60, 40));
            for (int i = 0; i < 20 && !this.form.txtMainInfo.Text.EndsWith("Pixels"); i++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }

            Assert.EndsWith("Current Position : 80.0 - 20.0 Pixels", this.form.txtMainInfo.Text);
        }
    }
}
