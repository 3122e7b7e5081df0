namespace IxveZo.PhotoSideBySide
{
    partial class frmOpenedImages
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpenedImages));
            this.fplImages = new System.Windows.Forms.FlowLayoutPanel();
            this.chkLeft = new System.Windows.Forms.CheckBox();
            this.chkRight = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // fplImages
            // 
            resources.ApplyResources(this.fplImages, "fplImages");
            this.fplImages.Name = "fplImages";
            // 
            // chkLeft
            // 
            resources.ApplyResources(this.chkLeft, "chkLeft");
            this.chkLeft.BackColor = System.Drawing.Color.Transparent;
            this.chkLeft.Name = "chkLeft";
            this.chkLeft.UseVisualStyleBackColor = false;
            this.chkLeft.CheckedChanged += new System.EventHandler(this.chkLeft_CheckedChanged);
            // 
            // chkRight
            // 
            resources.ApplyResources(this.chkRight, "chkRight");
            this.chkRight.BackColor = System.Drawing.Color.Transparent;
            this.chkRight.Checked = true;
            this.chkRight.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkRight.Name = "chkRight";
            this.chkRight.UseVisualStyleBackColor = false;
            this.chkRight.CheckedChanged += new System.EventHandler(this.chkRight_CheckedChanged);
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Image = global::IxveZo.PhotoSideBySide.Properties.Resources.brush4;
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // frmOpenedImages
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.chkRight);
            this.Controls.Add(this.chkLeft);
            this.Controls.Add(this.fplImages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmOpenedImages";
            this.Activated += new System.EventHandler(this.frmOpenedImages_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.FlowLayoutPanel fplImages;
        private System.Windows.Forms.CheckBox chkLeft;
        private System.Windows.Forms.CheckBox chkRight;
        private System.Windows.Forms.Button btnClear;
    }
}
