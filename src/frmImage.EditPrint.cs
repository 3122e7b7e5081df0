/*
 * Handles editing, saving, printing, folder navigation, comment storage and menu state for a form
 * that shows a main image and an optional compare image side by side. Most actions take an
 * ImageArgs, either MainImageArgs or CompareImageArgs, and ActiveImageArgs selects which side the
 * shared button handlers work on. Image edits follow one sequence: SetUndo, change bmp,
 * SetDimensions, repaint and reload the overview. Comment text is written to a piccomments table
 * through OleDb by the two Leave handlers, which closing and printing also call directly so typed
 * text is stored first. Printing lays each page out on an offscreen bitmap, then draws that bitmap
 * onto the printer page.
 */
namespace IxveZo.PhotoSideBySide
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Drawing.Printing;
    using System.IO;
    using System.Windows.Forms;
    using IxveZo.PhotoSideBySide.Properties;

    public partial class frmImage : CustomForm
    {
        #region Methods

        #region Streamlined Menuitem methods

        /// <summary>
        /// Initiate Recrop
        /// </summary>
        /// <param name="imgargs"></param>
        private void Crop(ImageArgs imgargs)
        {
            // The hint dialog appears only while the ShowMessageOnCrop setting is on; a Yes result
            // turns the setting off, so later calls go straight into crop mode.
            if (SettingsHelper.ShowMessageOnCrop)
            {
                frmMessageCheckbox frm = new frmMessageCheckbox(TranslateHelper.Translate("To crop an Area of the Photo , hold down the Left Mouse Button on the Upper Left Corner of the Area to be croped. Then , while holding down the Left Mouse Button , move to the Right Lower Corner of the Area and leave the Mouse Button. If you are satisfied with the Result , click with the Mouse on the Area , or press Escape to clear."), "");
                if (frm.ShowDialog() == DialogResult.Yes)
                    SettingsHelper.ShowMessageOnCrop = false;
            }
            // Crop selection and both zoom modes exclude each other, so the Ctrl zoom flag and the
            // Shift smart-zoom flag are cleared before crop mode starts.
            ZoomInZoomOut = false;//cancel zoom selection mode
            SmartZoom = false;

            // The side passed in gets ZoomMode 0 and CropMode 1, and the other side, if loaded,
            // gets 0 for both, so only one picture box is ever in crop selection. An ImageArgs
            // that is neither side leaves every mode unchanged.
            if (imgargs == MainImageArgs)
            {
                imgargs.ZoomMode = 0;
                imgargs.CropMode = 1;
                if (CompareImageArgs != null)//do not zoom both bmps
                {
                    CompareImageArgs.ZoomMode = 0;
                    CompareImageArgs.CropMode = 0;
                }
            }
            else if (imgargs == CompareImageArgs)
            {
                imgargs.ZoomMode = 0;
                imgargs.CropMode = 1;
                if (MainImageArgs != null)//do not zoom both bmps
                {
                    MainImageArgs.ZoomMode = 0;
                    MainImageArgs.CropMode = 0;
                }
            }
        }

        #endregion Streamlined Menuitem methods

        #region Menuitem Handlers

        #region Main Bitmap

        /// <summary>
        /// The dialog is given the ImageArgs and shown modally; ShowDialog does not dispose a form,
        /// so Dispose is called once the dialog closes.
        /// </summary>
        private void tiMainBrightnessContrast_Click(object sender, EventArgs e)
        {
            frmImageBrightnessContrast frm = new frmImageBrightnessContrast(MainImageArgs);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// The button handler is called with null sender and arguments, so it must not read either
        /// of them.
        /// </summary>
        private void tiMainZoomInZoomOut_Click(object sender, EventArgs e)
        {
            btnZoomInMain_Click(null, null);
        }

        /// <summary>
        /// ActiveImageArgs is set first, so the selection that starts here and the mouse handling
        /// after it apply to the main image.
        /// </summary>
        private void tiMainZoomSelection_Click(object sender, EventArgs e)
        {
            ActiveImageArgs = MainImageArgs;
            this.ZoomToSelectionStart(MainImageArgs);
        }

        /// <summary>
        /// The same button handler also serves the compare menu item after ActiveImageArgs is set
        /// to CompareImageArgs, so this assignment is what picks the side.
        /// </summary>
        private void tiMainFitScreen_Click(object sender, EventArgs e)
        {
            ActiveImageArgs = MainImageArgs;
            btnFitScreenMain_Click(null, null);
        }

        private void tiMainFullscreen_Click(object sender, EventArgs e)
        {
            ActiveImageArgs = MainImageArgs;
            btnMainFullscreen_Click(null, null);
        }

        private void tiMainRotateRight90_Click(object sender, EventArgs e)
        {
            this.RotRight90(MainImageArgs);
        }

        /// <summary>
        /// SetUndo runs before RotateFlip so it sees the bitmap as it was before the turn.
        /// SetDimensions comes afterwards because a quarter turn swaps width and height, e.g.
        /// 4000x3000 becomes 3000x4000; then the picture box repaints and the overview is reloaded
        /// from the changed bitmap.
        /// </summary>
        private void RotRight90(ImageArgs imgargs)
        {
            imgargs.SetUndo();
            imgargs.bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            imgargs.SetDimensions();
            imgargs.PictureBox.Invalidate();
            imgargs.PicOverview.LoadImageArgs(imgargs);
        }

        private void tiMainRotateLeft90_Click(object sender, EventArgs e)
        {
            this.RotLeft90(MainImageArgs);
        }

        /// <summary>
        /// Rotate270FlipNone turns the bitmap a quarter turn counterclockwise, also swapping width
        /// and height, and follows the same undo, resize, repaint and overview sequence as
        /// RotRight90.
        /// </summary>
        private void RotLeft90(ImageArgs imgargs)
        {
            imgargs.SetUndo();
            imgargs.bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            imgargs.SetDimensions();
            imgargs.PictureBox.Invalidate();
            imgargs.PicOverview.LoadImageArgs(imgargs);
        }

        private void tiMainRotate180_Click(object sender, EventArgs e)
        {
            this.Rot180(MainImageArgs);
        }

        /// <summary>
        /// A half turn keeps width and height; SetDimensions is still called, as in the other
        /// transforms.
        /// </summary>
        private void Rot180(ImageArgs imgargs)
        {
            imgargs.SetUndo();
            imgargs.bmp.RotateFlip(RotateFlipType.Rotate180FlipNone);
            imgargs.SetDimensions();
            imgargs.PictureBox.Invalidate();
            imgargs.PicOverview.LoadImageArgs(imgargs);
        }

        private void tiMainFlipHorizontal_Click(object sender, EventArgs e)
        {
            this.FlipHorizontal(MainImageArgs);
        }

        private void FlipHorizontal(ImageArgs imgargs)
        {
            imgargs.SetUndo();
            // A transpose then a quarter turn right; libgdiplus ignores a plain flip of 32 bpp bitmaps.
            imgargs.bmp.RotateFlip(RotateFlipType.Rotate90FlipX); imgargs.bmp.RotateFlip(RotateFlipType.Rotate90FlipNone);
            // The first RotateFlip swaps width and height and the second swaps them back, so a
            // 4000x3000 bitmap ends at 4000x3000 and SetDimensions reads the original size.
            imgargs.SetDimensions();
            imgargs.PictureBox.Invalidate();
            imgargs.PicOverview.LoadImageArgs(imgargs);
        }

        private void tiMainFlipVertical_Click(object sender, EventArgs e)
        {
            this.FlipVertical(MainImageArgs);
        }

        private void FlipVertical(ImageArgs imgargs)
        {
            // SetUndo is called once before both RotateFlip calls, so whatever it stores is the
            // state before the whole flip, not the state between the two steps.
            imgargs.SetUndo();
            // A transpose then a quarter turn left is the same as flipping vertically.
            imgargs.bmp.RotateFlip(RotateFlipType.Rotate90FlipX); imgargs.bmp.RotateFlip(RotateFlipType.Rotate270FlipNone);
            imgargs.SetDimensions();
            imgargs.PictureBox.Invalidate();
            imgargs.PicOverview.LoadImageArgs(imgargs);
        }

        #region Compare Bitmap

        /// <summary>
        /// The compare handlers reuse the same transform methods with CompareImageArgs and leave
        /// ActiveImageArgs as it is.
        /// </summary>
        private void tiCompareFlipH_Click(object sender, EventArgs e)
        {
            this.FlipHorizontal(CompareImageArgs);
        }

        private void tiCompareFlipV_Click(object sender, EventArgs e)
        {
            this.FlipVertical(CompareImageArgs);
        }

        /// <summary>
        /// Rot90 maps to a quarter turn clockwise and Rot270 to a quarter turn counterclockwise.
        /// </summary>
        private void tiCompareRot90_Click(object sender, EventArgs e)
        {
            this.RotRight90(CompareImageArgs);
        }

        private void tiCompareRot270_Click(object sender, EventArgs e)
        {
            this.RotLeft90(CompareImageArgs);
        }

        private void tiCompareRot180_Click(object sender, EventArgs e)
        {
            Rot180(CompareImageArgs);
        }

        #endregion Compare Bitmap

        #endregion Main Bitmap

        #region Save

        /// <summary>
        /// Save Image changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tiMainSave_Click(object sender, EventArgs e)
        {
            // The clone is written over the file at Filepath, in the format Module derives from
            // that path. Any exception from the save is reported in a message and the bitmap in
            // memory is left as it was.
            try
            {
                using (Image img = (Image)MainImageArgs.bmp.Clone())//do not save with the other image next to it
                    img.Save(MainImageArgs.Filepath, Module.String2ImageFormat(MainImageArgs.Filepath));
                // A full collection and a wait for finalizers run after each save, so unreferenced
                // image objects are finalized before the handler returns.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                Module.ShowMessage(TranslateHelper.Translate("Error ! Could not Save Image !") + "\n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Save Image as new file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tiMainSaveAs_Click(object sender, EventArgs e)
        {
            // The dialog is preset from the current file: its folder, the filter for its extension
            // and its name without extension. FileDialog.FilterIndex counts from 1, hence the + 1
            // on the index returned for the extension.
            saveFileDialog1.Filter = Module.ImageFilterForSave;
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(MainImageArgs.Filepath);
            string ext = Path.GetExtension(MainImageArgs.Filepath).Replace(".", "");
            saveFileDialog1.FilterIndex = Module.String2ImageFilterIndex(ext) + 1;
            saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(MainImageArgs.Filepath);
            // SaveFileOK is reset before the dialog opens and only saveFileDialog1_FileOk sets it,
            // so a cancelled dialog leaves it false and nothing is written.
            this.SaveFileOK = false;

            saveFileDialog1.ShowDialog();

            if (SaveFileOK)
            {
                try
                {
                    // The format comes from the chosen file name, so the extension the user types
                    // decides how the image is encoded.
                    using (Image img = (Image)MainImageArgs.bmp.Clone())//do not save with the other image next to it
                        img.Save(saveFileDialog1.FileName, Module.String2ImageFormat(saveFileDialog1.FileName));

                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                catch (Exception ex)
                {
                    Module.ShowMessage(TranslateHelper.Translate("Error ! Could not Save Image !") + "\n\n" + ex.Message);
                }
            }
        }

        /// <summary>
        /// Shrinks an image to fit inside 150x150 while keeping its aspect ratio and writes it as
        /// JPEG. A 600x400 image gives thumbHeight = 150*400/600 = 100, which fits, so the
        /// thumbnail is 150x100; a 400x600 image gives thumbHeight 225, so the height branch yields
        /// thumbWidth = 150*400/600 = 100 and a 100x150 thumbnail.
        /// </summary>
        internal void SaveThumbnail(string filepath, Image img)
        {
            Image thumb = null;
            int width = 150;
            int height = 150;

            // Both divisions run before the size check, so img needs a non-zero width and height;
            // integer division drops any fraction.
            int thumbHeight = (width * img.Height) / img.Width;
            int thumbWidth = (height * img.Width) / img.Height;

            if (img.Height <= 150 && img.Width <= 150)
                thumb = img;
            else if (thumbHeight <= 150)
                thumb = img.GetThumbnailImage(width, thumbHeight, null, IntPtr.Zero);//width constant
            else
                thumb = img.GetThumbnailImage(thumbWidth, height, null, IntPtr.Zero);//height constant

            // The thumbnail path is derived from the image path by Module, and the thumbnail is
            // JPEG whatever the source format.
            string filepath_thumb = Module.GetThumbnailFilepathFromFilepath(filepath);

            thumb.Save(filepath_thumb, ImageFormat.Jpeg);//save Thumbnails in jpeg for small size on HD and quick opening of image

            thumb.Dispose();
        }

        /// <summary>
        /// FileOk fires only when the user confirms a file name, so this flag tells the Save As
        /// handlers, after ShowDialog returns, whether to write.
        /// </summary>
        private void saveFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            SaveFileOK = true;
        }

        #region Save Compare Image

        /// <summary>
        /// Same steps as the main save: a clone of the compare bitmap is written to its own
        /// Filepath, in the format derived from that path.
        /// </summary>
        private void tiCompareSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (Image img = (Image)CompareImageArgs.bmp.Clone())
                    img.Save(CompareImageArgs.Filepath, Module.String2ImageFormat(CompareImageArgs.Filepath));

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                Module.ShowMessage(TranslateHelper.Translate("Error ! Could not Save Image !") + "\n\n" + ex.Message);
            }
        }

        /// <summary>
        /// Presets the dialog from the compare file in the same way as the main Save As, including
        /// the 1-based FilterIndex and the SaveFileOK reset.
        /// </summary>
        private void tiCompareSaveAs_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = Module.ImageFilterForSave;
            saveFileDialog1.InitialDirectory = Path.GetDirectoryName(CompareImageArgs.Filepath);
            string ext = Path.GetExtension(CompareImageArgs.Filepath).Replace(".", "");
            saveFileDialog1.FilterIndex = Module.String2ImageFilterIndex(ext) + 1;
            saveFileDialog1.FileName = Path.GetFileNameWithoutExtension(CompareImageArgs.Filepath);
            this.SaveFileOK = false;

            saveFileDialog1.ShowDialog();

            if (SaveFileOK)
            {
                try
                {
                    CompareImageArgs.bmp.Save(saveFileDialog1.FileName, Module.String2ImageFormat(saveFileDialog1.FileName));
                }
                catch (Exception ex)
                {
                    Module.ShowMessage(TranslateHelper.Translate("Error ! Could not Save Image !") + "\n\n" + ex.Message);
                }
            }
        }

        #endregion Save Compare Image

        #endregion Save

        #region Crop

        /// <summary>
        /// ActiveImageArgs is set before Crop so that Escape in frmImage_KeyDown resets the crop on
        /// this side.
        /// </summary>
        private void tiMainCropSelection_Click(object sender, EventArgs e)
        {
            ActiveImageArgs = MainImageArgs;
            this.Crop(MainImageArgs);//show red square approprate for  cropping
        }

        /// <summary>
        /// The compare image gets the same modal brightness and contrast dialog, disposed after it
        /// closes.
        /// </summary>
        private void tiCompareBrightnessContrast_Click(object sender, EventArgs e)
        {
            frmImageBrightnessContrast frm = new frmImageBrightnessContrast(CompareImageArgs);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// ActiveImageArgs is set before Crop so that Escape in frmImage_KeyDown resets the crop on
        /// the compare side.
        /// </summary>
        private void tiCompareCrop_Click(object sender, EventArgs e)
        {
            ActiveImageArgs = CompareImageArgs;
            this.Crop(CompareImageArgs);//show red square approprate for  cropping
        }

        #endregion Crop

        #endregion Menuitem Handlers

        #region Move

        /// <summary>
        /// Display the first Photo in the same Directory as the current is
        /// </summary>
        /// <param name="imgargs"></param>
        private void MoveFirst(ImageArgs imgargs)
        {
            //take first file in directory
            ArrayList dirPhotos = SortDirectoryImages(imgargs.Filepath);
            // The list from SortDirectoryImages is sorted, so index 0 is the first image file in
            // the folder; the comparison tells LoadPhoto whether to load into the main side.
            LoadPhoto(dirPhotos[0].ToString(), imgargs == MainImageArgs);
        }

        /// <summary>
        /// Display the last Photo in the same Directory as the current is
        /// </summary>
        /// <param name="imgargs"></param>
        private void MoveLast(ImageArgs imgargs)
        {
            //take last file in directory
            ArrayList dirPhotos = SortDirectoryImages(imgargs.Filepath);
            // The last index, Count - 1, is the last image file in sorted order.
            LoadPhoto(dirPhotos[dirPhotos.Count - 1].ToString(), imgargs == MainImageArgs);
        }

        /// <summary>
        /// Lists the files directly in the folder of filepath, keeps those Module.IsImage accepts
        /// and sorts the full paths with the default string comparer. Because all paths share the
        /// folder, the order is by file name, compared character by character, so IMG10.jpg sorts
        /// before IMG2.jpg.
        /// </summary>
        private ArrayList SortDirectoryImages(string filepath)
        {
            ArrayList arrFiles = new ArrayList();

            string[] files = Directory.GetFiles(Path.GetDirectoryName(filepath));

            // GetUpperBound(0) is Length - 1, so the loop visits every entry and does nothing for
            // an empty folder.
            for (int i = 0; i <= files.GetUpperBound(0); i++)
            {
                if (Module.IsImage(files[i]))
                    arrFiles.Add(files[i]);
            }
            arrFiles.Sort();
            return arrFiles;
        }

        /// <summary>
        /// Display the  Photo in the same Directory  "after" the current is
        /// </summary>
        /// <param name="imgargs"></param>
        private void MoveNext(ImageArgs imgargs)
        {
            // The current file is found by string equality with the paths Directory.GetFiles
            // returns.
            ArrayList arrFiles = SortDirectoryImages(imgargs.Filepath);

            int index = arrFiles.IndexOf(imgargs.Filepath);
            // At the last file index + 1 equals Count and nothing loads. If the path is not in the
            // list, IndexOf returns -1 and index 0, the first file, is loaded.
            if (index + 1 < arrFiles.Count)
                LoadPhoto(arrFiles[index + 1].ToString(), imgargs == MainImageArgs);
        }

        /// <summary>
        /// Display the Photo in the  same Directory  "before" the current is
        /// </summary>
        /// <param name="imgargs"></param>
        private void MovePrevious(ImageArgs imgargs)
        {
            // The current file is looked up by string equality, as in MoveNext.
            ArrayList arrFiles = SortDirectoryImages(imgargs.Filepath);

            int index = arrFiles.IndexOf(imgargs.Filepath);
            // Nothing loads when the current file is first (index 0) or not in the list (index
            // -1), since both give an index below 0.
            if (index - 1 >= 0)
                LoadPhoto(arrFiles[index - 1].ToString(), imgargs == MainImageArgs);
        }

        #endregion Move

        #region Button Handlers

        #region Main Bitmap

        /// <summary>
        /// The main navigation buttons pass MainImageArgs, so each move loads into the main side.
        /// </summary>
        private void btnMainFirst_Click(object sender, EventArgs e)
        {
            this.MoveFirst(MainImageArgs);
        }

        private void btnMainPrevious_Click(object sender, EventArgs e)
        {
            this.MovePrevious(MainImageArgs);
        }

        private void btnMainNext_Click(object sender, EventArgs e)
        {
            this.MoveNext(MainImageArgs);
        }

        private void btnMainLast_Click(object sender, EventArgs e)
        {
            this.MoveLast(MainImageArgs);
        }

        #endregion Main Bitmap

        #endregion Button Handlers

        #region Comments

        /// <summary>
        /// Counts piccomments rows for a relative path; the comment handlers use the count to
        /// choose between insert and update. GetConnection is called before MDBAdapter.Connection
        /// is read. OleDb binds ? parameters by position, so the parameter name given to
        /// AddWithValue is not used.
        /// </summary>
        private int GetCommentsRowCount(string relativePath)
        {
            MDBAdapter.GetConnection();
            using (OleDbCommand com = MDBAdapter.Connection.CreateCommand())
            {
                com.CommandType = CommandType.Text;
                com.CommandText = @"select count(*) from  [piccomments] where [relativepath]=?";
                com.Parameters.AddWithValue("?", relativePath);
                return Convert.ToInt32(com.ExecuteScalar());
            }
        }

        /// <summary>
        /// Photo Comments changed - save to the database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void txtMainComments_Leave(object sender, EventArgs e)
        {
            // Only an image with a MoleImage has a database row; otherwise nothing is stored or
            // copied.
            if (MainImageArgs != null && MainImageArgs.MoleImage != null)
            {
                try
                {
                    // A write happens when the text, trimmed, differs from the stored comments, or
                    // when a ruler scale was set; a change made only of leading or trailing spaces
                    // is not written.
                    if (txtMainComments.Text.Trim() != MainImageArgs.MoleImage.Comments.Trim() || MainImageArgs.RulerScaleWasSet) // if comments were written
                    {
                        // Rows are keyed by the relative path in MoleImage.Path; a count of 0
                        // means this path has no row yet.
                        if (GetCommentsRowCount(MainImageArgs.MoleImage.Path) == 0)
                        {
                            //insert
                            MDBAdapter.GetConnection();
                            using (OleDbCommand com = MDBAdapter.Connection.CreateCommand())
                            {
                                com.CommandType = CommandType.Text;
                                com.CommandText = @"insert into piccomments(relativepath,comments,rulerscale)  values(?,?,?)";
                                // Parameters are added in the order of the columns in the insert:
                                // path, comments, ruler scale.
                                com.Parameters.AddWithValue("?", MainImageArgs.MoleImage.Path);
                                com.Parameters.AddWithValue("?", txtMainComments.Text);
                                com.Parameters.AddWithValue("?", MainImageArgs.RulerScale);
                                com.ExecuteNonQuery();
                            }//end using
                        }//end if
                        else
                        {
                            //update
                            MDBAdapter.GetConnection();
                            using (OleDbCommand com = MDBAdapter.Connection.CreateCommand())
                            {
                                com.CommandType = CommandType.Text;
                                com.CommandText = @"update [piccomments] set [comments]=?, [rulerscale]=? where [relativepath]=?";
                                // Positional binding means the two set values come first and the
                                // path for the where clause comes last, matching the order of the
                                // ? marks.
                                com.Parameters.AddWithValue("?", txtMainComments.Text);
                                com.Parameters.AddWithValue("?", MainImageArgs.RulerScale);
                                com.Parameters.AddWithValue("?", MainImageArgs.MoleImage.Path);
                                com.ExecuteNonQuery();
                            }//end using
                        }
                    }//end if

                    // The in-memory copies are updated even when nothing was written, and keep the
                    // untrimmed text. An exception skips them and shows an error instead.
                    MainImageArgs.Comments = txtMainComments.Text;
                    MainImageArgs.MoleImage.Comments = txtMainComments.Text;//update MoleImage so changes available for the Overview
                }
                catch (Exception ex)
                {
                    Module.ShowError("Error. Could not save Comments !", ex);
                }
            }
        }

        /// <summary>
        /// Mirrors txtMainComments_Leave for the compare side: same change test, insert-or-update
        /// choice and in-memory update, using CompareImageArgs and txtCompareComments.
        /// </summary>
        public void txtCompareComments_Leave(object sender, EventArgs e)
        {
            if (CompareImageArgs != null && CompareImageArgs.MoleImage != null)
            {
                try
                {
                    if (txtCompareComments.Text.Trim() != CompareImageArgs.MoleImage.Comments.Trim() || CompareImageArgs.RulerScaleWasSet) // if comments were written and changed
                    {
                        // A count of 0 means the compare image's path has no row, so a new one is
                        // inserted.
                        if (GetCommentsRowCount(CompareImageArgs.MoleImage.Path) == 0)
                        {
                            //insert
                            MDBAdapter.GetConnection();
                            using (OleDbCommand com = MDBAdapter.Connection.CreateCommand())
                            {
                                com.CommandType = CommandType.Text;
                                com.CommandText = @"insert into piccomments(relativepath,comments,rulerscale)  values(?,?,?)";
                                com.Parameters.AddWithValue("?", CompareImageArgs.MoleImage.Path);
                                com.Parameters.AddWithValue("?", txtCompareComments.Text);
                                com.Parameters.AddWithValue("?", CompareImageArgs.RulerScale);
                                com.ExecuteNonQuery();
                            }//end using
                        }//end if
                        else
                        {
                            //update
                            MDBAdapter.GetConnection();
                            using (OleDbCommand com = MDBAdapter.Connection.CreateCommand())
                            {
                                com.CommandType = CommandType.Text;
                                com.CommandText = @"update [piccomments] set [comments]=?, [rulerscale]=? where [relativepath]=?";
                                // Parameter order follows the ? marks: comments, ruler scale, then
                                // the path in the where clause.
                                com.Parameters.AddWithValue("?", txtCompareComments.Text);
                                com.Parameters.AddWithValue("?", CompareImageArgs.RulerScale);
                                com.Parameters.AddWithValue("?", CompareImageArgs.MoleImage.Path);
                                com.ExecuteNonQuery();
                            }//end using
                        }
                    }//end if

                    // Copies the text into ImageArgs and MoleImage after a successful check,
                    // whether or not a row was written.
                    CompareImageArgs.Comments = txtCompareComments.Text;
                    CompareImageArgs.MoleImage.Comments = txtCompareComments.Text;//update MoleImage so changes available for the Overview
                }
                catch (Exception ex)
                {
                    Module.ShowError("Error. Could not save Comments !", ex);
                }
            }
        }

        #endregion Comments

        #region Form Handlers

        /// <summary>
        /// Save the comments and the settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmImage_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Both Leave handlers are called directly, so text typed in a box that still has focus
            // is stored before the form closes.
            if (MainImageArgs != null)
            {
                txtMainComments_Leave(null, null);
            }
            if (CompareImageArgs != null)
            {
                txtCompareComments_Leave(null, null);
            }

            // save the changes in the appsettings
            Settings.Default.CheckWeek = this.checkForNewVersionEachWeekToolStripMenuItem.Checked;
        }

        /// <summary>
        /// GridStyle values 0, 1 and 2 belong to btnGrid1, btnGrid2 and btnGrid3.
        /// InitGridFlatStyles resets every button first, so the clicked one must be set to Flat
        /// after that call to stay marked.
        /// </summary>
        private void btnGrid2_Click(object sender, EventArgs e)
        {
            GridStyle = 1;
            InitGridFlatStyles();
            btnGrid2.FlatStyle = FlatStyle.Flat;
        }

        private void btnGrid3_Click(object sender, EventArgs e)
        {
            GridStyle = 2;
            InitGridFlatStyles();
            btnGrid3.FlatStyle = FlatStyle.Flat;
        }

        private void btnGrid1_Click(object sender, EventArgs e)
        {
            GridStyle = 0;
            InitGridFlatStyles();
            btnGrid1.FlatStyle = FlatStyle.Flat;
        }

        /// <summary>
        /// Every grid button goes back to Standard, and both picture boxes are invalidated so they
        /// repaint with the new GridStyle.
        /// </summary>
        private void InitGridFlatStyles()
        {
            btnGrid1.FlatStyle = FlatStyle.Standard;
            btnGrid2.FlatStyle = FlatStyle.Standard;
            btnGrid3.FlatStyle = FlatStyle.Standard;
            picMain.Invalidate();
            picCompare.Invalidate();
        }

        #endregion Form Handlers

        #region PrintDocument

        /// <summary>
        /// The dialog is bound to docMain, so the printer chosen applies to it; Print raises
        /// docMain_PrintPage. Cancelling prints nothing.
        /// </summary>
        private void tiMainPrint_Click(object sender, EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = docMain;

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                docMain.Print();
            }
        }

        /// <summary>
        /// Same as the main print, bound to docCompare, which raises docCompare_PrintPage.
        /// </summary>
        private void tiComparePrint_Click(object sender, EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = docCompare;

            if (printDialog.ShowDialog() == DialogResult.OK)
            {
                docCompare.Print();
            }
        }

        private void PrintImagePage(ImageArgs imgargs, PrintPageEventArgs e)
        {
            // libgdiplus places printed text in points while images follow the page's hundredths of
            // an inch, so the page is laid out on a bitmap, three pixels a unit, and printed as one image.
            PrintPageEventArgs printer = e;
            // The page bitmap has three pixels per page unit: a page 850 by 1100 hundredths of an
            // inch gives a 2550x3300 bitmap.
            Bitmap page = new Bitmap(printer.PageBounds.Width * 3, printer.PageBounds.Height * 3);
            // With 100 dpi and a scale of 3, point-sized fonts come out in the same units as the
            // page bounds, so margins, fonts and image sizes can be mixed in one layout.
            page.SetResolution(100, 100);
            Graphics pageGraphics = Graphics.FromImage(page);
            pageGraphics.ScaleTransform(3, 3);
            pageGraphics.Clear(Color.White);
            // e is replaced by arguments wrapping the bitmap's Graphics, so every drawing call
            // below lands on the bitmap; printer keeps the real page Graphics for the last step.
            e = new PrintPageEventArgs(pageGraphics, printer.MarginBounds, printer.PageBounds, printer.PageSettings);

            //save comments
            txtMainComments_Leave(null, null);
            txtCompareComments_Leave(null, null);

            float LeftMargin = e.MarginBounds.Left;//distance from left printing borders
            float TopMargin = e.MarginBounds.Top;//distance from top printing borders

            Font font = new Font(FontFamily.GenericSansSerif, 10.0f);

            String strDate = DateTime.Now.ToShortDateString();
            // The date is right-aligned: x is the right margin minus the measured width, e.g. 750
            // - 80 = 670.
            int szDate = (int)e.Graphics.MeasureString(strDate, font).Width;
            e.Graphics.DrawString(strDate, font, Brushes.Black,
            new Point(e.MarginBounds.Right - szDate, (int)TopMargin));

            // Personal details start at the left margin, one font line below the date.
            e.Graphics.DrawString(SettingsHelper.PersonalDetails, font, Brushes.Black, new Point((int)LeftMargin, (int)TopMargin + font.Height));

            //calculate rectantle for image
            float widthRatio = (float)e.MarginBounds.Width / imgargs.bmp.Width;
            // Nine font lines are taken from the height: the image starts five lines below the top
            // margin and the comments box takes four lines above the bottom margin.
            float heightRatio = (float)(e.MarginBounds.Height - 9 * font.Height) / imgargs.bmp.Height;

            float ratio;
            // The smaller of the two ratios is used so that the image fits both the margin width
            // and the reduced height while keeping its aspect ratio. Worked example: a 2000x1000
            // bitmap on an 800x856 area gives widthRatio = 0.4 and heightRatio = 0.856, so it
            // prints at 800x400.
            if (widthRatio < heightRatio)
                ratio = widthRatio;
            else
                ratio = heightRatio;
            // Casting to int drops the fraction, so the printed size can be one unit smaller than
            // the exact product.
            int printWidth = (int)(imgargs.bmp.Width * ratio);
            int printHeight = (int)(imgargs.bmp.Height * ratio);

            //draw image
            e.Graphics.DrawImage(imgargs.bmp, new Rectangle((int)LeftMargin, (int)(TopMargin + 5 * font.Height), printWidth, printHeight));
            // DrawString with a rectangle wraps the comments to the margin width; text beyond the
            // four-line box is clipped.
            e.Graphics.DrawString(TranslateHelper.Translate("Comments") + " : " + imgargs.Comments, font, Brushes.Black, new RectangleF(e.MarginBounds.Left, e.MarginBounds.Bottom - 4 * font.Height, e.MarginBounds.Width, 4 * font.Height));
            Font fontSmall = new Font(FontFamily.GenericSansSerif, 8.0f);
            // The footer is drawn in a smaller gray font in the two small-font lines just above
            // the page's bottom edge, below the margin area.
            e.Graphics.DrawString(Module.ApplicationTitle + " - www.photo-vendor.example", fontSmall, Brushes.LightGray, new RectangleF(e.MarginBounds.Left, e.PageBounds.Bottom - 2 * fontSmall.Height, e.MarginBounds.Width, 2 * fontSmall.Height));
            font.Dispose();
            fontSmall.Dispose();

            // The bitmap's Graphics is disposed before the bitmap is drawn, so all drawing on it
            // is finished.
            pageGraphics.Dispose();
            // The whole bitmap is scaled down into PageBounds on the printer, e.g. 2550x3300
            // pixels into 850x1100 units.
            printer.Graphics.DrawImage(page, printer.PageBounds);
            page.Dispose();
        }

        /// <summary>
        /// HasMorePages is never set, so each print job has one page. Both sides' comments are
        /// stored first, then the main image is laid out.
        /// </summary>
        private void docMain_PrintPage(object sender, PrintPageEventArgs e)
        {
            // save the comments in all cases
            if (MainImageArgs != null)
            {
                txtMainComments_Leave(null, null);
            }
            if (CompareImageArgs != null)
            {
                txtCompareComments_Leave(null, null);
            }

            PrintImagePage(MainImageArgs, e);
        }

        /// <summary>
        /// Stores both sides' comments, then lays out the compare image as a single page.
        /// </summary>
        private void docCompare_PrintPage(object sender, PrintPageEventArgs e)
        {
            // save the comments in all cases
            if (MainImageArgs != null)
            {
                txtMainComments_Leave(null, null);
            }
            if (CompareImageArgs != null)
            {
                txtCompareComments_Leave(null, null);
            }

            PrintImagePage(CompareImageArgs, e);
        }

        /// <summary>
        /// Preview also raises docMain_PrintPage to render the page, so opening it stores the
        /// comments too.
        /// </summary>
        private void tiMainPrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
            printPreviewDialog.Document = docMain;

            printPreviewDialog.ShowDialog();
        }

        /// <summary>
        /// Shows the print dialog for docMain without printing; its result is ignored.
        /// </summary>
        private void tiMainPrintSetup_Click(object sender, EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = docMain;

            printDialog.ShowDialog();
        }

        /// <summary>
        /// Preview renders through docCompare_PrintPage, so opening it stores both sides' comments.
        /// </summary>
        private void tiComparePrintPreview_Click(object sender, EventArgs e)
        {
            PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
            printPreviewDialog.Document = docCompare;

            printPreviewDialog.ShowDialog();
        }

        /// <summary>
        /// Shows the print dialog for docCompare without printing; its result is ignored.
        /// </summary>
        private void tiComparePrintSetup_Click(object sender, EventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            printDialog.Document = docCompare;

            printDialog.ShowDialog();
        }

        #endregion PrintDocument

        #region Open

        /// <summary>
        /// Builds CompareImageArgs for a file, turns on the compare menus and splits the client
        /// area between the two panels. The old ActiveImageArgs is kept because ActiveImageArgs
        /// points at the compare side for the sizing steps and is restored at the end.
        /// </summary>
        public void OpenSendToCompareImage(string filepath, MoleImage mi)
        {
            ImageArgs OldActiveImageArgs = ActiveImageArgs;

            CompareImageArgs = new ImageArgs(filepath, picCompare, plCompare, cmbZoomCompare, tbCompare, picOverviewCompare,
                        hsbCompare, vsbCompare, txtCompareInfo, mi, txtCompareComments, null, true, false);

            SetEnabledCompareMenuitems(true);

            //enable active Image selection and tool buttons
            ActiveImageArgs = CompareImageArgs;

            // Each panel gets half the client width, e.g. 1200 gives 600 each with the compare
            // panel starting at x = 600. The main scrollbars are reset after its panel narrows.
            plMain.Width = this.ClientRectangle.Width / 2;
            MainImageArgs.SetScrollbars();
            plCompare.Width = this.ClientRectangle.Width / 2;
            plCompare.Left = Math.Max(0, this.ClientRectangle.Width / 2);
            plCompare.Height = plMain.Height;
            plCompare.Visible = true;
            picCompare.Height = picMain.Height;
            btnCompare.Text = TranslateHelper.Translate("Single Image");

            // The compare image takes the main image's scale, and its displayed size follows from
            // it: a 4000x3000 bitmap at scale 0.25 is shown as 1000x750.
            CompareImageArgs.Scale = MainImageArgs.Scale;
            ActiveImageArgs.Width = (int)(ActiveImageArgs.bmp.Width * ActiveImageArgs.Scale);
            ActiveImageArgs.Height = (int)(ActiveImageArgs.bmp.Height * ActiveImageArgs.Scale);
            ActiveImageArgs.SetScrollbars();
            ActiveImageArgs.PictureBox.Invalidate();
            // Restoring the previous ActiveImageArgs means opening a compare image does not change
            // which side the shared buttons act on.
            ActiveImageArgs = OldActiveImageArgs;
        }

        #endregion Open

        #region Enable/Disable MenuItems

        /// <summary>
        /// Turns the compare-side controls on or off. Undo always ends disabled; Save also needs
        /// the image not to be OpenedWithFreeImage, and measuring needs a ruler scale. The three
        /// CompareImageArgs checks leave their items untouched while no compare image is loaded, so
        /// a caller disabling the side must do it before clearing CompareImageArgs.
        /// </summary>
        private void SetEnabledCompareMenuitems(bool enable)
        {
            this.grpCompareMove.Enabled = enable;
            for (int i = 3; i < tiCompare.DropDownItems.Count; i++)//exclude Save/Undo VisibleButton,and Close , Close All
            {
                if (tiCompare.DropDownItems[i] != tiCompareSave && tiCompare.DropDownItems[i] != tiCompareUndo && tiCompare.DropDownItems[i] != tiViewRulerActualSizeScaleCompare && tiCompare.DropDownItems[i] != tiViewRulerMeasureDistanceCompare)
                    tiCompare.DropDownItems[i].Enabled = enable;
            }
            tiCompareUndo.Enabled = false;
            if (CompareImageArgs != null)
            {
                tiCompareSave.Enabled = (enable && !CompareImageArgs.OpenedWithFreeImage);
            }
            if (CompareImageArgs != null)
            {
                tiViewRulerActualSizeScaleCompare.Enabled = enable;
            }
            if (CompareImageArgs != null)
            {
                tiViewRulerMeasureDistanceCompare.Enabled = (enable && (CompareImageArgs.RulerScaleWasSet));
            }

            //visible
            grpCompareMove.Visible = enable;
            btnSwitchImages.Visible = enable;
            picOverviewCompare.Visible = enable;

            //menu
            tiMainPrintBoth.Enabled = false;
            tiComparePrintBoth.Enabled = false;

            //overlay
            overlayToolStripMenuItem.Enabled = enable;
            btnOverlay.Enabled = enable;

            //button fullscreen
            if (enable)
            {
                btnFullScreen.Enabled = true;
                btnClear.Enabled = true;
                btnGrid1.Enabled = true;
                btnGrid2.Enabled = true;
                btnGrid3.Enabled = true;
                if (MainImageArgs != null)
                {
                    tiMainPrintBoth.Enabled = true;
                    tiComparePrintBoth.Enabled = true;
                }
            }
            else
            if (MainImageArgs == null)
            {
                btnFullScreen.Enabled = false;
                btnClear.Enabled = false;
                btnGrid1.Enabled = false;
                btnGrid2.Enabled = false;
                btnGrid3.Enabled = false;
            }

            //reset info and comments
            if (!enable)
            {
                txtCompareInfo.Text = "";
                txtCompareComments.Text = "";
            }
        }

        /// <summary>
        /// Turns the main-side controls on or off, mirroring SetEnabledCompareMenuitems. The loop
        /// also skips overlayToolStripMenuItem, which is switched by the compare method.
        /// </summary>
        private void SetEnabledMainMenuitems(bool enable)
        {
            for (int i = 2; i < tiMain.DropDownItems.Count; i++)//exclude Save/Undo VisibleButton ,and Close ,Close All
            {
                if (tiMain.DropDownItems[i] != tiMainSave && tiMain.DropDownItems[i] != tiMainUndo && tiMain.DropDownItems[i] != overlayToolStripMenuItem && tiMain.DropDownItems[i] != tiViewRulerActualSizeScale && tiMain.DropDownItems[i] != tiViewRulerMeasureDistance)
                    tiMain.DropDownItems[i].Enabled = enable;
            }
            tiMainUndo.Enabled = false;
            if (MainImageArgs != null)
            {
                tiMainSave.Enabled = (enable && !MainImageArgs.OpenedWithFreeImage);
            }
            if (MainImageArgs != null)
            {
                tiViewRulerActualSizeScale.Enabled = enable;
            }
            if (MainImageArgs != null)
            {
                tiViewRulerMeasureDistance.Enabled = (enable && (MainImageArgs.RulerScaleWasSet));
            }

            //visible
            plMain.Visible = enable;
            plMainControls.Visible = true;//contains the next image to load button
            // Every control in plMainControls follows enable except lblOpenedImages, which stays
            // visible and enabled.
            foreach (Control c in plMainControls.Controls)
            {
                if (c == lblOpenedImages)
                {
                    c.Enabled = true;
                    c.Visible = true;
                }
                else
                {
                    c.Visible = enable;
                }
            }

            picOverviewMain.Visible = enable;
            grpMovePic.Enabled = enable;

            //menu
            btnCompare.Enabled = enable;
            // The print-both items need a compare image as well, so they are cleared here and set
            // again only below.
            tiMainPrintBoth.Enabled = false;
            tiComparePrintBoth.Enabled = false;

            //button fullscreen
            if (enable)
            {
                btnFullScreen.Enabled = true;
                btnClear.Enabled = true;
                btnGrid1.Enabled = true;
                btnGrid2.Enabled = true;
                btnGrid3.Enabled = true;
                if (CompareImageArgs != null)
                {
                    tiMainPrintBoth.Enabled = true;
                    tiComparePrintBoth.Enabled = true;
                }
            }
            else
            if (CompareImageArgs == null)
            {
                btnFullScreen.Enabled = false;
                btnClear.Enabled = false;
                btnGrid1.Enabled = false;
                btnGrid2.Enabled = false;
                btnGrid3.Enabled = false;
            }

            //reset info and comments
            if (!enable)
            {
                txtMainInfo.Text = "";
                txtMainComments.Text = "";
            }
        }

        #endregion Enable/Disable MenuItems

        #region Menuitem Handlers

        #region Compare Bitmap

        private void tiCompareZoomInOut_Click(object sender, EventArgs e)
        {
            this.btnZoomInMain_Click(null, null);
        }

        /// <summary>
        /// ActiveImageArgs is set first, so the selection applies to the compare image.
        /// </summary>
        private void tiCompareZoomSelect_Click(object sender, EventArgs e)
        {
            ActiveImageArgs = CompareImageArgs;
            this.ZoomToSelectionStart(CompareImageArgs);
        }

        /// <summary>
        /// With ActiveImageArgs on the compare side, the shared fit-screen handler acts on the
        /// compare image.
        /// </summary>
        private void tiCompareFitImage_Click(object sender, EventArgs e)
        {
            ActiveImageArgs = CompareImageArgs;
            btnFitScreenMain_Click(null, null);
        }

        /// <summary>
        /// With ActiveImageArgs on the compare side, the shared fullscreen handler shows the
        /// compare image.
        /// </summary>
        private void tiCompareFullscreen_Click(object sender, EventArgs e)
        {
            ActiveImageArgs = CompareImageArgs;
            btnMainFullscreen_Click(null, null);
        }

        /// <summary>
        /// SetEnabledCompareMenuitems runs while CompareImageArgs is still set, so its null-guarded
        /// items are turned off; only then is CompareImageArgs cleared and ActiveImageArgs moved
        /// back to the main side.
        /// </summary>
        private void tiCompareHide_Click(object sender, EventArgs e)
        {
            plCompare.Visible = false;
            SetEnabledCompareMenuitems(false);
            plMain.Width = this.DisplayRectangle.Width;
            btnCompare.Text = TranslateHelper.Translate("Compare");
            picOverviewCompare.Visible = false;
            CompareImageArgs = null;
            ActiveImageArgs = MainImageArgs;
        }

        #endregion Compare Bitmap

        #region Actual Size

        private void tiMainActualSize_Click(object sender, EventArgs e)
        {
            ViewActualSize(MainImageArgs);
        }

        private void tiCompareActualSize_Click(object sender, EventArgs e)
        {
            ViewActualSize(CompareImageArgs);
        }

        #endregion Actual Size

        /// <summary>
        /// Save Settings after the Form is closed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmImage_FormClosed(object sender, FormClosedEventArgs e)
        {
            // FormClosing runs before this, so the CheckWeek value it copied is part of what is
            // saved.
            Settings.Default.Save();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Ctrl and Shift arm zoom and smart zoom only on the picture box under the cursor, and
        /// Escape restarts a crop selection. Nothing happens while the mouse is over an overview or
        /// while a ruler scale or distance is being set.
        /// </summary>
        private void frmImage_KeyDown(object sender, KeyEventArgs e)
        {
            if (picOverviewMain.MouseIsAbove || picOverviewCompare.MouseIsAbove)
                return;//recrop not possible

            if (!SettingActualSizeScale && !SettingMeasureDistance)
            {
                if (e.KeyCode == Keys.ControlKey)
                {
                    // Cursor.Position is in screen coordinates, so the picture box rectangle is
                    // converted to the screen before the test; each Region is disposed after use.
                    Region rg = new Region(picMain.RectangleToScreen(picMain.ClientRectangle));
                    if (rg.IsVisible(Cursor.Position))//mouse is above picMain
                    {
                        picMain.Cursor = this.MagnifyCursor;//selection cursor
                        ZoomInZoomOut = true;
                    }
                    rg.Dispose();

                    Region rgComp = new Region(picCompare.RectangleToScreen(picCompare.ClientRectangle));
                    if (rgComp.IsVisible(Cursor.Position))//mouse is above picCompare
                    {
                        picCompare.Cursor = this.MagnifyCursor;//selection cursor
                        ZoomInZoomOut = true;
                    }
                    rgComp.Dispose();
                }
                else
                if (e.KeyCode == Keys.ShiftKey)
                {
                    Region rg = new Region(picMain.RectangleToScreen(picMain.ClientRectangle));
                    if (rg.IsVisible(Cursor.Position))//mouse is above picMain
                    {
                        picMain.Cursor = this.MagnifyCursor;//selection cursor
                        SmartZoom = true;
                    }
                    rg.Dispose();

                    Region rgComp = new Region(picCompare.RectangleToScreen(picCompare.ClientRectangle));
                    if (rgComp.IsVisible(Cursor.Position))//mouse is above picCompare
                    {
                        picCompare.Cursor = this.MagnifyCursor;//selection cursor
                        SmartZoom = true;
                    }
                    rgComp.Dispose();
                }
                else
                if (e.KeyCode == Keys.Escape)
                {
                    // CropMode above 1 means a selection has been drawn; returning to 1 drops it
                    // and the repaint removes it, so the user can drag a new area.
                    if (ActiveImageArgs.CropMode > 1)//indicates restarting crop selection
                    {
                        ActiveImageArgs.CropMode = 1;
                        ActiveImageArgs.PictureBox.Invalidate();
                    }
                }
            }
        }

        #endregion Menuitem Handlers

        #endregion Methods
    }
}
