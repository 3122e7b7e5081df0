using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// One pane's photo and view state.
    /// </summary>
    public partial class ImageArgs : ICloneable
    {
        /// <summary>
        /// True while SetScrollbars moves a zoom track bar, so the bar's Scroll handler doesn't zoom again.
        /// </summary>
        public static bool InScaleChange = false;

        public Image bmp;
        public Image UndoBmp;

        public PictureBox PictureBox;
        public Panel Panel;
        public ComboBox CmbZoom;
        public TrackBar TbZoom;
        public OverviewPictureBox PicOverview;
        public HScrollBar HScrollBar;
        public VScrollBar VScrollBar;
        public TextBox TxtInfo;
        public TextBox TxtComments;

        public string Filepath;
        /// <summary>
        /// The pane's comments: those stored for the photo (MoleImage) until the pane sets its own.
        /// </summary>
        public string Comments { get { return this.comments ?? this.MoleImage.Comments; } set { this.comments = value; } }
        public MoleImage MoleImage;
        public bool IsMainImgArgs;
        public bool OpenedWithFreeImage;

        /// <summary>
        /// The size of the photo on screen: the bitmap's size times Scale.
        /// </summary>
        public int Width, Height;
        public float OldScale = 1f;
        public float fWidth, fHeight;
        public float Rotate;
        public bool Mirror;
        public int ZoomMode, ZoomModeLeft, ZoomModeTop, ZoomModeRight, ZoomModeBottom;
        public int CropMode;
        public Point CropModeLeftTop, CropModeRightBottom;
        public bool picMouseDown;
        public int LastPicMouseMoveX, LastPicMouseMoveY, LastPicMouseMoveX2, LastPicMouseMoveY2;
        public int OldHScrollValue, OldVScrollValue;
        public int PreviousLeft, PreviousTop, PreviousWidth, PreviousHeight;
        public float PreviousScale = 1f;
        public int PreviousPreviousHScrollBarValue, PreviousPreviousVScrollBarValue;

        public ImageArgs OverlayCompareImageArgs;
        public int OverlayOffsetX, OverlayOffsetY, OverlayX, OverlayY, OverlayWidth, OverlayHeight;
        public float OverlayScale = 1f;
        public float OverlayOpacity;

        public bool InSetBrightnessContrastGamma;
        /// <summary>
        /// The brightness dialog's preview; neutral until its sliders move.
        /// </summary>
        public float Brightness = 0f, Contrast = 1f, Gamma = 1f;

        public bool RulerScaleWasSet;
        public decimal RulerScale = 1;
        public double RulerHorizontalHooverValue, RulerVerticalHooverValue;

        private string comments;
        private int left, top;
        private float scale = 1f;

        /// <summary>
        /// Loads the photo (GDI+ first, then FreeImage), binds the pane's controls and shows it at 100%.
        /// Throws NotValidImageTypeException when neither loader can read the file.
        /// </summary>
        public ImageArgs(string filepath, PictureBox pictureBox, Panel panel, ComboBox cmbZoom, TrackBar tbZoom,
                         OverviewPictureBox picOverview, HScrollBar hsb, VScrollBar vsb, TextBox txtInfo,
                         MoleImage moleImage, TextBox txtComments, object arg12, bool arg13, bool isMain)
        {
            try
            {
                this.bmp = Module.ImageFromFile(filepath);
            }
            catch
            {
                try
                {
                    this.bmp = FreeImageHelper.LoadImage(filepath);
                }
                catch
                {
                    throw new NotValidImageTypeException();
                }
                this.OpenedWithFreeImage = true;
            }
            this.Filepath = filepath;
            this.PictureBox = pictureBox;
            this.Panel = panel;
            this.CmbZoom = cmbZoom;
            this.TbZoom = tbZoom;
            this.PicOverview = picOverview;
            this.HScrollBar = hsb;
            this.VScrollBar = vsb;
            this.TxtInfo = txtInfo;
            this.TxtComments = txtComments;
            this.MoleImage = moleImage;
            this.IsMainImgArgs = isMain;
            if (moleImage != null)
            {
                this.Comments = moleImage.Comments;
                this.TxtComments.Text = moleImage.Comments;
            }
            this.Width = this.bmp.Width;
            this.Height = this.bmp.Height;
            this.fWidth = this.Width;
            this.fHeight = this.Height;
            this.SetInfo();
            this.SetScrollbars();
            this.PicOverview.LoadImageArgs(this);
            this.PictureBox.Invalidate();
        }

        /// <summary>
        /// The horizontal scroll offset, in screen pixels of the scaled photo; kept between 0 and the hidden width.
        /// </summary>
        public int Left
        {
            get { return this.left; }
            set
            {
                this.left = Math.Max(0, Math.Min(value, this.Width - this.PictureBox.Width));
                if (this.HScrollBar.Enabled)
                {
                    this.HScrollBar.Value = Math.Min(this.left, this.HScrollBar.Maximum);
                }
                this.PicOverview.Invalidate();
            }
        }

        /// <summary>
        /// The vertical scroll offset, kept between 0 and the hidden height.
        /// </summary>
        public int Top
        {
            get { return this.top; }
            set
            {
                this.top = Math.Max(0, Math.Min(value, this.Height - this.PictureBox.Height));
                if (this.VScrollBar.Enabled)
                {
                    this.VScrollBar.Value = Math.Min(this.top, this.VScrollBar.Maximum);
                }
                this.PicOverview.Invalidate();
            }
        }

        /// <summary>
        /// Screen pixels per photo pixel. Setting it keeps the view it leaves in OldScale and Previous*
        /// (for "Last Ratio" and "previous view") and resizes Width and Height.
        /// </summary>
        public float Scale
        {
            get { return this.scale; }
            set
            {
                // "Previous view" sets Left/Top before Scale, then replays these scroll values once the bars fit again.
                this.PreviousPreviousHScrollBarValue = this.PreviousLeft;
                this.PreviousPreviousVScrollBarValue = this.PreviousTop;
                this.PreviousLeft = this.left;
                this.PreviousTop = this.top;
                this.PreviousWidth = this.Width;
                this.PreviousHeight = this.Height;
                this.PreviousScale = this.scale;
                this.OldScale = this.scale;
                this.scale = value;
                this.Width = (int)(this.bmp.Width * value);
                this.Height = (int)(this.bmp.Height * value);
            }
        }

        /// <summary>
        /// Keeps a copy of the photo for Undo and enables the pane's Undo item.
        /// </summary>
        public void SetUndo()
        {
            this.UndoBmp = (Image)this.bmp.Clone();
            if (this.IsMainImgArgs)
            {
                frmImage.Instance.tiMainUndo.Enabled = true;
            }
            else
            {
                frmImage.Instance.tiCompareUndo.Enabled = true;
            }
        }

        /// <summary>
        /// Recomputes the scaled size, the info line and the bars after the bitmap changed size (rotation, undo).
        /// </summary>
        public void SetDimensions()
        {
            this.Width = (int)(this.bmp.Width * this.scale);
            this.Height = (int)(this.bmp.Height * this.scale);
            this.SetInfo();
            this.SetScrollbars();
        }

        /// <summary>
        /// Makes the bars span exactly the hidden part of the scaled photo (disabled when nothing is hidden),
        /// brings Left/Top into range, and shows the scale in the zoom combo and track bar.
        /// </summary>
        public void SetScrollbars()
        {
            this.left = SetBar(this.HScrollBar, this.Width, this.PictureBox.Width, this.left);
            this.top = SetBar(this.VScrollBar, this.Height, this.PictureBox.Height, this.top);
            int percent = (int)Math.Round(this.scale * 100);
            this.CmbZoom.Text = percent + "%";
            InScaleChange = true;
            try
            {
                this.TbZoom.Value = Math.Max(this.TbZoom.Minimum, Math.Min(percent, this.TbZoom.Maximum));
            }
            finally
            {
                InScaleChange = false;
            }
            this.PicOverview.Invalidate();
        }

        /// <summary>
        /// A bar over a photo total pixels long in a view pixels long: Maximum is the hidden length, the largest
        /// Left or Top, as the wheel, parallel scrolling and full screen take it; a step is a tenth of the view.
        /// </summary>
        private static int SetBar(ScrollBar bar, int total, int view, int offset)
        {
            int hidden = total - view;
            offset = Math.Max(0, Math.Min(offset, hidden));
            bar.Enabled = hidden > 0;
            if (hidden > 0)
            {
                bar.Minimum = 0;
                bar.Maximum = hidden;
                bar.LargeChange = Math.Max(1, view / 10);
                bar.SmallChange = bar.LargeChange;
            }
            bar.Value = offset;
            return offset;
        }

        /// <summary>
        /// The info line: file name and photo size (the pointer position is added by the main window).
        /// </summary>
        private void SetInfo()
        {
            this.TxtInfo.Text = System.IO.Path.GetFileName(this.Filepath) + " - " + this.bmp.Width + " x " + this.bmp.Height;
        }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
