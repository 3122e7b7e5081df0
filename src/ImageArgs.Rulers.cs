using System;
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
        /// Whether the photo shows in the main pane: IsMainImgArgs, followed by its picture box
        /// when the photos were switched.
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

        /// <summary>
        /// Sets the pane's rulers to read the photo at its zoom and scroll: the photo's pixels at
        /// the screen's DPI, or real units once a scale was set. Every later repaint of the pane
        /// (zoom, scroll, drag) sets them again.
        /// </summary>
        public void SetRulerZoomFactor()
        {
            RulerControl h = this.RulerHorizontal;
            RulerControl v = this.RulerVertical;
            double zoom = this.Scale / this.RulerRealFactor;

            h.ZoomFactor = zoom;
            v.ZoomFactor = zoom;
            // The ruler's start lies over this picture box pixel, which shows scaled pixel Left + it.
            h.StartValue = (this.Left + h.Left - this.PictureBox.Left) / (h.PixelsPerUnit * zoom);
            v.StartValue = (this.Top + v.Top - this.PictureBox.Top) / (v.PixelsPerUnit * zoom);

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

        /// <summary>A picture box point's position in the pane's ruler unit.</summary>
        internal double RulerUnitsAt(int pos, bool horizontal)
        {
            RulerControl r = horizontal ? this.RulerHorizontal : this.RulerVertical;
            return (pos + (horizontal ? this.Left : this.Top)) / (r.PixelsPerUnit * this.Scale / this.RulerRealFactor);
        }
    }
}
