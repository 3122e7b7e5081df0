namespace IxveZo.PhotoSideBySide
{
    partial class frmMessageCheckbox
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.CheckBox chkDontShow;
        private CustomButton btnOK;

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
            this.lblMessage = new System.Windows.Forms.Label();
            this.chkDontShow = new System.Windows.Forms.CheckBox();
            this.btnOK = new IxveZo.PhotoSideBySide.CustomButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 100);
            // 
            // chkDontShow
            // 
            this.chkDontShow.BackColor = System.Drawing.Color.Transparent;
            this.chkDontShow.Location = new System.Drawing.Point(12, 122);
            this.chkDontShow.Name = "chkDontShow";
            this.chkDontShow.Size = new System.Drawing.Size(300, 24);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(332, 120);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 28);
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // frmMessageCheckbox
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(424, 160);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.chkDontShow);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMessageCheckbox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
