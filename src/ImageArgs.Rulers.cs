using System;
using System.Drawing;
using System.Windows.Forms;
using Lyquidity.UtilityLibrary.Controls;

namespace IxveZo.PhotoSideBySide
{
    public partial class ImageArgs
    {
        /// <summary>
        /// Real size over the size the photo's pixels have at the screen's DPI: 1 until an actual
        /// size scale was set.
        /// </summary>
        internal double RulerRealFactor
        {
            get { return this.RulerScaleWasSet && this.RulerScale > 0 ? (double)this.RulerScale : 1; }
        }

        /// <summary>
        /// Whether the photo shows in the main pane: told by its picture box, which the Switch
        /// button swaps while IsMainImgArgs stays.
        /// </summary>
        private bool InMainPane
        {
            get { return this.PictureBox != null ? this.PictureBox.Parent == frmImage.Instance.rlMainHorizontal.Parent : this.IsMainImgArgs; }
        }

        /// <summary>This pane's horizontal ruler.</summary>
        internal RulerControl RulerHorizontal
        {
            get { return this.InMainPane ? frmImage.Instance.rlMainHorizontal : frmImage.Instance.rlCompareHorizontal; }
        }

        /// <summary>This pane's vertical ruler.</summary>
        internal RulerControl RulerVertical
        {
            get { return this.InMainPane ? frmImage.Instance.rlMainVertical : frmImage.Instance.rlCompareVertical; }
        }

        /// <summary>Screen pixels per photo pixel across or down, as the photo is drawn (Width x Height).</summary>
        private double DrawnScale(bool horizontal)
        {
            return horizontal ? (double)this.Width / this.bmp.Width : (double)this.Height / this.bmp.Height;
        }

        /// <summary>
        /// Sets the pane's rulers to read the photo at its zoom and scroll: the photo's pixels at
        /// the screen's DPI, or real units once a scale was set. Every later repaint of the pane
        /// (zoom, scroll, drag) sets them again.
        /// </summary>
        public void SetRulerZoomFactor()
        {
            RulerControl h = this.RulerHorizontal;
            RulerControl v = this.RulerVertical;
            h.ZoomFactor = this.DrawnScale(true) / this.RulerRealFactor;
            v.ZoomFactor = this.DrawnScale(false) / this.RulerRealFactor;
            // The ruler's start lies over this picture box pixel, which shows scaled pixel Left + it.
            h.StartValue = (this.Left + h.Left - this.PictureBox.Left) / (h.PixelsPerUnit * h.ZoomFactor);
            v.StartValue = (this.Top + v.Top - this.PictureBox.Top) / (v.PixelsPerUnit * v.ZoomFactor);

            this.PictureBox.Paint -= PictureBox_PaintSetRulers;
            this.PictureBox.Paint += PictureBox_PaintSetRulers;
        }

        private static void PictureBox_PaintSetRulers(object sender, PaintEventArgs e)
        {
            frmImage f = frmImage.Instance;
            if (f == null) return;
            ImageArgs imgargs = f.MainImageArgs != null && f.MainImageArgs.PictureBox == sender ? f.MainImageArgs
                : f.CompareImageArgs != null && f.CompareImageArgs.PictureBox == sender ? f.CompareImageArgs : null;
            if (imgargs != null && imgargs.RulerHorizontal.Visible)
            {
                imgargs.SetRulerZoomFactor();
            }
        }

        /// <summary>A picture box coordinate's position on the photo, in the rulers' unit.</summary>
        internal double RulerUnitsAt(int pos, bool horizontal)
        {
            double photoPixels = (pos + (horizontal ? this.Left : this.Top)) / this.DrawnScale(horizontal);
            return photoPixels * this.RulerRealFactor / this.RulerHorizontal.PixelsPerUnit;
        }

        /// <summary>The distance between two picture box points, in photo pixels.</summary>
        internal double PhotoPixelsBetween(Point p1, Point p2)
        {
            double dx = (p2.X - p1.X) / this.DrawnScale(true);
            double dy = (p2.Y - p1.Y) / this.DrawnScale(false);
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
