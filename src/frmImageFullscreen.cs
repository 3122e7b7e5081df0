/*
 * Shows one bitmap, or two side by side, across the primary screen, with click zoom, scroll bars
 * and wheel scrolling. The constructors store the bitmaps and their ImageArgs. Load lays out the
 * boxes and bars, maps each incoming scroll position onto the scaled image, and then syncs the
 * bars to the resulting offsets. Each image's view is a scale, a scaled width and height, and a
 * left and top offset kept in range by clamping properties; the paint handlers draw the bitmap
 * shifted by that offset and add a grid chosen by frmImage.Instance.GridStyle. Clicks, bar scrolls
 * and wheel messages change a scale or offset, resync the bars and repaint, and holding Shift
 * applies the same action to the other image when there is one.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmImageFullscreen : CustomForm
    {
        /// <summary>
        /// Set to this form in Load and cleared in FormClosed, so it is non-null only between those
        /// two events.
        /// </summary>
        public static frmImageFullscreen Instance;
        /// <summary>
        /// Unscaled source bitmaps. Zoom clicks recompute the scaled sizes from their Width and
        /// Height; bmpImageCompare stays null after the single-image constructor.
        /// </summary>
        Bitmap bmpImage;
        Bitmap bmpImageCompare;
        /// <summary>
        /// Supply the starting scale, scaled size and scroll position read in Load, and receive
        /// OldHScrollValue and OldVScrollValue updates from the wheel handling.
        /// </summary>
        ImageArgs MainImageArgs;
        ImageArgs CompareImageArgs;
        /// <summary>
        /// Set on MouseEnter of either box and null until the mouse first enters one; WndProc uses
        /// it to decide which image the wheel scrolls.
        /// </summary>
        ImageArgs ActiveImageArgs;

        //scale factor
        float ScaleMain = 1.0f;
        /// <summary>
        /// Load replaces ScaleMain, and in comparison mode ScaleCompare, with the scales from the
        /// ImageArgs, so these defaults only hold before Load.
        /// </summary>
        float ScaleCompare = 1.0f;
        /// <summary>
        /// Steps are added and subtracted, not multiplied: left clicks take a scale of 1.0 to 1.15
        /// and then 1.30, and right clicks walk it back the same way.
        /// </summary>
        float ScaleStep = 0.15f;

        /// <summary>
        /// True only after the two-bitmap constructor; Load uses it to choose the single or
        /// side-by-side layout.
        /// </summary>
        bool ComparisonMode;

        /// <summary>
        /// Offsets, in scaled-image pixels, of the point drawn at each box's top-left corner. After
        /// Load they are written only through the clamping properties below.
        /// </summary>
        int _MainLeft;
        int _MainTop;
        int _CompareLeft;
        int _CompareTop;
        /// <summary>
        /// Scaled image sizes in pixels. The clamping setters read them, so they must be updated
        /// before an offset is assigned.
        /// </summary>
        int MainWidth;
        int MainHeight;
        int CompareWidth;
        int CompareHeight;

        /// <summary>
        /// Clamps to 0 through MainWidth - picImage.Width and forces 0 when the image fits the box.
        /// For example, with MainWidth 2000 and a box 900 wide, 1500 becomes 1100 and -40 becomes
        /// 0; with MainWidth 800 every value becomes 0.
        /// </summary>
        public int MainLeft
        {
            get { return _MainLeft; }
            set
            {
                if (value <= 0) _MainLeft = 0;
                else if (picImage.Width >= MainWidth) _MainLeft = 0;
                else if (value > MainWidth - picImage.Width) _MainLeft = MainWidth - picImage.Width;
                else _MainLeft = value;
            }
        } //end MainLeft


        /// <summary>
        /// Same clamp as MainLeft, applied vertically against MainHeight and picImage.Height.
        /// </summary>
        public int MainTop
        {
            get { return _MainTop; }
            set
            {
                if (value <= 0) _MainTop = 0;
                else if (picImage.Height >= MainHeight) _MainTop = 0;
                else if (value > MainHeight - picImage.Height) _MainTop = MainHeight - picImage.Height;
                else _MainTop = value;
            }
        } //end MainTop


        /// <summary>
        /// Same clamp against CompareWidth and picCompare's width; with CompareWidth 0, as in
        /// single-image mode, every value becomes 0.
        /// </summary>
        public int CompareLeft
        {
            get { return _CompareLeft; }
            set
            {
                if (value <= 0) _CompareLeft = 0;
                else if (picCompare.Width >= CompareWidth) _CompareLeft = 0;
                else if (value > CompareWidth - picCompare.Width) _CompareLeft = CompareWidth - picCompare.Width;
                else _CompareLeft = value;
            }
        } //end CompareLeft


        /// <summary>
        /// Same clamp, applied vertically against CompareHeight and picCompare.Height.
        /// </summary>
        public int CompareTop
        {
            get { return _CompareTop; }
            set
            {
                if (value <= 0) _CompareTop = 0;
                else if (picCompare.Height >= CompareHeight) _CompareTop = 0;
                else if (value > CompareHeight - picCompare.Height) _CompareTop = CompareHeight - picCompare.Height;
                else _CompareTop = value;
            }
        } //end CompareTop

        /// <summary>
        /// Window message ids for horizontal and vertical wheel input; WHEEL_DELTA is the rotation
        /// of one wheel notch.
        /// </summary>
        public const int WM_MOUSEHWHEEL = 0x020E;
        public const int WM_MOUSEWHEEL = 0x20A;
        private const int WHEEL_DELTA = 120;
        /// <summary>
        /// Wheel rotation not yet turned into scroll steps. It is kept between messages so that
        /// small deltas add up to whole notches.
        /// </summary>
        private int WheelHPos;
        private int WheelPos;

        /// <summary>
        /// Leaves ComparisonMode false and the comparison bitmap and args null, which DrawGrid,
        /// WndProc and the Shift links all check for in their own ways.
        /// </summary>
        public frmImageFullscreen(Bitmap bmp, ImageArgs imgargs_main)
        {
            InitializeComponent();
            this.bmpImage = bmp;
            this.MainImageArgs = imgargs_main;
        } //end frmImageFullscreen

        /// <summary>
        /// Sets ComparisonMode, so Load builds the side-by-side layout and shows the comparison box
        /// and bars.
        /// </summary>
        public frmImageFullscreen(Bitmap bmp, Bitmap bmpcompare, ImageArgs imgargs_main, ImageArgs imgargs_compare)
        {
            InitializeComponent();
            this.bmpImage = bmp;
            this.bmpImageCompare = bmpcompare;
            this.ComparisonMode = true;
            this.MainImageArgs = imgargs_main;
            this.CompareImageArgs = imgargs_compare;
        } //end frmImageFullscreen

        /// <summary>
        /// Box sizes must be set before the offsets are assigned, and offsets before the bars are
        /// synced, because each clamping setter reads the box size and each bar sync reads the
        /// clamped offset.
        /// </summary>
        private void frmImageFullscreen_Load(object sender, EventArgs e)
        {
            Instance = this;

            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            //full screen
            this.Left = 0;
            this.Top = 0;
            // The form covers the primary screen from 0,0 with no border, so its client
            // coordinates match screen coordinates; SetScrollbarsFocus relies on that.
            this.Width = Screen.PrimaryScreen.Bounds.Width;
            this.Height = Screen.PrimaryScreen.Bounds.Height;

            picImage.Left = 0;
            picImage.Top = 0;

            if (!this.ComparisonMode)
            {
                //set up picture box at left edge of fullscreen window
                picImage.Width = this.ClientRectangle.Width - vsbMain.Width;
                picImage.Height = this.ClientRectangle.Height - hsbMain.Height;

                hsbMain.Left = 0;
                hsbMain.Width = Width - vsbMain.Width;
                hsbMain.Top = Height - hsbMain.Height;

                // Scale and scaled size come from the args before the offsets, because the setters
                // clamp against MainWidth and MainHeight.
                ScaleMain = this.MainImageArgs.Scale;
                this.MainWidth = this.MainImageArgs.Width;
                this.MainHeight = this.MainImageArgs.Height;
                int MainWidthDiff = this.MainWidth - picImage.Width;
                int MainHeightDiff = this.MainHeight - picImage.Height;

                // Maps the source bar's position proportionally onto this box's scroll range. For
                // example, a range of 1000 with Left 300 of Maximum 600 gives 500. Multiplying
                // first keeps precision in the integer division, and the setter then clamps the
                // result.
                this.MainLeft = MainWidthDiff * MainImageArgs.Left / MainImageArgs.HScrollBar.Maximum;
                this.MainTop = MainHeightDiff * MainImageArgs.Top / MainImageArgs.VScrollBar.Maximum;
            }
            else
            {
                // Each box gets half the client width minus its vertical bar, and both boxes get
                // the same size, which picCompare_MouseClick relies on when it centres.
                picImage.Width = (this.ClientRectangle.Width / 2) - vsbMain.Width;
                picImage.Height = this.Height - hsbMain.Height;

                picCompare.Width = picImage.Width;
                picCompare.Height = picImage.Height;

                picImage.Left = 0;
                // The comparison box starts just past vsbMain, which Load places at
                // picImage.Right.
                picCompare.Left = picImage.Right + vsbMain.Width;
                picCompare.Top = 0;

                picCompare.Visible = true;
                hsbCompare.Visible = true;
                vsbCompare.Visible = true;

                vsbCompare.Left = picCompare.Right;
                vsbCompare.Top = 0;
                // vsbCompare runs the full form height, while vsbMain stops above hsbMain.
                vsbCompare.Height = this.Height;

                hsbCompare.Left = picCompare.Left;
                hsbCompare.Width = picCompare.Width;
                hsbCompare.Top = this.Height - hsbCompare.Height;

                ScaleMain = this.MainImageArgs.Scale;

                this.MainWidth = MainImageArgs.Width;
                this.MainHeight = MainImageArgs.Height;
                int MainWidthDiff = this.MainWidth - picImage.Width;
                int MainHeightDiff = this.MainHeight - picImage.Height;

                // Same proportional mapping as in single mode, using the half-width box.
                this.MainLeft = MainWidthDiff * MainImageArgs.Left / MainImageArgs.HScrollBar.Maximum;
                this.MainTop = MainHeightDiff * MainImageArgs.Top / MainImageArgs.VScrollBar.Maximum;

                ScaleCompare = this.CompareImageArgs.Scale;
                this.CompareWidth = this.CompareImageArgs.Width;
                this.CompareHeight = this.CompareImageArgs.Height;

                int CompareWidthDiff = this.CompareWidth - picCompare.Width;
                int CompareHeightDiff = this.CompareHeight - picCompare.Height;

                this.CompareLeft = CompareWidthDiff * CompareImageArgs.Left / CompareImageArgs.HScrollBar.Maximum;
                this.CompareTop = CompareHeightDiff * CompareImageArgs.Top / CompareImageArgs.VScrollBar.Maximum;

                //position scroll bar
                hsbMain.Left = 0;
                hsbMain.Width = picImage.Width;
                hsbMain.Top = this.Height - hsbMain.Height;               

                // The cursor is loaded from a file in the startup directory; the Cursor
                // constructor throws if the file can't be read, which fails Load.
                picCompare.Cursor = new System.Windows.Forms.Cursor(Application.StartupPath + @"\magnify.cur");
            } //end if(compare mode)

            //position scroll bar
            vsbMain.Left = picImage.Right;
            vsbMain.Top = 0;
            vsbMain.Height = this.Height - hsbMain.Height;

            picImage.Cursor = new System.Windows.Forms.Cursor(Application.StartupPath + @"\magnify.cur");
            // In single-image mode CompareWidth and CompareHeight are 0, so SetScrollbarsCompare
            // disables both comparison bars.
            SetScrollbarsMain();
            SetScrollbarsCompare();

            picImage.Invalidate();
            picCompare.Invalidate();
        } //end frmImageFullscreen_Load

        private void frmImageFullscreen_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmImageFullscreen_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape is the only key handled. Setting DialogResult closes the form when it is
            // shown modally.
            if (e.KeyCode == Keys.Escape)
                this.DialogResult = DialogResult.OK;
        } //end frmImageFullscreen_KeyDown

        /// <summary>
        /// DrawImage scales the whole bitmap to MainWidth by MainHeight on every paint, and the
        /// negative offsets put the pixel at MainLeft, MainTop in the box's corner.
        /// </summary>
        private void picImage_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(picImage.BackColor);

            g.DrawImage(bmpImage, 0 - this.MainLeft, 0 - this.MainTop, this.MainWidth, this.MainHeight);

            //add grid
            DrawGrid(this.MainImageArgs, g);

        } //end picImage_Paint

        /// <summary>
        /// Style 1 draws a centre cross on the scaled image, style 2 draws a grid every 25 source
        /// pixels, and any other style draws nothing.
        /// </summary>
        private void DrawGrid(ImageArgs imgargs, Graphics g)
        {
            int tmpLeft = -1;
            int tmpWidth = -1;
            int tmpHeight = -1;
            int tmpTop = -1;
            float tmpScale = 0.0f;
            int tmpPicWidth = -1;
            int tmpPicHeight = -1;

            // Any value other than MainImageArgs takes the comparison branch, including a null
            // CompareImageArgs in single-image mode.
            if (imgargs == MainImageArgs)
            {
                tmpLeft = this.MainLeft;
                tmpWidth = MainWidth;
                tmpHeight = MainHeight;
                tmpTop = this.MainTop;
                tmpScale = ScaleMain;
                tmpPicWidth = picImage.Width;
                tmpPicHeight = picImage.Height;
            }
            else
            {
                tmpLeft = this.CompareLeft;
                tmpWidth = CompareWidth;
                tmpHeight = CompareHeight;
                tmpTop = this.CompareTop;
                tmpScale = ScaleCompare;
                tmpPicWidth = picCompare.Width;
                tmpPicHeight = picCompare.Height;
            }

            // frmImage.Instance is read on every paint, so a null Instance there throws
            // NullReferenceException.
            if (frmImage.Instance.GridStyle == 1)
            {
                // The centre of the scaled image is moved into box coordinates by subtracting the
                // offset. For example, MainWidth 2000 and MainLeft 600 put the vertical line at
                // box x 400.
                int x = tmpWidth / 2;
                int y = tmpHeight / 2;

                if (x >= tmpLeft && x <= tmpLeft + tmpWidth)
                    g.DrawLine(Pens.Black, new Point(x - tmpLeft, 0), new Point(x - tmpLeft, tmpHeight));

                if (y >= tmpTop && y <= tmpTop + tmpHeight)
                    g.DrawLine(Pens.Black, new Point(0, y - tmpTop), new Point(tmpWidth, y - tmpTop));
            }
            else if (frmImage.Instance.GridStyle == 2)
            {
                int i = 1;
                int j = 1;

                // Converts the offset back to source pixels so that lines stay fixed to the image.
                // For example, left 130 at scale 2 gives 65; line i sits at (i*25 - 65)*2, so i=1
                // gives -80 and is skipped, and i=3 gives 20 and is drawn.
                float dScaledX = tmpLeft / tmpScale;
                float dScaledY = tmpTop / tmpScale;

                // Lines stop at the smaller of the scaled image and the box, so the grid doesn't
                // run past an image narrower than the box.
                int x_max = tmpWidth;
                if (x_max > tmpPicWidth) x_max = tmpPicWidth;
                int y_max = tmpHeight;
                if (y_max > tmpPicHeight) y_max = tmpPicHeight;

                // A half-transparent black pen, disposed after both loops.
                Pen grayPen = new Pen(Color.FromArgb(125, Color.Black));

                int gridLength = 25;
                // Each step moves x by 25 times the scale, so with a positive scale the loop ends
                // after the first position past x_max.
                while (true)
                {
                    int x = (int)((i * gridLength - dScaledX) * tmpScale);
                    if (x >= 0 && x <= x_max)
                        g.DrawLine(grayPen, new Point(x, 0), new Point(x, y_max));
                    if (x > x_max)
                        break;
                    i++;
                }

                while (true)
                {
                    int y = (int)((j * gridLength - dScaledY) * tmpScale);
                    if (y >= 0 && y <= y_max)
                        g.DrawLine(grayPen, new Point(0, y), new Point(x_max, y));

                    if (y > y_max)
                        break;
                    j++;
                }
                grayPen.Dispose();
            }
        } //end DrawGrid

        /// <summary>
        /// Mirrors picImage_Paint for the comparison bitmap and its own offsets and size.
        /// </summary>
        private void picCompare_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(picCompare.BackColor);

            g.DrawImage(bmpImageCompare, 0 - this.CompareLeft, 0 - this.CompareTop, this.CompareWidth, this.CompareHeight);

            //add grid
            DrawGrid(this.CompareImageArgs, g);
        } //end picCompare_Paint

        /// <summary>
        /// Sets up the bars from the current scaled size. A bar is enabled only while the image is
        /// larger than the box. The bar's own arrows, paging and thumb stop LargeChange - 1 short
        /// of Maximum, so Maximum is the furthest offset plus that; the wheel stops there too.
        /// </summary>
        private void SetScrollbarsMain()
        {
            // Example: MainWidth 3000 and a box 1000 wide give Maximum 2000, both changes 200, and
            // a final Maximum of 2199; the thumb's furthest value is 2199 - 200 + 1 = 2000, the
            // same as the furthest MainLeft.
            if (picImage.Width < this.MainWidth)
            {
                hsbMain.Enabled = true;
                hsbMain.Maximum = this.MainWidth - picImage.Width;
            }
            else
                hsbMain.Enabled = false;

            if (picImage.Height < this.MainHeight)
            {
                vsbMain.Enabled = true;
                vsbMain.Maximum = this.MainHeight - picImage.Height;
            }
            else
                vsbMain.Enabled = false;

            // Setting a Value outside Minimum through Maximum throws ArgumentOutOfRangeException,
            // and the catch falls back to 0. Value is set while Maximum still equals the furthest
            // offset, which the clamped offset never exceeds.
            try
            {
                hsbMain.Value = this.MainLeft;
            }
            catch { hsbMain.Value = 0; }

            try
            {
                vsbMain.Value = this.MainTop;
            }
            catch { vsbMain.Value = 0; }

            try
            {
                // The steps are a tenth of the offset range, taken before Maximum grows; the catch
                // covers setters that reject a value.
                hsbMain.SmallChange = hsbMain.Maximum / 10;
                hsbMain.LargeChange = hsbMain.Maximum / 10;
                // Only enabled bars grow, so a disabled bar keeps whatever Maximum it had before.
                if (hsbMain.Enabled) hsbMain.Maximum += Math.Max(0, hsbMain.LargeChange - 1);
            }
            catch { }

            try
            {
                vsbMain.SmallChange = vsbMain.Maximum / 10;
                vsbMain.LargeChange = vsbMain.Maximum / 10;
                if (vsbMain.Enabled) vsbMain.Maximum += Math.Max(0, vsbMain.LargeChange - 1);
            }
            catch { }
        } //end SetScrollbarsMain

        /// <summary>
        /// Same steps as SetScrollbarsMain, applied to the comparison box, its bars, and
        /// CompareWidth, CompareHeight, CompareLeft and CompareTop.
        /// </summary>
        private void SetScrollbarsCompare()
        {
            if (picCompare.Width < this.CompareWidth)
            {
                hsbCompare.Enabled = true;
                hsbCompare.Maximum = this.CompareWidth - picCompare.Width;
            }
            else
                hsbCompare.Enabled = false;

            if (picCompare.Height < this.CompareHeight)
            {
                vsbCompare.Enabled = true;
                vsbCompare.Maximum = this.CompareHeight - picCompare.Height;
            }
            else
                vsbCompare.Enabled = false;

            try
            {
                hsbCompare.Value = this.CompareLeft;
            }
            catch { hsbCompare.Value = 0; }

            try
            {
                vsbCompare.Value = this.CompareTop;
            }
            catch { vsbCompare.Value = 0; }

            try
            {
                hsbCompare.SmallChange = hsbCompare.Maximum / 10;
                hsbCompare.LargeChange = hsbCompare.Maximum / 10;
                if (hsbCompare.Enabled) hsbCompare.Maximum += Math.Max(0, hsbCompare.LargeChange - 1);
            }
            catch { }

            try
            {
                vsbCompare.SmallChange = vsbCompare.Maximum / 10;
                vsbCompare.LargeChange = vsbCompare.Maximum / 10;
                if (vsbCompare.Enabled) vsbCompare.Maximum += Math.Max(0, vsbCompare.LargeChange - 1);
            }
            catch { }
        } //end SetScrollbarsCompare

        /// <summary>
        /// NewValue passes through the clamping setter, and the repaint shows the new offset.
        /// </summary>
        private void vsbMain_Scroll(object sender, ScrollEventArgs e)
        {
            this.vsbMain.Focus();
            this.MainTop = e.NewValue;
            picImage.Invalidate();
        } //end vsbMain_Scroll

        private void hsbMain_Scroll(object sender, ScrollEventArgs e)
        {
            hsbMain.Focus();
            this.MainLeft = e.NewValue;
            picImage.Invalidate();
        } //end hsbMain_Scroll

        /// <summary>
        /// A left click zooms in and a right click zooms out, both keeping the clicked point at the
        /// centre of the box; other buttons do nothing.
        /// </summary>
        private void picImage_MouseClick(object sender, MouseEventArgs e)
        {
            float old_scale = ScaleMain;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ScaleMain += ScaleStep;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                float tmp_scale = ScaleMain - ScaleStep;
                // A step that would take the scale to zero or below is refused, and the early
                // return also skips the Shift link.
                if (tmp_scale > 0)
                    ScaleMain = tmp_scale;
                else
                    return;
            }
            else
                return;

            // Finds the clicked point in old scaled coordinates as the click plus the bar value,
            // which mirrors MainLeft, and rescales it. For example, scale 1.0 to 1.15 with e.X 400
            // and Value 200 gives 690; in a box 960 wide MainLeft is set to 210 before clamping.
            int x_zoomed = (int)((e.X + hsbMain.Value) * ScaleMain / old_scale);
            int y_zoomed = (int)((e.Y + vsbMain.Value) * ScaleMain / old_scale);

            // Recomputed from the bitmap before the offsets are set, because the setters clamp
            // against the new size.
            MainWidth = (int)(bmpImage.Width * ScaleMain);
            MainHeight = (int)(bmpImage.Height * ScaleMain);

            this.MainLeft = x_zoomed - picImage.Width / 2;
            this.MainTop = y_zoomed - picImage.Height / 2;

            // The bars must be synced after the offsets change, or their Value and range would
            // describe the old scale.
            SetScrollbarsMain();
            picImage.Invalidate();

            // This runs only when Shift is the sole modifier held. The null sender stops
            // picCompare_MouseClick from calling back here, so the link runs once. Coordinates are
            // capped only from above: a click at 1200 with CompareWidth 800 passes 800.
            if (Control.ModifierKeys == Keys.Shift && sender != null && bmpImageCompare != null)
            {
                int x_ = -1;
                int y_ = -1;
                if (e.X > CompareWidth) x_ = CompareWidth;
                else x_ = e.X;
                if (e.Y > CompareHeight) y_ = CompareHeight;
                else y_ = e.Y;

                System.Windows.Forms.MouseEventArgs e2 = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, x_, y_, e.Delta);

                picCompare_MouseClick(null, e2);
            }
        } //end picImage_MouseClick

        /// <summary>
        /// Mirrors picImage_MouseClick for the comparison image, its scale and its bars.
        /// </summary>
        private void picCompare_MouseClick(object sender, MouseEventArgs e)
        {
            float old_scale = ScaleCompare;

            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                ScaleCompare += ScaleStep;
            }
            else if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                float tmp_scale = ScaleCompare - ScaleStep;
                if (tmp_scale > 0)
                    ScaleCompare = tmp_scale;
                else
                    return;
            }
            else
                return;

            int x_zoomed = (int)((e.X + hsbCompare.Value) * ScaleCompare / old_scale);
            int y_zoomed = (int)((e.Y + vsbCompare.Value) * ScaleCompare / old_scale);

            CompareWidth = (int)(bmpImageCompare.Width * ScaleCompare);
            CompareHeight = (int)(bmpImageCompare.Height * ScaleCompare);

            // Centres using picImage's size, which Load makes equal to picCompare's in comparison
            // mode.
            this.CompareLeft = x_zoomed - picImage.Width / 2;
            this.CompareTop = y_zoomed - picImage.Height / 2;

            SetScrollbarsCompare();
            picCompare.Invalidate();

            // Forwards the click to the main image with a null sender, which ends the chain there.
            if (Control.ModifierKeys == Keys.Shift && sender != null)
            {
                int x_ = -1;
                int y_ = -1;
                if (e.X > MainWidth) x_ = MainWidth;
                else x_ = e.X;
                if (e.Y > MainHeight) y_ = MainHeight;
                else y_ = e.Y;

                System.Windows.Forms.MouseEventArgs e2 = new System.Windows.Forms.MouseEventArgs(e.Button, e.Clicks, x_, y_, e.Delta);

                picImage_MouseClick(null, e2);
            }
        } //end picCompare_MouseClick

        /// <summary>
        /// NewValue passes through the clamping CompareTop setter before the comparison box
        /// repaints.
        /// </summary>
        private void vsbCompare_Scroll(object sender, ScrollEventArgs e)
        {
            this.vsbCompare.Focus();
            this.CompareTop = e.NewValue;
            picCompare.Invalidate();
        } //end vsbCompare_Scroll

        private void hsbCompare_Scroll(object sender, ScrollEventArgs e)
        {
            hsbCompare.Focus();
            this.CompareLeft = e.NewValue;
            picCompare.Invalidate();
        } //end hsbCompare_Scroll

        /// <summary>
        /// Clears the static reference that Load set.
        /// </summary>
        private void frmImageFullscreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
        } //end frmImageFullscreen_FormClosed

        private void picImage_MouseEnter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Compares picbox.Bounds, which are in form coordinates, with Cursor.Position, which is in
        /// screen coordinates; these agree because Load places the borderless form at 0,0. If the
        /// region test throws, the focus step still runs.
        /// </summary>
        private void SetScrollbarsFocus(PictureBox picbox)
        {
            try
            {
                using (Region region = new Region(picbox.Bounds))
                    if (!region.IsVisible(System.Windows.Forms.Cursor.Position))
                        return;
            }
            catch { }

            // The vertical bar gets focus unless the horizontal bar already has it.
            if (picbox == this.picImage)
            {
                if (!this.hsbMain.Focused)
                    this.vsbMain.Focus();
            }
            else if (picbox == this.picCompare)
            {
                if (!this.hsbCompare.Focused)
                    this.vsbCompare.Focus();
            }
        } //end SetScrollbarsFocus

        /// <summary>
        /// Handles MouseEnter for both boxes, and the cast assumes sender is a PictureBox. The
        /// ActiveImageArgs chosen here decides which image later wheel messages scroll.
        /// </summary>
        private void picImage_MouseEnter_1(object sender, EventArgs e)
        {
            this.SetScrollbarsFocus((PictureBox)sender);
            if (sender == this.picImage)
                this.ActiveImageArgs = this.MainImageArgs;
            else
                this.ActiveImageArgs = this.CompareImageArgs;
        } //end picImage_MouseEnter_1


        /// <summary>
        /// Wheel messages move the active image and, with Shift, the other image too; every message
        /// is then passed to the base WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // A wheel message that comes in before the mouse has entered either box, while
            // ActiveImageArgs is still null, is left to the base WndProc.
            if (m.Msg == WM_MOUSEHWHEEL && this.ActiveImageArgs != null)
            {
                // The bar of the image under the mouse is scrolled first; hsbOther is the bar of
                // the other image, used only for the Shift link.
                HScrollBar hsb = this.hsbMain;
                if (this.ActiveImageArgs != this.MainImageArgs)
                {
                    hsb = this.hsbCompare;
                }
                HScrollBar hsbOther = hsb == this.hsbMain ? this.hsbCompare : this.hsbMain;

                // The rotation is the high word of WParam; casting it to Int16 keeps its sign, so
                // leftward rotation reads as a negative number.
                int delta = (Int16)Utils.HIWORD(m.WParam);
                // Example: deltas of 60 and then 90 add up to 150, which gives one step and
                // carries 30 over.
                this.WheelHPos += delta;
                // A positive horizontal delta scrolls right. Each whole notch moves one
                // SmallChange, clamped to the furthest offset, Maximum - LargeChange + 1.
                while (this.WheelHPos >= WHEEL_DELTA)
                {
                    // Scroll right
                    if (hsb.Enabled)
                    {
                        int hValue = Math.Min(hsb.Maximum - hsb.LargeChange + 1, hsb.Value + hsb.SmallChange);
                        if (this.ActiveImageArgs == this.MainImageArgs)
                        {
                            // The clamped offset and the bar Value get the same number, and
                            // OldHScrollValue records it in the image's args.
                            this.MainLeft = hValue;
                            hsb.Value = hValue;
                            picImage.Invalidate();
                            this.MainImageArgs.OldHScrollValue = hValue;
                        }
                        else
                        {
                            this.CompareLeft = hValue;
                            hsb.Value = hValue;
                            picCompare.Invalidate();
                            this.CompareImageArgs.OldHScrollValue = hValue;
                        }
                    }

                    // With Shift held the other image, when there is one, moves too by a step of
                    // its own bar. ActiveImageArgs is swapped for now and restored afterwards.
                    if ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == Keys.Shift && this.CompareImageArgs != null)
                    {
                        ImageArgs tmpArgs = this.ActiveImageArgs;
                        if (this.ActiveImageArgs.IsMainImgArgs)
                            this.ActiveImageArgs = this.CompareImageArgs;
                        else
                            this.ActiveImageArgs = this.MainImageArgs;

                        if (hsbOther.Enabled)
                        {
                            int hValue = Math.Min(hsbOther.Maximum - hsbOther.LargeChange + 1, hsbOther.Value + hsbOther.SmallChange);
                            // IsMainImgArgs on the swapped args picks which offset and box
                            // hsbOther drives.
                            if (this.ActiveImageArgs.IsMainImgArgs)
                            {
                                this.MainLeft = hValue;
                                hsbOther.Value = hValue;
                                picImage.Invalidate();
                                this.MainImageArgs.OldHScrollValue = hValue;
                            }
                            else
                            {
                                this.CompareLeft = hValue;
                                hsbOther.Value = hValue;
                                picCompare.Invalidate();
                                this.CompareImageArgs.OldHScrollValue = hValue;
                            }
                        }

                        this.ActiveImageArgs = tmpArgs;
                    }

                    // One notch is consumed per step, so a delta of 360 gives three steps.
                    this.WheelHPos -= WHEEL_DELTA;
                }

                // A negative total scrolls left one SmallChange per notch, stopping at the bar's
                // Minimum.
                while (this.WheelHPos <= -WHEEL_DELTA)
                {
                    // Scroll left
                    if (hsb.Enabled)
                    {
                        int hValue = Math.Max(hsb.Minimum, hsb.Value - hsb.SmallChange);
                        if (this.ActiveImageArgs == this.MainImageArgs)
                        {
                            this.MainLeft = hValue;
                            hsb.Value = hValue;
                            picImage.Invalidate();
                            this.MainImageArgs.OldHScrollValue = hValue;
                        }
                        else
                        {
                            this.CompareLeft = hValue;
                            hsb.Value = hValue;
                            picCompare.Invalidate();
                            this.CompareImageArgs.OldHScrollValue = hValue;
                        }
                    }
                    if ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == Keys.Shift && this.CompareImageArgs != null)
                    {
                        ImageArgs tmpArgs = this.ActiveImageArgs;
                        if (this.ActiveImageArgs.IsMainImgArgs)
                            this.ActiveImageArgs = this.CompareImageArgs;
                        else
                            this.ActiveImageArgs = this.MainImageArgs;

                        if (hsbOther.Enabled)
                        {
                            int hValue = Math.Max(hsbOther.Minimum, hsbOther.Value - hsbOther.SmallChange);
                            if (this.ActiveImageArgs.IsMainImgArgs)
                            {
                                this.MainLeft = hValue;
                                hsbOther.Value = hValue;
                                picImage.Invalidate();
                                this.MainImageArgs.OldHScrollValue = hValue;
                            }
                            else
                            {
                                this.CompareLeft = hValue;
                                hsbOther.Value = hValue;
                                picCompare.Invalidate();
                                this.CompareImageArgs.OldHScrollValue = hValue;
                            }
                        }

                        this.ActiveImageArgs = tmpArgs;
                    }

                    this.WheelHPos += WHEEL_DELTA;
                }

            }
            else if (m.Msg == WM_MOUSEWHEEL && this.ActiveImageArgs != null)
            {
                VScrollBar vsb = this.vsbMain;
                if (this.ActiveImageArgs != this.MainImageArgs)
                {
                    vsb = this.vsbCompare;
                }
                VScrollBar vsbOther = vsb == this.vsbMain ? this.vsbCompare : this.vsbMain;
                int delta = (Int16)Utils.HIWORD(m.WParam);
                this.WheelPos += delta;
                // Vertically the sign is reversed: a negative total scrolls down, increasing the
                // offset up to Maximum - LargeChange + 1.
                while (this.WheelPos <= -WHEEL_DELTA)
                {
                    // Scroll down
                    if (vsb.Enabled)
                    {
                        int vValue = Math.Min(vsb.Maximum - vsb.LargeChange + 1, vsb.Value + vsb.SmallChange);
                        if (this.ActiveImageArgs == this.MainImageArgs)
                        {
                            this.MainTop = vValue;
                            vsb.Value = vValue;
                            picImage.Invalidate();
                            this.MainImageArgs.OldVScrollValue = vValue;
                        }
                        else
                        {
                            this.CompareTop = vValue;
                            vsb.Value = vValue;
                            picCompare.Invalidate();
                            this.CompareImageArgs.OldVScrollValue = vValue;
                        }
                    }

                    // The Shift test here checks a bit, so other modifiers may be held as well,
                    // unlike the click handlers, which need Shift alone.
                    if ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == Keys.Shift && this.CompareImageArgs != null)
                    {
                        ImageArgs tmpArgs = this.ActiveImageArgs;
                        if (this.ActiveImageArgs.IsMainImgArgs)
                            this.ActiveImageArgs = this.CompareImageArgs;
                        else
                            this.ActiveImageArgs = this.MainImageArgs;

                        if (vsbOther.Enabled)
                        {
                            int vValue = Math.Min(vsbOther.Maximum - vsbOther.LargeChange + 1, vsbOther.Value + vsbOther.SmallChange);
                            if (this.ActiveImageArgs.IsMainImgArgs)
                            {
                                this.MainTop = vValue;
                                vsbOther.Value = vValue;
                                picImage.Invalidate();
                                this.MainImageArgs.OldVScrollValue = vValue;
                            }
                            else
                            {
                                this.CompareTop = vValue;
                                vsbOther.Value = vValue;
                                picCompare.Invalidate();
                                this.CompareImageArgs.OldVScrollValue = vValue;
                            }
                        }

                        this.ActiveImageArgs = tmpArgs;
                    }

                    this.WheelPos += WHEEL_DELTA;
                }

                // A positive total scrolls up one SmallChange per notch, stopping at the bar's
                // Minimum.
                while (this.WheelPos >= WHEEL_DELTA)
                {
                    // Scroll up
                    if (vsb.Enabled)
                    {
                        int vValue = Math.Max(vsb.Minimum, vsb.Value - vsb.SmallChange);
                        if (this.ActiveImageArgs == this.MainImageArgs)
                        {
                            this.MainTop = vValue;
                            vsb.Value = vValue;
                            picImage.Invalidate();
                            this.MainImageArgs.OldVScrollValue = vValue;
                        }
                        else
                        {
                            this.CompareTop = vValue;
                            vsb.Value = vValue;
                            picCompare.Invalidate();
                            this.CompareImageArgs.OldVScrollValue = vValue;
                        }

                    }

                    if ((Control.ModifierKeys & System.Windows.Forms.Keys.Shift) == Keys.Shift && this.CompareImageArgs != null)
                    {
                        ImageArgs tmpArgs = this.ActiveImageArgs;
                        if (this.ActiveImageArgs.IsMainImgArgs)
                            this.ActiveImageArgs = this.CompareImageArgs;
                        else
                            this.ActiveImageArgs = this.MainImageArgs;

                        if (vsbOther.Enabled)
                        {
                            int vValue = Math.Max(vsbOther.Minimum, vsbOther.Value - vsbOther.SmallChange);
                            if (this.ActiveImageArgs.IsMainImgArgs)
                            {
                                this.MainTop = vValue;
                                vsbOther.Value = vValue;
                                picImage.Invalidate();
                                this.MainImageArgs.OldVScrollValue = vValue;
                            }
                            else
                            {
                                this.CompareTop = vValue;
                                vsbOther.Value = vValue;
                                picCompare.Invalidate();
                                this.CompareImageArgs.OldVScrollValue = vValue;
                            }
                        }

                        this.ActiveImageArgs = tmpArgs;
                    }

                    this.WheelPos -= WHEEL_DELTA;
                }
            }
            // Runs for every message, including the wheel messages handled above.
            base.WndProc(ref m);
        } //end WNDPROC
    } //end public partial class frmImageFullscreen : CustomForm
} //end namespace
