// Stand-in for the Lyquidity UtilityLibrary ruler control, which no package registry serves.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lyquidity.UtilityLibrary.Controls
{
    public enum enumScaleMode { smPoints, smPixels, smCentimetres, smInches, smMillimetres }
    public enum enumOrientation { orHorizontal, orVertical }
    public enum enumRulerAlignment { raTopOrLeft, raMiddle, raBottomOrRight }

    /// <summary>
    /// A ruler in points, pixels, cm, inches or mm. The value at a point is
    /// StartValue + (pixels from the ruler's start) / (pixels per unit * ZoomFactor).
    /// With MouseTrackingOn it follows the pointer anywhere in the application, marks its
    /// position and raises HooverValue with the value there.
    /// </summary>
    public class RulerControl : Control, IMessageFilter
    {
        public class HooverValueEventArgs : EventArgs
        {
            public double Value;
            public HooverValueEventArgs(double value) { this.Value = value; }
        }
        public delegate void HooverValueEvent(object sender, HooverValueEventArgs e);
        public event HooverValueEvent HooverValue;

        private static float screenDpi;
        private enumScaleMode scaleMode = enumScaleMode.smPixels;
        private double zoomFactor = 1, startValue;
        private bool mouseTrackingOn;
        private int mouseOffset = -1;

        public RulerControl()
        {
            this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackColor = SystemColors.ControlLightLight;
            this.Divisions = 10;
            this.MajorInterval = 1;
            this.MiddleMarkFactor = 3;
            this.DivisionMarkFactor = 5;
            this.ActualSize = true;
        }

        /// <summary>True: units are sized at the screen's DPI; false: at 96 DPI.</summary>
        public bool ActualSize { get; set; }
        public int DivisionMarkFactor { get; set; }
        public int Divisions { get; set; }
        public int MajorInterval { get; set; }
        public int MiddleMarkFactor { get; set; }
        public enumOrientation Orientation { get; set; }
        public enumRulerAlignment RulerAlignment { get; set; }
        public bool VerticalNumbers { get; set; }

        /// <summary>The unit. Changing it keeps the ruler's start at the same place.</summary>
        public enumScaleMode ScaleMode
        {
            get { return this.scaleMode; }
            set
            {
                double before = this.PixelsPerUnit;
                this.scaleMode = value;
                this.startValue = this.startValue * before / this.PixelsPerUnit;
                this.Invalidate();
            }
        }

        /// <summary>Screen pixels per unit are multiplied by this.</summary>
        public double ZoomFactor
        {
            get { return this.zoomFactor; }
            set { if (this.zoomFactor != value) { this.zoomFactor = value; this.Invalidate(); } }
        }

        /// <summary>The value at the ruler's start, in the current unit.</summary>
        public double StartValue
        {
            get { return this.startValue; }
            set { if (this.startValue != value) { this.startValue = value; this.Invalidate(); } }
        }

        public bool MouseTrackingOn
        {
            get { return this.mouseTrackingOn; }
            set
            {
                if (value == this.mouseTrackingOn) return;
                this.mouseTrackingOn = value;
                if (value) Application.AddMessageFilter(this);
                else { Application.RemoveMessageFilter(this); this.mouseOffset = -1; this.Invalidate(); }
            }
        }

        /// <summary>Screen pixels per unit at zoom 1.</summary>
        internal double PixelsPerUnit
        {
            get
            {
                if (screenDpi == 0)
                {
                    using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) screenDpi = g.DpiX;
                }
                double dpi = this.ActualSize ? screenDpi : 96;
                switch (this.scaleMode)
                {
                    case enumScaleMode.smPoints: return dpi / 72;
                    case enumScaleMode.smCentimetres: return dpi / 2.54;
                    case enumScaleMode.smInches: return dpi;
                    case enumScaleMode.smMillimetres: return dpi / 25.4;
                    default: return 1;
                }
            }
        }

        /// <summary>The ruler value at a pixel offset from its start.</summary>
        internal double ValueAt(int offset)
        {
            return this.startValue + offset / (this.PixelsPerUnit * this.zoomFactor);
        }

        /// <summary>On every mouse move of the application, follows the pointer; never swallows the message.</summary>
        public bool PreFilterMessage(ref Message m)
        {
            const int WM_MOUSEMOVE = 0x200;
            if (m.Msg != WM_MOUSEMOVE || !this.Visible || !this.IsHandleCreated) return false;
            // The pointer itself: Mono also sends moves whose coordinates belong to another window.
            Point p = this.PointToClient(Control.MousePosition);
            bool horizontal = this.Orientation == enumOrientation.orHorizontal;
            int offset = horizontal ? p.X : p.Y;
            int length = horizontal ? this.Width : this.Height;
            int newOffset = offset >= 0 && offset <= length ? offset : -1;
            if (newOffset != this.mouseOffset)
            {
                this.mouseOffset = newOffset;
                this.Invalidate();
            }
            if (newOffset >= 0 && this.HooverValue != null)
            {
                this.HooverValue(this, new HooverValueEventArgs(this.ValueAt(newOffset)));
            }
            return false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            bool horizontal = this.Orientation == enumOrientation.orHorizontal;
            int length = horizontal ? this.Width : this.Height;
            int depth = horizontal ? this.Height : this.Width;
            bool atEnd = this.RulerAlignment == enumRulerAlignment.raBottomOrRight;
            g.Clear(this.BackColor);

            // One labelled step is MajorInterval units times 1, 2 or 5 x 10^n, at least 50 px long.
            double unitPx = this.PixelsPerUnit * this.zoomFactor;
            double step = Math.Max(1, this.MajorInterval) * 0.001;
            for (int i = 0; step * unitPx < 50 && i < 40; i++) step *= (i % 3 == 1) ? 2.5 : 2;
            int divisions = Math.Max(1, this.Divisions);
            if (step * unitPx / divisions < 4) divisions = 2;

            using (Pen pen = new Pen(this.ForeColor))
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                double first = Math.Floor(this.startValue / step) * step;
                for (int n = 0; ; n++)
                {
                    double major = first + (n / divisions) * step + (n % divisions) * step / divisions;
                    float pos = (float)((major - this.startValue) * unitPx);
                    if (pos > length) break;
                    if (pos < 0) continue;
                    int mark = n % divisions;
                    int size = mark == 0 ? depth : (divisions % 2 == 0 && mark == divisions / 2)
                        ? depth / Math.Max(1, this.MiddleMarkFactor) : depth / Math.Max(1, this.DivisionMarkFactor);
                    float a = atEnd ? depth - size : 0, b = atEnd ? depth : size;
                    if (horizontal) g.DrawLine(pen, pos, a, pos, b);
                    else g.DrawLine(pen, a, pos, b, pos);
                    if (mark == 0)
                    {
                        string text = Math.Round(major, 3).ToString();
                        if (horizontal) g.DrawString(text, this.Font, brush, pos + 1, atEnd ? 0 : depth - this.Font.Height);
                        else if (this.VerticalNumbers)
                        {
                            // Turned a quarter clockwise, reading downwards.
                            System.Drawing.Drawing2D.GraphicsState state = g.Save();
                            g.TranslateTransform(atEnd ? this.Font.Height : depth, pos + 1);
                            g.RotateTransform(90);
                            g.DrawString(text, this.Font, brush, 0, 0);
                            g.Restore(state);
                        }
                        else g.DrawString(text, this.Font, brush, 0, pos + 1);
                    }
                }
                if (horizontal) g.DrawLine(pen, 0, atEnd ? depth - 1 : 0, length, atEnd ? depth - 1 : 0);
                else g.DrawLine(pen, atEnd ? depth - 1 : 0, 0, atEnd ? depth - 1 : 0, length);
            }

            if (this.mouseOffset >= 0)
            {
                if (horizontal) g.DrawLine(Pens.Red, this.mouseOffset, 0, this.mouseOffset, depth);
                else g.DrawLine(Pens.Red, 0, this.mouseOffset, depth, this.mouseOffset);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) this.MouseTrackingOn = false;
            base.Dispose(disposing);
        }
    }
}
