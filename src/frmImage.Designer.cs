namespace IxveZo.PhotoSideBySide
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Net.NetworkInformation;
    using System.Security.Cryptography;
    using System.Text;
    using System.Threading;
    using System.Web;
    using System.Windows.Forms;

    public partial class frmImage : CustomForm
    {
        #region Components

        /// <summary>
        /// Builds both panes and their menus with layout suspended until the end. Several Compare
        /// menu items reuse the Main handlers, so those handlers serve both panes. The zoom
        /// trackbars start at 1600, the middle of their 0–3200 range.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImage));
            this.btnCompare = new CustomButton();
            this.plMain = new System.Windows.Forms.Panel();
            this.cmbZoomMain = new System.Windows.Forms.ComboBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtMainComments = new CustomTextBoxLabel();
            this.tbMain = new System.Windows.Forms.TrackBar();
            this.txtMainInfo = new System.Windows.Forms.TextBox();
            this.picOverviewMain = new OverviewPictureBox();
            this.rlMainHorizontal = new Lyquidity.UtilityLibrary.Controls.RulerControl();
            this.rlMainVertical = new Lyquidity.UtilityLibrary.Controls.RulerControl();
            this.vsbMain = new System.Windows.Forms.VScrollBar();
            this.hsbMain = new System.Windows.Forms.HScrollBar();
            this.picMain = new System.Windows.Forms.PictureBox();
            this.plMainControls = new System.Windows.Forms.Panel();
            this.lblOpenedImages = new System.Windows.Forms.Label();
            this.btnOverlay = new CustomButton();
            this.btnSwitchImages = new CustomButton();
            this.btnFullScreen = new CustomButton();
            this.btnGrid3 = new CustomButton();
            this.btnGrid2 = new CustomButton();
            this.btnGrid1 = new CustomButton();
            this.label1 = new System.Windows.Forms.Label();
            this.sldTransparency = new System.Windows.Forms.TrackBar();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnClear = new CustomButton();
            this.grpMovePic = new System.Windows.Forms.GroupBox();
            this.btnMainLast = new CustomButton();
            this.btnMainNext = new CustomButton();
            this.btnMainPrevious = new CustomButton();
            this.btnPlayImage = new CustomButton();
            this.btnMainFirst = new CustomButton();
            this.txtCompareComments = new CustomTextBoxLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnCompareLast = new CustomButton();
            this.btnCompareNext = new CustomButton();
            this.btnComparePrevious = new CustomButton();
            this.btnCompareFirst = new CustomButton();
            this.plCompare = new System.Windows.Forms.Panel();
            this.cmbZoomCompare = new System.Windows.Forms.ComboBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.chkBoth = new System.Windows.Forms.CheckBox();
            this.tbCompare = new System.Windows.Forms.TrackBar();
            this.txtCompareInfo = new System.Windows.Forms.TextBox();
            this.picOverviewCompare = new OverviewPictureBox();
            this.rlCompareHorizontal = new Lyquidity.UtilityLibrary.Controls.RulerControl();
            this.rlCompareVertical = new Lyquidity.UtilityLibrary.Controls.RulerControl();
            this.vsbCompare = new System.Windows.Forms.VScrollBar();
            this.hsbCompare = new System.Windows.Forms.HScrollBar();
            this.picCompare = new System.Windows.Forms.PictureBox();
            this.msImage = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new CustomMainMenuItem();
            this.exitToolStripMenuItem = new CustomMainMenuItem();
            this.tiMain = new CustomMainMenuItem();
            this.tiMainOpen = new CustomMainMenuItem();
            this.openComparisonPhotoToolStripMenuItem = new CustomMainMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMainSave = new CustomMainMenuItem();
            this.tiMainSaveAs = new CustomMainMenuItem();
            this.tiMainUndo = new CustomMainMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tiViewRulerActualSizeScale = new CustomMainMenuItem();
            this.tiViewRulerMeasureDistance = new CustomMainMenuItem();
            this.tiImportActualSizeScaleMain = new CustomMainMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.εικόναToolStripMenuItem = new CustomMainMenuItem();
            this.tiMainCropSelection = new CustomMainMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMainFlipHorizontal = new CustomMainMenuItem();
            this.tiMainFlipVertical = new CustomMainMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMainRotateRight90 = new CustomMainMenuItem();
            this.tiMainRotateLeft90 = new CustomMainMenuItem();
            this.tiMainRotate180 = new CustomMainMenuItem();
            this.προβολήToolStripMenuItem = new CustomMainMenuItem();
            this.zoomInMain = new CustomMainMenuItem();
            this.zoomOutCtrlRightMouseClickToolStripMenuItem = new CustomMainMenuItem();
            this.parallelZoomInShiftLeftMouseClickToolStripMenuItem = new CustomMainMenuItem();
            this.customMainMenuItem1 = new CustomMainMenuItem();
            this.parallelScrollMain = new CustomMainMenuItem();
            this.tiMainZoomSelection = new CustomMainMenuItem();
            this.tiMainFitScreen = new CustomMainMenuItem();
            this.tiMainFullscreen = new CustomMainMenuItem();
            this.tiMainActualSize = new CustomMainMenuItem();
            this.previousViewToolStripMenuItem = new CustomMainMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMainSingleFullscreen = new CustomMainMenuItem();
            this.προσαρμογέςToolStripMenuItem = new CustomMainMenuItem();
            this.tiMainBrightnessContrast = new CustomMainMenuItem();
            this.tiMainNegative = new CustomMainMenuItem();
            this.tiMainGrayscale = new CustomMainMenuItem();
            this.tiMainSharpen = new CustomMainMenuItem();
            this.tiMainReload = new CustomMainMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMainInfoComments = new CustomMainMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.tiMainPrintPreview = new CustomMainMenuItem();
            this.tiMainPrintSetup = new CustomMainMenuItem();
            this.tiMainPrint = new CustomMainMenuItem();
            this.tiMainPrintBoth = new CustomMainMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.overlayToolStripMenuItem = new CustomMainMenuItem();
            this.tiMainPlayAnimation = new CustomMainMenuItem();
            this.tiMainEmail = new CustomMainMenuItem();
            this.tiMainExploreFile = new CustomMainMenuItem();
            this.tiCompare = new CustomMainMenuItem();
            this.tiCompareHide = new CustomMainMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompareOpen = new CustomMainMenuItem();
            this.tiCompareSave = new CustomMainMenuItem();
            this.tiCompareSaveAs = new CustomMainMenuItem();
            this.tiCompareUndo = new CustomMainMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tiViewRulerActualSizeScaleCompare = new CustomMainMenuItem();
            this.tiViewRulerMeasureDistanceCompare = new CustomMainMenuItem();
            this.tiImportActualSizeScaleCompare = new CustomMainMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem8 = new CustomMainMenuItem();
            this.tiCompareCrop = new CustomMainMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompareFlipH = new CustomMainMenuItem();
            this.tiCompareFlipV = new CustomMainMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompareRot90 = new CustomMainMenuItem();
            this.tiCompareRot270 = new CustomMainMenuItem();
            this.tiCompareRot180 = new CustomMainMenuItem();
            this.toolStripMenuItem15 = new CustomMainMenuItem();
            this.zoomInCompare = new CustomMainMenuItem();
            this.zoomOutCompare = new CustomMainMenuItem();
            this.parallelZoomInCompare = new CustomMainMenuItem();
            this.parallelZoomOutCompare = new CustomMainMenuItem();
            this.parallelScrollCompare = new CustomMainMenuItem();
            this.tiCompareZoomSelect = new CustomMainMenuItem();
            this.tiCompareFitImage = new CustomMainMenuItem();
            this.tiCompareFullscreen = new CustomMainMenuItem();
            this.tiCompareActualSize = new CustomMainMenuItem();
            this.tiComparePreviousView = new CustomMainMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompareSingleFullscreen = new CustomMainMenuItem();
            this.toolStripMenuItem20 = new CustomMainMenuItem();
            this.tiCompareBrightnessContrast = new CustomMainMenuItem();
            this.tiCompareNegative = new CustomMainMenuItem();
            this.tiCompareGrayscale = new CustomMainMenuItem();
            this.tiCompareSharpen = new CustomMainMenuItem();
            this.tiCompareReload = new CustomMainMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompareInfoComments = new CustomMainMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tiComparePrintPreview = new CustomMainMenuItem();
            this.tiComparePrintSetup = new CustomMainMenuItem();
            this.tiComparePrint = new CustomMainMenuItem();
            this.tiComparePrintBoth = new CustomMainMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.tiCompareExploreFile = new CustomMainMenuItem();
            this.viewToolStripMenuItem = new CustomMainMenuItem();
            this.tiViewRuler = new CustomMainMenuItem();
            this.tiViewRulerScale = new CustomMainMenuItem();
            this.tiViewRulerCm = new CustomMainMenuItem();
            this.tiViewRulerInches = new CustomMainMenuItem();
            this.tiViewRulerPixels = new CustomMainMenuItem();
            this.tiViewRulerPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.tiViewRulerMillimeters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new CustomMainMenuItem();
            this.tiToolsSettings = new CustomMainMenuItem();
            this.downloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enterLicenseKeyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languages1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.languages2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new CustomMainMenuItem();
            this.helpGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkForNewVersionEachWeekToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tiHelpFeedback = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.followUsOnTwitterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visit4dotsSoftwareWebsiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.grpCompareMove = new System.Windows.Forms.GroupBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.downloadSoftwareToolStripMenuItem = new com.softpcapps.download_software.DownloadSoftwareToolStripMenuItem();
            this.plMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOverviewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).BeginInit();
            this.plMainControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldTransparency)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.grpMovePic.SuspendLayout();
            this.plCompare.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOverviewCompare)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCompare)).BeginInit();
            this.msImage.SuspendLayout();
            this.grpCompareMove.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCompare
            // 
            resources.ApplyResources(this.btnCompare, "btnCompare");
            this.btnCompare.Name = "btnCompare";
            this.toolTip1.SetToolTip(this.btnCompare, resources.GetString("btnCompare.ToolTip"));
            this.btnCompare.UseVisualStyleBackColor = true;
            this.btnCompare.Click += new System.EventHandler(this.btnCompare_Click);
            // 
            // plMain
            // 
            this.plMain.AllowDrop = true;
            resources.ApplyResources(this.plMain, "plMain");
            this.plMain.Controls.Add(this.cmbZoomMain);
            this.plMain.Controls.Add(this.pictureBox1);
            this.plMain.Controls.Add(this.txtMainComments);
            this.plMain.Controls.Add(this.tbMain);
            this.plMain.Controls.Add(this.txtMainInfo);
            this.plMain.Controls.Add(this.picOverviewMain);
            this.plMain.Controls.Add(this.rlMainHorizontal);
            this.plMain.Controls.Add(this.rlMainVertical);
            this.plMain.Controls.Add(this.vsbMain);
            this.plMain.Controls.Add(this.hsbMain);
            this.plMain.Controls.Add(this.picMain);
            this.plMain.Name = "plMain";
            this.plMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.plMain_DragDrop);
            this.plMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.plMain_DragEnter);
            // 
            // cmbZoomMain
            // 
            resources.ApplyResources(this.cmbZoomMain, "cmbZoomMain");
            this.cmbZoomMain.FormattingEnabled = true;
            this.cmbZoomMain.Name = "cmbZoomMain";
            this.cmbZoomMain.SelectedIndexChanged += new System.EventHandler(this.cmbZoomMain_SelectedIndexChanged);
            this.cmbZoomMain.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbZoomMain_KeyPress);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // txtMainComments
            // 
            resources.ApplyResources(this.txtMainComments, "txtMainComments");
            this.txtMainComments.Caption = "Comments";
            this.txtMainComments.Name = "txtMainComments";
            this.txtMainComments.Leave += new System.EventHandler(this.txtMainComments_Leave);
            // 
            // tbMain
            // 
            resources.ApplyResources(this.tbMain, "tbMain");
            this.tbMain.Maximum = 3200;
            this.tbMain.Name = "tbMain";
            this.tbMain.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbMain.Value = 1600;
            this.tbMain.Scroll += new System.EventHandler(this.tbMain_Scroll);
            // 
            // txtMainInfo
            // 
            resources.ApplyResources(this.txtMainInfo, "txtMainInfo");
            this.txtMainInfo.BackColor = System.Drawing.Color.LightGray;
            this.txtMainInfo.Name = "txtMainInfo";
            this.txtMainInfo.ReadOnly = true;
            this.txtMainInfo.TabStop = false;
            // 
            // picOverviewMain
            // 
            resources.ApplyResources(this.picOverviewMain, "picOverviewMain");
            this.picOverviewMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picOverviewMain.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picOverviewMain.Name = "picOverviewMain";
            this.picOverviewMain.TabStop = false;
            // 
            // rlMainHorizontal
            // 
            this.rlMainHorizontal.ActualSize = true;
            this.rlMainHorizontal.DivisionMarkFactor = 5;
            this.rlMainHorizontal.Divisions = 10;
            this.rlMainHorizontal.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.rlMainHorizontal, "rlMainHorizontal");
            this.rlMainHorizontal.MajorInterval = 1;
            this.rlMainHorizontal.MiddleMarkFactor = 3;
            this.rlMainHorizontal.MouseTrackingOn = false;
            this.rlMainHorizontal.Name = "rlMainHorizontal";
            this.rlMainHorizontal.Orientation = Lyquidity.UtilityLibrary.Controls.enumOrientation.orHorizontal;
            this.rlMainHorizontal.RulerAlignment = Lyquidity.UtilityLibrary.Controls.enumRulerAlignment.raBottomOrRight;
            this.rlMainHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
            this.rlMainHorizontal.StartValue = 0D;
            this.rlMainHorizontal.VerticalNumbers = false;
            this.rlMainHorizontal.ZoomFactor = 1D;
            this.rlMainHorizontal.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEvent(this.rlMainHorizontal_HooverValue);
            // 
            // rlMainVertical
            // 
            this.rlMainVertical.ActualSize = true;
            this.rlMainVertical.DivisionMarkFactor = 5;
            this.rlMainVertical.Divisions = 10;
            this.rlMainVertical.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.rlMainVertical, "rlMainVertical");
            this.rlMainVertical.MajorInterval = 1;
            this.rlMainVertical.MiddleMarkFactor = 3;
            this.rlMainVertical.MouseTrackingOn = false;
            this.rlMainVertical.Name = "rlMainVertical";
            this.rlMainVertical.Orientation = Lyquidity.UtilityLibrary.Controls.enumOrientation.orVertical;
            this.rlMainVertical.RulerAlignment = Lyquidity.UtilityLibrary.Controls.enumRulerAlignment.raBottomOrRight;
            this.rlMainVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
            this.rlMainVertical.StartValue = 0D;
            this.rlMainVertical.VerticalNumbers = true;
            this.rlMainVertical.ZoomFactor = 1D;
            this.rlMainVertical.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEvent(this.rlMainVertical_HooverValue);
            // 
            // vsbMain
            // 
            resources.ApplyResources(this.vsbMain, "vsbMain");
            this.vsbMain.Name = "vsbMain";
            this.vsbMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbMain_Scroll);
            this.vsbMain.MouseEnter += new System.EventHandler(this.vsbMain_MouseEnter);
            // 
            // hsbMain
            // 
            resources.ApplyResources(this.hsbMain, "hsbMain");
            this.hsbMain.Name = "hsbMain";
            this.hsbMain.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbMain_Scroll);
            this.hsbMain.MouseEnter += new System.EventHandler(this.hsbMain_MouseEnter);
            // 
            // picMain
            // 
            resources.ApplyResources(this.picMain, "picMain");
            this.picMain.Name = "picMain";
            this.picMain.TabStop = false;
            this.picMain.Click += new System.EventHandler(this.picMain_Click);
            this.picMain.Paint += new System.Windows.Forms.PaintEventHandler(this.picMain_Paint);
            this.picMain.DoubleClick += new System.EventHandler(this.picMain_DoubleClick);
            this.picMain.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picMain_MouseClick);
            this.picMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMain_MouseDown);
            this.picMain.MouseEnter += new System.EventHandler(this.picMain_MouseEnter);
            this.picMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMain_MouseMove);
            this.picMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picMain_MouseUp);
            // 
            // plMainControls
            // 
            resources.ApplyResources(this.plMainControls, "plMainControls");
            this.plMainControls.Controls.Add(this.lblOpenedImages);
            this.plMainControls.Controls.Add(this.btnOverlay);
            this.plMainControls.Controls.Add(this.btnSwitchImages);
            this.plMainControls.Controls.Add(this.btnFullScreen);
            this.plMainControls.Controls.Add(this.btnGrid3);
            this.plMainControls.Controls.Add(this.btnGrid2);
            this.plMainControls.Controls.Add(this.btnGrid1);
            this.plMainControls.Controls.Add(this.label1);
            this.plMainControls.Controls.Add(this.sldTransparency);
            this.plMainControls.Controls.Add(this.groupBox4);
            this.plMainControls.Controls.Add(this.grpMovePic);
            this.plMainControls.Name = "plMainControls";
            // 
            // lblOpenedImages
            // 
            this.lblOpenedImages.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.lblOpenedImages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblOpenedImages, "lblOpenedImages");
            this.lblOpenedImages.Name = "lblOpenedImages";
            this.lblOpenedImages.MouseEnter += new System.EventHandler(this.lblOpenedImages_MouseEnter);
            // 
            // btnOverlay
            // 
            resources.ApplyResources(this.btnOverlay, "btnOverlay");
            this.btnOverlay.Name = "btnOverlay";
            this.toolTip1.SetToolTip(this.btnOverlay, resources.GetString("btnOverlay.ToolTip"));
            this.btnOverlay.UseVisualStyleBackColor = true;
            this.btnOverlay.Click += new System.EventHandler(this.btnOverlay_Click);
            // 
            // btnSwitchImages
            // 
            resources.ApplyResources(this.btnSwitchImages, "btnSwitchImages");
            this.btnSwitchImages.Name = "btnSwitchImages";
            this.toolTip1.SetToolTip(this.btnSwitchImages, resources.GetString("btnSwitchImages.ToolTip"));
            this.btnSwitchImages.UseVisualStyleBackColor = true;
            this.btnSwitchImages.Click += new System.EventHandler(this.btnSwitchImages_Click);
            // 
            // btnFullScreen
            // 
            resources.ApplyResources(this.btnFullScreen, "btnFullScreen");
            this.btnFullScreen.Name = "btnFullScreen";
            this.toolTip1.SetToolTip(this.btnFullScreen, resources.GetString("btnFullScreen.ToolTip"));
            this.btnFullScreen.UseVisualStyleBackColor = true;
            this.btnFullScreen.Click += new System.EventHandler(this.btnFullScreen_Click);
            // 
            // btnGrid3
            // 
            this.btnGrid3.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnGrid3, "btnGrid3");
            this.btnGrid3.Name = "btnGrid3";
            this.toolTip1.SetToolTip(this.btnGrid3, resources.GetString("btnGrid3.ToolTip"));
            this.btnGrid3.UseVisualStyleBackColor = true;
            this.btnGrid3.Click += new System.EventHandler(this.btnGrid3_Click);
            // 
            // btnGrid2
            // 
            this.btnGrid2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnGrid2, "btnGrid2");
            this.btnGrid2.Name = "btnGrid2";
            this.toolTip1.SetToolTip(this.btnGrid2, resources.GetString("btnGrid2.ToolTip"));
            this.btnGrid2.UseVisualStyleBackColor = true;
            this.btnGrid2.Click += new System.EventHandler(this.btnGrid2_Click);
            // 
            // btnGrid1
            // 
            this.btnGrid1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.btnGrid1, "btnGrid1");
            this.btnGrid1.Name = "btnGrid1";
            this.toolTip1.SetToolTip(this.btnGrid1, resources.GetString("btnGrid1.ToolTip"));
            this.btnGrid1.UseVisualStyleBackColor = false;
            this.btnGrid1.Click += new System.EventHandler(this.btnGrid1_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // sldTransparency
            // 
            resources.ApplyResources(this.sldTransparency, "sldTransparency");
            this.sldTransparency.Maximum = 100;
            this.sldTransparency.Name = "sldTransparency";
            this.sldTransparency.TickFrequency = 10;
            this.sldTransparency.Scroll += new System.EventHandler(this.sldTransparency_Scroll);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnClear);
            this.groupBox4.Controls.Add(this.btnCompare);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.toolTip1.SetToolTip(this.btnClear, resources.GetString("btnClear.ToolTip"));
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // grpMovePic
            // 
            resources.ApplyResources(this.grpMovePic, "grpMovePic");
            this.grpMovePic.Controls.Add(this.btnMainLast);
            this.grpMovePic.Controls.Add(this.btnMainNext);
            this.grpMovePic.Controls.Add(this.btnMainPrevious);
            this.grpMovePic.Controls.Add(this.btnPlayImage);
            this.grpMovePic.Controls.Add(this.btnMainFirst);
            this.grpMovePic.Name = "grpMovePic";
            this.grpMovePic.TabStop = false;
            // 
            // btnMainLast
            // 
            resources.ApplyResources(this.btnMainLast, "btnMainLast");
            this.btnMainLast.Name = "btnMainLast";
            this.toolTip1.SetToolTip(this.btnMainLast, resources.GetString("btnMainLast.ToolTip"));
            this.btnMainLast.UseVisualStyleBackColor = true;
            this.btnMainLast.Click += new System.EventHandler(this.btnMainLast_Click);
            // 
            // btnMainNext
            // 
            resources.ApplyResources(this.btnMainNext, "btnMainNext");
            this.btnMainNext.Name = "btnMainNext";
            this.toolTip1.SetToolTip(this.btnMainNext, resources.GetString("btnMainNext.ToolTip"));
            this.btnMainNext.UseVisualStyleBackColor = true;
            this.btnMainNext.Click += new System.EventHandler(this.btnMainNext_Click);
            // 
            // btnMainPrevious
            // 
            resources.ApplyResources(this.btnMainPrevious, "btnMainPrevious");
            this.btnMainPrevious.Name = "btnMainPrevious";
            this.toolTip1.SetToolTip(this.btnMainPrevious, resources.GetString("btnMainPrevious.ToolTip"));
            this.btnMainPrevious.UseVisualStyleBackColor = true;
            this.btnMainPrevious.Click += new System.EventHandler(this.btnMainPrevious_Click);
            // 
            // btnPlayImage
            // 
            resources.ApplyResources(this.btnPlayImage, "btnPlayImage");
            this.btnPlayImage.Name = "btnPlayImage";
            this.toolTip1.SetToolTip(this.btnPlayImage, resources.GetString("btnPlayImage.ToolTip"));
            this.btnPlayImage.UseVisualStyleBackColor = true;
            this.btnPlayImage.Click += new System.EventHandler(this.btnPlayImage_Click);
            // 
            // btnMainFirst
            // 
            resources.ApplyResources(this.btnMainFirst, "btnMainFirst");
            this.btnMainFirst.Name = "btnMainFirst";
            this.toolTip1.SetToolTip(this.btnMainFirst, resources.GetString("btnMainFirst.ToolTip"));
            this.btnMainFirst.UseVisualStyleBackColor = true;
            this.btnMainFirst.Click += new System.EventHandler(this.btnMainFirst_Click);
            // 
            // txtCompareComments
            // 
            resources.ApplyResources(this.txtCompareComments, "txtCompareComments");
            this.txtCompareComments.Caption = "Comments";
            this.txtCompareComments.Name = "txtCompareComments";
            this.txtCompareComments.TextChanged += new System.EventHandler(this.txtCompareComments_TextChanged);
            this.txtCompareComments.Leave += new System.EventHandler(this.txtCompareComments_Leave);
            // 
            // btnCompareLast
            // 
            resources.ApplyResources(this.btnCompareLast, "btnCompareLast");
            this.btnCompareLast.Name = "btnCompareLast";
            this.toolTip1.SetToolTip(this.btnCompareLast, resources.GetString("btnCompareLast.ToolTip"));
            this.btnCompareLast.UseVisualStyleBackColor = true;
            this.btnCompareLast.Click += new System.EventHandler(this.btnCompareLast_Click);
            // 
            // btnCompareNext
            // 
            resources.ApplyResources(this.btnCompareNext, "btnCompareNext");
            this.btnCompareNext.Name = "btnCompareNext";
            this.toolTip1.SetToolTip(this.btnCompareNext, resources.GetString("btnCompareNext.ToolTip"));
            this.btnCompareNext.UseVisualStyleBackColor = true;
            this.btnCompareNext.Click += new System.EventHandler(this.btnCompareNext_Click);
            // 
            // btnComparePrevious
            // 
            resources.ApplyResources(this.btnComparePrevious, "btnComparePrevious");
            this.btnComparePrevious.Name = "btnComparePrevious";
            this.toolTip1.SetToolTip(this.btnComparePrevious, resources.GetString("btnComparePrevious.ToolTip"));
            this.btnComparePrevious.UseVisualStyleBackColor = true;
            this.btnComparePrevious.Click += new System.EventHandler(this.btnComparePrevious_Click);
            // 
            // btnCompareFirst
            // 
            resources.ApplyResources(this.btnCompareFirst, "btnCompareFirst");
            this.btnCompareFirst.Name = "btnCompareFirst";
            this.toolTip1.SetToolTip(this.btnCompareFirst, resources.GetString("btnCompareFirst.ToolTip"));
            this.btnCompareFirst.UseVisualStyleBackColor = true;
            this.btnCompareFirst.Click += new System.EventHandler(this.btnCompareFirst_Click);
            // 
            // plCompare
            // 
            this.plCompare.AllowDrop = true;
            resources.ApplyResources(this.plCompare, "plCompare");
            this.plCompare.Controls.Add(this.cmbZoomCompare);
            this.plCompare.Controls.Add(this.pictureBox2);
            this.plCompare.Controls.Add(this.txtCompareComments);
            this.plCompare.Controls.Add(this.chkBoth);
            this.plCompare.Controls.Add(this.tbCompare);
            this.plCompare.Controls.Add(this.txtCompareInfo);
            this.plCompare.Controls.Add(this.picOverviewCompare);
            this.plCompare.Controls.Add(this.rlCompareHorizontal);
            this.plCompare.Controls.Add(this.rlCompareVertical);
            this.plCompare.Controls.Add(this.vsbCompare);
            this.plCompare.Controls.Add(this.hsbCompare);
            this.plCompare.Controls.Add(this.picCompare);
            this.plCompare.Name = "plCompare";
            this.plCompare.DragDrop += new System.Windows.Forms.DragEventHandler(this.plCompare_DragDrop);
            this.plCompare.DragEnter += new System.Windows.Forms.DragEventHandler(this.plCompare_DragEnter);
            this.plCompare.Resize += new System.EventHandler(this.plCompare_Resize);
            // 
            // cmbZoomCompare
            // 
            resources.ApplyResources(this.cmbZoomCompare, "cmbZoomCompare");
            this.cmbZoomCompare.FormattingEnabled = true;
            this.cmbZoomCompare.Name = "cmbZoomCompare";
            this.cmbZoomCompare.SelectedIndexChanged += new System.EventHandler(this.cmbZoomCompare_SelectedIndexChanged);
            this.cmbZoomCompare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbZoomCompare_KeyPress);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // chkBoth
            // 
            resources.ApplyResources(this.chkBoth, "chkBoth");
            this.chkBoth.Name = "chkBoth";
            this.chkBoth.UseVisualStyleBackColor = true;
            // 
            // tbCompare
            // 
            resources.ApplyResources(this.tbCompare, "tbCompare");
            this.tbCompare.Maximum = 3200;
            this.tbCompare.Name = "tbCompare";
            this.tbCompare.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbCompare.Value = 1600;
            this.tbCompare.Scroll += new System.EventHandler(this.tbCompare_Scroll);
            // 
            // txtCompareInfo
            // 
            resources.ApplyResources(this.txtCompareInfo, "txtCompareInfo");
            this.txtCompareInfo.BackColor = System.Drawing.Color.LightGray;
            this.txtCompareInfo.Name = "txtCompareInfo";
            this.txtCompareInfo.ReadOnly = true;
            this.txtCompareInfo.TabStop = false;
            // 
            // picOverviewCompare
            // 
            resources.ApplyResources(this.picOverviewCompare, "picOverviewCompare");
            this.picOverviewCompare.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picOverviewCompare.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picOverviewCompare.Name = "picOverviewCompare";
            this.picOverviewCompare.TabStop = false;
            // 
            // rlCompareHorizontal
            // 
            this.rlCompareHorizontal.ActualSize = true;
            this.rlCompareHorizontal.DivisionMarkFactor = 5;
            this.rlCompareHorizontal.Divisions = 10;
            this.rlCompareHorizontal.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.rlCompareHorizontal, "rlCompareHorizontal");
            this.rlCompareHorizontal.MajorInterval = 1;
            this.rlCompareHorizontal.MiddleMarkFactor = 3;
            this.rlCompareHorizontal.MouseTrackingOn = false;
            this.rlCompareHorizontal.Name = "rlCompareHorizontal";
            this.rlCompareHorizontal.Orientation = Lyquidity.UtilityLibrary.Controls.enumOrientation.orHorizontal;
            this.rlCompareHorizontal.RulerAlignment = Lyquidity.UtilityLibrary.Controls.enumRulerAlignment.raBottomOrRight;
            this.rlCompareHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
            this.rlCompareHorizontal.StartValue = 0D;
            this.rlCompareHorizontal.VerticalNumbers = false;
            this.rlCompareHorizontal.ZoomFactor = 1D;
            this.rlCompareHorizontal.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEvent(this.rlCompareHorizontal_HooverValue);
            // 
            // rlCompareVertical
            // 
            this.rlCompareVertical.ActualSize = true;
            this.rlCompareVertical.DivisionMarkFactor = 5;
            this.rlCompareVertical.Divisions = 10;
            this.rlCompareVertical.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.rlCompareVertical, "rlCompareVertical");
            this.rlCompareVertical.MajorInterval = 1;
            this.rlCompareVertical.MiddleMarkFactor = 3;
            this.rlCompareVertical.MouseTrackingOn = false;
            this.rlCompareVertical.Name = "rlCompareVertical";
            this.rlCompareVertical.Orientation = Lyquidity.UtilityLibrary.Controls.enumOrientation.orVertical;
            this.rlCompareVertical.RulerAlignment = Lyquidity.UtilityLibrary.Controls.enumRulerAlignment.raBottomOrRight;
            this.rlCompareVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
            this.rlCompareVertical.StartValue = 0D;
            this.rlCompareVertical.VerticalNumbers = true;
            this.rlCompareVertical.ZoomFactor = 1D;
            this.rlCompareVertical.HooverValue += new Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEvent(this.rlCompareVertical_HooverValue);
            // 
            // vsbCompare
            // 
            resources.ApplyResources(this.vsbCompare, "vsbCompare");
            this.vsbCompare.Name = "vsbCompare";
            this.vsbCompare.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vsbCompare_Scroll);
            this.vsbCompare.MouseEnter += new System.EventHandler(this.vsbCompare_MouseEnter);
            // 
            // hsbCompare
            // 
            resources.ApplyResources(this.hsbCompare, "hsbCompare");
            this.hsbCompare.Name = "hsbCompare";
            this.hsbCompare.Scroll += new System.Windows.Forms.ScrollEventHandler(this.hsbCompare_Scroll);
            this.hsbCompare.MouseEnter += new System.EventHandler(this.hsbCompare_MouseEnter);
            // 
            // picCompare
            // 
            resources.ApplyResources(this.picCompare, "picCompare");
            this.picCompare.Name = "picCompare";
            this.picCompare.TabStop = false;
            this.picCompare.Paint += new System.Windows.Forms.PaintEventHandler(this.picCompare_Paint);
            this.picCompare.MouseClick += new System.Windows.Forms.MouseEventHandler(this.picCompare_MouseClick);
            this.picCompare.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picCompare_MouseDown);
            this.picCompare.MouseEnter += new System.EventHandler(this.picMain_MouseEnter);
            this.picCompare.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picCompare_MouseMove);
            this.picCompare.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picCompare_MouseUp);
            // 
            // msImage
            // 
            this.msImage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.tiMain,
            this.tiCompare,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.downloadToolStripMenuItem,
            this.downloadSoftwareToolStripMenuItem,
            this.buyToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.helpToolStripMenuItem});
            resources.ApplyResources(this.msImage, "msImage");
            this.msImage.Name = "msImage";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
            // 
            // exitToolStripMenuItem
            // 
            resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tiMain
            // 
            this.tiMain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiMainOpen,
            this.openComparisonPhotoToolStripMenuItem,
            this.toolStripMenuItem10,
            this.tiMainSave,
            this.tiMainSaveAs,
            this.tiMainUndo,
            this.toolStripSeparator8,
            this.tiViewRulerActualSizeScale,
            this.tiViewRulerMeasureDistance,
            this.tiImportActualSizeScaleMain,
            this.toolStripMenuItem3,
            this.εικόναToolStripMenuItem,
            this.προβολήToolStripMenuItem,
            this.προσαρμογέςToolStripMenuItem,
            this.tiMainReload,
            this.toolStripMenuItem1,
            this.tiMainInfoComments,
            this.toolStripMenuItem6,
            this.tiMainPrintPreview,
            this.tiMainPrintSetup,
            this.tiMainPrint,
            this.tiMainPrintBoth,
            this.toolStripMenuItem7,
            this.overlayToolStripMenuItem,
            this.tiMainPlayAnimation,
            this.tiMainEmail,
            this.tiMainExploreFile});
            this.tiMain.Name = "tiMain";
            resources.ApplyResources(this.tiMain, "tiMain");
            this.tiMain.Click += new System.EventHandler(this.tiMain_Click);
            // 
            // tiMainOpen
            // 
            resources.ApplyResources(this.tiMainOpen, "tiMainOpen");
            this.tiMainOpen.Name = "tiMainOpen";
            this.tiMainOpen.Click += new System.EventHandler(this.tiMainOpen_Click);
            // 
            // openComparisonPhotoToolStripMenuItem
            // 
            this.openComparisonPhotoToolStripMenuItem.Name = "openComparisonPhotoToolStripMenuItem";
            resources.ApplyResources(this.openComparisonPhotoToolStripMenuItem, "openComparisonPhotoToolStripMenuItem");
            this.openComparisonPhotoToolStripMenuItem.Click += new System.EventHandler(this.tiCompareOpen_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            // 
            // tiMainSave
            // 
            resources.ApplyResources(this.tiMainSave, "tiMainSave");
            this.tiMainSave.Name = "tiMainSave";
            this.tiMainSave.Click += new System.EventHandler(this.tiMainSave_Click);
            // 
            // tiMainSaveAs
            // 
            this.tiMainSaveAs.Name = "tiMainSaveAs";
            resources.ApplyResources(this.tiMainSaveAs, "tiMainSaveAs");
            this.tiMainSaveAs.Click += new System.EventHandler(this.tiMainSaveAs_Click);
            // 
            // tiMainUndo
            // 
            resources.ApplyResources(this.tiMainUndo, "tiMainUndo");
            this.tiMainUndo.Name = "tiMainUndo";
            this.tiMainUndo.Click += new System.EventHandler(this.tiMainUndo_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // tiViewRulerActualSizeScale
            // 
            resources.ApplyResources(this.tiViewRulerActualSizeScale, "tiViewRulerActualSizeScale");
            this.tiViewRulerActualSizeScale.Name = "tiViewRulerActualSizeScale";
            this.tiViewRulerActualSizeScale.Click += new System.EventHandler(this.tiViewRulerActualSizeScale_Click);
            // 
            // tiViewRulerMeasureDistance
            // 
            resources.ApplyResources(this.tiViewRulerMeasureDistance, "tiViewRulerMeasureDistance");
            this.tiViewRulerMeasureDistance.Name = "tiViewRulerMeasureDistance";
            this.tiViewRulerMeasureDistance.Click += new System.EventHandler(this.tiViewRulerMeasureDistance_Click);
            // 
            // tiImportActualSizeScaleMain
            // 
            this.tiImportActualSizeScaleMain.Name = "tiImportActualSizeScaleMain";
            resources.ApplyResources(this.tiImportActualSizeScaleMain, "tiImportActualSizeScaleMain");
            this.tiImportActualSizeScaleMain.Click += new System.EventHandler(this.tiImportActualSizeScaleMain_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // εικόναToolStripMenuItem
            // 
            this.εικόναToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiMainCropSelection,
            this.toolStripMenuItem4,
            this.tiMainFlipHorizontal,
            this.tiMainFlipVertical,
            this.toolStripMenuItem5,
            this.tiMainRotateRight90,
            this.tiMainRotateLeft90,
            this.tiMainRotate180});
            this.εικόναToolStripMenuItem.Name = "εικόναToolStripMenuItem";
            resources.ApplyResources(this.εικόναToolStripMenuItem, "εικόναToolStripMenuItem");
            // 
            // tiMainCropSelection
            // 
            resources.ApplyResources(this.tiMainCropSelection, "tiMainCropSelection");
            this.tiMainCropSelection.Name = "tiMainCropSelection";
            this.tiMainCropSelection.Click += new System.EventHandler(this.tiMainCropSelection_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // tiMainFlipHorizontal
            // 
            resources.ApplyResources(this.tiMainFlipHorizontal, "tiMainFlipHorizontal");
            this.tiMainFlipHorizontal.Name = "tiMainFlipHorizontal";
            this.tiMainFlipHorizontal.Click += new System.EventHandler(this.tiMainFlipHorizontal_Click);
            // 
            // tiMainFlipVertical
            // 
            resources.ApplyResources(this.tiMainFlipVertical, "tiMainFlipVertical");
            this.tiMainFlipVertical.Name = "tiMainFlipVertical";
            this.tiMainFlipVertical.Click += new System.EventHandler(this.tiMainFlipVertical_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // tiMainRotateRight90
            // 
            resources.ApplyResources(this.tiMainRotateRight90, "tiMainRotateRight90");
            this.tiMainRotateRight90.Name = "tiMainRotateRight90";
            this.tiMainRotateRight90.Click += new System.EventHandler(this.tiMainRotateRight90_Click);
            // 
            // tiMainRotateLeft90
            // 
            resources.ApplyResources(this.tiMainRotateLeft90, "tiMainRotateLeft90");
            this.tiMainRotateLeft90.Name = "tiMainRotateLeft90";
            this.tiMainRotateLeft90.Click += new System.EventHandler(this.tiMainRotateLeft90_Click);
            // 
            // tiMainRotate180
            // 
            resources.ApplyResources(this.tiMainRotate180, "tiMainRotate180");
            this.tiMainRotate180.Name = "tiMainRotate180";
            this.tiMainRotate180.Click += new System.EventHandler(this.tiMainRotate180_Click);
            // 
            // προβολήToolStripMenuItem
            // 
            this.προβολήToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInMain,
            this.zoomOutCtrlRightMouseClickToolStripMenuItem,
            this.parallelZoomInShiftLeftMouseClickToolStripMenuItem,
            this.customMainMenuItem1,
            this.parallelScrollMain,
            this.tiMainZoomSelection,
            this.tiMainFitScreen,
            this.tiMainFullscreen,
            this.tiMainActualSize,
            this.previousViewToolStripMenuItem,
            this.toolStripMenuItem9,
            this.tiMainSingleFullscreen});
            this.προβολήToolStripMenuItem.Name = "προβολήToolStripMenuItem";
            resources.ApplyResources(this.προβολήToolStripMenuItem, "προβολήToolStripMenuItem");
            // 
            // zoomInMain
            // 
            resources.ApplyResources(this.zoomInMain, "zoomInMain");
            this.zoomInMain.Name = "zoomInMain";
            this.zoomInMain.Click += new System.EventHandler(this.zoomInMain_Click);
            // 
            // zoomOutCtrlRightMouseClickToolStripMenuItem
            // 
            resources.ApplyResources(this.zoomOutCtrlRightMouseClickToolStripMenuItem, "zoomOutCtrlRightMouseClickToolStripMenuItem");
            this.zoomOutCtrlRightMouseClickToolStripMenuItem.Name = "zoomOutCtrlRightMouseClickToolStripMenuItem";
            this.zoomOutCtrlRightMouseClickToolStripMenuItem.Click += new System.EventHandler(this.zoomOutCtrlRightMouseClickToolStripMenuItem_Click);
            // 
            // parallelZoomInShiftLeftMouseClickToolStripMenuItem
            // 
            this.parallelZoomInShiftLeftMouseClickToolStripMenuItem.Name = "parallelZoomInShiftLeftMouseClickToolStripMenuItem";
            resources.ApplyResources(this.parallelZoomInShiftLeftMouseClickToolStripMenuItem, "parallelZoomInShiftLeftMouseClickToolStripMenuItem");
            this.parallelZoomInShiftLeftMouseClickToolStripMenuItem.Click += new System.EventHandler(this.parallelZoomInShiftLeftMouseClickToolStripMenuItem_Click);
            // 
            // customMainMenuItem1
            // 
            this.customMainMenuItem1.Name = "customMainMenuItem1";
            resources.ApplyResources(this.customMainMenuItem1, "customMainMenuItem1");
            this.customMainMenuItem1.Click += new System.EventHandler(this.parallelZoomOutShiftRightMouseClickToolStripMenuItem_Click);
            // 
            // parallelScrollMain
            // 
            this.parallelScrollMain.Name = "parallelScrollMain";
            resources.ApplyResources(this.parallelScrollMain, "parallelScrollMain");
            this.parallelScrollMain.Click += new System.EventHandler(this.parallelScrollMain_Click);
            // 
            // tiMainZoomSelection
            // 
            resources.ApplyResources(this.tiMainZoomSelection, "tiMainZoomSelection");
            this.tiMainZoomSelection.Name = "tiMainZoomSelection";
            this.tiMainZoomSelection.Click += new System.EventHandler(this.tiMainZoomSelection_Click);
            // 
            // tiMainFitScreen
            // 
            resources.ApplyResources(this.tiMainFitScreen, "tiMainFitScreen");
            this.tiMainFitScreen.Name = "tiMainFitScreen";
            this.tiMainFitScreen.Click += new System.EventHandler(this.tiMainFitScreen_Click);
            // 
            // tiMainFullscreen
            // 
            this.tiMainFullscreen.Name = "tiMainFullscreen";
            resources.ApplyResources(this.tiMainFullscreen, "tiMainFullscreen");
            this.tiMainFullscreen.Click += new System.EventHandler(this.tiMainFullscreen_Click);
            // 
            // tiMainActualSize
            // 
            resources.ApplyResources(this.tiMainActualSize, "tiMainActualSize");
            this.tiMainActualSize.Name = "tiMainActualSize";
            this.tiMainActualSize.Click += new System.EventHandler(this.tiMainActualSize_Click);
            // 
            // previousViewToolStripMenuItem
            // 
            this.previousViewToolStripMenuItem.Name = "previousViewToolStripMenuItem";
            resources.ApplyResources(this.previousViewToolStripMenuItem, "previousViewToolStripMenuItem");
            this.previousViewToolStripMenuItem.Click += new System.EventHandler(this.previousViewToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            // 
            // tiMainSingleFullscreen
            // 
            this.tiMainSingleFullscreen.Name = "tiMainSingleFullscreen";
            resources.ApplyResources(this.tiMainSingleFullscreen, "tiMainSingleFullscreen");
            this.tiMainSingleFullscreen.Click += new System.EventHandler(this.tiMainSingleFullscreen_Click);
            // 
            // προσαρμογέςToolStripMenuItem
            // 
            this.προσαρμογέςToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiMainBrightnessContrast,
            this.tiMainNegative,
            this.tiMainGrayscale,
            this.tiMainSharpen});
            this.προσαρμογέςToolStripMenuItem.Name = "προσαρμογέςToolStripMenuItem";
            resources.ApplyResources(this.προσαρμογέςToolStripMenuItem, "προσαρμογέςToolStripMenuItem");
            // 
            // tiMainBrightnessContrast
            // 
            resources.ApplyResources(this.tiMainBrightnessContrast, "tiMainBrightnessContrast");
            this.tiMainBrightnessContrast.Name = "tiMainBrightnessContrast";
            this.tiMainBrightnessContrast.Click += new System.EventHandler(this.tiMainBrightnessContrast_Click);
            // 
            // tiMainNegative
            // 
            this.tiMainNegative.Name = "tiMainNegative";
            resources.ApplyResources(this.tiMainNegative, "tiMainNegative");
            this.tiMainNegative.Click += new System.EventHandler(this.tiMainNegative_Click);
            // 
            // tiMainGrayscale
            // 
            this.tiMainGrayscale.Name = "tiMainGrayscale";
            resources.ApplyResources(this.tiMainGrayscale, "tiMainGrayscale");
            this.tiMainGrayscale.Click += new System.EventHandler(this.tiMainGrayscale_Click);
            // 
            // tiMainSharpen
            // 
            this.tiMainSharpen.Name = "tiMainSharpen";
            resources.ApplyResources(this.tiMainSharpen, "tiMainSharpen");
            this.tiMainSharpen.Click += new System.EventHandler(this.tiMainSharpen_Click);
            // 
            // tiMainReload
            // 
            this.tiMainReload.Name = "tiMainReload";
            resources.ApplyResources(this.tiMainReload, "tiMainReload");
            this.tiMainReload.Click += new System.EventHandler(this.tiMainReload_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // tiMainInfoComments
            // 
            resources.ApplyResources(this.tiMainInfoComments, "tiMainInfoComments");
            this.tiMainInfoComments.Name = "tiMainInfoComments";
            this.tiMainInfoComments.Click += new System.EventHandler(this.tiMainInfoComments_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // tiMainPrintPreview
            // 
            this.tiMainPrintPreview.Name = "tiMainPrintPreview";
            resources.ApplyResources(this.tiMainPrintPreview, "tiMainPrintPreview");
            this.tiMainPrintPreview.Click += new System.EventHandler(this.tiMainPrintPreview_Click);
            // 
            // tiMainPrintSetup
            // 
            this.tiMainPrintSetup.Name = "tiMainPrintSetup";
            resources.ApplyResources(this.tiMainPrintSetup, "tiMainPrintSetup");
            this.tiMainPrintSetup.Click += new System.EventHandler(this.tiMainPrintSetup_Click);
            // 
            // tiMainPrint
            // 
            resources.ApplyResources(this.tiMainPrint, "tiMainPrint");
            this.tiMainPrint.Name = "tiMainPrint";
            this.tiMainPrint.Click += new System.EventHandler(this.tiMainPrint_Click);
            // 
            // tiMainPrintBoth
            // 
            this.tiMainPrintBoth.Name = "tiMainPrintBoth";
            resources.ApplyResources(this.tiMainPrintBoth, "tiMainPrintBoth");
            this.tiMainPrintBoth.Click += new System.EventHandler(this.tiMainPrintBoth_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            // 
            // overlayToolStripMenuItem
            // 
            this.overlayToolStripMenuItem.Name = "overlayToolStripMenuItem";
            resources.ApplyResources(this.overlayToolStripMenuItem, "overlayToolStripMenuItem");
            this.overlayToolStripMenuItem.Click += new System.EventHandler(this.btnOverlay_Click);
            // 
            // tiMainPlayAnimation
            // 
            resources.ApplyResources(this.tiMainPlayAnimation, "tiMainPlayAnimation");
            this.tiMainPlayAnimation.Name = "tiMainPlayAnimation";
            this.tiMainPlayAnimation.Click += new System.EventHandler(this.tiMainPlayAnimation_Click);
            // 
            // tiMainEmail
            // 
            this.tiMainEmail.Name = "tiMainEmail";
            resources.ApplyResources(this.tiMainEmail, "tiMainEmail");
            this.tiMainEmail.Click += new System.EventHandler(this.tiMainEmail_Click);
            // 
            // tiMainExploreFile
            // 
            this.tiMainExploreFile.Name = "tiMainExploreFile";
            resources.ApplyResources(this.tiMainExploreFile, "tiMainExploreFile");
            this.tiMainExploreFile.Click += new System.EventHandler(this.tiMainExploreFile_Click);
            // 
            // tiCompare
            // 
            this.tiCompare.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiCompareHide,
            this.toolStripMenuItem2,
            this.tiCompareOpen,
            this.tiCompareSave,
            this.tiCompareSaveAs,
            this.tiCompareUndo,
            this.toolStripSeparator9,
            this.tiViewRulerActualSizeScaleCompare,
            this.tiViewRulerMeasureDistanceCompare,
            this.tiImportActualSizeScaleCompare,
            this.toolStripSeparator1,
            this.toolStripMenuItem8,
            this.toolStripMenuItem15,
            this.toolStripMenuItem20,
            this.tiCompareReload,
            this.toolStripSeparator5,
            this.tiCompareInfoComments,
            this.toolStripSeparator4,
            this.tiComparePrintPreview,
            this.tiComparePrintSetup,
            this.tiComparePrint,
            this.tiComparePrintBoth,
            this.toolStripMenuItem11,
            this.tiCompareExploreFile});
            this.tiCompare.Name = "tiCompare";
            resources.ApplyResources(this.tiCompare, "tiCompare");
            // 
            // tiCompareHide
            // 
            this.tiCompareHide.Name = "tiCompareHide";
            resources.ApplyResources(this.tiCompareHide, "tiCompareHide");
            this.tiCompareHide.Click += new System.EventHandler(this.tiCompareHide_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // tiCompareOpen
            // 
            resources.ApplyResources(this.tiCompareOpen, "tiCompareOpen");
            this.tiCompareOpen.Name = "tiCompareOpen";
            this.tiCompareOpen.Click += new System.EventHandler(this.tiCompareOpen_Click);
            // 
            // tiCompareSave
            // 
            resources.ApplyResources(this.tiCompareSave, "tiCompareSave");
            this.tiCompareSave.Name = "tiCompareSave";
            this.tiCompareSave.Click += new System.EventHandler(this.tiCompareSave_Click);
            // 
            // tiCompareSaveAs
            // 
            this.tiCompareSaveAs.Name = "tiCompareSaveAs";
            resources.ApplyResources(this.tiCompareSaveAs, "tiCompareSaveAs");
            this.tiCompareSaveAs.Click += new System.EventHandler(this.tiCompareSaveAs_Click);
            // 
            // tiCompareUndo
            // 
            resources.ApplyResources(this.tiCompareUndo, "tiCompareUndo");
            this.tiCompareUndo.Name = "tiCompareUndo";
            this.tiCompareUndo.Click += new System.EventHandler(this.tiCompareUndo_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(this.toolStripSeparator9, "toolStripSeparator9");
            // 
            // tiViewRulerActualSizeScaleCompare
            // 
            resources.ApplyResources(this.tiViewRulerActualSizeScaleCompare, "tiViewRulerActualSizeScaleCompare");
            this.tiViewRulerActualSizeScaleCompare.Name = "tiViewRulerActualSizeScaleCompare";
            this.tiViewRulerActualSizeScaleCompare.Click += new System.EventHandler(this.tiViewRulerActualSizeScale_Click);
            // 
            // tiViewRulerMeasureDistanceCompare
            // 
            resources.ApplyResources(this.tiViewRulerMeasureDistanceCompare, "tiViewRulerMeasureDistanceCompare");
            this.tiViewRulerMeasureDistanceCompare.Name = "tiViewRulerMeasureDistanceCompare";
            this.tiViewRulerMeasureDistanceCompare.Click += new System.EventHandler(this.tiViewRulerMeasureDistance_Click);
            // 
            // tiImportActualSizeScaleCompare
            // 
            this.tiImportActualSizeScaleCompare.Name = "tiImportActualSizeScaleCompare";
            resources.ApplyResources(this.tiImportActualSizeScaleCompare, "tiImportActualSizeScaleCompare");
            this.tiImportActualSizeScaleCompare.Click += new System.EventHandler(this.tiImportActualSizeScaleMain_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiCompareCrop,
            this.toolStripSeparator2,
            this.tiCompareFlipH,
            this.tiCompareFlipV,
            this.toolStripSeparator3,
            this.tiCompareRot90,
            this.tiCompareRot270,
            this.tiCompareRot180});
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            // 
            // tiCompareCrop
            // 
            resources.ApplyResources(this.tiCompareCrop, "tiCompareCrop");
            this.tiCompareCrop.Name = "tiCompareCrop";
            this.tiCompareCrop.Click += new System.EventHandler(this.tiCompareCrop_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // tiCompareFlipH
            // 
            resources.ApplyResources(this.tiCompareFlipH, "tiCompareFlipH");
            this.tiCompareFlipH.Name = "tiCompareFlipH";
            this.tiCompareFlipH.Click += new System.EventHandler(this.tiCompareFlipH_Click);
            // 
            // tiCompareFlipV
            // 
            resources.ApplyResources(this.tiCompareFlipV, "tiCompareFlipV");
            this.tiCompareFlipV.Name = "tiCompareFlipV";
            this.tiCompareFlipV.Click += new System.EventHandler(this.tiCompareFlipV_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // tiCompareRot90
            // 
            resources.ApplyResources(this.tiCompareRot90, "tiCompareRot90");
            this.tiCompareRot90.Name = "tiCompareRot90";
            this.tiCompareRot90.Click += new System.EventHandler(this.tiCompareRot90_Click);
            // 
            // tiCompareRot270
            // 
            resources.ApplyResources(this.tiCompareRot270, "tiCompareRot270");
            this.tiCompareRot270.Name = "tiCompareRot270";
            this.tiCompareRot270.Click += new System.EventHandler(this.tiCompareRot270_Click);
            // 
            // tiCompareRot180
            // 
            resources.ApplyResources(this.tiCompareRot180, "tiCompareRot180");
            this.tiCompareRot180.Name = "tiCompareRot180";
            this.tiCompareRot180.Click += new System.EventHandler(this.tiCompareRot180_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomInCompare,
            this.zoomOutCompare,
            this.parallelZoomInCompare,
            this.parallelZoomOutCompare,
            this.parallelScrollCompare,
            this.tiCompareZoomSelect,
            this.tiCompareFitImage,
            this.tiCompareFullscreen,
            this.tiCompareActualSize,
            this.tiComparePreviousView,
            this.toolStripSeparator6,
            this.tiCompareSingleFullscreen});
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            // 
            // zoomInCompare
            // 
            resources.ApplyResources(this.zoomInCompare, "zoomInCompare");
            this.zoomInCompare.Name = "zoomInCompare";
            this.zoomInCompare.Click += new System.EventHandler(this.zoomInCompare_Click);
            // 
            // zoomOutCompare
            // 
            resources.ApplyResources(this.zoomOutCompare, "zoomOutCompare");
            this.zoomOutCompare.Name = "zoomOutCompare";
            this.zoomOutCompare.Click += new System.EventHandler(this.zoomOutCompare_Click);
            // 
            // parallelZoomInCompare
            // 
            this.parallelZoomInCompare.Name = "parallelZoomInCompare";
            resources.ApplyResources(this.parallelZoomInCompare, "parallelZoomInCompare");
            this.parallelZoomInCompare.Click += new System.EventHandler(this.parallelZoomInCompare_Click);
            // 
            // parallelZoomOutCompare
            // 
            this.parallelZoomOutCompare.Name = "parallelZoomOutCompare";
            resources.ApplyResources(this.parallelZoomOutCompare, "parallelZoomOutCompare");
            this.parallelZoomOutCompare.Click += new System.EventHandler(this.parallelZoomOutCompare_Click);
            // 
            // parallelScrollCompare
            // 
            this.parallelScrollCompare.Name = "parallelScrollCompare";
            resources.ApplyResources(this.parallelScrollCompare, "parallelScrollCompare");
            this.parallelScrollCompare.Click += new System.EventHandler(this.parallelScrollMain_Click);
            // 
            // tiCompareZoomSelect
            // 
            resources.ApplyResources(this.tiCompareZoomSelect, "tiCompareZoomSelect");
            this.tiCompareZoomSelect.Name = "tiCompareZoomSelect";
            this.tiCompareZoomSelect.Click += new System.EventHandler(this.tiCompareZoomSelect_Click);
            // 
            // tiCompareFitImage
            // 
            resources.ApplyResources(this.tiCompareFitImage, "tiCompareFitImage");
            this.tiCompareFitImage.Name = "tiCompareFitImage";
            this.tiCompareFitImage.Click += new System.EventHandler(this.tiCompareFitImage_Click);
            // 
            // tiCompareFullscreen
            // 
            this.tiCompareFullscreen.Name = "tiCompareFullscreen";
            resources.ApplyResources(this.tiCompareFullscreen, "tiCompareFullscreen");
            this.tiCompareFullscreen.Click += new System.EventHandler(this.tiCompareFullscreen_Click);
            // 
            // tiCompareActualSize
            // 
            resources.ApplyResources(this.tiCompareActualSize, "tiCompareActualSize");
            this.tiCompareActualSize.Name = "tiCompareActualSize";
            this.tiCompareActualSize.Click += new System.EventHandler(this.tiCompareActualSize_Click);
            // 
            // tiComparePreviousView
            // 
            this.tiComparePreviousView.Name = "tiComparePreviousView";
            resources.ApplyResources(this.tiComparePreviousView, "tiComparePreviousView");
            this.tiComparePreviousView.Click += new System.EventHandler(this.tiComparePreviousView_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // tiCompareSingleFullscreen
            // 
            this.tiCompareSingleFullscreen.Name = "tiCompareSingleFullscreen";
            resources.ApplyResources(this.tiCompareSingleFullscreen, "tiCompareSingleFullscreen");
            this.tiCompareSingleFullscreen.Click += new System.EventHandler(this.tiCompareSingleFullscreen_Click);
            // 
            // toolStripMenuItem20
            // 
            this.toolStripMenuItem20.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiCompareBrightnessContrast,
            this.tiCompareNegative,
            this.tiCompareGrayscale,
            this.tiCompareSharpen});
            this.toolStripMenuItem20.Name = "toolStripMenuItem20";
            resources.ApplyResources(this.toolStripMenuItem20, "toolStripMenuItem20");
            // 
            // tiCompareBrightnessContrast
            // 
            resources.ApplyResources(this.tiCompareBrightnessContrast, "tiCompareBrightnessContrast");
            this.tiCompareBrightnessContrast.Name = "tiCompareBrightnessContrast";
            this.tiCompareBrightnessContrast.Click += new System.EventHandler(this.tiCompareBrightnessContrast_Click);
            // 
            // tiCompareNegative
            // 
            this.tiCompareNegative.Name = "tiCompareNegative";
            resources.ApplyResources(this.tiCompareNegative, "tiCompareNegative");
            this.tiCompareNegative.Click += new System.EventHandler(this.tiCompareNegative_Click);
            // 
            // tiCompareGrayscale
            // 
            this.tiCompareGrayscale.Name = "tiCompareGrayscale";
            resources.ApplyResources(this.tiCompareGrayscale, "tiCompareGrayscale");
            this.tiCompareGrayscale.Click += new System.EventHandler(this.tiCompareGrayscale_Click);
            // 
            // tiCompareSharpen
            // 
            this.tiCompareSharpen.Name = "tiCompareSharpen";
            resources.ApplyResources(this.tiCompareSharpen, "tiCompareSharpen");
            this.tiCompareSharpen.Click += new System.EventHandler(this.tiCompareSharpen_Click);
            // 
            // tiCompareReload
            // 
            this.tiCompareReload.Name = "tiCompareReload";
            resources.ApplyResources(this.tiCompareReload, "tiCompareReload");
            this.tiCompareReload.Click += new System.EventHandler(this.tiCompareReload_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tiCompareInfoComments
            // 
            resources.ApplyResources(this.tiCompareInfoComments, "tiCompareInfoComments");
            this.tiCompareInfoComments.Name = "tiCompareInfoComments";
            this.tiCompareInfoComments.Click += new System.EventHandler(this.tiCompareInfoComments_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // tiComparePrintPreview
            // 
            this.tiComparePrintPreview.Name = "tiComparePrintPreview";
            resources.ApplyResources(this.tiComparePrintPreview, "tiComparePrintPreview");
            this.tiComparePrintPreview.Click += new System.EventHandler(this.tiComparePrintPreview_Click);
            // 
            // tiComparePrintSetup
            // 
            this.tiComparePrintSetup.Name = "tiComparePrintSetup";
            resources.ApplyResources(this.tiComparePrintSetup, "tiComparePrintSetup");
            this.tiComparePrintSetup.Click += new System.EventHandler(this.tiComparePrintSetup_Click);
            // 
            // tiComparePrint
            // 
            this.tiComparePrint.Name = "tiComparePrint";
            resources.ApplyResources(this.tiComparePrint, "tiComparePrint");
            this.tiComparePrint.Click += new System.EventHandler(this.tiComparePrint_Click);
            // 
            // tiComparePrintBoth
            // 
            this.tiComparePrintBoth.Name = "tiComparePrintBoth";
            resources.ApplyResources(this.tiComparePrintBoth, "tiComparePrintBoth");
            this.tiComparePrintBoth.Click += new System.EventHandler(this.tiComparePrintBoth_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            // 
            // tiCompareExploreFile
            // 
            this.tiCompareExploreFile.Name = "tiCompareExploreFile";
            resources.ApplyResources(this.tiCompareExploreFile, "tiCompareExploreFile");
            this.tiCompareExploreFile.Click += new System.EventHandler(this.tiCompareExploreFile_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiViewRuler,
            this.tiViewRulerScale});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            resources.ApplyResources(this.viewToolStripMenuItem, "viewToolStripMenuItem");
            // 
            // tiViewRuler
            // 
            resources.ApplyResources(this.tiViewRuler, "tiViewRuler");
            this.tiViewRuler.Name = "tiViewRuler";
            this.tiViewRuler.Click += new System.EventHandler(this.tiViewRuler_Click);
            // 
            // tiViewRulerScale
            // 
            this.tiViewRulerScale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiViewRulerCm,
            this.tiViewRulerInches,
            this.tiViewRulerPixels,
            this.tiViewRulerPoints,
            this.tiViewRulerMillimeters});
            resources.ApplyResources(this.tiViewRulerScale, "tiViewRulerScale");
            this.tiViewRulerScale.Name = "tiViewRulerScale";
            // 
            // tiViewRulerCm
            // 
            this.tiViewRulerCm.Checked = true;
            this.tiViewRulerCm.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tiViewRulerCm.Name = "tiViewRulerCm";
            resources.ApplyResources(this.tiViewRulerCm, "tiViewRulerCm");
            this.tiViewRulerCm.Click += new System.EventHandler(this.tiViewRulerCm_Click);
            // 
            // tiViewRulerInches
            // 
            this.tiViewRulerInches.Name = "tiViewRulerInches";
            resources.ApplyResources(this.tiViewRulerInches, "tiViewRulerInches");
            this.tiViewRulerInches.Click += new System.EventHandler(this.tiViewRulerInches_Click);
            // 
            // tiViewRulerPixels
            // 
            this.tiViewRulerPixels.Name = "tiViewRulerPixels";
            resources.ApplyResources(this.tiViewRulerPixels, "tiViewRulerPixels");
            this.tiViewRulerPixels.Click += new System.EventHandler(this.tiViewRulerPixels_Click);
            // 
            // tiViewRulerPoints
            // 
            this.tiViewRulerPoints.Name = "tiViewRulerPoints";
            resources.ApplyResources(this.tiViewRulerPoints, "tiViewRulerPoints");
            this.tiViewRulerPoints.Click += new System.EventHandler(this.tiViewRulerPoints_Click);
            // 
            // tiViewRulerMillimeters
            // 
            this.tiViewRulerMillimeters.Name = "tiViewRulerMillimeters";
            resources.ApplyResources(this.tiViewRulerMillimeters, "tiViewRulerMillimeters");
            this.tiViewRulerMillimeters.Click += new System.EventHandler(this.tiViewRulerMillimeters_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tiToolsSettings});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
            // 
            // tiToolsSettings
            // 
            this.tiToolsSettings.Name = "tiToolsSettings";
            resources.ApplyResources(this.tiToolsSettings, "tiToolsSettings");
            this.tiToolsSettings.Click += new System.EventHandler(this.tiToolsSettings_Click);
            // 
            // downloadToolStripMenuItem
            // 
            this.downloadToolStripMenuItem.Name = "downloadToolStripMenuItem";
            resources.ApplyResources(this.downloadToolStripMenuItem, "downloadToolStripMenuItem");
            // 
            // buyToolStripMenuItem
            // 
            this.buyToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.buyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.buyApplicationToolStripMenuItem,
            this.enterLicenseKeyToolStripMenuItem});
            resources.ApplyResources(this.buyToolStripMenuItem, "buyToolStripMenuItem");
            this.buyToolStripMenuItem.Name = "buyToolStripMenuItem";
            // 
            // buyApplicationToolStripMenuItem
            // 
            this.buyApplicationToolStripMenuItem.BackColor = System.Drawing.Color.Gold;
            resources.ApplyResources(this.buyApplicationToolStripMenuItem, "buyApplicationToolStripMenuItem");
            this.buyApplicationToolStripMenuItem.Name = "buyApplicationToolStripMenuItem";
            this.buyApplicationToolStripMenuItem.Click += new System.EventHandler(this.buyApplicationToolStripMenuItem_Click);
            // 
            // enterLicenseKeyToolStripMenuItem
            // 
            this.enterLicenseKeyToolStripMenuItem.Name = "enterLicenseKeyToolStripMenuItem";
            resources.ApplyResources(this.enterLicenseKeyToolStripMenuItem, "enterLicenseKeyToolStripMenuItem");
            this.enterLicenseKeyToolStripMenuItem.Click += new System.EventHandler(this.enterLicenseKeyToolStripMenuItem_Click);
            // 
            // languageToolStripMenuItem
            // 
            this.languageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.languages1ToolStripMenuItem,
            this.languages2ToolStripMenuItem});
            this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
            resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
            // 
            // languages1ToolStripMenuItem
            // 
            this.languages1ToolStripMenuItem.Name = "languages1ToolStripMenuItem";
            resources.ApplyResources(this.languages1ToolStripMenuItem, "languages1ToolStripMenuItem");
            // 
            // languages2ToolStripMenuItem
            // 
            this.languages2ToolStripMenuItem.Name = "languages2ToolStripMenuItem";
            resources.ApplyResources(this.languages2ToolStripMenuItem, "languages2ToolStripMenuItem");
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpGuideToolStripMenuItem,
            this.setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem,
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem,
            this.aboutToolStripMenuItem,
            this.checkForNewVersionEachWeekToolStripMenuItem,
            this.tiHelpFeedback,
            this.toolStripSeparator7,
            this.followUsOnTwitterToolStripMenuItem,
            this.visit4dotsSoftwareWebsiteToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // helpGuideToolStripMenuItem
            // 
            this.helpGuideToolStripMenuItem.Name = "helpGuideToolStripMenuItem";
            resources.ApplyResources(this.helpGuideToolStripMenuItem, "helpGuideToolStripMenuItem");
            this.helpGuideToolStripMenuItem.Click += new System.EventHandler(this.helpGuideToolStripMenuItem_Click);
            // 
            // setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem
            // 
            this.setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem.Name = "setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem";
            resources.ApplyResources(this.setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem, "setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem");
            this.setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem.Click += new System.EventHandler(this.setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem_Click);
            // 
            // dotsSoftwarePRODUCTCATALOGToolStripMenuItem
            // 
            resources.ApplyResources(this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem, "dotsSoftwarePRODUCTCATALOGToolStripMenuItem");
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem.ForeColor = System.Drawing.Color.DarkBlue;
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem.Name = "dotsSoftwarePRODUCTCATALOGToolStripMenuItem";
            this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem.Click += new System.EventHandler(this.dotsSoftwarePRODUCTCATALOGToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // checkForNewVersionEachWeekToolStripMenuItem
            // 
            this.checkForNewVersionEachWeekToolStripMenuItem.CheckOnClick = true;
            this.checkForNewVersionEachWeekToolStripMenuItem.Name = "checkForNewVersionEachWeekToolStripMenuItem";
            resources.ApplyResources(this.checkForNewVersionEachWeekToolStripMenuItem, "checkForNewVersionEachWeekToolStripMenuItem");
            // 
            // tiHelpFeedback
            // 
            resources.ApplyResources(this.tiHelpFeedback, "tiHelpFeedback");
            this.tiHelpFeedback.Name = "tiHelpFeedback";
            this.tiHelpFeedback.Click += new System.EventHandler(this.tiHelpFeedback_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // followUsOnTwitterToolStripMenuItem
            // 
            resources.ApplyResources(this.followUsOnTwitterToolStripMenuItem, "followUsOnTwitterToolStripMenuItem");
            this.followUsOnTwitterToolStripMenuItem.Name = "followUsOnTwitterToolStripMenuItem";
            this.followUsOnTwitterToolStripMenuItem.Click += new System.EventHandler(this.followUsOnTwitterToolStripMenuItem_Click);
            // 
            // visit4dotsSoftwareWebsiteToolStripMenuItem
            // 
            resources.ApplyResources(this.visit4dotsSoftwareWebsiteToolStripMenuItem, "visit4dotsSoftwareWebsiteToolStripMenuItem");
            this.visit4dotsSoftwareWebsiteToolStripMenuItem.Name = "visit4dotsSoftwareWebsiteToolStripMenuItem";
            this.visit4dotsSoftwareWebsiteToolStripMenuItem.Click += new System.EventHandler(this.visit4dotsSoftwareWebsiteToolStripMenuItem_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // grpCompareMove
            // 
            resources.ApplyResources(this.grpCompareMove, "grpCompareMove");
            this.grpCompareMove.Controls.Add(this.btnCompareLast);
            this.grpCompareMove.Controls.Add(this.btnCompareNext);
            this.grpCompareMove.Controls.Add(this.btnComparePrevious);
            this.grpCompareMove.Controls.Add(this.btnCompareFirst);
            this.grpCompareMove.Name = "grpCompareMove";
            this.grpCompareMove.TabStop = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // timer1
            // 
            this.timer1.Interval = 10000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 40000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // timer3
            // 
            this.timer3.Enabled = true;
            this.timer3.Interval = 30000;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // downloadSoftwareToolStripMenuItem
            // 
            this.downloadSoftwareToolStripMenuItem.Name = "downloadSoftwareToolStripMenuItem";
            resources.ApplyResources(this.downloadSoftwareToolStripMenuItem, "downloadSoftwareToolStripMenuItem");
            // 
            // frmImage
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.plMainControls);
            this.Controls.Add(this.grpCompareMove);
            this.Controls.Add(this.plCompare);
            this.Controls.Add(this.plMain);
            this.Controls.Add(this.msImage);
            this.Name = "frmImage";
            this.ShowInTaskbar = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.frmImage_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmImage_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImage_FormClosed);
            this.Load += new System.EventHandler(this.frmImage_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.plMain_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.plMain_DragEnter);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmImage_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmImage_KeyUp);
            this.Resize += new System.EventHandler(this.frmImage_Resize);
            this.plMain.ResumeLayout(false);
            this.plMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOverviewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMain)).EndInit();
            this.plMainControls.ResumeLayout(false);
            this.plMainControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sldTransparency)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.grpMovePic.ResumeLayout(false);
            this.plCompare.ResumeLayout(false);
            this.plCompare.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picOverviewCompare)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCompare)).EndInit();
            this.msImage.ResumeLayout(false);
            this.msImage.PerformLayout();
            this.grpCompareMove.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
