namespace IxveZo.PhotoSideBySide
{
    partial class frmSettings
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblPersonalDetails;
        private System.Windows.Forms.TextBox txtPersonalDetails;
        private System.Windows.Forms.CheckBox chkShowMessageOnCrop;
        private System.Windows.Forms.CheckBox chkShowMessageOnZoom;
        private System.Windows.Forms.CheckBox chkMsgActualSizeScale;
        private System.Windows.Forms.Label lblMaxRecentImages;
        private System.Windows.Forms.NumericUpDown nudMaxRecentImages;
        private CustomButton btnOK;
        private CustomButton btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblPersonalDetails = new System.Windows.Forms.Label();
            this.txtPersonalDetails = new System.Windows.Forms.TextBox();
            this.chkShowMessageOnCrop = new System.Windows.Forms.CheckBox();
            this.chkShowMessageOnZoom = new System.Windows.Forms.CheckBox();
            this.chkMsgActualSizeScale = new System.Windows.Forms.CheckBox();
            this.lblMaxRecentImages = new System.Windows.Forms.Label();
            this.nudMaxRecentImages = new System.Windows.Forms.NumericUpDown();
            this.btnOK = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnCancel = new IxveZo.PhotoSideBySide.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRecentImages)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPersonalDetails
            // 
            this.lblPersonalDetails.BackColor = System.Drawing.Color.Transparent;
            this.lblPersonalDetails.Location = new System.Drawing.Point(12, 12);
            this.lblPersonalDetails.Name = "lblPersonalDetails";
            this.lblPersonalDetails.Size = new System.Drawing.Size(410, 20);
            this.lblPersonalDetails.Text = "Personal details, printed at the top of each page :";
            // 
            // txtPersonalDetails
            // 
            this.txtPersonalDetails.Location = new System.Drawing.Point(12, 34);
            this.txtPersonalDetails.Name = "txtPersonalDetails";
            this.txtPersonalDetails.Size = new System.Drawing.Size(410, 22);
            this.txtPersonalDetails.TabIndex = 0;
            // 
            // chkShowMessageOnCrop
            // 
            this.chkShowMessageOnCrop.BackColor = System.Drawing.Color.Transparent;
            this.chkShowMessageOnCrop.Location = new System.Drawing.Point(12, 68);
            this.chkShowMessageOnCrop.Name = "chkShowMessageOnCrop";
            this.chkShowMessageOnCrop.Size = new System.Drawing.Size(410, 24);
            this.chkShowMessageOnCrop.TabIndex = 1;
            this.chkShowMessageOnCrop.Text = "Show the help message before cropping";
            // 
            // chkShowMessageOnZoom
            // 
            this.chkShowMessageOnZoom.BackColor = System.Drawing.Color.Transparent;
            this.chkShowMessageOnZoom.Location = new System.Drawing.Point(12, 94);
            this.chkShowMessageOnZoom.Name = "chkShowMessageOnZoom";
            this.chkShowMessageOnZoom.Size = new System.Drawing.Size(410, 24);
            this.chkShowMessageOnZoom.TabIndex = 2;
            this.chkShowMessageOnZoom.Text = "Show the zoom help message when the program starts";
            // 
            // chkMsgActualSizeScale
            // 
            this.chkMsgActualSizeScale.BackColor = System.Drawing.Color.Transparent;
            this.chkMsgActualSizeScale.Location = new System.Drawing.Point(12, 120);
            this.chkMsgActualSizeScale.Name = "chkMsgActualSizeScale";
            this.chkMsgActualSizeScale.Size = new System.Drawing.Size(410, 24);
            this.chkMsgActualSizeScale.TabIndex = 3;
            this.chkMsgActualSizeScale.Text = "Show the help message when setting the actual size scale";
            // 
            // lblMaxRecentImages
            // 
            this.lblMaxRecentImages.BackColor = System.Drawing.Color.Transparent;
            this.lblMaxRecentImages.Location = new System.Drawing.Point(12, 156);
            this.lblMaxRecentImages.Name = "lblMaxRecentImages";
            this.lblMaxRecentImages.Size = new System.Drawing.Size(300, 20);
            this.lblMaxRecentImages.Text = "Recent photos to keep (0 = no limit) :";
            // 
            // nudMaxRecentImages
            // 
            this.nudMaxRecentImages.Location = new System.Drawing.Point(322, 154);
            this.nudMaxRecentImages.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudMaxRecentImages.Name = "nudMaxRecentImages";
            this.nudMaxRecentImages.Size = new System.Drawing.Size(100, 22);
            this.nudMaxRecentImages.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(256, 198);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(342, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // frmSettings
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 238);
            this.Controls.Add(this.lblPersonalDetails);
            this.Controls.Add(this.txtPersonalDetails);
            this.Controls.Add(this.chkShowMessageOnCrop);
            this.Controls.Add(this.chkShowMessageOnZoom);
            this.Controls.Add(this.chkMsgActualSizeScale);
            this.Controls.Add(this.lblMaxRecentImages);
            this.Controls.Add(this.nudMaxRecentImages);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmSettings_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxRecentImages)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
