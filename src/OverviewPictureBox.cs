using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The small box over a pane that shows its whole photo and, in red, the part in view. Clicking
    /// or dragging in it moves the view there.
    /// </summary>
    public class OverviewPictureBox : PictureBox
    {
        public bool MouseIsAbove;
        public ImageArgs ImageArgs;
        /// <summary>
        /// The size the box had before its first photo, which every thumbnail is fitted into.
        /// </summary>
        private Size maxSize = Size.Empty;

        /// <summary>
        /// Shows the whole photo of imgargs, scaled to fit the box, and resizes the box to it.
        /// </summary>
        public void LoadImageArgs(ImageArgs imgargs)
        {
            if (this.maxSize.IsEmpty)
            {
                this.maxSize = this.Size;
            }
            this.ImageArgs = imgargs;
            float scale = Math.Min((float)this.maxSize.Width / imgargs.bmp.Width, (float)this.maxSize.Height / imgargs.bmp.Height);
            Bitmap thumb = new Bitmap(Math.Max(1, (int)(imgargs.bmp.Width * scale)), Math.Max(1, (int)(imgargs.bmp.Height * scale)));
            using (Graphics g = Graphics.FromImage(thumb))
            {
                g.DrawImage(imgargs.bmp, 0, 0, thumb.Width, thumb.Height);
            }
            this.Image = thumb;
            this.Width = thumb.Width;
            this.Height = thumb.Height;
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            if (this.ImageArgs == null || this.Image == null || this.ImageArgs.Width <= 0 || this.ImageArgs.Height <= 0)
            {
                return;
            }
            // The view is PictureBox.Width x Height screen pixels at Left/Top of the Width x Height scaled photo.
            float fx = (float)this.Image.Width / this.ImageArgs.Width;
            float fy = (float)this.Image.Height / this.ImageArgs.Height;
            int w = (int)(Math.Min(this.ImageArgs.PictureBox.Width, this.ImageArgs.Width) * fx);
            int h = (int)(Math.Min(this.ImageArgs.PictureBox.Height, this.ImageArgs.Height) * fy);
            pe.Graphics.DrawRectangle(Pens.Red, (int)(this.ImageArgs.Left * fx), (int)(this.ImageArgs.Top * fy), Math.Max(1, w - 1), Math.Max(1, h - 1));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            this.MoveView(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button == MouseButtons.Left)
            {
                this.MoveView(e);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            this.MouseIsAbove = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.MouseIsAbove = false;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Centres the pane's view on the photo point under the mouse.
        /// </summary>
        private void MoveView(MouseEventArgs e)
        {
            if (this.ImageArgs == null || this.Image == null)
            {
                return;
            }
            this.ImageArgs.Left = (int)((float)e.X * this.ImageArgs.Width / this.Image.Width) - this.ImageArgs.PictureBox.Width / 2;
            this.ImageArgs.Top = (int)((float)e.Y * this.ImageArgs.Height / this.Image.Height) - this.ImageArgs.PictureBox.Height / 2;
            this.ImageArgs.SetScrollbars();
            this.ImageArgs.PictureBox.Invalidate();
            this.Invalidate();
        }
    }
}
