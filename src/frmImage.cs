/*
 * Shows one photo, or a main and a compare photo side by side, in a single form. Each side's
 * picture box, panel, zoom combo, track bar, overview box, scroll bars, info and comment boxes and
 * image are bundled into an ImageArgs, and the handlers work through those objects. DrawImage
 * paints one ImageArgs. It either draws the rotated, mirrored and panned bitmap with the zoom,
 * crop, overlay, grid and measuring marks on top, or it draws a brightness/contrast/gamma preview.
 * The measuring points and the grid style live on the form and are shared by both sides.
 * picMain_MouseMove points ActiveImageArgs at the main side only for the length of one event.
 */
using Lyquidity.UtilityLibrary.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Principal;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmImage : CustomForm
    {
        /// <summary>
        /// Set by the two constructors that take a fullscreen argument, after their chained
        /// constructor has finished.
        /// </summary>
        private bool OpenFullScreen;
        /// <summary>
        /// ZoomToSelectionStart clears this flag and SmartZoom, so that selection zoom is the only
        /// zoom mode left on.
        /// </summary>
        public bool ZoomInZoomOut;
        public bool SmartZoom;
        public bool InHandleZoom;
        public bool IsPlasio;
        private int MoleTool;
        /// <summary>
        /// Bound to picMain and its controls by the image constructors. ActiveImageArgs starts out
        /// pointing here.
        /// </summary>
        public ImageArgs MainImageArgs;
        /// <summary>
        /// Stays null when the form opens with one image. btnMainFullscreen_Click and the overlay
        /// drawing depend on whether it is set.
        /// </summary>
        public ImageArgs CompareImageArgs;
        /// <summary>
        /// Points to either MainImageArgs or CompareImageArgs. Handlers that work on "the current
        /// image" act on it, and picMain_MouseMove swaps it briefly and then restores it.
        /// </summary>
        public ImageArgs ActiveImageArgs;
        private GraphicsState gStateMain;
        private Pen PenRed = new Pen(Brushes.Red);
        private Pen PenBlue = new Pen(Brushes.Blue);
        private Brush BlueBrush = Brushes.Blue;
        private bool MouseUp;
        /// <summary>
        /// Read by DrawImage. A value of 1 draws a centre cross, 2 draws a grid every 25 image
        /// pixels, and any other value draws no grid.
        /// </summary>
        public int GridStyle;
        private bool OpenedWithCompareImage;
        /// <summary>
        /// While this flag or SettingMeasureDistance is set, mouse moves update pActualSize2 once
        /// pActualSize1 exists, and DrawImage draws a blue line between the two points.
        /// </summary>
        public bool SettingActualSizeScale;
        public bool SettingMeasureDistance;
        public PrintDocument docMain = new PrintDocument();
        public PrintDocument docCompare = new PrintDocument();
        public PrintDocument docBoth = new PrintDocument();
        private float ScaleStep = 0.1f;
        private bool FreeForPersonalUse;
        private bool FreeForPersonalAndCommercialUse;
        private bool SaveFileOK;
        private bool PrintImagePageForBoth;
        /// <summary>
        /// A 2-pixel black pen used to outline the zoom-to-selection rectangle.
        /// </summary>
        private Pen pFocus = new Pen(Brushes.Black, 2f);
        private Cursor magnifyCursor;

        /// <summary>
        /// The magnify cursor, loaded from the application folder the first time it is shown.
        /// </summary>
        private Cursor MagnifyCursor
        {
            get { return this.magnifyCursor ?? (this.magnifyCursor = new Cursor(Application.StartupPath + @"\magnify.cur")); }
        }
        /// <summary>
        /// A hatch with a light-blue foreground and a fully transparent background (alpha 0), so
        /// the crop area is tinted while the photo still shows between the grid lines.
        /// </summary>
        private HatchBrush hbLightBlueTransp = new HatchBrush(HatchStyle.SmallGrid, Color.LightBlue, Color.FromArgb(0, 0, 0, 0));
        public const int WM_MOUSEHWHEEL = 526;
        public const int WM_MOUSEWHEEL = 522;
        private const int WHEEL_DELTA = 120;
        private int WheelHPos;
        private int WheelPos;
        /// <summary>
        /// Point.Empty means the point is not set. A point at exactly (0,0) also equals
        /// Point.Empty, so it counts as unset too.
        /// </summary>
        private Point pActualSize1 = Point.Empty;
        private Point pActualSize2 = Point.Empty;
        private ContextMenuStrip cmMain = new ContextMenuStrip();
        private ContextMenuStrip cmCompare = new ContextMenuStrip();
        private bool IncmbZoomChanged;
        private IContainer components;
        private Panel plMain;
        private PictureBox picMain;
        private CustomButton btnCompare;
        private Panel plMainControls;
        private CustomButton btnMainLast;
        private CustomButton btnMainNext;
        private CustomButton btnMainPrevious;
        private CustomButton btnMainFirst;
        private VScrollBar vsbMain;
        private HScrollBar hsbMain;
        private GroupBox grpMovePic;
        private GroupBox groupBox4;
        private ToolTip toolTip1;
        private Panel plCompare;
        private VScrollBar vsbCompare;
        private HScrollBar hsbCompare;
        private PictureBox picCompare;
        private Label label1;
        private TrackBar sldTransparency;
        private MenuStrip msImage;
        private CustomMainMenuItem tiMain;
        private CustomMainMenuItem tiMainSaveAs;
        private CustomMainMenuItem tiMainRotateRight90;
        private CustomMainMenuItem tiCompare;
        private CustomMainMenuItem tiMainRotateLeft90;
        private CustomMainMenuItem tiMainRotate180;
        private CustomMainMenuItem tiMainFlipHorizontal;
        private CustomMainMenuItem tiMainFlipVertical;
        private ToolStripSeparator toolStripMenuItem3;
        private CustomMainMenuItem tiMainCropSelection;
        private CustomMainMenuItem εικόναToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripSeparator toolStripMenuItem5;
        private CustomMainMenuItem προβολήToolStripMenuItem;
        private CustomMainMenuItem tiMainZoomSelection;
        private CustomMainMenuItem tiMainFitScreen;
        private CustomMainMenuItem tiMainFullscreen;
        private CustomMainMenuItem προσαρμογέςToolStripMenuItem;
        private CustomMainMenuItem tiMainBrightnessContrast;
        public System.Windows.Forms.TextBox txtMainInfo;
        public System.Windows.Forms.TextBox txtCompareInfo;
        private CustomMainMenuItem tiMainPrint;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private SaveFileDialog saveFileDialog1;
        private CustomMainMenuItem tiCompareSaveAs;
        private ToolStripSeparator toolStripSeparator1;
        private CustomMainMenuItem toolStripMenuItem8;
        private CustomMainMenuItem tiCompareCrop;
        private ToolStripSeparator toolStripSeparator2;
        private CustomMainMenuItem tiCompareFlipH;
        private CustomMainMenuItem tiCompareFlipV;
        private ToolStripSeparator toolStripSeparator3;
        private CustomMainMenuItem tiCompareRot90;
        private CustomMainMenuItem tiCompareRot270;
        private CustomMainMenuItem tiCompareRot180;
        private CustomMainMenuItem toolStripMenuItem15;
        private CustomMainMenuItem tiCompareZoomSelect;
        private CustomMainMenuItem tiCompareFitImage;
        private CustomMainMenuItem tiCompareFullscreen;
        private CustomMainMenuItem toolStripMenuItem20;
        private CustomMainMenuItem tiCompareBrightnessContrast;
        private ToolStripSeparator toolStripSeparator4;
        private CustomMainMenuItem tiComparePrint;
        private CustomTextBoxLabel txtCompareComments;
        private CustomTextBoxLabel txtMainComments;
        private CustomButton btnGrid3;
        private CustomButton btnGrid2;
        private CustomButton btnGrid1;
        private CustomMainMenuItem tiMainPrintPreview;
        private CustomMainMenuItem tiMainPrintSetup;
        private CustomMainMenuItem tiComparePrintPreview;
        private CustomMainMenuItem tiComparePrintSetup;
        private CustomMainMenuItem tiCompareHide;
        private CustomMainMenuItem tiMainActualSize;
        private CustomMainMenuItem tiCompareActualSize;
        private CustomMainMenuItem tiMainReload;
        private CustomMainMenuItem tiCompareReload;
        private GroupBox grpCompareMove;
        private CustomButton btnCompareLast;
        private CustomButton btnCompareNext;
        private CustomButton btnComparePrevious;
        private CustomButton btnCompareFirst;
        private CustomMainMenuItem tiMainInfoComments;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripSeparator toolStripSeparator5;
        private CustomMainMenuItem tiCompareInfoComments;
        private CustomButton btnPlayImage;
        private ToolStripSeparator toolStripMenuItem7;
        private CustomMainMenuItem tiMainPlayAnimation;
        private CustomMainMenuItem tiMainNegative;
        private CustomMainMenuItem tiCompareNegative;
        private CustomMainMenuItem tiMainGrayscale;
        private CustomMainMenuItem tiCompareGrayscale;
        private CustomMainMenuItem tiMainEmail;
        private CustomButton btnFullScreen;
        private ToolStripSeparator toolStripMenuItem9;
        private CustomMainMenuItem tiMainSingleFullscreen;
        private ToolStripSeparator toolStripSeparator6;
        private CustomMainMenuItem tiCompareSingleFullscreen;
        private CustomButton btnSwitchImages;
        private CustomMainMenuItem fileToolStripMenuItem;
        private CustomMainMenuItem exitToolStripMenuItem;
        private CustomMainMenuItem helpToolStripMenuItem;
        private CustomButton btnClear;
        private CustomMainMenuItem tiMainOpen;
        private CustomMainMenuItem tiCompareOpen;
        private OpenFileDialog openFileDialog1;
        public CustomMainMenuItem tiMainUndo;
        public CustomMainMenuItem tiCompareUndo;
        public CustomMainMenuItem tiMainSave;
        public CustomMainMenuItem tiCompareSave;
        private CustomMainMenuItem tiMainSharpen;
        private CustomMainMenuItem tiCompareSharpen;
        private CustomMainMenuItem toolsToolStripMenuItem;
        private CustomMainMenuItem tiToolsSettings;
        private CustomMainMenuItem tiMainPrintBoth;
        private CustomMainMenuItem tiComparePrintBoth;
        private CustomMainMenuItem viewToolStripMenuItem;
        private CustomMainMenuItem tiViewRulerScale;
        private CustomMainMenuItem tiViewRulerCm;
        private CustomMainMenuItem tiViewRulerInches;
        private CustomMainMenuItem tiViewRulerPixels;
        public RulerControl rlMainHorizontal;
        public RulerControl rlMainVertical;
        public RulerControl rlCompareHorizontal;
        public RulerControl rlCompareVertical;
        private CustomMainMenuItem openComparisonPhotoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        private CustomButton btnOverlay;
        private Label lblOpenedImages;
        public TrackBar tbMain;
        private CheckBox chkBoth;
        public TrackBar tbCompare;
        private PictureBox pictureBox1;
        private PictureBox pictureBox2;
        private ToolStripMenuItem downloadToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem languages1ToolStripMenuItem;
        private ToolStripMenuItem languages2ToolStripMenuItem;
        private ToolStripMenuItem helpGuideToolStripMenuItem;
        private ToolStripMenuItem dotsSoftwarePRODUCTCATALOGToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem tiHelpFeedback;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem followUsOnTwitterToolStripMenuItem;
        private ToolStripMenuItem visit4dotsSoftwareWebsiteToolStripMenuItem;
        private ComboBox cmbZoomMain;
        private ComboBox cmbZoomCompare;
        private CustomMainMenuItem tiMainExploreFile;
        private ToolStripSeparator toolStripMenuItem11;
        private CustomMainMenuItem tiCompareExploreFile;
        public OverviewPictureBox picOverviewMain;
        public OverviewPictureBox picOverviewCompare;
        private ToolStripMenuItem setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem;
        private CustomMainMenuItem overlayToolStripMenuItem;
        private ToolStripMenuItem tiViewRulerPoints;
        private ToolStripMenuItem tiViewRulerMillimeters;
        public CustomMainMenuItem tiViewRuler;
        private ToolStripSeparator toolStripSeparator8;
        private CustomMainMenuItem tiViewRulerActualSizeScale;
        private ToolStripSeparator toolStripSeparator9;
        private CustomMainMenuItem tiViewRulerActualSizeScaleCompare;
        public CustomMainMenuItem tiViewRulerMeasureDistance;
        public CustomMainMenuItem tiViewRulerMeasureDistanceCompare;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2;
        public System.Windows.Forms.Timer timer3;
        private ToolStripMenuItem buyToolStripMenuItem;
        private ToolStripMenuItem buyApplicationToolStripMenuItem;
        private ToolStripMenuItem enterLicenseKeyToolStripMenuItem;
        private CustomMainMenuItem previousViewToolStripMenuItem;
        private CustomMainMenuItem tiComparePreviousView;
        private CustomMainMenuItem zoomOutCtrlRightMouseClickToolStripMenuItem;
        private CustomMainMenuItem parallelZoomInShiftLeftMouseClickToolStripMenuItem;
        private CustomMainMenuItem parallelScrollMain;
        private CustomMainMenuItem zoomInMain;
        private CustomMainMenuItem zoomInCompare;
        private CustomMainMenuItem zoomOutCompare;
        private CustomMainMenuItem parallelZoomInCompare;
        private CustomMainMenuItem parallelZoomOutCompare;
        private CustomMainMenuItem customMainMenuItem1;
        private CustomMainMenuItem parallelScrollCompare;
        public CustomMainMenuItem tiImportActualSizeScaleMain;
        public CustomMainMenuItem tiImportActualSizeScaleCompare;
        private ToolStripMenuItem checkForNewVersionEachWeekToolStripMenuItem;
        private com.softpcapps.download_software.DownloadSoftwareToolStripMenuItem downloadSoftwareToolStripMenuItem;

        /// <summary>
        /// Hides both image panels and the main control strip, because no image is loaded yet. Also
        /// records this form in the static Instance.
        /// </summary>
        public frmImage()
        {
            this.InitializeComponent();
            Instance = this;
            this.plMain.Visible = false;
            this.plMainControls.Visible = false;
            this.plCompare.Visible = false;
        }

        public frmImage(bool test)
        {
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so InitializeComponent and MainImageArgs
        /// are already in place when the flag is set.
        /// </summary>
        public frmImage(string filepath, MoleImage mi, bool fullscreen) : this(filepath, mi)
        {
            this.OpenFullScreen = fullscreen;
        }

        /// <summary>
        /// Opens the form on one image. Only MainImageArgs is created, so CompareImageArgs stays
        /// null and the single-image paths are taken elsewhere.
        /// </summary>
        public frmImage(string filepath, MoleImage mi)
        {
            this.InitializeComponent();
            // The ImageArgs receives filepath and mi separately. The main side is built with true,
            // true as its last two arguments, while the compare side passes true, false.
            this.MainImageArgs = new ImageArgs(filepath, this.picMain, this.plMain, this.cmbZoomMain, this.tbMain, this.picOverviewMain, this.hsbMain, this.vsbMain, this.txtMainInfo, mi, this.txtMainComments, null, true, true);
            this.ActiveImageArgs = this.MainImageArgs;
            Instance = this;
            // The title comes from mi.Filepath rather than the filepath argument, so mi must not
            // be null here.
            base.Text = TranslateHelper.Translate("Photo") + " : " + Module.GetRelativePath(mi.Filepath);
        }

        public frmImage(string filepath, MoleImage mi, string filepath2, MoleImage mi2, bool fullscreen) : this(filepath, mi, filepath2, mi2)
        {
            this.OpenFullScreen = fullscreen;
        }

        /// <summary>
        /// Opens the form with both images. The flag is set before InitializeComponent runs, and
        /// the panel width is set only after the designer has given the form its size.
        /// </summary>
        public frmImage(string filepath, MoleImage mi, string filepath2, MoleImage mi2)
        {
            this.OpenedWithCompareImage = true;
            this.InitializeComponent();
            // Sizes the main panel relative to the form. A form 1000 pixels wide gives a 980-pixel
            // main panel.
            this.plMain.Width = base.Width - 20;
            this.MainImageArgs = new ImageArgs(filepath, this.picMain, this.plMain, this.cmbZoomMain, this.tbMain, this.picOverviewMain, this.hsbMain, this.vsbMain, this.txtMainInfo, mi, this.txtMainComments, null, true, true);
            this.ActiveImageArgs = this.MainImageArgs;
            Instance = this;
            base.Text = TranslateHelper.Translate("Photo") + " : " + Module.GetRelativePath(mi.Filepath);
            // The compare side is wired exactly like the main side, using the compare controls,
            // and differs only in its last argument, false.
            this.CompareImageArgs = new ImageArgs(filepath2, this.picCompare, this.plCompare, this.cmbZoomCompare, this.tbCompare, this.picOverviewCompare, this.hsbCompare, this.vsbCompare, this.txtCompareInfo, mi2, this.txtCompareComments, null, true, false);
            // Called after CompareImageArgs is assigned, so the compare menu items are switched on
            // only once there is a compare image behind them.
            this.SetEnabledCompareMenuitems(true);
        }

        private void btnRotMainRight_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Paints one side. Without a brightness/contrast session, it draws the bitmap at its
        /// zoomed size, shifted by the scroll offsets Left/Top, then adds any selection, crop,
        /// overlay, grid and measuring marks in unrotated picture-box coordinates. During a session
        /// it draws only the adjusted preview. A null imgargs draws nothing.
        /// </summary>
        private void DrawImage(Graphics g, ImageArgs imgargs)
        {
            if (imgargs == null) {
                return;
            }
            Point[] destPoints = null;
            // Clearing first fills any area the shifted bitmap no longer covers with the picture
            // box's back colour.
            g.Clear(imgargs.PictureBox.BackColor);
            if (!imgargs.InSetBrightnessContrastGamma) {
                // Rotates about the picture-box origin by imgargs.Rotate degrees. The rotation
                // stays in effect until ResetTransform below.
                Matrix myMatrix = new Matrix();
                myMatrix.Rotate(imgargs.Rotate);
                g.Transform = myMatrix;
                myMatrix.Dispose();
                if (imgargs.Mirror) {
                    // The three points are the targets of the bitmap's upper-left, upper-right and
                    // lower-left corners. Mirroring swaps the first two x values, which flips the
                    // image horizontally. With Left 100, Top 50, Width 800 and Height 600 the
                    // points are (700,-50), (-100,-50), (700,550) here, and (-100,-50), (700,-50),
                    // (-100,550) in the normal case.
                    destPoints = new Point[] {
                        new Point(imgargs.Width - imgargs.Left, 0 - imgargs.Top),
                        new Point(0 - imgargs.Left, 0 - imgargs.Top),
                        new Point(imgargs.Width - imgargs.Left, imgargs.Height - imgargs.Top)
                    };
                    g.DrawImage(imgargs.bmp, destPoints);
                }
                else {
                    destPoints = new Point[] {
                        new Point(0 - imgargs.Left, 0 - imgargs.Top),
                        new Point(imgargs.Width - imgargs.Left, 0 - imgargs.Top),
                        new Point(0 - imgargs.Left, imgargs.Height - imgargs.Top)
                    };
                    g.DrawImage(imgargs.bmp, destPoints);
                }
                // Resetting before the marks keeps the rectangles, grid and measuring line in
                // plain picture-box coordinates, whatever the image rotation.
                g.ResetTransform();
                // ZoomModeStart sets mode 1. In mode 2, picMain_MouseMove keeps moving
                // ZoomModeRight/Bottom to the cursor and the rectangle is redrawn here. The
                // corners are copied to locals so the swap below does not change the stored
                // values.
                if (imgargs.ZoomMode == 2) {
                    int zoomModeLeft = imgargs.ZoomModeLeft;
                    int zoomModeRight = imgargs.ZoomModeRight;
                    int zoomModeTop = imgargs.ZoomModeTop;
                    int zoomModeBottom = imgargs.ZoomModeBottom;
                    // This normalises a rectangle dragged right to left or bottom to top so its
                    // width and height are not negative.
                    if (imgargs.ZoomModeLeft > imgargs.ZoomModeRight) {
                        int swapX = zoomModeLeft;
                        zoomModeLeft = zoomModeRight;
                        zoomModeRight = swapX;
                    }
                    if (imgargs.ZoomModeTop > imgargs.ZoomModeBottom) {
                        int swapY = zoomModeTop;
                        zoomModeTop = zoomModeBottom;
                        zoomModeBottom = swapY;
                    }
                    g.DrawRectangle(this.pFocus, new Rectangle(zoomModeLeft, zoomModeTop, zoomModeRight - zoomModeLeft, zoomModeBottom - zoomModeTop));
                }
                // In crop modes 2 and 3 the area from CropModeLeftTop to CropModeRightBottom is
                // tinted with the transparent hatch. picMain_MouseMove moves the bottom-right
                // corner while the mode is 2.
                if (imgargs.CropMode == 2 || imgargs.CropMode == 3) {
                    g.FillRectangle(this.hbLightBlueTransp, new Rectangle(imgargs.CropModeLeftTop.X, imgargs.CropModeLeftTop.Y, imgargs.CropModeRightBottom.X - imgargs.CropModeLeftTop.X, imgargs.CropModeRightBottom.Y - imgargs.CropModeLeftTop.Y));
                }
                // The overlay appears only while the overlay properties form is showing. A
                // transparency slider value of 40 gives an alpha of 0.4. The positions always come
                // from MainImageArgs and the bitmap from CompareImageArgs, whichever side is being
                // painted, so the compare bitmap must be loaded.
                if (frmOverlayProperties.Instance != null && frmOverlayProperties.Instance.Visible) {
                    float alpha = frmOverlayProperties.Instance.tbTransparency.Value / 100f;
                    float[][] newColorMatrix;
                    if (!frmOverlayProperties.Instance.chkGrayscale.Checked) {
                        // An identity matrix apart from the alpha row, so the colours are
                        // unchanged and only the opacity is scaled.
                        newColorMatrix = new float[][] {
                            new float[] {
                                1f,
                                0f,
                                0f,
                                0f,
                                0f
                            },
                            new float[] {
                                0f,
                                1f,
                                0f,
                                0f,
                                0f
                            },
                            new float[] {
                                0f,
                                0f,
                                1f,
                                0f,
                                0f
                            },
                            new float[] {
                                0f,
                                0f,
                                0f,
                                alpha,
                                0f
                            },
                            new float[] {
                                0f,
                                0f,
                                0f,
                                0f,
                                1f
                            }
                        };
                    }
                    else {
                        // Each output channel gets the same weighted sum, 0.3 of red, 0.59 of
                        // green and 0.11 of blue, so the overlay turns gray. Pure red (255,0,0)
                        // becomes about (76,76,76).
                        newColorMatrix = new float[][] {
                            new float[] {
                                0.3f,
                                0.3f,
                                0.3f,
                                0f,
                                0f
                            },
                            new float[] {
                                0.59f,
                                0.59f,
                                0.59f,
                                0f,
                                0f
                            },
                            new float[] {
                                0.11f,
                                0.11f,
                                0.11f,
                                0f,
                                0f
                            },
                            new float[] {
                                0f,
                                0f,
                                0f,
                                alpha,
                                0f
                            },
                            new float[] {
                                0f,
                                0f,
                                0f,
                                0f,
                                1f
                            }
                        };
                    }
                    ColorMatrix overlayMatrix = new ColorMatrix(newColorMatrix);
                    ImageAttributes imageAttributes = new ImageAttributes();
                    imageAttributes.SetColorMatrix(overlayMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                    // The upper-left corner sits at OverlayOffset minus OverlayX/Y minus the
                    // scroll offset. With OverlayOffsetX 50, OverlayX 10, Left 20 and OverlayWidth
                    // 300, the left edge is at x=20 and the upper-right corner at x=320.
                    Point[] overlayPoints = new Point[] {
                        new Point(this.MainImageArgs.OverlayOffsetX - this.MainImageArgs.Left - this.MainImageArgs.OverlayX, this.MainImageArgs.OverlayOffsetY - this.MainImageArgs.OverlayY - this.MainImageArgs.Top),
                        new Point(this.MainImageArgs.OverlayWidth + this.MainImageArgs.OverlayOffsetX - this.MainImageArgs.OverlayX - this.MainImageArgs.Left, this.MainImageArgs.OverlayOffsetY - this.MainImageArgs.OverlayY - this.MainImageArgs.Top),
                        new Point(this.MainImageArgs.OverlayOffsetX - this.MainImageArgs.OverlayX - this.MainImageArgs.Left, this.MainImageArgs.OverlayHeight + this.MainImageArgs.OverlayOffsetY - this.MainImageArgs.OverlayY - this.MainImageArgs.Top)
                    };
                    // The source rectangle is the whole compare bitmap, so it is stretched to
                    // OverlayWidth by OverlayHeight.
                    g.DrawImage(this.CompareImageArgs.bmp, overlayPoints, new Rectangle(0, 0, this.CompareImageArgs.bmp.Width, this.CompareImageArgs.bmp.Height), GraphicsUnit.Pixel, imageAttributes);
                    imageAttributes.Dispose();
                    g.ScaleTransform(1f, 1f);
                }
                // The cross marks the centre of the zoomed image, moved by the scroll offsets.
                // With Width 800 and Left 100, the centre is 400 and the vertical line is drawn at
                // x=300. Each line is drawn only when its centre lies within Left..Left+Width (or
                // Top..Top+Height).
                if (this.GridStyle == 1) {
                    int centerX = imgargs.Width / 2;
                    int centerY = imgargs.Height / 2;
                    if (centerX >= imgargs.Left && centerX <= imgargs.Left + imgargs.Width) {
                        g.DrawLine(Pens.Black, new Point(centerX - imgargs.Left, 0), new Point(centerX - imgargs.Left, imgargs.Height));
                    }
                    if (centerY >= imgargs.Top && centerY <= imgargs.Top + imgargs.Height) {
                        g.DrawLine(Pens.Black, new Point(0, centerY - imgargs.Top), new Point(imgargs.Width, centerY - imgargs.Top));
                    }
                }
                else if (this.GridStyle == 2) {
                    // Grid lines fall every 25 unzoomed image pixels. The scroll offset is divided
                    // by Scale to get back to image units, and the result is multiplied by Scale
                    // to get screen units. With Scale 2 and Left 30, offsetX is 15, so the lines
                    // land at 20, 70, 120 and so on, 50 screen pixels apart.
                    int columnIndex = 1;
                    int rowIndex = 1;
                    float offsetX = imgargs.Left / imgargs.Scale;
                    float offsetY = imgargs.Top / imgargs.Scale;
                    // The lines stop at whichever is smaller, the zoomed image or the visible
                    // picture box, so they never run past either one.
                    int maxX = imgargs.Width;
                    if (imgargs.PictureBox.Width < maxX) {
                        maxX = imgargs.PictureBox.Width;
                    }
                    int maxY = imgargs.Height;
                    if (maxY > imgargs.PictureBox.Height) {
                        maxY = imgargs.PictureBox.Height;
                    }
                    // Alpha 125 out of 255 gives a half-transparent black, so the grid does not
                    // hide the photo. The brush and pen are disposed once both loops have
                    // finished.
                    SolidBrush solidBrush = new SolidBrush(Color.FromArgb(125, Color.Black));
                    Pen pen = new Pen(solidBrush);
                    int gridSize = 25;
                    // Lines with a negative position are skipped but the loop keeps going. It ends
                    // at the first line beyond maxX, so every column up to the edge is tried once.
                    while (true) {
                        int lineX = (int)((columnIndex * gridSize - offsetX) * imgargs.Scale);
                        if (lineX >= 0 && lineX <= maxX) {
                            g.DrawLine(pen, new Point(lineX, 0), new Point(lineX, maxY));
                        }
                        if (lineX > maxX) {
                            break;
                        }
                        columnIndex++;
                    }
                    while (true) {
                        int lineY = (int)((rowIndex * gridSize - offsetY) * imgargs.Scale);
                        if (lineY >= 0 && lineY <= maxY) {
                            g.DrawLine(pen, new Point(0, lineY), new Point(maxX, lineY));
                        }
                        if (lineY > maxY) {
                            break;
                        }
                        rowIndex++;
                    }
                    solidBrush.Dispose();
                    pen.Dispose();
                }
                // The line joins the two picture-box points collected by the mouse handlers and is
                // drawn only once both points are set.
                if (this.SettingActualSizeScale || this.SettingMeasureDistance) {
                    if (!this.pActualSize1.IsEmpty && !this.pActualSize2.IsEmpty) {
                        g.DrawLine(Pens.Blue, this.pActualSize1, this.pActualSize2);
                    }
                }
                // Returning here keeps the normal drawing and the preview drawing apart.
                return;
            }
            // The preview works from PictureBox.Image rather than bmp. It draws at the image's own
            // size from the origin, with no rotation, mirror or scroll offset.
            if (imgargs.PictureBox.Image == null) {
                return;
            }
            float brightness = imgargs.Brightness;
            float contrast = imgargs.Contrast;
            float gamma = imgargs.Gamma;
            // Rows 0 to 2 put contrast on the diagonal, scaling red, green and blue by the same
            // factor. Row 4 is the translation row that adds brightness to each colour channel.
            // Alpha passes through with a factor of 1.
            float[][] colorMatrix = new float[5][];
            colorMatrix[0] = new float[5];
            colorMatrix[0][0] = contrast;
            colorMatrix[0][1] = 0f;
            colorMatrix[0][2] = 0f;
            colorMatrix[0][3] = 0f;
            colorMatrix[0][4] = 0f;
            colorMatrix[1] = new float[] {
                0f,
                contrast,
                0f,
                0f,
                0f
            };
            colorMatrix[2] = new float[] {
                0f,
                0f,
                contrast,
                0f,
                0f
            };
            colorMatrix[3] = new float[] {
                0f,
                0f,
                0f,
                1f,
                0f
            };
            colorMatrix[4] = new float[] {
                brightness,
                brightness,
                brightness,
                0f,
                1f
            };
            // Gamma is not part of the matrix. It is applied separately through ImageAttributes
            // when the adjusted bitmap is drawn.
            ImageAttributes gammaAttributes = new ImageAttributes();
            gammaAttributes.SetGamma(gamma, ColorAdjustType.Bitmap);
            destPoints = new Point[] {
                new Point(0, 0),
                new Point(imgargs.PictureBox.Image.Width, 0),
                new Point(0, imgargs.PictureBox.Image.Height)
            };
            // The matrix is applied by ApplyColorMatrix, which holds the channels to 0..255.
            using (Bitmap adjusted = frmImageBrightnessContrast.ApplyColorMatrix(imgargs.PictureBox.Image, colorMatrix)) {
                g.DrawImage(adjusted, destPoints, new Rectangle(0, 0, adjusted.Width, adjusted.Height), GraphicsUnit.Pixel, gammaAttributes);
            }
            gammaAttributes.Dispose();
        }

        private void btnRotMainLeft_Click(object sender, EventArgs e)
        {
        }

        private void btnMainMirror_Click(object sender, EventArgs e)
        {
        }

        private void btnRotMainRight_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnRotMainRight_Click(null, null);
        }

        private void btnRotMainLeft_MouseDown(object sender, MouseEventArgs e)
        {
            this.btnRotMainLeft_Click(null, null);
        }

        /// <summary>
        /// Returns to a 1:1 view. The offsets go to zero, the display size becomes the bitmap's
        /// pixel size, the scale becomes 1 and any rotation is dropped, while Mirror is left as it
        /// was. The scroll bars are recalculated before the repaint, so their ranges match the new
        /// size.
        /// </summary>
        private void ViewActualSize(ImageArgs imgargs)
        {
            imgargs.Left = 0;
            imgargs.Top = 0;
            imgargs.Width = imgargs.bmp.Width;
            imgargs.Height = imgargs.bmp.Height;
            imgargs.Scale = 1f;
            imgargs.Rotate = 0;
            imgargs.SetScrollbars();
            imgargs.PictureBox.Invalidate();
        }

        /// <summary>
        /// Acts on whichever side is currently active, not always on the main image.
        /// </summary>
        private void btnMainNormal_Click(object sender, EventArgs e)
        {
            this.ViewActualSize(this.ActiveImageArgs);
        }

        /// <summary>
        /// With no compare image, ActiveImageArgs can only be the main side, so it opens a
        /// single-image full screen. Otherwise both bitmaps and both ImageArgs are passed in.
        /// ShowDialog blocks until the window closes, and the window is disposed after that.
        /// </summary>
        private void btnMainFullscreen_Click(object sender, EventArgs e)
        {
            if (this.CompareImageArgs == null) {
                frmImageFullscreen fullscreenSingle = new frmImageFullscreen((Bitmap)this.ActiveImageArgs.bmp, this.MainImageArgs);
                fullscreenSingle.ShowDialog();
                fullscreenSingle.Dispose();
                return;
            }
            frmImageFullscreen fullscreenBoth = new frmImageFullscreen((Bitmap)this.MainImageArgs.bmp, (Bitmap)this.CompareImageArgs.bmp, this.MainImageArgs, this.CompareImageArgs);
            fullscreenBoth.ShowDialog();
            fullscreenBoth.Dispose();
        }

        /// <summary>
        /// Mode 1 only arms selection zoom, and the crosshair cursor shows that it is armed.
        /// DrawImage and picMain_MouseMove act only once ZoomMode is 2.
        /// </summary>
        private void ZoomToSelectionStart(ImageArgs imgargs)
        {
            this.ZoomInZoomOut = false;
            this.SmartZoom = false;
            imgargs.ZoomMode = 1;
            imgargs.PictureBox.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Always arms the main image, whichever side is active.
        /// </summary>
        private void btnMainZoom_Click(object sender, EventArgs e)
        {
            this.ZoomToSelectionStart(this.MainImageArgs);
        }

        /// <summary>
        /// Handles one mouse move over the main picture. It does nothing while the overview box is
        /// under the mouse or the actual-size scale window is open. Measuring takes priority.
        /// Otherwise, exactly one of these happens: the zoom rectangle is dragged, the crop
        /// rectangle is dragged, or the image is panned.
        /// </summary>
        private void picMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.MainImageArgs == null) {
                return;
            }
            if (this.picOverviewMain.MouseIsAbove) {
                return;
            }
            if (frmActualSizeScale.IsVisible) {
                return;
            }
            // These are recorded on every move. LastPicMouseMoveX/Y, by contrast, change only
            // while panning.
            this.MainImageArgs.LastPicMouseMoveX2 = e.X;
            this.MainImageArgs.LastPicMouseMoveY2 = e.Y;
            // Once the first measuring point is set, the second point follows the cursor and the
            // line is redrawn. The zoom, crop and pan handling is skipped entirely.
            if ((this.SettingActualSizeScale || this.SettingMeasureDistance) && !this.pActualSize1.IsEmpty) {
                this.pActualSize2 = new Point(e.X, e.Y);
                this.picMain.Invalidate();
                this.SetCurrentPositionInfo(this.MainImageArgs);
                return;
            }
            ImageArgs activeImageArgs = this.ActiveImageArgs;
            this.ActiveImageArgs = this.MainImageArgs;
            this.SetCurrentPositionInfo(this.ActiveImageArgs);
            if (this.ActiveImageArgs.ZoomMode == 2) {
                this.ActiveImageArgs.ZoomModeRight = e.X;
                this.ActiveImageArgs.ZoomModeBottom = e.Y;
                this.ActiveImageArgs.PictureBox.Invalidate();
            }
            else if (this.ActiveImageArgs.CropMode == 2) {
                this.ActiveImageArgs.CropModeRightBottom = new Point(e.X, e.Y);
                this.ActiveImageArgs.PictureBox.Invalidate();
            }
            else if (this.ActiveImageArgs.picMouseDown && (this.ActiveImageArgs.HScrollBar.Enabled || this.ActiveImageArgs.VScrollBar.Enabled)) {
                int dx = this.ActiveImageArgs.LastPicMouseMoveX - e.X;
                int dy = this.ActiveImageArgs.LastPicMouseMoveY - e.Y;
                this.ActiveImageArgs.Left += dx;
                this.ActiveImageArgs.Top += dy;
                this.ActiveImageArgs.LastPicMouseMoveX = e.X;
                this.ActiveImageArgs.LastPicMouseMoveY = e.Y;
                this.ActiveImageArgs.PictureBox.Invalidate();
            }
            // Restoring the previous active side means that hovering over the main picture never
            // switches which image the menu commands act on.
            this.ActiveImageArgs = activeImageArgs;
        }

        /// <summary>
        /// Prepares the user data folder. The default database and settings.xml are copied from the
        /// program folder only when they are missing, so existing user files are never overwritten.
        /// SettingsHelper.Initialize is called last, once the files exist.
        /// </summary>
        private void SetupDBandSettings()
        {
            if (!System.IO.Directory.Exists(SettingsHelper.DBDirectory)) {
                System.IO.Directory.CreateDirectory(SettingsHelper.DBDirectory);
            }
            if (!System.IO.File.Exists(SettingsHelper.DBFilepath)) {
                // File.Copy throws if the source file is missing from the startup folder.
                System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\Photo Side-by-Side.mdb", SettingsHelper.DBFilepath);
            }
            if (!System.IO.File.Exists(SettingsHelper.DBDirectory + "\\settings.xml")) {
                System.IO.File.Copy(System.Windows.Forms.Application.StartupPath + "\\settings.xml", SettingsHelper.DBDirectory + "\\settings.xml");
            }
            SettingsHelper.Initialize();
        }

        /// <summary>
        /// Builds the window title from the application title and a licence-status suffix. The
        /// suffix is translated and then upper-cased, while the application title is not. A
        /// licensed copy, for example, gets the title plus " - LICENSED VERSION" in the translated
        /// wording.
        /// </summary>
        private void SetTitle()
        {
            string text = "";
            // The trial/licensed branch runs only when both free flags are false. Within it, an
            // empty frmAbout.LDT selects the trial text.
            if (!this.FreeForPersonalUse && !this.FreeForPersonalAndCommercialUse) {
                if (frmAbout.LDT == string.Empty) {
                    text = text + " - " + TranslateHelper.Translate("Trial Version - Unlicensed - Please Buy !");
                }
                else {
                    text = text + " - " + TranslateHelper.Translate("Licensed Version");
                }
            }
            else if (this.FreeForPersonalUse) {
                text = text + " - " + TranslateHelper.Translate("Free for Personal Use Only - Please Donate !");
            }
            else if (this.FreeForPersonalAndCommercialUse) {
                text = text + " - " + TranslateHelper.Translate("Free for Personal and Commercial Use - Please Donate !");
            }
            base.Text = Module.ApplicationTitle + text.ToUpper();
        }
    }
}
