/*
 * Sets up the side-by-side photo window when it loads and handles zooming, cropping, scrolling,
 * printing and language changes for its main and compare images. Each image's state lives in its
 * own ImageArgs object (MainImageArgs and CompareImageArgs), and ActiveImageArgs points at the one
 * that a click or button acts on. HandleZoom, the zoom buttons and fit-to-window change Scale,
 * Left, Top and the scrollbars through that object, then invalidate its picture box so the Paint
 * handlers redraw it through DrawImage. The scroll handlers move one image and, with Shift held or
 * parallel scrolling checked, move the other by the same delta. Window bounds go to application
 * settings in SaveSizeLocation and come back in AdjustSizeLocation during load; a language change
 * saves them and restarts the process.
 */
namespace IxveZo.PhotoSideBySide
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Printing;
    using System.Runtime.InteropServices;
    using System.Web;
    using System.Windows.Forms;

    public partial class frmImage : CustomForm
    {
        /// <summary>
        /// Runs once from frmImage_Load before Instance is set: window icon and title, menus, the
        /// restored window bounds, the zoom combo lists, slider ranges from settings and the recent
        /// image list.
        /// </summary>
        private void SetupOnLoad()
        {
            this.Icon = IxveZo.PhotoSideBySide.Properties.Resources.photo_side_by_side_48;
            this.Text = Module.ApplicationTitle;
            this.SetTitle();
            this.AddLanguageMenuItems();

            // Download suggestion entries are added under the download menu item by the helper,
            // not built here.
            DownloadSuggestionsHelper dsh = new DownloadSuggestionsHelper();
            dsh.SetupDownloadMenuItems(this.downloadToolStripMenuItem);

            this.AdjustSizeLocation();

            // Percent levels from largest to smallest; both combos get the same list in the same
            // order, so an index means the same level in either combo.
            int[] Zooms = {1600, 1200, 800, 600, 500, 400, 300,
                              200,  100,  75,  67,  50,  33,  25,
                              10, 5, 1};
            for (int i = 0; i < Zooms.Length; i++)
            {
                this.cmbZoomMain.Items.Add(Zooms[i].ToString() + "%");
                this.cmbZoomCompare.Items.Add(Zooms[i].ToString() + "%");
            }

            // Named modes are added after the percent levels and pass through TranslateHelper, so
            // code that selects them, such as btnFitScreenMain_Click, must use the same translated
            // text to match.
            this.cmbZoomMain.Items.Add(TranslateHelper.Translate("Actual View"));
            this.cmbZoomMain.Items.Add(TranslateHelper.Translate("Fit in Window"));
            this.cmbZoomMain.Items.Add(TranslateHelper.Translate("Last Ratio"));
            this.cmbZoomCompare.Items.Add(TranslateHelper.Translate("Actual View"));
            this.cmbZoomCompare.Items.Add(TranslateHelper.Translate("Fit in Window"));
            this.cmbZoomCompare.Items.Add(TranslateHelper.Translate("Last Ratio"));

            // Both zoom sliders share one range taken from settings, so they move between the same
            // bounds.
            this.tbMain.Minimum = Properties.Settings.Default.ZoomSliderMin;
            this.tbMain.Maximum = Properties.Settings.Default.ZoomSliderMax;
            this.tbCompare.Minimum = Properties.Settings.Default.ZoomSliderMin;
            this.tbCompare.Maximum = Properties.Settings.Default.ZoomSliderMax;
            this.checkForNewVersionEachWeekToolStripMenuItem.Checked = Properties.Settings.Default.CheckWeek;
            frmOpenedImages.GetRecentImages();

            this.enterLicenseKeyToolStripMenuItem.Visible = frmPurchase.RenMove;
            this.buyToolStripMenuItem.Visible = frmAbout.LDT == string.Empty;
        }

        /// <summary>
        /// Writes the current window state and bounds to settings and saves at once; ChangeLanguage
        /// calls this before restarting so the new process reopens at the same place.
        /// </summary>
        private void SaveSizeLocation()
        {
            Properties.Settings.Default.Maximized = this.WindowState == FormWindowState.Maximized;
            Properties.Settings.Default.Left = this.Left;
            Properties.Settings.Default.Top = this.Top;
            Properties.Settings.Default.Width = this.Width;
            Properties.Settings.Default.Height = this.Height;
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Restores the window from settings. Maximized wins and returns early, so the saved bounds
        /// are only applied when it is false. Width -1 means no saved bounds and centres the form;
        /// Height 0 and Left or Top -1 keep the current value for that one field.
        /// </summary>
        private void AdjustSizeLocation()
        {
            //maximized
            if (Properties.Settings.Default.Maximized)
            {
                // The return skips the size and position clamping below, as a maximized window
                // fills its screen anyway.
                this.WindowState = FormWindowState.Maximized;
                return;
            }

            //size and location
            if (Properties.Settings.Default.Width == -1)
            {
                this.CenterToScreen();
            }
            else
            {
                this.Width = Properties.Settings.Default.Width;
                // Each saved field is applied only when it differs from its own "not set" marker,
                // so a partly filled setting still restores the fields it has.
                if (Properties.Settings.Default.Height != 0)
                {
                    this.Height = Properties.Settings.Default.Height;
                }
                if (Properties.Settings.Default.Left != -1)
                {
                    this.Left = Properties.Settings.Default.Left;
                }
                if (Properties.Settings.Default.Top != -1)
                {
                    this.Top = Properties.Settings.Default.Top;
                }
                    

                // Final clamps keep the window at least 300 by 300 and its top-left corner at or
                // above zero. For example, a saved Width 200 and Left -50 become Width 300 and
                // Left 0.
                if (this.Width < 300)
                {
                    this.Width = 300;
                }
                if (this.Height < 300)
                {
                    this.Height = 300;
                }
                if (this.Left < 0)
                {
                    this.Left = 0;
                }
                if (this.Top < 0)
                {
                    this.Top = 0;
                }
            }
        }

        /// <summary>
        /// Builds one checkable menu item per language; LangCodes, LangDesc and LangImg are read by
        /// the same index, so the three lists must stay the same length and order.
        /// </summary>
        private void AddLanguageMenuItems()
        {
            //go through all langauge codes and add to menu
            for (int i = 0; i < frmLanguage.LangCodes.Count; i++)
            {
                ToolStripMenuItem tmpTi = new ToolStripMenuItem();
                tmpTi.Text = frmLanguage.LangDesc[i];
                // The language code rides in Tag so tiLang_Click can read it back from the clicked
                // item.
                tmpTi.Tag = frmLanguage.LangCodes[i];
                tmpTi.Image = frmLanguage.LangImg[i];
                //check current active language
                if (Properties.Settings.Default.Language == frmLanguage.LangCodes[i])
                {
                    tmpTi.Checked = true;
                }
                tmpTi.Click += new EventHandler(tiLang_Click);

                // Indices 0 to 24 (the first 25 languages) go to the first submenu and the rest to
                // the second, keeping each drop-down shorter.
                if (i < 25)
                    this.languages1ToolStripMenuItem.DropDownItems.Add(tmpTi);
                else
                    this.languages2ToolStripMenuItem.DropDownItems.Add(tmpTi);
            }
        }

        /// <summary>
        /// Handles a click on any language item from either submenu. The code kept in Tag goes to
        /// ChangeLanguage, then the checkmarks in both submenus are reset so only the clicked item
        /// stays checked.
        /// </summary>
        private void tiLang_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem changedToLanguage = (ToolStripMenuItem)sender;
            // Tag was set to the language code in AddLanguageMenuItems.
            string selectedLanguageCode = changedToLanguage.Tag.ToString();
            //call ChangeLanguage to make the translation and change language menuitems also
            this.ChangeLanguage(selectedLanguageCode);

            //update language menus: go through all languages and tick the one that was pressed
            for (int i = 0; i < this.languages1ToolStripMenuItem.DropDownItems.Count; i++)
            {
                // Every drop-down entry is cast to ToolStripMenuItem, so both submenus must hold
                // only menu items, as AddLanguageMenuItems adds.
                ToolStripMenuItem tmpToolStripMenuItem = (ToolStripMenuItem)this.languages1ToolStripMenuItem.DropDownItems[i];
                if (tmpToolStripMenuItem == changedToLanguage)
                {
                    tmpToolStripMenuItem.Checked = true;
                }
                else
                {
                    tmpToolStripMenuItem.Checked = false;
                }
            }
            for (int i = 0; i < this.languages2ToolStripMenuItem.DropDownItems.Count; i++)
            {
                ToolStripMenuItem tmpToolStripMenuItem = (ToolStripMenuItem)this.languages2ToolStripMenuItem.DropDownItems[i];
                if (tmpToolStripMenuItem == changedToLanguage)
                {
                    tmpToolStripMenuItem.Checked = true;
                }
                else
                {
                    tmpToolStripMenuItem.Checked = false;
                }
            }
        }

        /// <summary>
        /// Stores the code in settings and asks frmLanguage.SetLanguage to apply it. When that
        /// returns true the window bounds and settings are saved, a message is shown, a new copy of
        /// the same executable is started and this one exits. When it returns false nothing is
        /// saved here.
        /// </summary>
        private void ChangeLanguage(string language_code)
        {
            Properties.Settings.Default.Language = language_code;
            if (frmLanguage.SetLanguage())
            {
                this.SaveSizeLocation();
                Module.ShowMessage("The application will now exit and will be run again !");
                Properties.Settings.Default.Save();
                // The new process is started before Application.Exit so the restart still happens
                // after this one begins shutting down.
                Process.Start(Application.ExecutablePath);
                Application.Exit();
            }
        }

        /// <summary>
        /// Load order matters: SetupOnLoad fills menus, combos and window bounds, then Instance is
        /// published, then SetupDBandSettings runs, and only after that are images shown, print
        /// handlers attached and full screen applied.
        /// </summary>
        private void frmImage_Load(object sender, System.EventArgs e)
        {
            if (Properties.Settings.Default.CheckWeek)
            {
                UpdateHelper.InitializeCheckVersionWeek();
            }

            this.SetupOnLoad();
            // Static Instance lets other forms reach this window; it is set after SetupOnLoad, so
            // code running inside SetupOnLoad cannot rely on it.
            Instance = this;
            this.SetupDBandSettings();

            // Mouse tracking is switched on for the four rulers around the two picture boxes.
            this.rlCompareHorizontal.MouseTrackingOn = true;
            this.rlCompareVertical.MouseTrackingOn = true;
            this.rlMainHorizontal.MouseTrackingOn = true;
            this.rlMainVertical.MouseTrackingOn = true;
            this.picMain.Focus();

            // Double buffering with all painting done in WM_PAINT and by the control itself
            // reduces flicker when the picture boxes are invalidated often during zoom and scroll.
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            // With no preselected files the compare panel is hidden and the main panel widened to
            // nearly the full form width, and both sets of image menu items stay disabled until an
            // image is loaded.
            if (SELECTED_FIRST_IMAGE_FILEPATH == "" && SELECTED_SECOND_IMAGE_FILEPATH == "")
            {
                this.plCompare.Visible = false;
                this.plMain.Width = this.Width - 20;
                this.SetEnabledCompareMenuitems(false);
                this.SetEnabledMainMenuitems(false);
            }
            else
            {
                this.ShowSelectedImages();
            }

            // Three print documents: main only, compare only, and both, where docBoth prints the
            // two images on consecutive pages.
            this.docMain.PrintPage += new PrintPageEventHandler(this.docMain_PrintPage);
            this.docCompare.PrintPage += new PrintPageEventHandler(this.docCompare_PrintPage);
            this.docBoth.PrintPage += new PrintPageEventHandler(this.docBoth_PrintPage);
            // The full-screen handler is called with null sender and args, so it must not depend
            // on them.
            if (OpenFullScreen)
            {
                this.btnFullScreen_Click(null, null);
            }

            if (SettingsHelper.ShowMessageOnZoomInZoomOut)
            {
                frmMessageCheckbox fmsgb = new frmMessageCheckbox(TranslateHelper.Translate("Hold down the Control Key and then make a Left Mouse Click on the Photo to Zoom In or make a Right Mouse Click to Zoom Out.\n\nTo do a Parallel Zoom i.e. Zoom both Photos at exactly the same Point at the same Time , hold down the Shift Key and do a Left or Right Mouse Click."), "");
                // Answering Yes in the checkbox message turns the hint off for later launches; any
                // other result shows it again next time.
                if (fmsgb.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    SettingsHelper.ShowMessageOnZoomInZoomOut = false;
                }
            }
            //Context menus for picMain
            this.CreateContextMenus();
            this.picMain.ContextMenuStrip = this.cmMain;

            if (Module.args != null)
            {
                // Index 0 is skipped.
                for (int i = 1; i < Module.args.Length; i++)
                {
                    // Only arguments that Module.IsImage accepts are added to the recent list; the
                    // rest are ignored without a message.
                    if (Module.IsImage(Module.args[i]))
                    {
                        frmOpenedImages.AddImageToRecent(Module.args[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Called by the print engine once per page. The first call prints the main image and asks
        /// for another page; the second prints the compare image and ends. PrintImagePageForBoth
        /// must be true before printing starts, otherwise only the compare page is printed.
        /// </summary>
        private void docBoth_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Comment boxes are committed through their Leave handlers first, so the printed pages
            // carry the text typed last.
            if (PrintImagePageForBoth)
            {
                if (this.MainImageArgs != null)
                {
                    this.txtMainComments_Leave(null, null);
                }
                if (this.CompareImageArgs != null)
                {
                    this.txtCompareComments_Leave(null, null);
                }
                // The flag is cleared on the first page, so the follow-up call for the second page
                // goes to the else branch.
                PrintImagePageForBoth = false;
                this.PrintImagePage(MainImageArgs, e);
                // HasMorePages true makes the print engine raise PrintPage again for the compare
                // page.
                e.HasMorePages = true;
            }
            else
            {
                this.PrintImagePage(CompareImageArgs, e);
                e.HasMorePages = false;
                return;
            }
        }

        /// <summary>
        /// Drawing is skipped while the form is minimized, as nothing is visible then.
        /// </summary>
        private void picMain_Paint(object sender, PaintEventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                this.DrawImage(e.Graphics, this.MainImageArgs);
            }
        }

        /// <summary>
        /// Handles a click on the active image. The ZoomMode and CropMode values form small state
        /// machines: ZoomMode 1 then 2 selects a region to zoom into, and CropMode 2 then 3 marks
        /// and confirms a crop. With ZoomInZoomOut or SmartZoom on, each click also steps the
        /// scale, and SmartZoom replays the same click on the other image.
        /// </summary>
        private void HandleZoom(object sender, MouseEventArgs e)
        {
            try
            {
                // InHandleZoom stays true for the whole call, including early returns, because the
                // finally block resets it.
                InHandleZoom = true;
                if (this.ActiveImageArgs == null)
                {
                    return;
                }
                // First click of region zoom: stores the top-left corner in picture-box
                // coordinates and waits for the second click.
                if (this.ActiveImageArgs.ZoomMode == 1)
                {
                    this.ActiveImageArgs.ZoomModeLeft = e.X;
                    this.ActiveImageArgs.ZoomModeTop = e.Y;
                    this.ActiveImageArgs.ZoomMode = 2;
                }
                else if (this.ActiveImageArgs.ZoomMode == 2)
                {
                    // Second click: mode returns to 0, so the next click starts over.
                    this.ActiveImageArgs.ZoomMode = 0;
                    this.ActiveImageArgs.ZoomModeRight = e.X;
                    this.ActiveImageArgs.ZoomModeBottom = e.Y;
                    // If the second click lies left of or above the first, the edges are swapped so
                    // that regionWidth below is positive and the top is the upper edge.
                    if (e.X < this.ActiveImageArgs.ZoomModeLeft)
                    {
                        int tmpLeft = this.ActiveImageArgs.ZoomModeLeft;

                        this.ActiveImageArgs.ZoomModeLeft = e.X;
                        this.ActiveImageArgs.ZoomModeRight = tmpLeft;
                    }
                    if (e.Y < this.ActiveImageArgs.ZoomModeTop)
                    {
                        int tmpTop = this.ActiveImageArgs.ZoomModeTop;

                        this.ActiveImageArgs.ZoomModeTop = e.Y;
                        this.ActiveImageArgs.ZoomModeBottom = tmpTop;
                    }
                    // If both clicks share an X, regionWidth is 0 and the float division makes Scale
                    // infinite.
                    int regionWidth = this.ActiveImageArgs.ZoomModeRight - this.ActiveImageArgs.ZoomModeLeft;
                    // The new scale makes the selected width fill the picture box width. For
                    // example, box width 800, region 200 and old scale 1 give scale 4.
                    float oldScale = this.ActiveImageArgs.Scale;

                    // Only the region width decides the zoom; the region height is used just for
                    // the new top position.
                    this.ActiveImageArgs.Scale = oldScale * ((float)ActiveImageArgs.PictureBox.Width / regionWidth);

                    this.ActiveImageArgs.fWidth = this.ActiveImageArgs.Width * this.ActiveImageArgs.Scale / oldScale;
                    this.ActiveImageArgs.fHeight = this.ActiveImageArgs.Height * this.ActiveImageArgs.Scale / oldScale;

                    // hh1 is the box height divided by the new scale; half of it is taken off the
                    // new Top below to move the view upward.
                    int hh1 = (int)(ActiveImageArgs.PictureBox.Height / ActiveImageArgs.Scale);

                    // The corner is turned into scrolled content coordinates by adding the current
                    // offset and multiplying by the scale ratio. For example, Left 100,
                    // ZoomModeLeft 50 and a ratio of 4 give Left 600. Negative results become 0.
                    this.ActiveImageArgs.Top = Math.Max(0, -hh1 / 2 + (int)((ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldScale));
                    this.ActiveImageArgs.Left = Math.Max(0, (int)((ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldScale));

                    this.ActiveImageArgs.SetScrollbars();
                    this.ActiveImageArgs.PictureBox.Invalidate();
                    this.ActiveImageArgs.PictureBox.Cursor = null;
                }
                else if (this.ActiveImageArgs.CropMode == 2)
                {
                    //get top, left, right & bottom values
                    this.ActiveImageArgs.CropMode = 3;
                    // Crop step: this click stores the bottom-right corner; the top-left one is
                    // read from CropModeLeftTop.
                    this.ActiveImageArgs.CropModeRightBottom = new System.Drawing.Point(e.X, e.Y);
                }
                else if (this.ActiveImageArgs.CropMode == 3)
                {
                    // Confirmation click: the crop runs only when this click lands inside the
                    // rectangle marked by the two corners; a click outside leaves CropMode at 3
                    // and waits for another click.
                    Region rr = new Region(new System.Drawing.Rectangle(
                            this.ActiveImageArgs.CropModeLeftTop.X,
                            this.ActiveImageArgs.CropModeLeftTop.Y,
                            this.ActiveImageArgs.CropModeRightBottom.X - this.ActiveImageArgs.CropModeLeftTop.X,
                            this.ActiveImageArgs.CropModeRightBottom.Y - this.ActiveImageArgs.CropModeLeftTop.Y));
                    System.Drawing.Point p = new System.Drawing.Point(e.X, e.Y);

                    if (rr.IsVisible(p))
                    {
                        // Screen corners are turned into bitmap pixels by adding the scroll offset
                        // and dividing by Scale. For example, Left 100, corner X 50 and Scale 2
                        // give pixel 75. An area dragged past the photo ends at its edge.
                        int left = (int)((this.ActiveImageArgs.Left + ActiveImageArgs.CropModeLeftTop.X) / ActiveImageArgs.Scale);
                        int top = (int)((this.ActiveImageArgs.Top + ActiveImageArgs.CropModeLeftTop.Y) / ActiveImageArgs.Scale);
                        int right = Math.Min(this.ActiveImageArgs.bmp.Width, (int)((this.ActiveImageArgs.Left + ActiveImageArgs.CropModeRightBottom.X) / ActiveImageArgs.Scale));
                        int bottom = Math.Min(this.ActiveImageArgs.bmp.Height, (int)((this.ActiveImageArgs.Top + ActiveImageArgs.CropModeRightBottom.Y) / ActiveImageArgs.Scale));

                        Bitmap bmp = (Bitmap)this.ActiveImageArgs.bmp;
                        //create the undo layer of this.ActiveImageArgs image
                        this.ActiveImageArgs.SetUndo();

                        System.Drawing.Image ni = bmp.Clone(new System.Drawing.Rectangle(left, top, right - left, bottom - top), this.ActiveImageArgs.bmp.PixelFormat);
                        // CropMode returns to 0 once the crop is done, so later clicks no longer
                        // crop.
                        this.ActiveImageArgs.CropMode = 0;

                        // The cropped clone becomes the working bitmap and the picture box image;
                        // the view then resets to the top-left corner.
                        this.ActiveImageArgs.bmp = ni;
                        this.ActiveImageArgs.PictureBox.Image = ni;
                        this.ActiveImageArgs.Left = 0;
                        this.ActiveImageArgs.Top = 0;
                        this.ActiveImageArgs.SetScrollbars();
                        // Fit-to-window acts on ActiveImageArgs, which still points at the cropped
                        // image here.
                        this.btnFitScreenMain_Click(null, null);
                    }
                    // The temporary region is disposed whether or not the crop ran.
                    rr.Dispose();
                }
                // Click zoom: a left click adds ScaleStep and a right click subtracts it. As in
                // ZoomOutCenter, a step that would bring the scale to zero or below is ignored.
                if (ZoomInZoomOut || SmartZoom)
                {
                    // This block is outside the else-if chain above, so with click zoom on it also
                    // runs after a region-zoom or crop click in the same call.
                    float oldScale = this.ActiveImageArgs.Scale;

                    if (e.Button == MouseButtons.Left)
                    {
                        this.ActiveImageArgs.Scale = this.ActiveImageArgs.Scale + ScaleStep;
                    }
                    else if (e.Button == MouseButtons.Right && this.ActiveImageArgs.Scale - ScaleStep > 0)
                    {
                        this.ActiveImageArgs.Scale = this.ActiveImageArgs.Scale - ScaleStep;
                    }
                    else
                    {
                        // Any other button, or a right click that would bring the scale to zero or
                        // below, ends the call here; the SmartZoom replay below is then skipped as
                        // well.
                        return;
                    }

                    // The click point plus the scrollbar offsets gives its position in the scaled
                    // image, which is multiplied by the scale ratio. For example, click X 200,
                    // scroll 100 and scale 1 to 1.5 give 450.
                    int scaledClickX = (int)((e.X + this.ActiveImageArgs.HScrollBar.Value) * this.ActiveImageArgs.Scale / oldScale);
                    int scaledClickY = (int)((e.Y + this.ActiveImageArgs.VScrollBar.Value) * this.ActiveImageArgs.Scale / oldScale);
                    
                    // Subtracting half the box size puts the clicked point in the centre. With 450
                    // and a box width 600, Left becomes 150; a negative result becomes 0.
                    this.ActiveImageArgs.Left = Math.Max(0, scaledClickX - this.ActiveImageArgs.PictureBox.Width / 2);
                    this.ActiveImageArgs.Top = Math.Max(0, scaledClickY - this.ActiveImageArgs.PictureBox.Height / 2);

                    // Only the main image carries an overlay, and it is rescaled only while the
                    // overlay properties window is open.
                    if (this.ActiveImageArgs == this.MainImageArgs && frmOverlayProperties.Instance != null)
                    {
                        // Overlay scale, offsets and position are all multiplied by the same ratio
                        // as the image, so the overlay keeps its place relative to the photo.
                        this.ActiveImageArgs.OverlayScale = this.ActiveImageArgs.OverlayScale * (ActiveImageArgs.Scale / oldScale);
                        int scaledOffsetX = (int)(ActiveImageArgs.OverlayOffsetX * ActiveImageArgs.Scale / oldScale);
                        int scaledOffsetY = (int)(ActiveImageArgs.OverlayOffsetY * ActiveImageArgs.Scale / oldScale);
                        int scaledX = (int)(ActiveImageArgs.OverlayX * ActiveImageArgs.Scale / oldScale);
                        int scaledY = (int)(ActiveImageArgs.OverlayY * ActiveImageArgs.Scale / oldScale);
                        ActiveImageArgs.OverlayOffsetX = scaledOffsetX;
                        ActiveImageArgs.OverlayOffsetY = scaledOffsetY;
                        ActiveImageArgs.OverlayX = scaledX;
                        ActiveImageArgs.OverlayY = scaledY;
                        // Overlay size comes from the compare bitmap times OverlayScale, so this
                        // branch relies on a compare image being loaded.
                        ActiveImageArgs.OverlayWidth = (int)(CompareImageArgs.bmp.Width * ActiveImageArgs.OverlayScale);
                        ActiveImageArgs.OverlayHeight = (int)(CompareImageArgs.bmp.Height * ActiveImageArgs.OverlayScale);
                    }

                    // The scaled size is taken from the bitmap times the new scale, so
                    // SetScrollbars works with the size after the step.
                    this.ActiveImageArgs.fWidth = this.ActiveImageArgs.bmp.Width * this.ActiveImageArgs.Scale;
                    this.ActiveImageArgs.fHeight = this.ActiveImageArgs.bmp.Height * this.ActiveImageArgs.Scale;
                    this.ActiveImageArgs.SetScrollbars();
                    this.ActiveImageArgs.PictureBox.Invalidate();
                }

                // sender is null on the replayed call, so the replay happens only for the user's
                // own click and never recurses further.
                if (this.SmartZoom && sender != null)
                {
                    if (this.CompareImageArgs != null)
                    {
                        // ActiveImageArgs is pointed at the other image for the replay and set
                        // back afterwards, so the caller still sees the image that was clicked.
                        if (this.picMain == (PictureBox)sender)
                        {
                            this.ActiveImageArgs = this.CompareImageArgs;
                            int x = -1;
                            int y = -1;
                            // Click coordinates are capped at the other image's Width and Height
                            // before the replay.
                            if (e.X > this.CompareImageArgs.Width)
                            {
                                x = this.CompareImageArgs.Width;
                            }
                            else
                            {
                                x = e.X;
                            }
                            if (e.Y > this.CompareImageArgs.Height)
                            {
                                y = this.CompareImageArgs.Height;
                            }
                            else
                            {
                                y = e.Y;
                            }
                            MouseEventArgs mm = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
                            // The nested call runs the whole method for the other image, including
                            // its own ZoomMode and CropMode handling, and its finally clears
                            // InHandleZoom before this outer call ends.
                            this.HandleZoom(null, mm);
                            this.ActiveImageArgs = this.MainImageArgs;
                            this.picCompare.Invalidate();
                        }
                        else if (this.picCompare == (PictureBox)sender)
                        {
                            this.ActiveImageArgs = this.MainImageArgs;

                            int x = -1;
                            int y = -1;
                            if (e.X > this.MainImageArgs.Width)
                            {
                                x = this.MainImageArgs.Width;
                            }
                            else
                            {
                                x = e.X;
                            }
                            if (e.Y > this.MainImageArgs.Height)
                            {
                                y = this.MainImageArgs.Height;
                            }
                            else
                            {
                                y = e.Y;
                            }
                            MouseEventArgs mm = new MouseEventArgs(e.Button, e.Clicks, x, y, e.Delta);
                            this.HandleZoom(null, mm);
                            this.ActiveImageArgs = this.CompareImageArgs;
                            this.picMain.Invalidate();
                        }
                    }
                }
            }
            finally
            {
                InHandleZoom = false;
            }
        }

        /// <summary>
        /// Clicks on the main picture are ignored while the actual-size scale form is visible or
        /// while a distance or actual-size scale is being set, so those tools get the clicks
        /// instead.
        /// </summary>
        private void picMain_MouseClick(object sender, MouseEventArgs e)
        {
            if (frmActualSizeScale.IsVisible)
            {
                return;
            }
            if (this.SettingMeasureDistance || this.SettingActualSizeScale)
            {
                return;
            }
            // The main image becomes the active one before HandleZoom, which works only through
            // ActiveImageArgs.
            this.ActiveImageArgs = this.MainImageArgs;
            this.HandleZoom(sender, e);
        }

        /// <summary>
        /// Both rotate buttons only raise the MouseUp flag when the mouse is released.
        /// </summary>
        private void btnRotMainRight_MouseUp(object sender, MouseEventArgs e)
        {
            this.MouseUp = true;
        }

        private void btnRotMainLeft_MouseUp(object sender, MouseEventArgs e)
        {
            this.MouseUp = true;
        }

        /// <summary>
        /// Scrolls the main image vertically and, with Shift held or parallel scrolling checked,
        /// moves the compare image by the same amount.
        /// </summary>
        private void vsbMain_Scroll(object sender, ScrollEventArgs e)
        {
            // Focus moves to the scrollbar even when no image is loaded, before the null check.
            this.vsbMain.Focus();
            if (this.MainImageArgs == null)
            {
                return;
            }
            this.MainImageArgs.Top = e.NewValue;
            this.MainImageArgs.PictureBox.Invalidate();

            if (this.CompareImageArgs != null)
            {
                if (this.CompareImageArgs.VScrollBar.Enabled)
                {
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift || this.parallelScrollMain.Checked)
                    {
                        // The delta is the change since the last scroll event. For example, old
                        // value 40 and new value 70 give 30, so the compare Top moves from 100 to
                        // 130, kept inside vsbCompare's range.
                        int v = e.NewValue - this.MainImageArgs.OldVScrollValue;
                        this.CompareImageArgs.Top = Math.Max(vsbCompare.Minimum, Math.Min(this.CompareImageArgs.Top + v, vsbCompare.Maximum));
                        this.CompareImageArgs.PictureBox.Invalidate();
                        vsbCompare.Value = this.CompareImageArgs.Top;
                    
                    }
                }
            }
            try
            {
                // The old value is updated only after the delta is used, so the next event
                // measures its change from this position.
                this.MainImageArgs.OldVScrollValue = e.NewValue;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Horizontal counterpart of vsbMain_Scroll; the main Left and the compare Left are both
        /// kept at or above 0.
        /// </summary>
        private void hsbMain_Scroll(object sender, ScrollEventArgs e)
        {
            if (this.MainImageArgs == null)
            {
                return;
            }

            this.hsbMain.Focus();
            this.MainImageArgs.Left = Math.Max(0, e.NewValue);
            this.MainImageArgs.PictureBox.Invalidate();
            if (this.CompareImageArgs != null)
            {
                if (this.CompareImageArgs.HScrollBar.Enabled)
                {
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift || this.parallelScrollMain.Checked)
                    {
                        // Same delta rule as vertical scrolling: the new value minus
                        // OldHScrollValue is added to the compare image's Left, capped by
                        // hsbCompare.Maximum.
                        int delta = e.NewValue - this.MainImageArgs.OldHScrollValue;
                        this.CompareImageArgs.Left = Math.Max(0, Math.Min(this.CompareImageArgs.Left + delta, hsbCompare.Maximum));
                        this.CompareImageArgs.PictureBox.Invalidate();
                        this.hsbCompare.Value = this.CompareImageArgs.Left;
                    }
                }
            }
            try
            {
                this.MainImageArgs.OldHScrollValue = e.NewValue;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only turns on click-zoom mode; the zooming itself happens in HandleZoom on later clicks
        /// on a picture.
        /// </summary>
        private void btnZoomInMain_Click(object sender, System.EventArgs e)
        {
            ZoomInZoomOut = true;
        }

        /// <summary>
        /// Zooms the active image out by one ScaleStep at once and refuses any step that would
        /// bring the scale to zero or below.
        /// </summary>
        private void btnZoomOutMain_Click(object sender, System.EventArgs e)
        {
            float scale = this.ActiveImageArgs.Scale - ScaleStep;
            if (scale > 0)
            {
                this.ActiveImageArgs.Scale = scale;
            }
            else
            {
                return;
            }
            this.ActiveImageArgs.Width = (int)(this.ActiveImageArgs.bmp.Width * this.ActiveImageArgs.Scale);
            this.ActiveImageArgs.Height = (int)(this.ActiveImageArgs.bmp.Height * this.ActiveImageArgs.Scale);

            // The offsets shrink by ScaleStep times themselves. For example, with a step of 0.25,
            // Left 200 becomes 150.
            this.ActiveImageArgs.Left = Math.Max(0, (int)(this.ActiveImageArgs.Left - ScaleStep * this.ActiveImageArgs.Left));
            this.ActiveImageArgs.Top = Math.Max(0 ,(int)(this.ActiveImageArgs.Top - ScaleStep * this.ActiveImageArgs.Top));

            this.ActiveImageArgs.SetScrollbars();
            this.ActiveImageArgs.PictureBox.Invalidate();
        }

        
        /// <summary>
        /// Steps the scale up by ScaleStep and recomputes the scaled size from the bitmap size,
        /// then scales the offsets.
        /// </summary>
        private void ZoomInCenter(ImageArgs imgargs)
        {
            float scale = imgargs.Scale + ScaleStep;
            if (scale > 0)
            {
                imgargs.Scale = scale;
            }
            else
            {
                return;
            }
            imgargs.Width = (int)(imgargs.bmp.Width * imgargs.Scale);
            imgargs.Height = (int)(imgargs.bmp.Height * imgargs.Scale);

            // Offsets grow in proportion, so with a step of 0.25 Left 200 becomes 250, and a
            // negative result becomes 0.
            imgargs.Left = Math.Max(0 ,(int)(imgargs.Left + ScaleStep * imgargs.Left));
            imgargs.Top = Math.Max(0 ,(int)(imgargs.Top + ScaleStep * imgargs.Top));

            imgargs.SetScrollbars();
            imgargs.PictureBox.Invalidate();
        }

        /// <summary>
        /// Mirror of ZoomInCenter: the scale goes down by ScaleStep only while the result stays
        /// above zero.
        /// </summary>
        private void ZoomOutCenter(ImageArgs imgargs)
        {
            float scale = imgargs.Scale - ScaleStep;
            if (scale > 0)
            {
                imgargs.Scale = scale;
            }
            else
            {
                return;
            }
            imgargs.Width = (int)(imgargs.bmp.Width * imgargs.Scale);
            imgargs.Height = (int)(imgargs.bmp.Height * imgargs.Scale);

            imgargs.Left = Math.Max(0 ,(int)(imgargs.Left - ScaleStep * imgargs.Left));
            imgargs.Top = Math.Max(0 ,(int)(imgargs.Top - ScaleStep * imgargs.Top));

            imgargs.SetScrollbars();
            imgargs.PictureBox.Invalidate();
        }

        /// <summary>
        /// Shows or hides the control panel under the pictures and resizes both image panels,
        /// picture boxes and scrollbars to fill the height that is freed or taken.
        /// </summary>
        private void btnMainShowHide_Click(object sender, System.EventArgs e)
        {
            if (this.plMainControls.Visible == true)
            {
                this.plMainControls.Visible = false;

                // With the controls hidden each panel takes the full display height, and the
                // horizontal scrollbar sits at its bottom edge.
                this.plMain.Height = this.DisplayRectangle.Height;
                this.picMain.Height = this.DisplayRectangle.Height - this.hsbMain.Height;
                this.hsbMain.Top = this.DisplayRectangle.Height - this.hsbMain.Height;
                this.vsbMain.Height = this.picMain.Height;

                this.plCompare.Height = this.DisplayRectangle.Height;
                // The compare layout uses hsbMain.Height too, so the two horizontal scrollbars are
                // expected to be the same height.
                this.picCompare.Height = this.DisplayRectangle.Height - this.hsbMain.Height;
                this.hsbCompare.Top = this.DisplayRectangle.Height - this.hsbMain.Height;
                this.vsbCompare.Height = this.picCompare.Height;
            }
            else
            {
                this.plMainControls.Visible = true;
                
                this.plMain.Height = this.DisplayRectangle.Height - this.plMainControls.Height;                
                this.picMain.Height = this.DisplayRectangle.Height - this.plMainControls.Height - this.hsbMain.Height;
                this.hsbMain.Top = this.DisplayRectangle.Height - this.hsbMain.Height - this.plMainControls.Height;
                this.vsbMain.Height = this.picMain.Height;

                this.plCompare.Height = this.DisplayRectangle.Height - this.plMainControls.Height;
                this.picCompare.Height = this.DisplayRectangle.Height - this.plMainControls.Height - this.hsbMain.Height;
                this.hsbCompare.Top = this.DisplayRectangle.Height - this.hsbMain.Height - this.plMainControls.Height;
                this.vsbCompare.Height = this.picCompare.Height;

            }
        }

        /// <summary>
        /// Fits the whole active image into its picture box. The smaller of the width and height
        /// ratios is used, so neither side overflows. For example, a box 800 by 600 and a bitmap
        /// 1600 by 900 give 0.5 and 0.667, so the scale is 0.5 and the image is shown at 800 by
        /// 450.
        /// </summary>
        private void btnFitScreenMain_Click(object sender, System.EventArgs e)
        {
            float widthRatio = (float)this.ActiveImageArgs.PictureBox.Width / this.ActiveImageArgs.bmp.Width;
            float heightRatio = (float)this.ActiveImageArgs.PictureBox.Height / this.ActiveImageArgs.bmp.Height;
            float scale = 0;
            if (widthRatio < heightRatio)
            {
                scale = widthRatio;
            }
            else
            {
                scale = heightRatio;
            }
            this.ActiveImageArgs.Left = 0;
            this.ActiveImageArgs.Top = 0;
            this.ActiveImageArgs.Scale = scale;

            this.ActiveImageArgs.Width = (int)(this.ActiveImageArgs.bmp.Width * this.ActiveImageArgs.Scale);
            this.ActiveImageArgs.Height = (int)(this.ActiveImageArgs.bmp.Height * this.ActiveImageArgs.Scale);

            this.ActiveImageArgs.Left = 0;
            this.ActiveImageArgs.Top = 0;

            this.ActiveImageArgs.SetScrollbars();
            this.ActiveImageArgs.PictureBox.Invalidate();

            // The combo selection matches the item added in SetupOnLoad only because both use the
            // same translated text.
            this.ActiveImageArgs.CmbZoom.SelectedItem = TranslateHelper.Translate("Fit in Window");
        }

        /// <summary>
        /// Opens the info dialog for the main image; on OK the edited comments are copied to the
        /// image state and text box, and the Leave handler commits them.
        /// </summary>
        private void btnInfoMain_Click(object sender, System.EventArgs e)
        {
            frmImageInfo fii = new frmImageInfo(this.MainImageArgs.Filepath, this.MainImageArgs.Comments, this.MainImageArgs.MoleImage, MainImageArgs);
            if (fii.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.MainImageArgs.Comments = fii.Comments;
                this.txtMainComments.Text = fii.Comments;
                this.txtMainComments_Leave(null, null);
            }
        }

        /// <summary>
        /// Only invalidates the main picture; the redraw happens in picMain_Paint.
        /// </summary>
        private void sldTransparency_Scroll(object sender, System.EventArgs e)
        {
            this.picMain.Invalidate();
        }

        /// <summary>
        /// Toggles the compare panel: it opens the compare image when the panel is hidden and hides
        /// it otherwise.
        /// </summary>
        private void btnCompare_Click(object sender, System.EventArgs e)
        {
            if (this.plCompare.Visible == false)
            {
                this.tiCompareOpen_Click(null, null);
            }
            else
            {
                this.tiCompareHide_Click(null, null);
            }
        }

        /// <summary>
        /// With no compare image, a drag-and-drop hint is drawn instead; the font is created and
        /// disposed on each paint.
        /// </summary>
        private void picCompare_Paint(object sender, PaintEventArgs e)
        {
            if (this.CompareImageArgs == null)
            {
                string message = TranslateHelper.Translate("Drag and Drop the Photos Here");
                Font fnt = new Font(FontFamily.GenericSansSerif, 18);
                SizeF s = e.Graphics.MeasureString(message, fnt);
                // The text is centred horizontally from its measured width; its top edge sits at
                // the vertical middle of the box.
                e.Graphics.DrawString(message, fnt, Brushes.Black, new PointF(this.picCompare.Width / 2 - s.Width / 2, this.picCompare.Height / 2));
                fnt.Dispose();
            }
            else
            {
                this.DrawImage(e.Graphics, this.CompareImageArgs);
            }
        }

        /// <summary>
        /// Horizontal scroll for the compare image, mirrored onto the main image under the same
        /// Shift or parallelScrollMain rule as the main scrollbars.
        /// </summary>
        private void hsbCompare_Scroll(object sender, ScrollEventArgs e)
        {
            this.hsbCompare.Focus();

            this.CompareImageArgs.Left = Math.Max(0 ,e.NewValue);
            this.CompareImageArgs.PictureBox.Invalidate();

            if (this.MainImageArgs != null)
            {
                if (this.MainImageArgs.HScrollBar.Enabled)
                {
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift || this.parallelScrollMain.Checked)
                    {
                        int delta = e.NewValue - this.CompareImageArgs.OldHScrollValue;
                        // The main Left is shifted by the delta, kept at or above
                        // hsbCompare.Minimum and at or below hsbMain.Maximum.
                        this.MainImageArgs.Left = Math.Max(hsbCompare.Minimum, Math.Min(this.MainImageArgs.Left + delta, hsbMain.Maximum));
                        this.MainImageArgs.PictureBox.Invalidate();
                        this.hsbMain.Value = this.MainImageArgs.Left;
                    }
                }
            }
            try
            {
                this.CompareImageArgs.OldHScrollValue = e.NewValue;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Vertical scroll for the compare image; the main image follows by the same delta when
        /// parallel scrolling applies.
        /// </summary>
        private void vsbCompare_Scroll(object sender, ScrollEventArgs e)
        {
            this.vsbCompare.Focus();
            this.CompareImageArgs.Top = e.NewValue;
            this.CompareImageArgs.PictureBox.Invalidate();

            if (this.MainImageArgs != null)
            {
                if (this.MainImageArgs.VScrollBar.Enabled)
                {
                    if ((ModifierKeys & Keys.Shift) == Keys.Shift || this.parallelScrollMain.Checked)
                    {
                        // Delta from the last compare value, applied to the main Top and kept
                        // inside vsbMain's range before vsbMain.Value is synced.
                        int delta = e.NewValue - this.CompareImageArgs.OldVScrollValue;
                        this.MainImageArgs.Top = Math.Max(vsbMain.Minimum, Math.Min(this.MainImageArgs.Top + delta, vsbMain.Maximum));
                        this.MainImageArgs.PictureBox.Invalidate();
                        this.vsbMain.Value = this.MainImageArgs.Top;
                    }
                }
            }
            try
            {
                this.CompareImageArgs.OldVScrollValue = e.NewValue;
            }
            catch
            {
            }
        }


        /// <summary>
        /// Runs when the mouse enters either picture box; sender must be a PictureBox. It hides the
        /// opened-images window, sets the cursor for the current mode and moves focus to that
        /// picture's vertical scrollbar.
        /// </summary>
        public void picMain_MouseEnter(object sender, System.EventArgs e)
        {
            // Hiding the window runs before any check, so it happens on every entry.
            frmOpenedImages.Instance.Hide();
            PictureBox picbox = (PictureBox)sender;

            try
            {
                // The bounds check returns early when the cursor is not found inside the box; any
                // exception here is swallowed and the method carries on.
                using (Region r = new Region(picbox.Bounds))
                {
                    if (r == null)
                    {
                        return;
                    }
                    if (r.IsVisible(picbox.PointToClient(Cursor.Position)) == false)
                    {
                        return;
                    }
                }
            }
            catch
            {
            }

            // The cursor is left alone while measuring or setting a scale. Otherwise it shows the
            // magnifier in click-zoom modes, or returns to the default when that image is not in
            // region-zoom mode.
            if (SettingActualSizeScale == false && SettingMeasureDistance == false)
            {
                if (this.ZoomInZoomOut || this.SmartZoom)
                {
                    picbox.Cursor = this.MagnifyCursor;
                }
                else if ((picbox == this.picMain && this.MainImageArgs != null && this.MainImageArgs.ZoomMode == 0) || picbox == this.picCompare && this.CompareImageArgs != null && this.CompareImageArgs.ZoomMode == 0)
                {
                    picbox.Cursor = null;
                }
            }
            // Focus goes to the vertical scrollbar unless the horizontal one of the same picture
            // already has it.
            if (picbox == this.picMain)
            {
                if (this.hsbMain.Focused == false)
                {
                    this.vsbMain.Focus();
                }
                else
                {
                    return;
                }
            }
            else if (picbox == this.picCompare)
            {
                if (this.hsbCompare.Focused == false)
                {
                    this.vsbCompare.Focus();
                }
                else
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Starts cropping on the active image: click zoom and region zoom are turned off so their
        /// handling in HandleZoom does not run, and CropMode 1 is set as the starting state before
        /// the corner clicks that HandleZoom handles in modes 2 and 3.
        /// </summary>
        private void btnCrop_Click(object sender, System.EventArgs e)
        {
            this.ZoomInZoomOut = false;
            this.SmartZoom = false;
            this.ActiveImageArgs.ZoomMode = 0;
            this.ActiveImageArgs.CropMode = 1;
        }
    }
}
