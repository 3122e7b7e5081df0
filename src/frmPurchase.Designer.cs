namespace IxveZo.PhotoSideBySide
{
    partial class frmPurchase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMessage;
        private CustomButton btnBuy;
        private CustomButton btnEnterKey;
        private CustomButton btnContinue;
        private CustomButton btnExit;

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
            this.btnBuy = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnEnterKey = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnContinue = new IxveZo.PhotoSideBySide.CustomButton();
            this.btnExit = new IxveZo.PhotoSideBySide.CustomButton();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 60);
            // 
            // btnBuy
            // 
            this.btnBuy.Location = new System.Drawing.Point(12, 84);
            this.btnBuy.Name = "btnBuy";
            this.btnBuy.Size = new System.Drawing.Size(80, 28);
            this.btnBuy.TabIndex = 0;
            this.btnBuy.Text = "Buy";
            this.btnBuy.UseVisualStyleBackColor = true;
            this.btnBuy.Click += new System.EventHandler(this.btnBuy_Click);
            // 
            // btnEnterKey
            // 
            this.btnEnterKey.Location = new System.Drawing.Point(98, 84);
            this.btnEnterKey.Name = "btnEnterKey";
            this.btnEnterKey.Size = new System.Drawing.Size(140, 28);
            this.btnEnterKey.TabIndex = 1;
            this.btnEnterKey.Text = "Enter licence key";
            this.btnEnterKey.UseVisualStyleBackColor = true;
            this.btnEnterKey.Click += new System.EventHandler(this.btnEnterKey_Click);
            // 
            // btnContinue
            // 
            this.btnContinue.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnContinue.Location = new System.Drawing.Point(332, 84);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(80, 28);
            this.btnContinue.TabIndex = 2;
            this.btnContinue.Text = "Continue";
            this.btnContinue.UseVisualStyleBackColor = true;
            // 
            // btnExit
            // 
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(332, 84);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(80, 28);
            this.btnExit.TabIndex = 3;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            // 
            // frmPurchase
            // 
            this.ClientSize = new System.Drawing.Size(424, 124);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnBuy);
            this.Controls.Add(this.btnEnterKey);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPurchase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPurchase_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
