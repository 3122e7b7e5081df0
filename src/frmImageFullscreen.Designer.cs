namespace IxveZo.PhotoSideBySide
{
    partial class frmImageFullscreen
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImageFullscreen));
            this.picImage = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.hsbMain = new System.Windows.Forms.HScrollBar();
            this.vsbMain = new System.Windows.Forms.VScrollBar();
            this.picCompare = new System.Windows.Forms.PictureBox();
            this.hsbCompare = new System.Windows.Forms.HScrollBar();
            this.vsbCompare = new System.Windows.Forms.VScrollBar();
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCompare)).BeginInit();
            this.SuspendLayout();
            // 
            // picImage
            // 
            resources.ApplyResources(this.picImage, "picImage");
            this.picImage.Name = "picImage";
            this.picImage.TabStop = false;
            this.picImage.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picImage_MouseClick);
            this.picImage.Paint += new System.Windows.Forms.PaintEventHandler(this.picImage_Paint);
            this.picImage.MouseEnter += new System.EventHandler(this.picImage_MouseEnter_1);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // hsbMain
            // 
            resources.ApplyResources(this.hsbMain, "hsbMain");
            this.hsbMain.Name = "hsbMain";
            this.hsbMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbMain_Scroll);
            // 
            // vsbMain
            // 
            resources.ApplyResources(this.vsbMain, "vsbMain");
            this.vsbMain.Name = "vsbMain";
            this.vsbMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbMain_Scroll);
            // 
            // picCompare
            // 
            resources.ApplyResources(this.picCompare, "picCompare");
            this.picCompare.Name = "picCompare";
            this.picCompare.TabStop = false;
            this.picCompare.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picCompare_MouseClick);
            this.picCompare.Paint += new System.Windows.Forms.PaintEventHandler(this.picCompare_Paint);
            this.picCompare.MouseEnter += new System.EventHandler(this.picImage_MouseEnter_1);
            // 
            // hsbCompare
            // 
            resources.ApplyResources(this.hsbCompare, "hsbCompare");
            this.hsbCompare.Name = "hsbCompare";
            this.hsbCompare.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbCompare_Scroll);
            // 
            // vsbCompare
            // 
            resources.ApplyResources(this.vsbCompare, "vsbCompare");
            this.vsbCompare.Name = "vsbCompare";
            this.vsbCompare.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbCompare_Scroll);
            // 
            // frmImageFullscreen
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.vsbCompare);
            this.Controls.Add(this.hsbCompare);
            this.Controls.Add(this.picCompare);
            this.Controls.Add(this.vsbMain);
            this.Controls.Add(this.hsbMain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.picImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmImageFullscreen";
            this.Load += new System.EventHandler(this.frmImageFullscreen_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImageFullscreen_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmImageFullscreen_KeyPress);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImageFullscreen_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.picImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCompare)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox picImage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.HScrollBar hsbMain;
        private System.Windows.Forms.VScrollBar vsbMain;
        private System.Windows.Forms.PictureBox picCompare;
        private System.Windows.Forms.HScrollBar hsbCompare;
        private System.Windows.Forms.VScrollBar vsbCompare;
    }
}
