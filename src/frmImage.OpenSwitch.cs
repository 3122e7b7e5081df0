/*
 * Event handlers and helpers for a two-pane photo comparison form, with a main pane and a compare
 * pane. LoadPhoto is the central loader: open dialogs, drag and drop, and preselected paths all
 * route through it, and it reads stored comments and a ruler scale before building an ImageArgs
 * for the chosen pane. MainImageArgs, CompareImageArgs and ActiveImageArgs are state shared by
 * every handler, and several handlers set ActiveImageArgs before calling shared zoom routines.
 * Pixel filters call SetUndo before replacing the bitmap, then repaint the pane and rebuild its
 * overview. Swapping panes exchanges the two ImageArgs and rebinds each one to the controls of the
 * pane it now fills.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using System.IO;

namespace IxveZo.PhotoSideBySide
{
	public partial class frmImage : CustomForm
	{
		/// <summary>
		/// Releasing Ctrl ends zoom-in/zoom-out mode and releasing Shift ends smart zoom, but only
		/// for the pane under the cursor. The handler does nothing while the mouse is over either
		/// overview thumbnail or while scale setting or distance measuring is active.
		/// </summary>
		private void frmImage_KeyUp(object sender, KeyEventArgs e)
		{
			if ( (picOverviewMain.MouseIsAbove) || (picOverviewCompare.MouseIsAbove) )
				return;

			if ( (SettingActualSizeScale == false) && (SettingMeasureDistance == false) )
			{
				if (e.KeyCode == Keys.ControlKey)
				{
					// The region is built in screen coordinates so it can be tested against
					// Cursor.Position, which is also in screen coordinates. Each region is
					// disposed right after the test because it holds a GDI+ handle.
					Region mainRegion = new Region(this.picMain.RectangleToScreen(this.picMain.ClientRectangle));
					if (mainRegion.IsVisible(Cursor.Position))
					{
						// A null cursor makes the control use its default cursor again, dropping
						// the zoom cursor shown while the key was held.
						picMain.Cursor = null;
						this.ZoomInZoomOut = false;
					}
					mainRegion.Dispose();

					Region compareRegion = new Region(this.picCompare.RectangleToScreen(this.picCompare.ClientRectangle));
					if (compareRegion.IsVisible(Cursor.Position))
					{
						picCompare.Cursor = null;
						this.ZoomInZoomOut = false;
					}
					compareRegion.Dispose();
				}

				// Same hit test as for Ctrl, but this one clears SmartZoom, which the
				// parallel-zoom menu items switch on.
				if (e.KeyCode == Keys.ShiftKey)
				{
					Region mainRegion = new Region(this.picMain.RectangleToScreen(this.picMain.ClientRectangle));
					if (mainRegion.IsVisible(Cursor.Position))
					{
						picMain.Cursor = null;
						this.SmartZoom = false;
					}
					mainRegion.Dispose();

					Region compareRegion = new Region(this.picCompare.RectangleToScreen(this.picCompare.ClientRectangle));
					if (compareRegion.IsVisible(Cursor.Position))
					{
						picCompare.Cursor = null;
						this.SmartZoom = false;
					}
					compareRegion.Dispose();
				}
			}
		}

		/// <summary>
		/// Re-reads the main image from disk and discards any in-memory edits. The displayed image,
		/// the overview image and the stored bitmap are disposed before the new load so their
		/// handles are released.
		/// </summary>
		private void tiMainReload_Click(object sender, EventArgs e)
		{
			ActiveImageArgs = MainImageArgs;

			if (picMain.Image != null)
				picMain.Image.Dispose();

			if (this.picOverviewMain.Image != null)
			{
				this.picOverviewMain.Image.Dispose();
				this.picOverviewMain.Image = null;
			}

			if (MainImageArgs.bmp != null)
			{
				MainImageArgs.bmp.Dispose();
				MainImageArgs.bmp = null;
			}

			try
			{
				// The standard loader is tried first. If it throws, FreeImage is tried. If that
				// also throws, NotValidImageTypeException propagates out of this click handler.
				// OpenedWithFreeImage records which decoder succeeded.
				MainImageArgs.bmp = Module.ImageFromFile(MainImageArgs.Filepath);
				MainImageArgs.OpenedWithFreeImage = false;
			}
			catch
			{
				try
				{
					Image im = FreeImageHelper.LoadImage(MainImageArgs.Filepath);

					// The FreeImage result is cloned and the original disposed, then a full
					// collection and finalizer wait are forced so the loader's image is released
					// at once.
					MainImageArgs.bmp = (Image)im.Clone();
					im.Dispose();
					im = null;
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
				catch
				{
					throw new NotValidImageTypeException();
				}

				MainImageArgs.OpenedWithFreeImage = true;
			}

			// Once the bitmap is in place, the pane is fitted to the screen and the overview
			// thumbnail is rebuilt from the new ImageArgs.
			picMain.Image = MainImageArgs.bmp;
			this.btnFitScreenMain_Click(null, null);
			this.picOverviewMain.LoadImageArgs(MainImageArgs);
		}

		/// <summary>
		/// Compare-pane reload. It follows the main reload step for step, except that the new
		/// bitmap is also assigned directly to the overview before LoadImageArgs runs.
		/// </summary>
		private void tiCompareReload_Click(object sender, EventArgs e)
		{
			ActiveImageArgs = CompareImageArgs;

			if (this.picCompare.Image != null)
				this.picCompare.Image.Dispose();

			if (this.picOverviewCompare.Image != null)
			{
				this.picOverviewCompare.Image.Dispose();
				this.picOverviewCompare.Image = null;
			}

			if (CompareImageArgs.bmp != null)
			{
				CompareImageArgs.bmp.Dispose();
				CompareImageArgs.bmp = null;
			}

			try
			{
				CompareImageArgs.bmp = Module.ImageFromFile(CompareImageArgs.Filepath);
				CompareImageArgs.OpenedWithFreeImage = false;
			}
			catch
			{
				try
				{
					Image im = FreeImageHelper.LoadImage(CompareImageArgs.Filepath);

					CompareImageArgs.bmp = (Image)im.Clone();
					im.Dispose();
					im = null;
					GC.Collect();
					GC.WaitForPendingFinalizers();
				}
				catch
				{
					throw new NotValidImageTypeException();
				}

				CompareImageArgs.OpenedWithFreeImage = true;
			}

			picCompare.Image = CompareImageArgs.bmp;

			this.picOverviewCompare.Image = CompareImageArgs.bmp;

			this.btnFitScreenMain_Click(null, null);
			this.picOverviewCompare.LoadImageArgs(CompareImageArgs);
		}

		/// <summary>
		/// The four navigation buttons step the compare pane's image through MoveFirst,
		/// MovePrevious, MoveNext and MoveLast.
		/// </summary>
		private void btnCompareFirst_Click(object sender, EventArgs e)
		{
			MoveFirst(CompareImageArgs);
		}


		private void btnComparePrevious_Click(object sender, EventArgs e)
		{
			MovePrevious(CompareImageArgs);
		}

		private void btnCompareNext_Click(object sender, EventArgs e)
		{
			MoveNext(CompareImageArgs);
		}

		private void btnCompareLast_Click(object sender, EventArgs e)
		{
			MoveLast(CompareImageArgs);
		}

		/// <summary>
		/// Opens the info dialog for the main image. Only on OK are the edited comments copied to
		/// the ImageArgs and the text box. The Leave handler is then called directly, as if the box
		/// had lost focus.
		/// </summary>
		private void tiMainInfoComments_Click(object sender, EventArgs e)
		{
			frmImageInfo fImageInfo = new frmImageInfo(MainImageArgs.Filepath, MainImageArgs.Comments, MainImageArgs.MoleImage, MainImageArgs);
			DialogResult result = fImageInfo.ShowDialog();
			if (result == DialogResult.OK)
			{
				MainImageArgs.Comments = fImageInfo.Comments;
				this.txtMainComments.Text = fImageInfo.Comments;
				this.txtMainComments_Leave(null, null);
			}
		}

		private void tiCompareInfoComments_Click(object sender, EventArgs e)
		{
			frmImageInfo fImageInfo = new frmImageInfo(CompareImageArgs.Filepath, CompareImageArgs.Comments, CompareImageArgs.MoleImage, CompareImageArgs);
			DialogResult result = fImageInfo.ShowDialog();
			if (result == DialogResult.OK)
			{
				CompareImageArgs.Comments = fImageInfo.Comments;
				this.txtCompareComments.Text = fImageInfo.Comments;
				this.txtCompareComments_Leave(null, null);
			}
		}

		/// <summary>
		/// Builds a slideshow of every file in the main image's folder that Module.IsImage accepts.
		/// FileArr and TimeInfoArr are parallel lists: entry i of TimeInfoArr is the last-write
		/// time, then " - ", then the path of FileArr[i].
		/// </summary>
		private void btnPlayImage_Click(object sender, EventArgs e)
		{
			ArrayList FileArr = new ArrayList();
			ArrayList TimeInfoArr = new ArrayList();

			string[] files = System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(MainImageArgs.Filepath));
			// GetUpperBound(0) is the last index, so the loop visits every file. An empty folder
			// gives two empty lists.
			for (int i = 0; i <= files.GetUpperBound(0); i++)
			{
				if (Module.IsImage(files[i]))
				{
					FileArr.Add(files[i]);
					FileInfo f = new FileInfo(files[i]);
					DateTime lastWrite = f.LastWriteTime;
					TimeInfoArr.Add(lastWrite.ToString() + " - " + files[i]);
				}
			}

			string folder = System.IO.Path.GetDirectoryName(MainImageArgs.Filepath);

			string title = TranslateHelper.Translate("Slideshow") + " - " + folder;

			frmPlayImage frmPlayImage1 = new frmPlayImage(FileArr, TimeInfoArr, title);
			// The slideshow is modal, and the form is disposed after it closes because ShowDialog
			// does not dispose it.
			frmPlayImage1.ShowDialog();
			frmPlayImage1.Dispose();
		}

		private void tiMainPlayAnimation_Click(object sender, EventArgs e)
		{
			this.btnPlayImage_Click(null, null);
		}

		/// <summary>
		/// Clicks on the compare pane are ignored while the actual-size-scale window is shown or a
		/// measure/scale mode is on. Otherwise the compare pane becomes active before HandleZoom
		/// runs.
		/// </summary>
		private void picCompare_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (frmActualSizeScale.IsVisible)
				return;

			if ( (SettingMeasureDistance) || (SettingActualSizeScale) )
				return;

			ActiveImageArgs = CompareImageArgs;
			HandleZoom(sender, e);
		}
		
		/// <summary>
		/// Both parallel-zoom items only switch SmartZoom on. Releasing Shift over a pane in KeyUp
		/// switches it off.
		/// </summary>
		private void tiMainParallelZoom_Click(object sender, EventArgs e)
		{
			this.SmartZoom = true;
		}

		private void tiCompareParallelZoom_Click(object sender, EventArgs e)
		{
			this.SmartZoom = true;
		}

		private void txtCompareComments_TextChanged(object sender, EventArgs e)
		{
		}


		/// <summary>
		/// Inverts the colours. SetUndo runs first so the unmodified image can be restored. Two
		/// clones are made: one is the drawing source and the other receives the filtered drawing.
		/// The cast requires bmp to be a Bitmap.
		/// </summary>
		private void NegativeImage(ImageArgs imgargs)
		{
			imgargs.SetUndo();

			Bitmap bmpSrc = (Bitmap)imgargs.bmp.Clone();
			Bitmap bmpDest = (Bitmap)imgargs.bmp.Clone();

			// In the normalised 0..1 range each RGB channel is multiplied by -1 and the last row
			// adds 1, so c becomes 1 - c. For example, red 51/255 = 0.2 becomes 0.8, which is 204.
			// The alpha row passes alpha through unchanged.
			float[][] ptsArray ={ 
                                  new float[] {-1, 0, 0, 0, 0},
                                  new float[] {0, -1, 0, 0, 0},
                                  new float[] {0, 0, -1, 0, 0},
                                  new float[] {0, 0, 0, 1, 0}, 
                                  new float[] {1, 1, 1, 0, 1}
                              };

			//Create the ColorMatrix object
			System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(ptsArray);

			//Create the ImageAttributes object
			System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();

			//Clear any previous color matrix operations) if any
			imgAttributes.ClearColorMatrix();

			//Apply the ColorMatrix object to the ImageAttributes object
			imgAttributes.SetColorMatrix(clrMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

			Graphics g = Graphics.FromImage(bmpDest);

			// The source is drawn onto the destination through the colour matrix, at the same
			// size, so every pixel is transformed.
			g.DrawImage(bmpSrc, new Rectangle(0, 0, bmpDest.Width, bmpDest.Height), 0, 0, bmpSrc.Width, bmpSrc.Height,
								GraphicsUnit.Pixel, imgAttributes);
			g.Dispose();
			bmpSrc.Dispose();
			imgAttributes.Dispose();

			// The filtered copy becomes the image. The picture box is repainted and the overview
			// rebuilt from it.
			imgargs.bmp = bmpDest;
			imgargs.PictureBox.Invalidate();
			imgargs.PicOverview.LoadImageArgs(imgargs);
		}

		/// <summary>
		/// Converts to grey using the same clone, matrix and draw sequence as NegativeImage, with
		/// SetUndo called first.
		/// </summary>
		private void GrayScale(ImageArgs imgargs)
		{
			imgargs.SetUndo();

			Bitmap bmpSrc = (Bitmap)imgargs.bmp.Clone();
			Bitmap bmpDest = (Bitmap)imgargs.bmp.Clone();

			// Each output channel gets 0.3R + 0.59G + 0.11B, so all three end up equal. Pure red
			// (1,0,0) becomes 0.3 in each channel, about 77 of 255. The weights sum to 1, so white
			// stays white.
			float[][] ptsArray ={ 
                                  new float[] {0.3f, 0.3f, 0.3f, 0, 0},
                                  new float[] {0.59f, 0.59f, 0.59f, 0, 0},
                                  new float[] {0.11f, 0.11f, 0.11f, 0, 0},
                                  new float[] {0, 0, 0, 1, 0}, 
                                  new float[] {0, 0, 0, 0, 1}
                              };

			//Create the ColorMatrix object
			System.Drawing.Imaging.ColorMatrix clrMatrix = new System.Drawing.Imaging.ColorMatrix(ptsArray);

			//Create the ImageAttributes object
			System.Drawing.Imaging.ImageAttributes imgAttributes = new System.Drawing.Imaging.ImageAttributes();

			//Clear any previous color matrix operations) if any
			imgAttributes.ClearColorMatrix();

			//Apply the ColorMatrix object to the ImageAttributes object
			imgAttributes.SetColorMatrix(clrMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

			Graphics g = Graphics.FromImage(bmpDest);

			g.DrawImage(bmpSrc, new Rectangle(0, 0, bmpDest.Width, bmpDest.Height), 0, 0, bmpSrc.Width, bmpSrc.Height,
								GraphicsUnit.Pixel, imgAttributes);
			g.Dispose();
			bmpSrc.Dispose();
			imgAttributes.Dispose();

			imgargs.bmp = bmpDest;
			imgargs.PictureBox.Invalidate();
			imgargs.PicOverview.LoadImageArgs(imgargs);
		}

		private void tiMainNegative_Click(object sender, EventArgs e)
		{
			NegativeImage(MainImageArgs);
		}

		private void tiCompareNegative_Click(object sender, EventArgs e)
		{
			NegativeImage(CompareImageArgs);
		}
		
		private void tiMainGrayscale_Click(object sender, EventArgs e)
		{
			GrayScale(MainImageArgs);
		}

		private void tiCompareGrayscale_Click(object sender, EventArgs e)
		{
			GrayScale(CompareImageArgs);
		}

		/// <summary>
		/// Prepares an email holding the main file and, when a compare image is loaded, the compare
		/// file too. The body gives each photo's file name, shooting date (taken from
		/// MoleImage.DateTaken) and the current text of its comment box.
		/// </summary>
		private void tiMainEmail_Click(object sender, EventArgs e)
		{
			StringArrayList slFileNames = new StringArrayList();

			slFileNames.Add(MainImageArgs.Filepath);

			if (CompareImageArgs != null)
				slFileNames.Add(CompareImageArgs.Filepath);

			string Message = "";

			Message += TranslateHelper.Translate("First Photo") + " - " + System.IO.Path.GetFileName(MainImageArgs.Filepath) + " -" + "\r\n";
			Message += TranslateHelper.Translate("Shooting Date") + " : " + MainImageArgs.MoleImage.DateTaken.ToString() + "\r\n";
			Message += TranslateHelper.Translate("Comments") + " : " + this.txtMainComments.Text + "\r\n\r\n";

			// The second-photo block is added only when a compare image exists, matching the
			// attachment list above.
			if (CompareImageArgs != null)
			{
				Message += TranslateHelper.Translate("Second Photo") + " - " + System.IO.Path.GetFileName(CompareImageArgs.Filepath) + " -" + "\r\n";
				Message += TranslateHelper.Translate("Shooting Date") + " : " + CompareImageArgs.MoleImage.DateTaken.ToString() + "\r\n";
				Message += TranslateHelper.Translate("Comments") + " : " + this.txtCompareComments.Text + "\r\n";
			}

			IxveZo.PhotoSideBySide.Dialogs.frmSendEmail frmSendEmail = new IxveZo.PhotoSideBySide.Dialogs.frmSendEmail(slFileNames, Message);
			frmSendEmail.ShowDialog();
		}

		private void picMain_DoubleClick(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The toolbar full-screen button delegates to the main full-screen menu handler.
		/// </summary>
		public void btnFullScreen_Click(object sender, EventArgs e)
		{
			tiMainFullscreen_Click(null, null);
		}



		/// <summary>
		/// Shows one image modally in a full-screen form. The bitmap must be castable to Bitmap,
		/// and the form is disposed after it closes.
		/// </summary>
		private void tiCompareSingleFullscreen_Click(object sender, EventArgs e)
		{
			frmImageFullscreen frmImageFullscreen1 = new frmImageFullscreen((Bitmap)CompareImageArgs.bmp, CompareImageArgs);
			frmImageFullscreen1.ShowDialog();
			frmImageFullscreen1.Dispose();
		}

		private void tiMainSingleFullscreen_Click(object sender, EventArgs e)
		{
			frmImageFullscreen frmImageFullscreen1 = new frmImageFullscreen((Bitmap)MainImageArgs.bmp, MainImageArgs);
			frmImageFullscreen1.ShowDialog();
			frmImageFullscreen1.Dispose();
		}

		/// <summary>
		/// Swaps the two panes. It does nothing unless both images are loaded and the compare pane
		/// is visible.
		/// </summary>
		private void btnSwitchImages_Click(object sender, EventArgs e)
		{
			if (MainImageArgs == null || CompareImageArgs == null || !CompareImageArgs.PictureBox.Visible)
				return;

			// Only the ImageArgs references are exchanged. Each ImageArgs still points at its old
			// pane's controls, so the block below rebinds them.
			ImageArgs tmp = MainImageArgs;
			MainImageArgs = CompareImageArgs;
			CompareImageArgs = tmp;
			picMain.Invalidate();
			picCompare.Invalidate();

			string comments = this.txtMainComments.Text;
			txtMainComments.Text = txtCompareComments.Text;
			txtCompareComments.Text = comments;

			// set the picturebox and panel controls correctly
			MainImageArgs.PictureBox = picMain;
			// Every control reference of both ImageArgs is reassigned to the pane it now occupies.
			// If one were left stale, later zoom or scroll actions would drive the other pane's
			// controls.
			MainImageArgs.TxtComments = txtMainComments;
			MainImageArgs.TxtInfo = txtMainInfo;
			CompareImageArgs.PictureBox = picCompare;
			CompareImageArgs.TxtComments = txtCompareComments;
			CompareImageArgs.TxtInfo = txtCompareInfo;
			
			MainImageArgs.HScrollBar = hsbMain;
			MainImageArgs.VScrollBar = vsbMain;
			CompareImageArgs.HScrollBar = hsbCompare;
			CompareImageArgs.VScrollBar = vsbCompare;
			MainImageArgs.Panel = plMain;
			CompareImageArgs.Panel = plCompare;

			MainImageArgs.CmbZoom = cmbZoomMain;
			CompareImageArgs.CmbZoom = cmbZoomCompare;
			MainImageArgs.TbZoom = tbMain;
			CompareImageArgs.TbZoom = tbCompare;

			// The zoom text and trackbar position are swapped so they follow their images into the
			// new panes.
			string tmpText = this.cmbZoomMain.Text;
			this.cmbZoomMain.Text = this.cmbZoomCompare.Text;
			this.cmbZoomCompare.Text = tmpText;

			int tmpInt = this.tbMain.Value;
			this.tbMain.Value = this.tbCompare.Value;
			this.tbCompare.Value = tmpInt;

			// Scroll bars are recomputed only after the panel and scroll bar references have been
			// rebound.
			MainImageArgs.SetScrollbars();
			CompareImageArgs.SetScrollbars();

			// SWAP OVERVIEW
			MainImageArgs.PicOverview = picOverviewMain;
			CompareImageArgs.PicOverview = picOverviewCompare;

			// The overview thumbnails are swapped, and each overview is resized to its image's
			// dimensions. Both overview images must be non-null at this point.
			Image tmpbmp = this.picOverviewMain.Image;
			this.picOverviewMain.Image = picOverviewCompare.Image;
			this.picOverviewMain.Width = picOverviewCompare.Image.Width;
			this.picOverviewMain.Height = picOverviewCompare.Image.Height;
			this.picOverviewMain.ImageArgs = MainImageArgs;
			
			this.picOverviewCompare.Image = tmpbmp;
			this.picOverviewCompare.Width = tmpbmp.Width;
			this.picOverviewCompare.Height = tmpbmp.Height;
			this.picOverviewCompare.ImageArgs = CompareImageArgs;
			// END SWAP OVERVIEW


			MainImageArgs.IsMainImgArgs = true;
			CompareImageArgs.IsMainImgArgs = false;

			string info = this.txtMainInfo.Text;
			txtMainInfo.Text = txtCompareInfo.Text;
			txtCompareInfo.Text = info;

		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		/// <summary>
		/// Accepts a drag only when it carries files, and shows the copy effect for it.
		/// </summary>
		private void plMain_DragEnter(object sender, System.Windows.Forms.DragEventArgs de)
		{
			if (de.Data.GetDataPresent(System.Windows.Forms.DataFormats.FileDrop))
			{
				de.Effect = System.Windows.Forms.DragDropEffects.Copy;
			}
			else
			{
				de.Effect = System.Windows.Forms.DragDropEffects.None;
			}
		}

		/// <summary>
		/// With one dropped file, the file replaces the main image when there is no main image or
		/// when both panes are filled. If only a main image is loaded, the file goes to the compare
		/// pane. With two or more files, the first goes to main, the second to compare, and the
		/// rest are not displayed.
		/// </summary>
		private void plMain_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			string[] filelist;
			filelist = (string[])e.Data.GetData(DataFormats.FileDrop);

			if (filelist.Length == 1)
			{
				if (MainImageArgs == null || CompareImageArgs != null)
				{
					LoadPhoto(filelist[0], true);
				}
				else if (filelist.Length == 1 && MainImageArgs != null && CompareImageArgs == null)
				{
					LoadPhoto(filelist[0], false);
				}
			}
			else if (filelist.Length > 1)
			{
				LoadPhoto(filelist[0], true);
				LoadPhoto(filelist[1], false);
			}

			// Every dropped file that passes Module.IsImage is added to the recent list. Dropping
			// three images shows two and lists all three.
			for (int i = 0; i < filelist.Length; i++)
			{
				if (!Module.IsImage(filelist[i]))
					continue;

				frmOpenedImages.AddImageToRecent(filelist[i]);
			}
		}

		private void plCompare_DragEnter(object sender, DragEventArgs de)
		{
			if (de.Data.GetDataPresent(DataFormats.FileDrop))
			{
				de.Effect = DragDropEffects.Copy;
			}
			else
			{
				de.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// On the compare pane, a single file always goes to compare. Several files load the first
		/// into main and the second into compare.
		/// </summary>
		private void plCompare_DragDrop(object sender, DragEventArgs e)
		{
			string[] filelist;
			filelist = (string[])e.Data.GetData(DataFormats.FileDrop);
			if (filelist.Length == 1)
			{
				LoadPhoto(filelist[0], false);
			}
			else
			{
				LoadPhoto(filelist[0], true);
				LoadPhoto(filelist[1], false);
			}

			for (int i = 0; i < filelist.Length; i++)
			{
				if (!Module.IsImage(filelist[i]))
					continue;

				frmOpenedImages.AddImageToRecent(filelist[i]);
			}
		}

		/// <summary>
		/// Resets the form to empty. An open overlay-properties window is closed and OnOverlayClose
		/// runs before its instance is cleared. All three ImageArgs references are dropped, the
		/// compare pane is hidden, menus are disabled and the title is restored.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			if (frmOverlayProperties.Instance != null)
			{
				frmOverlayProperties.Instance.Close();
				OnOverlayClose();
				frmOverlayProperties.Instance = null;
			}

			MainImageArgs = null;
			CompareImageArgs = null;
			ActiveImageArgs = null;
			plCompare.Visible = false;
			plMain.Width = this.Width - 20;

			SetEnabledCompareMenuitems(false);
			SetEnabledMainMenuitems(false);

			picMain.Invalidate();
			picCompare.Invalidate();

			this.Text = Module.ApplicationTitle;
		}

		/// <summary>
		/// With multi-select, the first chosen file loads into main and the second into compare.
		/// Any further files only go to the recent list. The folder of the first file is remembered
		/// as the next starting folder.
		/// </summary>
		private void tiMainOpen_Click(object sender, EventArgs e)
		{
			this.openFileDialog1.Filter = Module.ImageFilter;
			this.openFileDialog1.FileName = "";
			this.openFileDialog1.InitialDirectory = Properties.Settings.Default.LastFolderMain;
			this.openFileDialog1.Multiselect = true;
			if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
				{
					if (i == 0)
					{
						LoadPhoto(openFileDialog1.FileNames[i], true);
						Properties.Settings.Default.LastFolderMain = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
					}
					else if (i == 1)
					{
						LoadPhoto(openFileDialog1.FileNames[i], false);
					}
					else
					{
						frmOpenedImages.AddImageToRecent(openFileDialog1.FileNames[i]);
					}
				}
			}
		}

		/// <summary>
		/// Loads a file into the main pane when is_main_imageargs is true, otherwise into the
		/// compare pane. The cursor is reset in finally, even on an early return.
		/// </summary>
		public void LoadPhoto(string filepath, bool is_main_imageargs)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				MoleImage moleimage = new MoleImage();
				// These defaults stand when there is no relative path, no stored row, or a lookup
				// error: empty comments, scale 1, and the scale marked as not set.
				decimal ruler_scale = 1;
				bool ruler_scale_is_set = false;

				try
				{
					string relative_path = Module.GetRelativePath(filepath);

					// An empty relative path skips the lookup. The MoleImage then gets only
					// Filepath, and its Path stays unset for the title built below.
					if (relative_path != "")
					{
						string sSQL = "select * from [piccomments] where RelativePath='" + MDBAdapter.FixQuotes(relative_path) + "'";

						DataTable dt = MDBAdapter.GetDataTableQuery(sSQL);

						FileInfo f = new FileInfo(filepath);
						DateTime lastWrite = f.LastWriteTime;

						string comments = "";
						// Only the first matching row is read. Its comments and ruler scale are
						// used, and the scale is marked as set.
						if (dt.Rows.Count > 0)
						{
							comments = dt.Rows[0]["comments"].ToString();
							ruler_scale = System.Convert.ToDecimal(dt.Rows[0]["rulerscale"]);
							ruler_scale_is_set = true;
						}

						moleimage.Comments = comments;
						moleimage.Path = relative_path;
						moleimage.DateTaken = lastWrite;
					}
				}
				catch (Exception ex1)
				{
					Module.ShowError(ex1);
				}

				moleimage.Filepath = filepath;

				if (is_main_imageargs)
				{
					try
					{
						// If the constructor throws, MainImageArgs is not reassigned, so the
						// previously loaded image stays in place and the method returns after the
						// message.
						MainImageArgs = new ImageArgs(filepath, picMain, plMain, cmbZoomMain, tbMain, picOverviewMain, hsbMain, vsbMain,
														txtMainInfo, null, txtMainComments, null, true, true);
					}
					catch (NotValidImageTypeException)
					{
						Module.ShowMessage("Invalid Image File Type !");
						return;
					}

					frmOpenedImages.AddImageToRecent(filepath);

					MainImageArgs.SetScrollbars();

					ActiveImageArgs = MainImageArgs;
					ActiveImageArgs.MoleImage = moleimage;
					ActiveImageArgs.TxtComments.Text = moleimage.Comments;
					ActiveImageArgs.RulerScaleWasSet = ruler_scale_is_set;
					ActiveImageArgs.RulerScale = ruler_scale;
					
					// The new image is fitted to the screen. When a stored ruler scale exists, the
					// zoom factor is then derived from it and applied by re-running the zoom combo
					// handler.
					this.btnFitScreenMain_Click(null, null);
					this.picOverviewMain.LoadImageArgs(MainImageArgs);

					if (ruler_scale_is_set)
					{
						ActiveImageArgs.SetRulerZoomFactor();

						Instance.cmbZoomMain_SelectedIndexChanged(MainImageArgs.CmbZoom, null);
					}
					SetEnabledMainMenuitems(true);

				}
				else
				{
					bool show_main = false;

					// If only the main pane shows rulers, they are switched off while the compare
					// pane loads. show_main makes sure they are switched back on, including on the
					// invalid-file path.
					if (rlCompareHorizontal.Visible == false && rlMainHorizontal.Visible == true)
					{
						SetRulers(false);
						show_main = true;
					}

					// Remembered so that, when a main image exists, the active pane reverts to
					// what it was before the compare image loaded.
					ImageArgs previousActiveImageArgs = this.ActiveImageArgs;

					try
					{
						CompareImageArgs = new ImageArgs(filepath, picCompare, plCompare, cmbZoomCompare, tbCompare, picOverviewCompare, hsbCompare, vsbCompare,
														txtCompareInfo, null, txtCompareComments, null, true, false);
					}
					catch (NotValidImageTypeException)
					{
						Module.ShowMessage("Invalid Image File Type !");
						if (show_main)
							SetRulers(true);
						return;
					}

					frmOpenedImages.AddImageToRecent(filepath);

					CompareImageArgs.SetScrollbars();

					ActiveImageArgs = CompareImageArgs;
					ActiveImageArgs.MoleImage = moleimage;
					ActiveImageArgs.TxtComments.Text = moleimage.Comments;
					ActiveImageArgs.RulerScaleWasSet = ruler_scale_is_set;
					ActiveImageArgs.RulerScale = ruler_scale;

					// The client area is split into two halves. For a width of 1201, each panel is
					// 600 wide and the compare panel starts at 600.
					plMain.Width = this.ClientRectangle.Width / 2;
					plCompare.Width = this.ClientRectangle.Width / 2;
					plCompare.Left = Math.Max(0, this.ClientRectangle.Width / 2);
					plCompare.Height = plMain.Height;
					plCompare.Visible = true;
					picCompare.Height = picMain.Height;

					btnCompare.Text = TranslateHelper.Translate("Single Image");

					if (MainImageArgs != null)
					{
						// The compare image adopts the main image's scale so both are shown at the
						// same zoom. For example, a 4000×3000 bitmap at scale 0.25 is sized
						// 1000×750.
						CompareImageArgs.Scale = MainImageArgs.Scale;
						ActiveImageArgs.Width = (int)(ActiveImageArgs.bmp.Width * ActiveImageArgs.Scale);
						ActiveImageArgs.Height = (int)(ActiveImageArgs.bmp.Height * ActiveImageArgs.Scale);

						ActiveImageArgs.SetScrollbars();
						ActiveImageArgs.PictureBox.Invalidate();

						ActiveImageArgs = previousActiveImageArgs;
						MainImageArgs.SetScrollbars();
						picMain.Invalidate();
					}
					else
						this.btnFitScreenMain_Click(null, null);

					picCompare.Invalidate();
					
					this.picOverviewCompare.LoadImageArgs(CompareImageArgs);

					if (ruler_scale_is_set)
					{
						CompareImageArgs.SetRulerZoomFactor();

						Instance.cmbZoomCompare_SelectedIndexChanged(CompareImageArgs.CmbZoom, null);
					}
					SetEnabledCompareMenuitems(true);

					if (show_main)
						SetRulers(true);

				}

				// The title reads "main path - compare path - application title". When only a
				// compare image is loaded, it begins with " - ".
				string s = "";
				if (MainImageArgs != null)
				{
					s = MainImageArgs.MoleImage.Path;
				}
				if (CompareImageArgs != null)
				{
					s += " - " + CompareImageArgs.MoleImage.Path;
				}

				s += " - " + Module.ApplicationTitle;

				tiViewRuler.Enabled = true;
				tiViewRulerScale.Enabled = true;

				this.Text = s;
			}
			finally
			{
				Cursor.Current = null;
			}
		}

		/// <summary>
		/// The starting folder falls back to the main folder when no compare folder has been
		/// stored. Only the first selected file is loaded, into the compare pane; any others only
		/// go to the recent list.
		/// </summary>
		private void tiCompareOpen_Click(object sender, EventArgs e)
		{
			this.openFileDialog1.Filter = Module.ImageFilter;
			this.openFileDialog1.FileName = "";
			if (Properties.Settings.Default.LastFolderCompare != string.Empty)
				this.openFileDialog1.InitialDirectory = Properties.Settings.Default.LastFolderCompare;
			else
				this.openFileDialog1.InitialDirectory = Properties.Settings.Default.LastFolderMain;
			this.openFileDialog1.Multiselect = true;
			if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				for (int i = 0; i < openFileDialog1.FileNames.Length; i++)
				{
					if (i == 0)
					{
						LoadPhoto(openFileDialog1.FileName, false);
						Properties.Settings.Default.LastFolderCompare = System.IO.Path.GetDirectoryName(openFileDialog1.FileName);
					}
					else
					{
						frmOpenedImages.AddImageToRecent(openFileDialog1.FileNames[i]);
					}
				}
			}
		}

		/// <summary>
		/// Sharpens with an AForge Gaussian filter, using sigma 4.0 and an 11-pixel kernel. The
		/// original image is kept in img and disposed only after the sharpened copy has replaced
		/// it.
		/// </summary>
		private void Sharpen(ImageArgs imgargs)
		{
			try
			{
				Cursor.Current = Cursors.WaitCursor;

				Image img = imgargs.bmp;
				imgargs.SetUndo();
				Bitmap bmp = (Bitmap)imgargs.bmp.Clone();
				// FormatImage takes the bitmap by ref because it may replace it with a copy in a
				// pixel format the filters accept.
				AForge.Imaging.Image.FormatImage(ref bmp);
				AForge.Imaging.Filters.GaussianSharpen sharpen=new AForge.Imaging.Filters.GaussianSharpen(4.0, 11);
				sharpen.ApplyInPlace(bmp);
				imgargs.bmp = bmp;
				img.Dispose();
				imgargs.PictureBox.Invalidate();
				imgargs.PicOverview.LoadImageArgs(imgargs);
			}
			finally
			{
				Cursor.Current = null;
			}
		}

		private void tiMainSharpen_Click(object sender, EventArgs e)
		{
			Sharpen(MainImageArgs);
		}

		private void tiCompareSharpen_Click(object sender, EventArgs e)
		{
			Sharpen(CompareImageArgs);
		}

		/// <summary>
		/// One-step undo. The image is restored from a clone of UndoBmp, the dimensions are
		/// recalculated, and the undo copy is disposed. The menu item is then disabled, so UndoBmp
		/// must be non-null when this runs.
		/// </summary>
		private void tiMainUndo_Click(object sender, EventArgs e)
		{
			MainImageArgs.bmp = (Image)MainImageArgs.UndoBmp.Clone();
			MainImageArgs.SetDimensions();
			MainImageArgs.UndoBmp.Dispose();
			MainImageArgs.UndoBmp = null;
			tiMainUndo.Enabled = false;
			picMain.Invalidate();
			picOverviewMain.LoadImageArgs(MainImageArgs);
		}

		private void tiCompareUndo_Click(object sender, EventArgs e)
		{
			CompareImageArgs.bmp = (Image)CompareImageArgs.UndoBmp.Clone();
			CompareImageArgs.SetDimensions();
			CompareImageArgs.UndoBmp.Dispose();
			CompareImageArgs.UndoBmp = null;
			tiCompareUndo.Enabled = false;
			picCompare.Invalidate();
			picOverviewCompare.LoadImageArgs(CompareImageArgs);
		}

		/// <summary>
		/// Loads the paths held in the two static selection fields. When only the first is set, the
		/// compare pane is hidden and its menus disabled. Nothing loads when the first path is
		/// empty.
		/// </summary>
		private void ShowSelectedImages()
		{
			if (SELECTED_FIRST_IMAGE_FILEPATH != "")
			{
				if (SELECTED_SECOND_IMAGE_FILEPATH != "")
				{
					this.LoadPhoto(SELECTED_FIRST_IMAGE_FILEPATH, true);
					this.LoadPhoto(SELECTED_SECOND_IMAGE_FILEPATH, false);
				}
				else
				{
					this.LoadPhoto(SELECTED_FIRST_IMAGE_FILEPATH, true);

					this.plCompare.Visible = false;
					plMain.Width = this.Width - 20;
					this.SetEnabledCompareMenuitems(false);
				}
			}
			// Both fields are cleared afterwards, so each selection is shown only once.
			frmImage.SELECTED_FIRST_IMAGE_FILEPATH = "";
			frmImage.SELECTED_SECOND_IMAGE_FILEPATH = "";
		}
	
	
    }
}
