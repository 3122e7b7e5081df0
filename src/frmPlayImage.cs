/*
 * Full-screen slideshow that cross-fades a list of photos and writes each photo's date in the
 * corner. Load decodes every file, scales it to fit picAnimation with its aspect kept, and keeps
 * only the scaled copies. The timer moves an opacity counter in steps, holds each finished photo
 * for one long tick and then picks the next photo in a loop. Paint draws the outgoing photo and
 * then the incoming one over it with opacities derived from that counter. InPaint lets the timer
 * wait for a paint in progress before it changes the shared fields.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using IxveZo.PhotoSideBySide;
using System.Collections;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmPlayImage : CustomForm
    {
        /// <summary>
        /// The file and date lists run in parallel; the date at index CurrentImage is drawn, so the
        /// date list needs at least as many entries as the file list.
        /// </summary>
        private ArrayList alFilepaths = new ArrayList();
        private ArrayList alDateTaken = new ArrayList();
        private ArrayList alImages = new ArrayList();
        /// <summary>
        /// Index of the incoming photo; it starts at 1 because photo 0 is the first outgoing one.
        /// </summary>
        private int CurrentImage = 1;
        /// <summary>
        /// Fade counter in percent, rising or falling by OpacityStep depending on Increase.
        /// </summary>
        private int CurrentOpacity = 0;
        private int OpacityStep = 10;
        private int OldOpacity = 100;
        /// <summary>
        /// Fit factor of the last photo scaled in Load, overwritten for each photo.
        /// </summary>
        private float ImageScale = 1f;
        private Image CurrentImageObject;
        private Image OldImageObject;
        private int ImageWidth;
        private int ImageHeight;
        private bool Increase = true;
        /// <summary>
        /// True while picAnimation_Paint is running.
        /// </summary>
        private bool InPaint;
        /// <summary>
        /// The lists are kept by reference, not copied. The window is sized to the primary screen's
        /// working area.
        /// </summary>
        public frmPlayImage(ArrayList _alfilepaths, ArrayList _aldatetaken, string title)
        {
            InitializeComponent();
            this.alFilepaths = _alfilepaths;
            this.alDateTaken = _aldatetaken;
            this.SetBounds(0, 0, Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            this.Text = title;
        }

        private void frmPlayImage_Load(object sender, EventArgs e)
        {
            // Setting DialogResult ends a window shown with ShowDialog.
            if (this.alFilepaths.Count < 2)
            {
                Module.ShowMessage("The Slideshow requires at least two Photos available in order to work !");
                DialogResult = DialogResult.Cancel;
                return;
            }
            for (int i = 0; i < this.alFilepaths.Count; i++)
            {
                Image tmpimage = null;
                try
                {
                    // If both loaders fail, NotValidImageTypeException leaves Load.
                    tmpimage = Module.ImageFromFile(this.alFilepaths[i].ToString());
                }
                catch
                {
                    try
                    {
                        Bitmap ibmp = FreeImageHelper.LoadImage(this.alFilepaths[i].ToString());
                        tmpimage = (Bitmap)ibmp.Clone();
                        ibmp.Dispose();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    catch
                    {
                        throw new NotValidImageTypeException();
                    }
                }
                // The smaller ratio is the fit factor: a 1000x600 box and a 4000x3000 photo give
                // 0.25 and 0.2, so 0.2 yields 800x600.
                float Scalex = (float)picAnimation.Width / tmpimage.Width;
                float Scaley = (float)picAnimation.Height / tmpimage.Height;
                if (Scalex < Scaley) ImageScale = Scalex; else ImageScale = Scaley;
                ImageWidth = (int)(tmpimage.Width * ImageScale);
                ImageHeight = (int)(tmpimage.Height * ImageScale);
                // Only this scaled copy is kept; the decoded original is disposed right after.
                Bitmap bmp = new Bitmap(ImageWidth, ImageHeight);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(tmpimage, new Rectangle(0, 0, ImageWidth, ImageHeight), new Rectangle(0, 0, tmpimage.Width, tmpimage.Height), GraphicsUnit.Pixel);
                }
                this.alImages.Add(bmp);
                tmpimage.Dispose();
                tmpimage = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            // The first fade runs from photo 0 to photo 1, and the timer starts at once.
            OldImageObject = (Image)this.alImages[0];
            if (this.alImages.Count > 1)
            {
                CurrentImageObject = (Image)this.alImages[1];
                this.timAnimate.Enabled = true;

            }
            else
            {
                CurrentImageObject = (Image)this.alImages[0];
            }
            picAnimation.Invalidate();
        }

        /// <summary>
        /// The incoming photo always fades in. The counter flips direction each fade, so it never
        /// has to be reset. With step 10, frames 0, 10, ..., 100 are drawn. The tick that reaches
        /// 110 (or -10) steps the counter back to its end and holds the shown photo for a second;
        /// the tick after it passes the end again, clamps the counter, makes the shown photo the
        /// outgoing one and moves to the next photo.
        /// </summary>
        private void timAnimate_Tick(object sender, EventArgs e)
        {
            // Waits while a paint is in progress, processing messages in the meantime.
            while (InPaint)
            {
                Application.DoEvents();
            }
            if (Increase)
            {
                CurrentOpacity += OpacityStep;
                OldOpacity -= OpacityStep;
            }
            else
            {
                CurrentOpacity -= OpacityStep;
                OldOpacity += OpacityStep;
            }
            // The counter is still within 0 to 100, so one more fade frame is painted.
            if ((Increase && CurrentOpacity <= 100) || (!Increase && CurrentOpacity >= 0))
            {
                while (InPaint)
                {
                    Application.DoEvents();
                }
                this.picAnimation.Invalidate();
                while (InPaint)
                {
                    Application.DoEvents();
                }
            }
            else
            {
                // The finished photo is held for a second by one long tick, not by blocking the
                // window; the tick after it moves on to the next photo. Meanwhile the counter stands
                // at its end value, so that a repaint draws the held photo.
                if (this.timAnimate.Interval != 1000)
                {
                    this.timAnimate.Interval = 1000;
                    // E.g. 110 goes back to 100, so a repaint during the hold shows the finished
                    // frame.
                    CurrentOpacity += Increase ? -OpacityStep : OpacityStep;
                    return;
                }
                // Back to the 100 ms fade interval.
                this.timAnimate.Interval = 100;
                // The photo just shown becomes the outgoing one.
                this.OldImageObject = this.CurrentImageObject;
                // The counter has passed its end again, e.g. 100 plus one step gives 110. It is
                // clamped to 100 and the direction flips, so the next fade counts 100 down to 0.
                if (Increase && CurrentOpacity > 100)
                {
                    Increase = false;
                    CurrentOpacity = 100;
                    CurrentImage++;
                }
                else if (!Increase && CurrentOpacity < 0)
                {
                    Increase = true;
                    CurrentOpacity = 0;
                    CurrentImage++;
                }
                // Wraps around; with three photos the index runs 1, 2, 0, 1 and so on.
                if (CurrentImage >= this.alImages.Count)
                {
                    CurrentImage = 0;
                }
                while (InPaint)
                {
                    Application.DoEvents();
                }
                this.CurrentImageObject = (Image)this.alImages[CurrentImage];
                this.picAnimation.Invalidate();
                while (InPaint)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// When rising, the outgoing photo is drawn at opacity 1 - counter/100 and the incoming one
        /// at counter/100; when falling, the two are swapped, so the incoming photo always grows
        /// from 0 to 1. E.g. with a counter of 30 the incoming photo is at 0.3 when rising and 0.7
        /// when falling. Both are drawn at the top left at their own scaled size.
        /// </summary>
        private void picAnimation_Paint(object sender, PaintEventArgs e)
        {
            this.InPaint = true;
            e.Graphics.Clear(picAnimation.BackColor);

            int OldWidth = this.OldImageObject.Width;
            int OldHeight = this.OldImageObject.Height;

            float opacity = 0;
            if (Increase)
            {
                opacity = 1 - ((float)this.CurrentOpacity / 100);
            }
            else
            {
                opacity = (float)this.CurrentOpacity / 100;
            }

            // An identity matrix except that the alpha channel is multiplied by opacity.
            float[][] colorMatrixElements = { new float[] {1f,  0f,  0f,  0f, 0f},
			        									new float[] { 0f, 1f,  0f,  0f, 0f},
					        							new float[] { 0f,  0f,  1f,  0f, 0f},
							        					new float[] { 0f,  0f,  0f,  opacity , 0f},
									        			new float[] { 0f,  0f,  0f,  0f, 1f}};

            ColorMatrix newColorMatrix = new ColorMatrix(colorMatrixElements);
            ImageAttributes imageAttributes = new ImageAttributes();
            //change the opacity
            imageAttributes.SetColorMatrix(newColorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            //upper-left, upper-right and lower-left corners of the destination
            Point[] ptsd = { new Point(0, 0), new Point(OldWidth, 0), new Point(0, OldHeight)  };

            //draw the image
            e.Graphics.DrawImage(this.OldImageObject, ptsd, new Rectangle(0, 0, this.OldImageObject.Width, this.OldImageObject.Height), GraphicsUnit.Pixel, imageAttributes);
            imageAttributes.Dispose();

            // ImageWidth and ImageHeight now hold the incoming photo's size.
            this.ImageWidth = this.CurrentImageObject.Width;
            this.ImageHeight = this.CurrentImageObject.Height;

            float opacity2 = 0;
            if (Increase)
            {
                opacity2 = (float)this.CurrentOpacity / 100;
            }
            else
            {
                opacity2 = 1 - ((float)this.CurrentOpacity / 100);
            }

            float[][] colorMatrixElements2 = { new float[] {1f,  0f,  0f,  0f, 0f},
			        									new float[] { 0f, 1f,  0f,  0f, 0f},
					        							new float[] { 0f,  0f,  1f,  0f, 0f},
							        					new float[] { 0f,  0f,  0f,  opacity2 , 0f},
									        			new float[] { 0f,  0f,  0f,  0f, 1f}};

            ColorMatrix newColorMatrix2 = new ColorMatrix(colorMatrixElements2);
            ImageAttributes imageAttributes2 = new ImageAttributes();
            //change the opacity
            imageAttributes2.SetColorMatrix(newColorMatrix2, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            //upper-left, upper-right and lower-left corners of the destination
            Point[] ptsd2 = { new Point(0, 0), new Point(ImageWidth, 0), new Point(0, ImageHeight) };

            //draw the image
            e.Graphics.DrawImage(this.CurrentImageObject, ptsd2, new Rectangle(0, 0, this.CurrentImageObject.Width, this.CurrentImageObject.Height), GraphicsUnit.Pixel, imageAttributes2);
            // The date then written in black at (5,5) belongs to the incoming photo at index
            // CurrentImage.
            imageAttributes2.Dispose();

            //draw the date
            e.Graphics.DrawString(alDateTaken[CurrentImage].ToString(), this.Font, Brushes.Black, new PointF(5, 5));
            this.InPaint = false;
        }

        /// <summary>
        /// The timer is stopped before the scaled bitmaps are disposed, so no further tick switches
        /// photos.
        /// </summary>
        private void frmPlayImage_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.timAnimate.Enabled = false;
            
            
            if(this.CurrentImageObject != null)
                this.CurrentImageObject.Dispose();
            if (this.OldImageObject != null)
                this.OldImageObject.Dispose();
            for (int i = 0; i < this.alImages.Count; i++)
            {
                Image img = (Image)this.alImages[i];
                if (img != null)
                    img.Dispose();
            }
            
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resumes from the current counter and photo.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            this.timAnimate.Enabled = true;
        }

        /// <summary>
        /// Stops the timer but keeps all fade state, so Play continues where it stopped.
        /// </summary>
        private void btnPause_Click(object sender, EventArgs e)
        {
            this.timAnimate.Enabled = false;
        }

        /// <summary>
        /// Restores the starting state of Load: timer stopped, 100 ms interval, photo 0 fading into
        /// photo 1, counter 0 and rising. Play starts it again.
        /// </summary>
        private void btnRewind_Click(object sender, EventArgs e)
        {
            this.timAnimate.Enabled = false;
            this.timAnimate.Interval = 100;
            this.OldImageObject = (Image)this.alImages[0];
            if (this.alImages.Count > 1)
            {
                this.CurrentImageObject = (Image)this.alImages[1];
            }
            else
            {
                this.CurrentImageObject = (Image)this.alImages[0];
            }
            this.CurrentImage = 1;
            this.CurrentOpacity = 0;
            this.Increase = true;
            this.picAnimation.Invalidate();
        }

        /// <summary>
        /// Setting DialogResult closes a window shown with ShowDialog, which runs FormClosing.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
