using System;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Tools → Settings: the personal details printed on each page, the help messages and the
    /// length of the recent photos list. OK saves them, Cancel leaves them as they were.
    /// </summary>
    public partial class frmSettings : CustomForm
    {
        public frmSettings()
        {
            InitializeComponent();
            this.Text = Module.ApplicationTitle + " - Settings";
            this.txtPersonalDetails.Text = SettingsHelper.PersonalDetails;
            this.chkShowMessageOnCrop.Checked = SettingsHelper.ShowMessageOnCrop;
            this.chkShowMessageOnZoom.Checked = SettingsHelper.ShowMessageOnZoomInZoomOut;
            this.chkMsgActualSizeScale.Checked = Properties.Settings.Default.MsgActualSizeScale;
            this.nudMaxRecentImages.Value = Properties.Settings.Default.MaxRecentImages;
        }

        private void frmSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK) return;
            SettingsHelper.PersonalDetails = this.txtPersonalDetails.Text;
            SettingsHelper.ShowMessageOnCrop = this.chkShowMessageOnCrop.Checked;
            SettingsHelper.ShowMessageOnZoomInZoomOut = this.chkShowMessageOnZoom.Checked;
            Properties.Settings.Default.MsgActualSizeScale = this.chkMsgActualSizeScale.Checked;
            Properties.Settings.Default.MaxRecentImages = (int)this.nudMaxRecentImages.Value;
            Properties.Settings.Default.Save();
        }
    }
}
