/*
 * Handles the window messages, mouse presses, ruler layout and status text for a form that shows a
 * main photo and an optional compare photo side by side. Paths sent from another instance arrive
 * as WM_COPYDATA and are loaded into one or both sides. Wheel messages scroll whichever side
 * ActiveImageArgs points at, and with Shift held they scroll the other side too. Ruler toggling
 * shifts the picture boxes and scroll bars to make room, then recomputes scrolling. MainImageArgs,
 * CompareImageArgs and ActiveImageArgs are the shared per-side state that all these handlers read
 * and update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmImage : CustomForm
    {
		#region "Window proc overridden"
		/// <summary>
		/// Custom messages are handled first, and most paths then still fall through to
		/// base.WndProc at the end. Only the COPYDATA branch with no usable path returns early,
		/// after passing the message on itself.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			// WM_COPYDATA
			if (m.Msg == 0x4A)
			{
				// The sender packs one string into the COPYDATA structure, and lpData is read here
				// as that string.
				MessageHelper.COPYDATASTRUCT data = (MessageHelper.COPYDATASTRUCT)m.GetLParam(typeof(MessageHelper.COPYDATASTRUCT));

				string openWith = data.lpData;

				// The single received string goes through the same argument check used at
				// start-up. The paths to open are then read from Module.args, not from openWith.
				ArgsHelper.ExamineArgsForAlreadyRunning(new string[] { openWith });

				string[] args = Module.args;

				if (args.Length > 0)
				{
					string firstPath = String.Empty;
					string secondPath = String.Empty;

					// Only the first two non-empty arguments are opened, but every argument is
					// still added to the recent list, which stores one path in different casing
					// once.
					for (int x = 0; x < args.Length; x++)
					{
						// An empty argument leaves firstPath empty, so the next argument is tried
						// in its place. With arguments "", "a", "b", firstPath becomes "a" and
						// secondPath becomes "b".
						if (firstPath == String.Empty)
						{
							firstPath = args[x];
						}
						else if (secondPath == String.Empty)
						{
							secondPath = args[x];
						}
						frmOpenedImages.AddImageToRecent(args[x]);
					}

					// Nothing usable arrived, so the message goes straight to the default
					// handling.
					if (firstPath == String.Empty && secondPath == String.Empty)
					{
						base.WndProc(ref m);
						return;
					}

					//How many images should be opened?
					if (firstPath != String.Empty && secondPath != String.Empty)
					{
						// Two paths replace both sides: the first goes to the side loaded with
						// true, the second to the side loaded with false.
						LoadPhoto(firstPath, true);
						LoadPhoto(secondPath, false);
					}
					else if (firstPath != String.Empty && secondPath == String.Empty)
					{
						// A single path with no main photo open yet becomes the main photo, and
						// the layout collapses to one side. If a main photo already exists, the
						// path goes to the compare side instead.
						if (MainImageArgs == null)
						{
							LoadPhoto(firstPath, true);
							plCompare.Visible = false;
							// The main panel takes the whole form width minus a 20-pixel margin
							// while the compare panel is hidden.
							plMain.Width = this.Width - 20;

							SetEnabledCompareMenuitems(false);
						}
						else
						{
							LoadPhoto(firstPath, false);
						}
					}
					else if (secondPath != String.Empty && firstPath == String.Empty)
					{
						if (MainImageArgs == null)
						{
							LoadPhoto(secondPath, true);
							plCompare.Visible = false;
							plMain.Width = this.Width - 20;

							SetEnabledCompareMenuitems(false);
						}
						else
						{
							LoadPhoto(secondPath, false);
						}
					}
				}
			}
			else if (m.Msg == MessageHelper.WM_ACTIVATEAPP)
			{
				// Any activation message maximizes and shows the form, whatever the wParam says
				// about activation or deactivation.
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
				this.Show();
			}
			else if (m.Msg == WM_MOUSEHWHEEL && ActiveImageArgs != null)
			{
				// The high word of wParam is the signed wheel delta. The cast to short keeps its
				// sign, so a backward turn gives a negative value instead of a large positive one.
				int i = (short)Utils.HIWORD(m.WParam);
				// Deltas build up in WheelHPos, and each full WHEEL_DELTA moves the view one
				// SmallChange. If WHEEL_DELTA is 120, a delta of 240 runs the loop twice, while a
				// delta of 60 moves nothing and is kept for the next message.
				WheelHPos += i;
				while (WheelHPos >= WHEEL_DELTA)
				{
					if (ActiveImageArgs.HScrollBar.Enabled)
					{
						// A positive horizontal delta scrolls right, and the result is held at the
						// scroll bar's Maximum.
						int v = Math.Min(ActiveImageArgs.HScrollBar.Maximum, ActiveImageArgs.HScrollBar.Value + ActiveImageArgs.HScrollBar.SmallChange);
						if (ActiveImageArgs.IsMainImgArgs)
						{
							// The image offset, the scroll bar position and the stored previous
							// value are all set to the same v, so they stay in step. Invalidate
							// makes the box repaint at the new offset.
							MainImageArgs.Left = v;
							MainImageArgs.HScrollBar.Value = v;
							MainImageArgs.PictureBox.Invalidate();
							MainImageArgs.OldHScrollValue = v;
						}
						else
						{
							CompareImageArgs.Left = v;
							CompareImageArgs.HScrollBar.Value = v;
							CompareImageArgs.PictureBox.Invalidate();
							CompareImageArgs.OldHScrollValue = v;
						}
					}
					// With Shift held and both photos open, the other side also moves one step of
					// its own scroll bar. ActiveImageArgs is switched to that side only for this
					// step and is restored afterwards.
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && MainImageArgs != null && CompareImageArgs != null)
					{
						ImageArgs _tempImageArgs = ActiveImageArgs;
						if (ActiveImageArgs.IsMainImgArgs)
						{
							ActiveImageArgs = CompareImageArgs;
						}
						else
						{
							ActiveImageArgs = MainImageArgs;
						}
						if (ActiveImageArgs.HScrollBar.Enabled)
						{
							int v = Math.Min(ActiveImageArgs.HScrollBar.Maximum, ActiveImageArgs.HScrollBar.Value + ActiveImageArgs.HScrollBar.SmallChange);
							if (ActiveImageArgs.IsMainImgArgs)
							{
								MainImageArgs.Left = v;
								MainImageArgs.HScrollBar.Value = v;
								MainImageArgs.PictureBox.Invalidate();
								MainImageArgs.OldHScrollValue = v;
							}
							else
							{
								CompareImageArgs.Left = v;
								CompareImageArgs.HScrollBar.Value = v;
								CompareImageArgs.PictureBox.Invalidate();
								CompareImageArgs.OldHScrollValue = v;
							}
						}
						// Restoring the active side keeps later messages and mouse handling on the
						// side the user picked.
						ActiveImageArgs = _tempImageArgs;
					}
					// Each completed step subtracts one WHEEL_DELTA, so any remainder smaller than
					// a step is carried over.
					WheelHPos -= WHEEL_DELTA;
				}
				// Negative accumulated deltas scroll left, held at the scroll bar's Minimum, and
				// each step adds WHEEL_DELTA back.
				while (WheelHPos <= -WHEEL_DELTA)
				{
					if (ActiveImageArgs.HScrollBar.Enabled)
					{
						int v = Math.Max(ActiveImageArgs.HScrollBar.Minimum, ActiveImageArgs.HScrollBar.Value - ActiveImageArgs.HScrollBar.SmallChange);
						if (ActiveImageArgs.IsMainImgArgs)
						{
							MainImageArgs.Left = v;
							MainImageArgs.HScrollBar.Value = v;
							MainImageArgs.PictureBox.Invalidate();
							MainImageArgs.OldHScrollValue = v;
						}
						else
						{
							CompareImageArgs.Left = v;
							CompareImageArgs.HScrollBar.Value = v;
							CompareImageArgs.PictureBox.Invalidate();
							CompareImageArgs.OldHScrollValue = v;
						}
					}
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && MainImageArgs != null && CompareImageArgs != null)
					{
						ImageArgs _tempImageArgs = ActiveImageArgs;
						if (ActiveImageArgs.IsMainImgArgs)
						{
							ActiveImageArgs = CompareImageArgs;
						}
						else
						{
							ActiveImageArgs = MainImageArgs;
						}
						if (ActiveImageArgs.HScrollBar.Enabled)
						{
							int v = Math.Max(ActiveImageArgs.HScrollBar.Minimum, ActiveImageArgs.HScrollBar.Value - ActiveImageArgs.HScrollBar.SmallChange);
							if (ActiveImageArgs.IsMainImgArgs)
							{
								MainImageArgs.Left = v;
								MainImageArgs.HScrollBar.Value = v;
								MainImageArgs.PictureBox.Invalidate();
								MainImageArgs.OldHScrollValue = v;
							}
							else
							{
								CompareImageArgs.Left = v;
								CompareImageArgs.HScrollBar.Value = v;
								CompareImageArgs.PictureBox.Invalidate();
								CompareImageArgs.OldHScrollValue = v;
							}
						}
						ActiveImageArgs = _tempImageArgs;
					}
					WheelHPos += WHEEL_DELTA;
				}
			}
			else if (m.Msg == WM_MOUSEWHEEL && ActiveImageArgs != null)
			{
				// The vertical wheel uses its own accumulator, WheelPos, so horizontal and
				// vertical remainders never mix.
				int i = (short)Utils.HIWORD(m.WParam);
				WheelPos += i;
				// The vertical direction is the reverse of the horizontal one: a negative delta
				// (wheel toward the user) raises the scroll value and moves down the image, held
				// at Maximum.
				while (WheelPos <= -WHEEL_DELTA)
				{
					if (ActiveImageArgs.VScrollBar.Enabled)
					{
						int v = Math.Min(ActiveImageArgs.VScrollBar.Maximum, ActiveImageArgs.VScrollBar.Value + ActiveImageArgs.VScrollBar.SmallChange);
						if (ActiveImageArgs.IsMainImgArgs)
						{
							MainImageArgs.Top = v;
							MainImageArgs.VScrollBar.Value = v;
							MainImageArgs.PictureBox.Invalidate();
							MainImageArgs.OldVScrollValue = v;
						}
						else
						{
							CompareImageArgs.Top = v;
							CompareImageArgs.VScrollBar.Value = v;
							CompareImageArgs.PictureBox.Invalidate();
							CompareImageArgs.OldVScrollValue = v;
						}
					}
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && MainImageArgs != null && CompareImageArgs != null)
					{
						ImageArgs _tempImageArgs = ActiveImageArgs;
						if (ActiveImageArgs.IsMainImgArgs)
						{
							ActiveImageArgs = CompareImageArgs;
						}
						else
						{
							ActiveImageArgs = MainImageArgs;
						}
						if (ActiveImageArgs.VScrollBar.Enabled)
						{
							int v = Math.Min(ActiveImageArgs.VScrollBar.Maximum, ActiveImageArgs.VScrollBar.Value + ActiveImageArgs.VScrollBar.SmallChange);
							if (ActiveImageArgs.IsMainImgArgs)
							{
								MainImageArgs.Top = v;
								MainImageArgs.VScrollBar.Value = v;
								MainImageArgs.PictureBox.Invalidate();
								MainImageArgs.OldVScrollValue = v;
							}
							else
							{
								CompareImageArgs.Top = v;
								CompareImageArgs.VScrollBar.Value = v;
								CompareImageArgs.PictureBox.Invalidate();
								CompareImageArgs.OldVScrollValue = v;
							}
						}
						ActiveImageArgs = _tempImageArgs;
					}
					WheelPos += WHEEL_DELTA;
				}
				// A positive delta (wheel away from the user) lowers the scroll value and moves up
				// the image, held at Minimum.
				while (WheelPos >= WHEEL_DELTA)
				{
					if (ActiveImageArgs.VScrollBar.Enabled)
					{
						int v = Math.Max(ActiveImageArgs.VScrollBar.Minimum, ActiveImageArgs.VScrollBar.Value - ActiveImageArgs.VScrollBar.SmallChange);
						if (ActiveImageArgs.IsMainImgArgs)
						{
							MainImageArgs.Top = v;
							MainImageArgs.VScrollBar.Value = v;
							MainImageArgs.PictureBox.Invalidate();
							MainImageArgs.OldVScrollValue = v;
						}
						else
						{
							CompareImageArgs.Top = v;
							CompareImageArgs.VScrollBar.Value = v;
							CompareImageArgs.PictureBox.Invalidate();
							CompareImageArgs.OldVScrollValue = v;
						}
					}
					if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift && MainImageArgs != null && CompareImageArgs != null)
					{
						ImageArgs _tempImageArgs = ActiveImageArgs;
						if (ActiveImageArgs.IsMainImgArgs)
						{
							ActiveImageArgs = CompareImageArgs;
						}
						else
						{
							ActiveImageArgs = MainImageArgs;
						}
						if (ActiveImageArgs.VScrollBar.Enabled)
						{
							int v = Math.Max(ActiveImageArgs.VScrollBar.Minimum, ActiveImageArgs.VScrollBar.Value - ActiveImageArgs.VScrollBar.SmallChange);
							if (ActiveImageArgs.IsMainImgArgs)
							{
								MainImageArgs.Top = v;
								MainImageArgs.VScrollBar.Value = v;
								MainImageArgs.PictureBox.Invalidate();
								MainImageArgs.OldVScrollValue = v;
							}
							else
							{
								CompareImageArgs.Top = v;
								CompareImageArgs.VScrollBar.Value = v;
								CompareImageArgs.PictureBox.Invalidate();
								CompareImageArgs.OldVScrollValue = v;
							}
						}
						ActiveImageArgs = _tempImageArgs;
					}
					WheelPos -= WHEEL_DELTA;
				}
			}

			base.WndProc(ref m);
		}
		#endregion

		private void tiToolsSettings_Click(object sender, System.EventArgs e)
		{
			frmSettings frm = new frmSettings();
			frm.ShowDialog();
		}

		private void tiComparePrintBoth_Click(object sender, System.EventArgs e)
		{
			PrintBothPhotos();
		}

		private void tiMainPrintBoth_Click(object sender, System.EventArgs e)
		{
			PrintBothPhotos();
		}

		/// <summary>
		/// Both the main and the compare menu entries print through the same document. The flag is
		/// set only after the dialog is confirmed, just before Print starts.
		/// </summary>
		private void PrintBothPhotos()
		{
			PrintDialog pd = new PrintDialog();
			pd.Document = docBoth;

			if (pd.ShowDialog() == DialogResult.OK)
			{
				PrintImagePageForBoth = true;
				docBoth.Print();
			}
		}

        #region Help menu
		private void aboutPhotoComparerToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			frmAbout frm = new frmAbout();
			frm.ShowDialog();
		}
        #endregion

        #region "Mouse Events"
		private void picMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.picMouseDown(sender == picMain, e);
		}

		/// <summary>
		/// ActiveImageArgs is set to the pressed side before any early return, so it can become
		/// null when that side has no photo. The wheel handlers check for that null.
		/// </summary>
		public void picMouseDown(bool isMain, System.Windows.Forms.MouseEventArgs e)
		{
			ActiveImageArgs = isMain ? MainImageArgs : CompareImageArgs;

			// While the actual-size scale form is shown, presses on the photo start no cropping,
			// zooming or panning.
			if (frmActualSizeScale.IsVisible)
			{
				return;
			}

			if (isMain && MainImageArgs == null)
			{
				return;
			}

			if (!isMain && CompareImageArgs == null)
			{
				return;
			}

			// Crop mode 1 waits for this press. The press stores the top-left corner and moves to
			// mode 2, which the mouse-move handler treats as dragging the crop rectangle.
			if (isMain && MainImageArgs.CropMode == 1)
			{
				MainImageArgs.CropModeLeftTop = new Point(e.X, e.Y);
				MainImageArgs.CropMode = 2;
			}
			else if (!isMain && CompareImageArgs.CropMode == 1)
			{
				CompareImageArgs.CropModeLeftTop = new Point(e.X, e.Y);
				CompareImageArgs.CropMode = 2;
			}

			if (isMain)
			{
				// The press point is the pan anchor. Mouse move measures each drag step from it
				// and then moves it to the current pointer.
				MainImageArgs.LastPicMouseMoveX = e.X;
				MainImageArgs.LastPicMouseMoveY = e.Y;
				MainImageArgs.picMouseDown = true;
			}
			else
			{
				CompareImageArgs.LastPicMouseMoveX = e.X;
				CompareImageArgs.LastPicMouseMoveY = e.Y;
				CompareImageArgs.picMouseDown = true;
			}

			//set cursor when moving around photo
			if ((Control.ModifierKeys & Keys.Control) != Keys.Control && (Control.ModifierKeys & Keys.Shift) != Keys.Shift
				&& !SettingMeasureDistance && !SettingActualSizeScale)
			{
				// The hand cursor appears only for a plain press with no Ctrl or Shift, no
				// measuring or scale setting, and zoom mode 0.
				if (isMain)
				{
					if (MainImageArgs.ZoomMode == 0)
					{
						MainImageArgs.PictureBox.Cursor = Cursors.Hand;
					}
				}
				else if (CompareImageArgs.ZoomMode == 0)
				{
					CompareImageArgs.PictureBox.Cursor = Cursors.Hand;
				}
			}

			// Zoom mode 1 works like crop mode 1: the press stores the rectangle's start corner
			// and moves to mode 2, so mouse move draws the zoom rectangle.
			if (isMain && MainImageArgs.ZoomMode == 1)
			{
				//zooming an area starts
				MainImageArgs.ZoomMode = 2;
				MainImageArgs.ZoomModeLeft = e.X;
				MainImageArgs.ZoomModeTop = e.Y;
			}
			else if (!isMain && CompareImageArgs.ZoomMode == 1)
			{
				CompareImageArgs.ZoomMode = 2;
				CompareImageArgs.ZoomModeLeft = e.X;
				CompareImageArgs.ZoomModeTop = e.Y;
			}
		}

		private void picCompare_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.picMouseDown(sender == picMain, e);
		}
        #endregion

        #region "Menu event handlers"
		private void tiLangEnglish_Click(object sender, System.EventArgs e)
		{
			//set the language to english
			ChangeLanguage("en-US");
		}

		private void tiLangDeutsch_Click(object sender, System.EventArgs e)
		{
			//set the language to deutsch
			ChangeLanguage("de-DE");
		}

		private void tiLangEllinika_Click(object sender, System.EventArgs e)
		{
			//set the language to greek
			ChangeLanguage("el-GR");
		}

		private void tiViewRuler_Click(object sender, System.EventArgs e)
		{
			// SetRulers runs only when the ruler's visibility differs from the new check state.
			// Without this guard, the picture boxes would be shifted by the ruler size twice.
			tiViewRuler.Checked = !tiViewRuler.Checked;

			if (tiViewRuler.Checked && !rlMainVertical.Visible)
			{
				SetRulers(true);
			}
			else if (!tiViewRuler.Checked && rlMainVertical.Visible)
			{
				SetRulers(false);
			}
		}

		/// <summary>
		/// Turning rulers on shrinks each picture box and its scroll bars by the ruler thickness
		/// and places the rulers along the top and left edges. Turning them off gives that space
		/// back. For example, with a 20-pixel vertical ruler, a main box at Left 0, Width 500
		/// becomes Left 20, Width 480.
		/// </summary>
		private void SetRulers(bool enable)
		{
			if (enable)
			{
				// The new left edge is held at zero or more. The matching move back when rulers
				// are turned off has no such limit.
				picMain.Left = Math.Max(0, picMain.Left + rlMainVertical.Width);
				picMain.Width = picMain.Width - rlMainVertical.Width;

				picMain.Height = picMain.Height - rlMainHorizontal.Height;
				picMain.Top = picMain.Top + rlMainHorizontal.Height;

				rlMainVertical.Left = 0;
				rlMainVertical.Top = rlMainHorizontal.Height;

				rlMainHorizontal.Left = rlMainVertical.Width;
				rlMainHorizontal.Top = 0;

				rlMainHorizontal.Visible = true;
				rlMainVertical.Visible = true;

				// The rulers are sized after the picture box has shrunk, so they cover exactly its
				// new width and height.
				rlMainHorizontal.Width = picMain.Width;
				rlMainVertical.Height = picMain.Height;

				vsbMain.Top = rlMainHorizontal.Height;
				vsbMain.Height = vsbMain.Height - rlMainHorizontal.Height;

				hsbMain.Left = rlMainVertical.Width;
				hsbMain.Width = hsbMain.Width - rlMainVertical.Width;

				// The compare side is only rearranged when a compare photo is loaded.
				if (CompareImageArgs != null)
				{
					picCompare.Left = picCompare.Left + rlCompareVertical.Width;
					picCompare.Width = picCompare.Width - rlCompareVertical.Width;

					picCompare.Height = picCompare.Height - rlCompareHorizontal.Height;
					picCompare.Top = picCompare.Top + rlCompareHorizontal.Height;

					rlCompareVertical.Left = 0;
					rlCompareVertical.Top = rlCompareHorizontal.Height;

					rlCompareHorizontal.Left = rlCompareVertical.Width;
					rlCompareHorizontal.Top = 0;

					rlCompareHorizontal.Visible = true;
					rlCompareVertical.Visible = true;

					rlCompareHorizontal.Width = picCompare.Width;
					rlCompareVertical.Height = picCompare.Height;

					vsbCompare.Top = rlCompareHorizontal.Height;
					vsbCompare.Height = vsbCompare.Height - rlCompareHorizontal.Height;

					hsbCompare.Left = rlCompareVertical.Width;
					hsbCompare.Width = hsbCompare.Width - rlCompareVertical.Width;
				}

				// The ruler menu items for actual-size scale and distance measuring become usable
				// only for a side that has a photo. The zoom factor and scroll bars are recomputed
				// because the visible area is now smaller.
				if (MainImageArgs != null)
				{
					tiViewRulerActualSizeScale.Enabled = true;
					tiViewRulerMeasureDistance.Enabled = true;

					// The ruler zoom factor is reset before the scroll bars are recomputed, once
					// the picture box has shrunk.
					MainImageArgs.SetRulerZoomFactor();
					MainImageArgs.SetScrollbars();
				}

				if (CompareImageArgs != null)
				{
					tiViewRulerActualSizeScaleCompare.Enabled = true;
					tiViewRulerMeasureDistanceCompare.Enabled = true;

					CompareImageArgs.SetRulerZoomFactor();
					CompareImageArgs.SetScrollbars();
				}
			}
			else
			{
				picMain.Left = picMain.Left - rlMainVertical.Width;
				picMain.Width = picMain.Width + rlMainVertical.Width;

				picMain.Height = picMain.Height + rlMainHorizontal.Height;
				picMain.Top = picMain.Top - rlMainHorizontal.Height;

				rlMainVertical.Left = 0;
				rlMainVertical.Top = rlMainHorizontal.Height;

				rlMainHorizontal.Left = rlMainVertical.Width;
				rlMainHorizontal.Top = 0;

				rlMainHorizontal.Visible = false;
				rlMainVertical.Visible = false;

				vsbMain.Top = 0;
				vsbMain.Height = vsbMain.Height + rlMainHorizontal.Height;

				hsbMain.Left = 0;
				hsbMain.Width = hsbMain.Width + rlMainVertical.Width;

				tiViewRulerActualSizeScale.Enabled = false;
				tiViewRulerMeasureDistance.Enabled = false;

				// The picture boxes have grown back, so the scroll bars are recomputed.
				if (MainImageArgs != null)
					MainImageArgs.SetScrollbars();

				if (CompareImageArgs != null)
				{
					picCompare.Left = picCompare.Left - rlCompareVertical.Width;
					picCompare.Width = picCompare.Width + rlCompareVertical.Width;

					picCompare.Height = picCompare.Height + rlCompareHorizontal.Height;
					picCompare.Top = picCompare.Top - rlCompareHorizontal.Height;

					rlCompareVertical.Left = 0;
					rlCompareVertical.Top = rlCompareHorizontal.Height;

					rlCompareHorizontal.Left = rlCompareVertical.Width;
					rlCompareHorizontal.Top = 0;

					rlCompareHorizontal.Visible = false;
					rlCompareVertical.Visible = false;

					tiViewRulerActualSizeScaleCompare.Enabled = false;
					tiViewRulerMeasureDistanceCompare.Enabled = false;

					vsbCompare.Top = 0;
					vsbCompare.Height = vsbCompare.Height + rlCompareHorizontal.Height;

					hsbCompare.Left = 0;
					hsbCompare.Width = hsbCompare.Width + rlCompareVertical.Width;

					CompareImageArgs.SetScrollbars();
				}
			}
		}

		/// <summary>
		/// The unit items act as a radio group: one is checked and the rest cleared. All four
		/// rulers, main and compare, horizontal and vertical, switch to the same unit.
		/// </summary>
		private void tiViewRulerCm_Click(object sender, System.EventArgs e)
		{
			tiViewRulerCm.Checked = true;
			tiViewRulerInches.Checked = false;
			tiViewRulerPixels.Checked = false;
			tiViewRulerMillimeters.Checked = false;
			tiViewRulerPoints.Checked = false;

			rlMainHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
			rlCompareHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;

			rlMainVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
			rlCompareVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smCentimetres;
		}

		private void tiViewRulerInches_Click(object sender, System.EventArgs e)
		{
			tiViewRulerCm.Checked = false;
			tiViewRulerInches.Checked = true;
			tiViewRulerPixels.Checked = false;
			tiViewRulerMillimeters.Checked = false;
			tiViewRulerPoints.Checked = false;

			rlMainHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smInches;
			rlCompareHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smInches;

			rlMainVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smInches;
			rlCompareVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smInches;
		}

		private void tiViewRulerPixels_Click(object sender, System.EventArgs e)
		{
			tiViewRulerCm.Checked = false;
			tiViewRulerInches.Checked = false;
			tiViewRulerPixels.Checked = true;
			tiViewRulerMillimeters.Checked = false;
			tiViewRulerPoints.Checked = false;

			rlMainHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smPixels;
			rlCompareHorizontal.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smPixels;

			rlMainVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smPixels;
			rlCompareVertical.ScaleMode = Lyquidity.UtilityLibrary.Controls.enumScaleMode.smPixels;
		}

		private void rlMainHorizontal_HooverValue(object sender, Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventArgs e)
		{
			// The ruler reports the value under the cursor in its current unit. It is stored here
			// for the position read-out, once a photo is open.
			if (MainImageArgs != null)
				MainImageArgs.RulerHorizontalHooverValue = e.Value;
		}

		private void rlMainVertical_HooverValue(object sender, Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventArgs e)
		{
			if (MainImageArgs != null)
				MainImageArgs.RulerVerticalHooverValue = e.Value;
		}

		/// <summary>
		/// Stores the compare side's horizontal hover value for its position read-out. There is no
		/// null check here, unlike the main-side handlers.
		/// </summary>
		private void rlCompareHorizontal_HooverValue(object sender, Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventArgs e)
		{
			CompareImageArgs.RulerHorizontalHooverValue = e.Value;
		}

		private void rlCompareVertical_HooverValue(object sender, Lyquidity.UtilityLibrary.Controls.RulerControl.HooverValueEventArgs e)
		{
			CompareImageArgs.RulerVerticalHooverValue = e.Value;
		}
        #endregion

        #region "Mouse Events secondary pic control"
		/// <summary>
		/// The handler does nothing while there is no compare photo, while the pointer is over the
		/// overview control, or while the actual-size scale form is shown.
		/// </summary>
		private void picCompare_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (CompareImageArgs == null)
			{
				return;
			}

			if (picOverviewCompare.MouseIsAbove)
			{
				return;
			}

			if (frmActualSizeScale.IsVisible)
			{
				return;
			}

			// The *2 fields hold the current pointer position for the read-out. They are separate
			// from the pan anchor, which only moves while dragging.
			CompareImageArgs.LastPicMouseMoveX2 = e.X;
			CompareImageArgs.LastPicMouseMoveY2 = e.Y;

			if (SettingActualSizeScale || SettingMeasureDistance)
			{
				// Once the first measuring point is set, the second point follows the pointer.
				// Repainting draws the marker between the two points.
				if (!pActualSize1.IsEmpty)
				{
					//show marker for setting actual size scale
					pActualSize2 = new Point(e.X, e.Y);
					picCompare.Invalidate();
				}

				SetCurrentPositionInfo(CompareImageArgs);
			}
			else
			{
				// The compare side is made active only for this handler and is restored at the
				// end, so moving over it does not change which side the wheel scrolls.
				ImageArgs _tempImageArgs = ActiveImageArgs;
				ActiveImageArgs = CompareImageArgs;
				SetCurrentPositionInfo(ActiveImageArgs);

				if (ActiveImageArgs.ZoomMode == 2)
				{
					//Zooming rectangle
					ActiveImageArgs.ZoomModeRight = e.X;
					ActiveImageArgs.ZoomModeBottom = e.Y;
					ActiveImageArgs.PictureBox.Invalidate();
				}
				else if (ActiveImageArgs.CropMode == 2)
				{
					//Cropping rectangle
					ActiveImageArgs.CropModeRightBottom = new Point(e.X, e.Y);
					ActiveImageArgs.PictureBox.Invalidate();
				}
				else if (ActiveImageArgs.picMouseDown)
				{
					if (ActiveImageArgs.HScrollBar.Enabled || ActiveImageArgs.VScrollBar.Enabled)
					{
						//Here moving of photo happens
						int dX = ActiveImageArgs.LastPicMouseMoveX - e.X;
						int dY = ActiveImageArgs.LastPicMouseMoveY - e.Y;

						ActiveImageArgs.Left = ActiveImageArgs.Left + dX;
						ActiveImageArgs.Top = ActiveImageArgs.Top + dY;

						ActiveImageArgs.LastPicMouseMoveX = e.X;
						ActiveImageArgs.LastPicMouseMoveY = e.Y;

						ActiveImageArgs.PictureBox.Invalidate();
					}
				}

				ActiveImageArgs = _tempImageArgs;
			}
		}

		/// <summary>
		/// The status text keeps its leading photo details and replaces only the translated "
		/// Current Position : " part, so repeated moves do not keep adding to it.
		/// </summary>
		private void SetCurrentPositionInfo(ImageArgs imgargs)
		{
			string s = imgargs.TxtInfo.Text;
			int pos = s.IndexOf(" " + TranslateHelper.Translate("Current Position") + " : ");

			if (pos >= 0)
			{
				s = s.Substring(0, pos);
			}

			// With rulers shown, the position is the two ruler hover values with one decimal,
			// followed by the unit name. Millimetres and points get no unit label here. Text is
			// assigned only when it differs, which avoids resetting the control on every move.
			if (tiViewRuler.Checked)
			{
				s = s + " " + TranslateHelper.Translate("Current Position") + " : " + imgargs.RulerHorizontalHooverValue.ToString("0.0") + " - " + imgargs.RulerVerticalHooverValue.ToString("0.0") + " ";
				if (tiViewRulerCm.Checked)
				{
					s = s + TranslateHelper.Translate("Cm");
				}
				else if (tiViewRulerInches.Checked)
				{
					s = s + TranslateHelper.Translate("Inches");
				}
				else if (tiViewRulerPixels.Checked)
				{
					s = s + TranslateHelper.Translate("Pixels");
				}

				if (imgargs.RulerScaleWasSet)
				{
					s = s + " - " + TranslateHelper.Translate("Actual Scale");
				}

				if (imgargs.TxtInfo.Text != s)
				{
					imgargs.TxtInfo.Text = s;
				}
			}
			else
			{
				int xCoord = 0;
				int yCoord = 0;
				// Without rulers, the position is in image pixels: the pointer plus the scroll
				// offset, divided by the display scale and truncated. For example, pointer X 100,
				// Left 300 and Scale 2.0 give X:200.
				float Px = imgargs.LastPicMouseMoveX2 + imgargs.Left;
				float Py = imgargs.LastPicMouseMoveY2 + imgargs.Top;
				float fX = Px / imgargs.Scale;
				float fY = Py / imgargs.Scale;
				xCoord = (int)fX;
				yCoord = (int)fY;

				s = s + " " + TranslateHelper.Translate("Current Position") + " : ";

				s = s + "X:" + xCoord.ToString() + " Y:" + yCoord.ToString();

				if (imgargs.TxtInfo.Text != s)
				{
					imgargs.TxtInfo.Text = s;
				}
			}

			// While measuring with a first point set, the start and current points are appended,
			// and the return skips the zoom and crop parts.
			if (SettingActualSizeScale || SettingMeasureDistance)
			{
				if (pActualSize1 != Point.Empty)
				{
					imgargs.TxtInfo.Text = imgargs.TxtInfo.Text + " " + frmActualSizeScale.GetScaleModePosition(imgargs.IsMainImgArgs, pActualSize1.X, pActualSize1.Y) + "-" +
						frmActualSizeScale.GetScaleModePosition(imgargs.IsMainImgArgs, imgargs.LastPicMouseMoveX2, imgargs.LastPicMouseMoveY2);
					return;
				}
			}

			// During a zoom or crop drag, the rectangle's start corner and the current pointer are
			// appended in the same format.
			if (imgargs.ZoomMode == 2)
			{
				imgargs.TxtInfo.Text = imgargs.TxtInfo.Text + " " + frmActualSizeScale.GetScaleModePosition(imgargs.IsMainImgArgs, imgargs.ZoomModeLeft, imgargs.ZoomModeTop) + "-" +
					frmActualSizeScale.GetScaleModePosition(imgargs.IsMainImgArgs, imgargs.LastPicMouseMoveX2, imgargs.LastPicMouseMoveY2);
			}
			else if (imgargs.CropMode == 2)
			{
				imgargs.TxtInfo.Text = imgargs.TxtInfo.Text + " " + frmActualSizeScale.GetScaleModePosition(imgargs.IsMainImgArgs, imgargs.CropModeLeftTop.X, imgargs.CropModeLeftTop.Y) + "-" +
					frmActualSizeScale.GetScaleModePosition(imgargs.IsMainImgArgs, imgargs.LastPicMouseMoveX2, imgargs.LastPicMouseMoveY2);
			}
		}
        #endregion

        #region ContextMenuClick events
		/// <summary>
		/// Each item of the main and compare menus is copied into the matching context menu: true
		/// for the main side, false for the compare side. Both context menus share one Opening
		/// handler.
		/// </summary>
		private void CreateContextMenus()
		{
			this.picMain.ContextMenuStrip = this.cmMain;
			this.picCompare.ContextMenuStrip = this.cmCompare;

			this.cmMain.Opening += new CancelEventHandler(this.cmMain_Opening);
			this.cmCompare.Opening += new CancelEventHandler(this.cmMain_Opening);

			for (int i = 0; i < tiMain.DropDownItems.Count; i++)
			{
				AddContextToolStripItem(true, tiMain.DropDownItems[i], null);
			}
			for (int i = 0; i < tiCompare.DropDownItems.Count; i++)
			{
				AddContextToolStripItem(false, tiCompare.DropDownItems[i], null);
			}
		}
        #endregion

        #region ContextMenuOpening
		/// <summary>
		/// Holding Shift or Ctrl cancels the context menu, so a right-click with those keys does
		/// not open it.
		/// </summary>
		private void cmMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ((Control.ModifierKeys & Keys.Shift) != 0 || (Control.ModifierKeys & Keys.Control) != 0)
			{
				e.Cancel = true;
			}
		}
        #endregion
    }
}
