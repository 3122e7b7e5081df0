/*
 * Tool window that moves, fades and grays the overlay of the main image window. The arrow and
 * center buttons change the offsets in MainImageArgs, and the track bar and grayscale box, both
 * public, only request a refresh. Each change ends with frmImage.RefreshOverlay. Instance points
 * at the open window and is reset on close, which also turns SmartZoom off.
 */
using System;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmOverlayProperties : CustomForm
    {
        public static frmOverlayProperties Instance;
        ImageArgs ImageArgs;

        public frmOverlayProperties()
        {
            InitializeComponent();
            // Each new window replaces the static reference.
            Instance = this;
            ImageArgs = frmImage.Instance.MainImageArgs;
        }

        private void frmOverlayProperties_Load(object sender, EventArgs e)
        {
            
        }

        private void frmOverlayProperties_FormClosed(object sender, FormClosedEventArgs e)
        {
            Instance = null;
            frmImage.Instance.SmartZoom = false;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Close raises FormClosed before returning, so Instance is already null and SmartZoom
            // off when the refresh and OnOverlayClose run.
            this.Close();
            frmImage.Instance.RefreshOverlay();
            frmImage.Instance.OnOverlayClose();
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            // The step is 30 times Scale, truncated: Scale 0.5 moves 15, while Scale 0.02 moves 0.
            ImageArgs.OverlayOffsetY -= (int)(30 * ImageArgs.Scale);
            frmImage.Instance.RefreshOverlay();
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            ImageArgs.OverlayOffsetY += (int)(30 * ImageArgs.Scale);
            frmImage.Instance.RefreshOverlay();
        }

        private void btnRight_Click(object sender, EventArgs e)
        {
            ImageArgs.OverlayOffsetX += (int)(30 * ImageArgs.Scale);
            frmImage.Instance.RefreshOverlay();
        }

        private void btnLeft_Click(object sender, EventArgs e)
        {
            ImageArgs.OverlayOffsetX -= (int)(30 * ImageArgs.Scale);
            frmImage.Instance.RefreshOverlay();
        }

        private void btnCenter_Click(object sender, EventArgs e)
        {
            // Zero offsets put the overlay back at its starting position.
            ImageArgs.OverlayOffsetX = 0;
            ImageArgs.OverlayOffsetY = 0;
            frmImage.Instance.RefreshOverlay();
        }

        private void tbTransparency_Scroll(object sender, EventArgs e)
        {
            frmImage.Instance.RefreshOverlay();
        }

        private void frmOverlayProperties_Deactivate(object sender, EventArgs e)
        {
           
        }

        private void frmOverlayProperties_VisibleChanged(object sender, EventArgs e)
        {
            
        }

        private void chkGrayscale_CheckedChanged(object sender, EventArgs e)
        {
            frmImage.Instance.RefreshOverlay();
        }
    }
}
