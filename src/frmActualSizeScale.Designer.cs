namespace IxveZo.PhotoSideBySide
{
    partial class frmActualSizeScale
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDistance;
        private System.Windows.Forms.NumericUpDown nudDistance;
        private System.Windows.Forms.Label lblUnit;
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
            this.lblDistance = new System.Windows.Forms.Label();
            this.nudDistance = new System.Windows.Forms.NumericUpDown();
            this.lblUnit = new System.Windows.Forms.Label();
            this.btnOK = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnCancel = new IxveZo.PhotoSideBySide.CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistance)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDistance
            // 
            this.lblDistance.BackColor = System.Drawing.Color.Transparent;
            this.lblDistance.Location = new System.Drawing.Point(12, 12);
            this.lblDistance.Name = "lblDistance";
            this.lblDistance.Size = new System.Drawing.Size(320, 36);
            // 
            // nudDistance
            // 
            this.nudDistance.DecimalPlaces = 2;
            this.nudDistance.Location = new System.Drawing.Point(12, 54);
            this.nudDistance.Maximum = new decimal(1000000000);
            this.nudDistance.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.nudDistance.Name = "nudDistance";
            this.nudDistance.Size = new System.Drawing.Size(140, 22);
            this.nudDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnit
            // 
            this.lblUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblUnit.Location = new System.Drawing.Point(160, 57);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(170, 20);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(160, 90);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(250, 90);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(80, 28);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmActualSizeScale
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(344, 130);
            this.Controls.Add(this.lblDistance);
            this.Controls.Add(this.nudDistance);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActualSizeScale";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.nudDistance)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
