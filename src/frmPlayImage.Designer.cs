namespace IxveZo.PhotoSideBySide
{
    partial class frmPlayImage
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPlayImage));
            this.timAnimate = new System.Windows.Forms.Timer(this.components);
            this.btnRewind = new CustomButton();
            this.btnPause = new CustomButton();
            this.btnPlay = new CustomButton();
            this.picAnimation = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnClose = new CustomButton();
            ((System.ComponentModel.ISupportInitialize)(this.picAnimation)).BeginInit();
            this.SuspendLayout();
            // 
            // timAnimate
            // 
            this.timAnimate.Tick += new System.EventHandler(this.timAnimate_Tick);
            // 
            // btnRewind
            // 
            resources.ApplyResources(this.btnRewind, "btnRewind");
            this.btnRewind.Image = global::IxveZo.PhotoSideBySide.Properties.Resources.media_beginning;
            this.btnRewind.Name = "btnRewind";
            this.toolTip1.SetToolTip(this.btnRewind, resources.GetString("btnRewind.ToolTip"));
            this.btnRewind.UseVisualStyleBackColor = true;
            this.btnRewind.Click += new System.EventHandler(this.btnRewind_Click);
            // 
            // btnPause
            // 
            resources.ApplyResources(this.btnPause, "btnPause");
            this.btnPause.Image = global::IxveZo.PhotoSideBySide.Properties.Resources.media_pause;
            this.btnPause.Name = "btnPause";
            this.toolTip1.SetToolTip(this.btnPause, resources.GetString("btnPause.ToolTip"));
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnPlay
            // 
            resources.ApplyResources(this.btnPlay, "btnPlay");
            this.btnPlay.Image = global::IxveZo.PhotoSideBySide.Properties.Resources.media_play_green;
            this.btnPlay.Name = "btnPlay";
            this.toolTip1.SetToolTip(this.btnPlay, resources.GetString("btnPlay.ToolTip"));
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // picAnimation
            // 
            resources.ApplyResources(this.picAnimation, "picAnimation");
            this.picAnimation.Name = "picAnimation";
            this.picAnimation.TabStop = false;
            this.picAnimation.Paint += new System.Windows.Forms.PaintEventHandler(this.picAnimation_Paint);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Image = global::IxveZo.PhotoSideBySide.Properties.Resources.exit;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // frmPlayImage
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnRewind);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnPlay);
            this.Controls.Add(this.picAnimation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPlayImage";
            this.Load += new System.EventHandler(this.frmPlayImage_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPlayImage_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.picAnimation)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox picAnimation;
        private CustomButton btnPlay;
        private CustomButton btnPause;
        private CustomButton btnRewind;
        private System.Windows.Forms.Timer timAnimate;
        private System.Windows.Forms.ToolTip toolTip1;
        private CustomButton btnClose;
    }
}
