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
        public string Comments = "";
        public MoleImage MoleImage;
        public bool IsMainImgArgs;
        public bool OpenedWithFreeImage;

        public int Left, Top, Width, Height;
        public float Scale = 1f;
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
        public float PreviousScale;
        public int PreviousPreviousHScrollBarValue, PreviousPreviousVScrollBarValue;

        public ImageArgs OverlayCompareImageArgs;
        public int OverlayOffsetX, OverlayOffsetY, OverlayX, OverlayY, OverlayWidth, OverlayHeight;
        public float OverlayScale = 1f;
        public float OverlayOpacity;

        public bool InSetBrightnessContrastGamma;
        public float Brightness, Contrast, Gamma;

        public bool RulerScaleWasSet;
        public decimal RulerScale = 1;
        public double RulerHorizontalHooverValue, RulerVerticalHooverValue;

        public ImageArgs(string filepath, PictureBox pictureBox, Panel panel, ComboBox cmbZoom, TrackBar tbZoom,
                         OverviewPictureBox picOverview, HScrollBar hsb, VScrollBar vsb, TextBox txtInfo,
                         MoleImage moleImage, TextBox txtComments, object arg12, bool arg13, bool isMain)
        {
            throw new NotImplementedException();
        }

        public void SetUndo() { throw new NotImplementedException(); }
        public void SetDimensions() { throw new NotImplementedException(); }
        public void SetScrollbars() { throw new NotImplementedException(); }
        public object Clone() { throw new NotImplementedException(); }
    }
}
