using System;
using System.Drawing;
using System.Windows.Forms;
using Lyquidity.UtilityLibrary.Controls;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Asks the real distance between two points clicked on a pane and sets that pane's actual
    /// size scale from it; also gives positions and distances in the rulers' current unit.
    /// </summary>
    public partial class frmActualSizeScale : CustomForm
    {
        /// <summary>True while the form is open.</summary>
        public static bool IsVisible = false;

        private ImageArgs imgargs;
        /// <summary>The points' distance in the current unit at the photo's own size.</summary>
        private double ownDistance;

        public frmActualSizeScale(Point p1, Point p2, bool isMain)
        {
            InitializeComponent();
            this.imgargs = PaneImageArgs(isMain);
            this.ownDistance = this.imgargs.PhotoPixelsBetween(p1, p2) / this.imgargs.RulerHorizontal.PixelsPerUnit;

            this.Text = TranslateHelper.Translate("Set Actual Size Scale");
            this.lblDistance.Text = TranslateHelper.Translate("Enter the actual distance between the two points :");
            this.lblUnit.Text = UnitName();
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.nudDistance.Value = Math.Max(this.nudDistance.Minimum, Math.Min(this.nudDistance.Maximum,
                Math.Round((decimal)(this.ownDistance * this.imgargs.RulerRealFactor), 2)));
            // Two clicks on the same point give no distance to scale.
            this.btnOK.Enabled = this.ownDistance > 0;
        }

        protected override void OnShown(EventArgs e)
        {
            // It opens from the picture box's MouseUp, which under Mono still holds the mouse.
            this.imgargs.PictureBox.Capture = false;
            base.OnShown(e);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            IsVisible = this.Visible;
            base.OnVisibleChanged(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            IsVisible = false;
            base.OnFormClosed(e);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.imgargs.RulerScale = (decimal)((double)this.nudDistance.Value / this.ownDistance);
            this.imgargs.RulerScaleWasSet = true;
            this.imgargs.SetRulerZoomFactor();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>A point of the pane's picture box, in the current unit, as "X:.. Y:..".</summary>
        public static string GetScaleModePosition(bool isMain, int x, int y)
        {
            ImageArgs ia = PaneImageArgs(isMain);
            return "X:" + ia.RulerUnitsAt(x, true).ToString("0.00") + " Y:" + ia.RulerUnitsAt(y, false).ToString("0.00");
        }

        /// <summary>Shows the distance between two points of the pane's picture box in the current unit.</summary>
        public static void MeasureDistance(bool isMain, Point p1, Point p2)
        {
            ImageArgs ia = PaneImageArgs(isMain);
            double d = ia.PhotoPixelsBetween(p1, p2) * ia.RulerRealFactor / ia.RulerHorizontal.PixelsPerUnit;
            Module.ShowMessage(TranslateHelper.Translate("Distance") + " : " + d.ToString("0.00") + " " + UnitName()
                + (ia.RulerScaleWasSet ? " - " + TranslateHelper.Translate("Actual Scale") : ""));
        }

        private static ImageArgs PaneImageArgs(bool isMain)
        {
            return isMain ? frmImage.Instance.MainImageArgs : frmImage.Instance.CompareImageArgs;
        }

        /// <summary>The unit the View > Ruler menu set on the rulers.</summary>
        private static string UnitName()
        {
            switch (frmImage.Instance.rlMainHorizontal.ScaleMode)
            {
                case enumScaleMode.smCentimetres: return TranslateHelper.Translate("Cm");
                case enumScaleMode.smInches: return TranslateHelper.Translate("Inches");
                case enumScaleMode.smMillimetres: return TranslateHelper.Translate("Millimeters");
                case enumScaleMode.smPoints: return TranslateHelper.Translate("Points");
                default: return TranslateHelper.Translate("Pixels");
            }
        }
    }
}
