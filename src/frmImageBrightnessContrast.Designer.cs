namespace IxveZo.PhotoSideBySide
{
  partial class frmImageBrightnessContrast
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private NiceLine niceLine1;
    private System.Windows.Forms.NumericUpDown nudBrightness;
    private System.Windows.Forms.TrackBar tbBrightness;
    private System.Windows.Forms.TrackBar tbContrast;
    private System.Windows.Forms.NumericUpDown nudContrast;
    private NiceLine niceLine2;
    private NiceLine niceLine3;
    private CustomButton btnClose;
    private CustomButton btnOK;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImageBrightnessContrast));
      this.niceLine1 = new IxveZo.PhotoSideBySide.NiceLine();
      this.nudBrightness = new System.Windows.Forms.NumericUpDown();
      this.tbBrightness = new System.Windows.Forms.TrackBar();
      this.tbContrast = new System.Windows.Forms.TrackBar();
      this.nudContrast = new System.Windows.Forms.NumericUpDown();
      this.niceLine2 = new IxveZo.PhotoSideBySide.NiceLine();
      this.niceLine3 = new IxveZo.PhotoSideBySide.NiceLine();
      this.btnClose = new IxveZo.PhotoSideBySide.CustomButton();
      this.btnOK = new IxveZo.PhotoSideBySide.CustomButton();
      ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudContrast)).BeginInit();
      this.SuspendLayout();
      // 
      // niceLine1
      // 
      this.niceLine1.BackColor = System.Drawing.Color.Transparent;
      this.niceLine1.Caption = "Brightness";
      resources.ApplyResources(this.niceLine1, "niceLine1");
      this.niceLine1.Name = "niceLine1";
      // 
      // nudBrightness
      // 
      resources.ApplyResources(this.nudBrightness, "nudBrightness");
      this.nudBrightness.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
      this.nudBrightness.Name = "nudBrightness";
      this.nudBrightness.ValueChanged += new System.EventHandler(this.nudBrightness_ValueChanged);
      this.nudBrightness.Scroll += new System.Windows.Forms.ScrollEventHandler(this.nudBrightness_Scroll);
      // 
      // tbBrightness
      // 
      resources.ApplyResources(this.tbBrightness, "tbBrightness");
      this.tbBrightness.Maximum = 100;
      this.tbBrightness.Minimum = -100;
      this.tbBrightness.Name = "tbBrightness";
      this.tbBrightness.TickFrequency = 10;
      this.tbBrightness.Scroll += new System.EventHandler(this.tbBrightness_Scroll);
      // 
      // tbContrast
      // 
      resources.ApplyResources(this.tbContrast, "tbContrast");
      this.tbContrast.Maximum = 100;
      this.tbContrast.Minimum = -100;
      this.tbContrast.Name = "tbContrast";
      this.tbContrast.TickFrequency = 10;
      this.tbContrast.Scroll += new System.EventHandler(this.tbContrast_Scroll);
      // 
      // nudContrast
      // 
      resources.ApplyResources(this.nudContrast, "nudContrast");
      this.nudContrast.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
      this.nudContrast.Name = "nudContrast";
      this.nudContrast.ValueChanged += new System.EventHandler(this.nudContrast_ValueChanged);
      // 
      // niceLine2
      // 
      this.niceLine2.BackColor = System.Drawing.Color.Transparent;
      this.niceLine2.Caption = "Contrast";
      resources.ApplyResources(this.niceLine2, "niceLine2");
      this.niceLine2.Name = "niceLine2";
      // 
      // niceLine3
      // 
      this.niceLine3.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.niceLine3, "niceLine3");
      this.niceLine3.Name = "niceLine3";
      // 
      // btnClose
      // 
      this.btnClose.Image = global::IxveZo.PhotoSideBySide.Properties.Resources.exit;
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnOK
      // 
      this.btnOK.Image = global::IxveZo.PhotoSideBySide.Properties.Resources.check;
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // frmImageBrightnessContrast
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.niceLine3);
      this.Controls.Add(this.tbContrast);
      this.Controls.Add(this.nudContrast);
      this.Controls.Add(this.niceLine2);
      this.Controls.Add(this.tbBrightness);
      this.Controls.Add(this.nudBrightness);
      this.Controls.Add(this.niceLine1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmImageBrightnessContrast";
      ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudContrast)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
