/*
 * Previews and applies brightness and contrast for one ImageArgs. The constructor keeps a clone
 * for cancelling, swaps the picture for a bitmap drawn from the PictureBox and sets the preview
 * flag. Each slider or number change stores a brightness offset and contrast factor on the live
 * ImageArgs and repaints it. Close puts the clone back into frmImage.Instance, while OK puts it
 * back, records undo and gives it a bitmap built through ApplyColorMatrix.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

namespace IxveZo.PhotoSideBySide
{
  public partial class frmImageBrightnessContrast : CustomForm
  {
    ImageArgs imgargs;
    ImageArgs old_imgargs;
    bool IsMainImgArgs;

    public frmImageBrightnessContrast(ImageArgs pic_imgargs)
    {
      InitializeComponent();

      imgargs = pic_imgargs;
      // Reference comparison tells whether the main or the compare image is being edited, which OK
      // uses to pick the slot it writes back.
      if (imgargs == frmImage.Instance.MainImageArgs)
        IsMainImgArgs = true;
      else
        IsMainImgArgs = false;

      old_imgargs = (ImageArgs)pic_imgargs.Clone();
      // The snapshot is clipped to the smaller of box and image size, so an 800-wide box holding a
      // 600-wide image gives a 600-wide bitmap.
      int w = pic_imgargs.PictureBox.Width;
      if (pic_imgargs.Width < w)
        w = pic_imgargs.Width;
      int h = pic_imgargs.PictureBox.Height;
      if (pic_imgargs.Height < h)
        h = pic_imgargs.Height;
      Bitmap bmp = new Bitmap(w, h);
      pic_imgargs.PictureBox.DrawToBitmap(bmp, new Rectangle(0, 0, w, h));
      pic_imgargs.PictureBox.Image = bmp;
      pic_imgargs.bmp = bmp;

      pic_imgargs.InSetBrightnessContrastGamma = true;

      niceLine1.Caption = TranslateHelper.Translate("Brightness");
      niceLine2.Caption = TranslateHelper.Translate("Contrast");
    }

    private void tbBrightness_Scroll(object sender, EventArgs e)
    {
      // Setting the number box raises its ValueChanged, which repeats the update; setting a
      // TrackBar Value in code raises no Scroll, so the two do not loop.
      nudBrightness.Value = tbBrightness.Value;
      SetBrightnessAndContrast();
    }

    private void tbContrast_Scroll(object sender, EventArgs e)
    {
      nudContrast.Value = tbContrast.Value;
      SetBrightnessAndContrast();
    }

    private void nudBrightness_Scroll(object sender, ScrollEventArgs e)
    {
    }

    private void nudBrightness_ValueChanged(object sender, EventArgs e)
    {
      tbBrightness.Value = (int)nudBrightness.Value;
      SetBrightnessAndContrast();
    }

    private void nudContrast_ValueChanged(object sender, EventArgs e)
    {
      tbContrast.Value = (int)nudContrast.Value;
      SetBrightnessAndContrast();
    }

    void SetBrightnessAndContrast()
    {
      // The -100..100 range maps to an offset and a factor: brightness -50 gives imgBrightness
      // -0.5, and contrast 20 gives factor 1.2.
      float brightness = (float)(1 + nudBrightness.Value / 100);
      float contrast = (float)(1 + nudContrast.Value / 100);
      float gamma = (float)1.0;
      float imgBrightness = brightness - 1;
      imgargs.InSetBrightnessContrastGamma = true;
      imgargs.Brightness = imgBrightness;
      imgargs.Contrast = contrast;
      imgargs.Gamma = gamma;
      imgargs.PictureBox.Invalidate();
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      frmImage.Instance.ActiveImageArgs = old_imgargs;
      if (old_imgargs.IsMainImgArgs)
        frmImage.Instance.MainImageArgs = old_imgargs;
      else
        frmImage.Instance.CompareImageArgs = old_imgargs;
      old_imgargs.InSetBrightnessContrastGamma = false;      
      old_imgargs.PictureBox.Invalidate();
      this.DialogResult = DialogResult.Cancel;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      old_imgargs.InSetBrightnessContrastGamma = false;      
      
      float brightness = (float)(1 + nudBrightness.Value / 100);
      float contrast = (float)(1 + nudContrast.Value / 100);
      float imgBrightness = brightness - 1;
      // Contrast scales R, G and B on the diagonal, and the last row adds the brightness offset,
      // built from the same values the preview stores.
      float[][] matrix ={ new float[]{contrast,0,0,0,0}, 
      new float[]{0,contrast,0,0,0},
      new float[]{0,0,contrast,0,0},
      new float[]{0,0,0,1,0},
      new float[]{imgBrightness,imgBrightness,imgBrightness,0,1}};
      // Gamma stays 1.0, so the matrix alone gives the result.
      Bitmap bmpAdjusted = ApplyColorMatrix(old_imgargs.bmp, matrix);
      
      frmImage.Instance.ActiveImageArgs = old_imgargs;
      if (IsMainImgArgs)
        frmImage.Instance.MainImageArgs = old_imgargs;
      else
        frmImage.Instance.CompareImageArgs = old_imgargs;

      old_imgargs.SetUndo();

      old_imgargs.bmp = bmpAdjusted;
      // Both images leave preview mode; the compare image may be absent, hence the null check.
      frmImage.Instance.MainImageArgs.InSetBrightnessContrastGamma = false;
      if (frmImage.Instance.CompareImageArgs != null)
        frmImage.Instance.CompareImageArgs.InSetBrightnessContrastGamma = false;
      old_imgargs.PictureBox.Invalidate();
      old_imgargs.PicOverview.LoadImageArgs(old_imgargs);
      this.DialogResult = DialogResult.OK;
    }

    /// <summary>
    /// Returns a 32 bpp copy of bmp with each pixel put through the colour matrix and every channel
    /// held to 0..255. Drawing through ImageAttributes does the same on Windows, but libgdiplus
    /// wraps results below 0 round to 255, so lowering the brightness turned black into light grey.
    /// </summary>
    internal static Bitmap ApplyColorMatrix(Image bmp, float[][] matrix)
    {
      Bitmap result = new Bitmap(bmp);
      Rectangle rect = new Rectangle(0, 0, result.Width, result.Height);
      BitmapData data = result.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
      byte[] pixels = new byte[data.Stride * data.Height];
      System.Runtime.InteropServices.Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
      float[] bgra = new float[4];
      // Each pass handles one four-byte pixel; the i + 3 bound stops short of a partial pixel at
      // the end of the buffer.
      for (int i = 0; i + 3 < pixels.Length; i += 4)
      {
        for (int k = 0; k < 4; k++)
          bgra[k] = pixels[i + k];
        // Matrix rows and columns run R, G, B, A, offset; the bytes run B, G, R, A.
        for (int col = 0; col < 4; col++)
        {
          // The offset row is scaled by 255 because channels are bytes: black with offset -0.5
          // gives -127.5, and white with contrast 1.2 gives 306.
          float v = bgra[2] * matrix[0][col] + bgra[1] * matrix[1][col] + bgra[0] * matrix[2][col]
            + bgra[3] * matrix[3][col] + 255 * matrix[4][col];
          // Column 0 (R) goes to byte 2 and column 2 (B) to byte 0; rounding and clamping turn
          // -127.5 into 0 and 306 into 255.
          pixels[i + (col == 3 ? 3 : 2 - col)] = (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
        }
      }
      // The adjusted bytes must be copied back before UnlockBits, or the bitmap keeps its old
      // pixels.
      System.Runtime.InteropServices.Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
      result.UnlockBits(data);
      return result;
    }
  }
}
