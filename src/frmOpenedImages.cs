/*
 * Shows thumbnails of previously opened photos in one tool window and sends a double-clicked one
 * to the main image window, on the side picked by two check boxes that uncheck each other. Each
 * activation reads frmImage.OpenedImageFilepaths and adds any path not yet shown. The static
 * helpers fill that shared list from the "|||"-separated RecentImages setting and rewrite the
 * setting when a photo is opened. Hovering a thumbnail draws a black frame straight onto it and
 * remembers that box, and scrolling draws the frame again. Clear disposes the thumbnails and
 * empties the shown list, the setting and the shared list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmOpenedImages : CustomForm
    {
        /// <summary>
        /// Backing field for Instance. It is replaced whenever it is null or its form has been
        /// disposed.
        /// </summary>
        private static frmOpenedImages _Instance = null;
        /// <summary>
        /// Lowercased paths of the thumbnails already added to this window, so the same file in
        /// different casing is added only once.
        /// </summary>
        private List<string> ImageFilepaths = new List<string>();
        /// <summary>
        /// The thumbnail box that last got the hover frame. It is null until the first hover and
        /// again after Clear.
        /// </summary>
        private PictureBox LastSelectedImage;
        /// <summary>
        /// Lazily creates the window, and creates a new one after the old one was disposed, so
        /// callers never get a closed form. The setter stores any value as is; null makes the next
        /// get build a fresh window.
        /// </summary>
        public static frmOpenedImages Instance
        {
            get
            {
                if (_Instance == null || _Instance.IsDisposed)
                {
                    _Instance = new frmOpenedImages();
                }
                return _Instance;
            }
            set
            {
                _Instance = value;
            }
        }

        public frmOpenedImages()
        {
            InitializeComponent();

            // Both handlers draw the hover frame again after the panel content has moved.
            this.fplImages.Scroll += new ScrollEventHandler(fplImages_Scroll);
            this.fplImages.MouseWheel += new MouseEventHandler(fplImages_MouseWheel);
        }

        /// <summary>
        /// pbox_MouseEnter is called with null event args, which it does not read.
        /// </summary>
        void fplImages_MouseWheel(object sender, MouseEventArgs e)
        {
            if (LastSelectedImage != null)
            {
                this.pbox_MouseEnter(LastSelectedImage, null);
            }
        }

        void fplImages_Scroll(object sender, ScrollEventArgs e)
        {
            if (LastSelectedImage != null)
            {
                this.pbox_MouseEnter(LastSelectedImage, null);
            }
        }

        /// <summary>
        /// Skips a path already shown in any casing, loads the image with Module.ImageFromFile and
        /// falls back to FreeImageHelper, then appends a thumbnail wired for hover and
        /// double-click. If both loaders fail, one error is shown and nothing is added. The path is
        /// recorded only after its image has loaded, so a failed file is tried again on the next
        /// activation.
        /// </summary>
        private void AddImage(string filepath)
        {
            //Check if the image is already added
            if (ImageFilepaths.Contains(filepath.ToLower()))
            {
                return;
            }

            try
            {
                ucPicThumbnail ucImage = new ucPicThumbnail();
                ucImage.picbox.SizeMode = PictureBoxSizeMode.Zoom;
                try
                {
                    ucImage.picbox.Image = Module.ImageFromFile(filepath);
                }
                catch
                {
                    // The clone is what the thumbnail keeps; the loaded bitmap is disposed and a
                    // collection is forced right after.
                    Bitmap ibmp = FreeImageHelper.LoadImage(filepath);
                    ucImage.picbox.Image = (Bitmap)ibmp.Clone();
                    ibmp.Dispose();
                    ibmp = null;
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                // The box shows only the file name; the full path goes into the tooltip and into
                // Tag, which double-click passes to the main window.
                ucImage.txtInfo.Text = System.IO.Path.GetFileName(filepath);
                ucImage.toolTip1.SetToolTip(ucImage.txtInfo, filepath);
                // Stored lowercased so the check at the top matches it.
                ImageFilepaths.Add(filepath.ToLower());
                ucImage.picbox.Tag = filepath;
                ucImage.picbox.DoubleClick += new EventHandler(pbox_DoubleClick);
                ucImage.picbox.BorderStyle = BorderStyle.None;
                ucImage.picbox.MouseEnter += new EventHandler(pbox_MouseEnter);
                ucImage.picbox.MouseLeave += new EventHandler(pbox_MouseLeave);
                this.fplImages.Controls.Add(ucImage);
            }
            catch
            {
                Module.ShowError("Error could not add image " + filepath);
            }
        }


        void pbox_MouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Draws a one-pixel border on the box's surface; Width - 1 and Height - 1 keep the right
        /// and bottom edges inside, e.g. a 100x80 box gets a rectangle from (0,0) to (99,79). A
        /// frame drawn this way is gone after the box repaints, which is also how the previous box
        /// loses its frame. Focus moves to the panel of Instance, so the wheel scrolls that panel.
        /// </summary>
        void pbox_MouseEnter(object sender, EventArgs e)
        {
            PictureBox pbox = (PictureBox)sender;
            Graphics g = pbox.CreateGraphics();
            g.DrawRectangle(Pens.Black, 0, 0, pbox.Width - 1, pbox.Height - 1);
            g.Dispose();
            if (LastSelectedImage != null && LastSelectedImage != pbox)
            {
                LastSelectedImage.Invalidate();
            }

            LastSelectedImage = pbox;

            frmOpenedImages.Instance.fplImages.Focus();
        }

        /// <summary>
        /// Sends the path kept in Tag to the main window, passing true when chkLeft is checked. The
        /// window is hidden, not closed, so Instance keeps its thumbnails.
        /// </summary>
        void pbox_DoubleClick(object sender, EventArgs e)
        {
            PictureBox pbox = (PictureBox)sender;
            if (this.chkLeft.Checked == true)
            {
                frmImage.Instance.LoadPhoto(pbox.Tag.ToString(), true);
            }
            else
            {
                frmImage.Instance.LoadPhoto(pbox.Tag.ToString(), false);
            }

            this.Hide();
        }

        /// <summary>
        /// Runs on every activation; AddImage ignores paths it already has, so only new ones
        /// appear. The side is then preselected: left when the main window has no MainImageArgs,
        /// right otherwise. Each assignment raises the CheckedChanged handlers.
        /// </summary>
        private void frmOpenedImages_Activated(object sender, EventArgs e)
        {
            for (int i = 0; i < frmImage.OpenedImageFilepaths.Count; i++)
            {
                AddImage(frmImage.OpenedImageFilepaths[i]);
            }
            if (frmImage.Instance.MainImageArgs == null)
            {
                this.chkLeft.Checked = true;
                this.chkRight.Checked = false;
            }
            else
            {
                this.chkLeft.Checked = false;
                this.chkRight.Checked = true;
            }
        }

        /// <summary>
        /// Copies the items in order. A null array throws NullReferenceException on its Length.
        /// </summary>
        public static List<string> ArrayToListString(string[] str)
        {
            List<string> list = new List<string>();
            for (int i = 0; i < str.Length; i++)
            {
                list.Add(str[i]);
            }
            return list;
        }

        /// <summary>
        /// Appends the saved paths to the shared list, keeping the first MaxRecentImages of them;
        /// zero means no limit. E.g. "a|||b|||c|||" with limit 2 adds a and b. RemoveEmptyEntries
        /// drops the empty piece after the trailing separator.
        /// </summary>
        public static void GetRecentImages()
        {
            string[] filepaths = Properties.Settings.Default.RecentImages.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries);
            if (Properties.Settings.Default.MaxRecentImages == 0)
            {
                for (int i = 0; i < filepaths.Length; i++)
                {
                    frmImage.OpenedImageFilepaths.Add(filepaths[i]);
                }
            }
            else
            {
                for (int i = 0; i < filepaths.Length && i < Properties.Settings.Default.MaxRecentImages; i++)
                {
                    frmImage.OpenedImageFilepaths.Add(filepaths[i]);
                }
            }
        }

        /// <summary>
        /// Moves the path to the front, then cuts the list to the limit and rewrites it with a
        /// trailing separator. The path keeps its case and replaces one that differs only in case:
        /// for example "a|||b|||" plus "B" gives "B|||a|||".
        /// </summary>
        public static void AddImageToRecent(string filepath)
        {
            List<string> list = frmOpenedImages.ArrayToListString(Properties.Settings.Default.RecentImages.Split(new string[] { "|||" }, StringSplitOptions.RemoveEmptyEntries));
            list.RemoveAll(p => string.Equals(p, filepath, StringComparison.OrdinalIgnoreCase));
            list.Insert(0, filepath);
            string tempstring = "";
            // Zero means no limit here as well.
            if (Properties.Settings.Default.MaxRecentImages == 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    // Each kept path is also appended to the shared list that
                    // frmOpenedImages_Activated reads; paths already shown are skipped there.
                    frmImage.OpenedImageFilepaths.Add(list[i]);
                    tempstring = tempstring + list[i] + "|||";
                }
            }
            else
            {
                for (int i = 0; i < list.Count && i < Properties.Settings.Default.MaxRecentImages; i++)
                {
                    frmImage.OpenedImageFilepaths.Add(list[i]);
                    tempstring = tempstring + list[i] + "|||";
                }
            }

            // Only the in-memory setting changes; nothing here calls Save.
            Properties.Settings.Default.RecentImages = tempstring;
        }

        /// <summary>
        /// Resets every store of recent paths, so the next activation has nothing to re-add. The
        /// removed thumbnails are disposed with their images and tooltips.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            // The controls are copied to an array and removed before disposal, because disposing a
            // child removes it from the live collection a loop would be walking.
            Control[] thumbnails = new Control[this.fplImages.Controls.Count];
            this.fplImages.Controls.CopyTo(thumbnails, 0);
            this.fplImages.Controls.Clear();
            // Every child is a ucPicThumbnail, since AddImage adds only those.
            foreach (ucPicThumbnail ucImage in thumbnails)
            {
                ucImage.picbox.Image.Dispose();
                ucImage.toolTip1.Dispose();
                ucImage.Dispose();
            }
            // Cleared so the scroll and wheel handlers do not draw on a disposed box.
            LastSelectedImage = null;
            ImageFilepaths.Clear();
            Properties.Settings.Default.RecentImages = "";
            frmImage.OpenedImageFilepaths.Clear();
        }

        /// <summary>
        /// Checking one box unchecks the other. Unchecking does nothing, so both can end up
        /// unchecked, and a double-click then loads with false.
        /// </summary>
        private void chkLeft_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkLeft.Checked == true)
            {
                this.chkRight.Checked = false;
            }
        }

        private void chkRight_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chkRight.Checked == true)
            {
                this.chkLeft.Checked = false;
            }
        }
    }
}
