/*
 * Wires the menus, zoom controls, rulers, measuring tools and overlay mode of a two-pane image
 * comparison form. The main and compare panes each keep an ImageArgs with scale, size, scroll
 * offsets and previous-view values. Each zoom path sets ActiveImageArgs to the pane it changes,
 * rescales that pane's size and offsets by the ratio of new to old scale, rebuilds its scrollbars
 * and invalidates its picture box. The measuring tools take two mouse-up clicks, kept in
 * pActualSize1 and pActualSize2, where Point.Empty means "no point yet", and the
 * SettingMeasureDistance and SettingActualSizeScale flags choose which tool the second click
 * feeds.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using System.Security;
using System.Security.Permissions;
using Microsoft.Win32;
using Lyquidity.UtilityLibrary.Controls;
using System.Web;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace IxveZo.PhotoSideBySide
{
    public partial class frmImage : CustomForm
    {

        /// <summary>
        /// Mirrors one main-menu item, and its whole submenu tree, into a context menu. When cmBase
        /// is null the copy goes to the top level of cmMain (is_main true) or cmCompare (is_main
        /// false); otherwise it goes under cmBase. A separator gets a fresh separator and nothing
        /// more.
        /// </summary>
        private void AddContextToolStripItem(bool is_main, ToolStripItem ti, ToolStripMenuItem cmBase)
        {
            if (ti is ToolStripSeparator)
            {
                if (is_main)
                {
                    if (cmBase != null)
                        cmBase.DropDownItems.Add(new ToolStripSeparator());
                    else
                        this.cmMain.Items.Add(new ToolStripSeparator());
                }
                else
                {
                    if (cmBase != null)
                        cmBase.DropDownItems.Add(new ToolStripSeparator());
                    else
                        this.cmCompare.Items.Add(new ToolStripSeparator());
                }

                return;
            }

            // The copy takes the source's Text, Image and Enabled as they are at this moment, and
            // is made visible whatever the source's own visibility.
            var new_i = new CustomContextMenuItem();
            new_i.Text = ti.Text;
            new_i.Image = ti.Image;
            new_i.Visible = true;
            new_i.Enabled = ti.Enabled;

            if (is_main)
            {
                // The copy keeps a reference to its source item, and further down the source gets
                // a reference back to the copy, so each item can reach its counterpart.
                new_i.MainMenuToolStripMenuItem = (ToolStripMenuItem)ti;
                if (cmBase != null)
                {
                    cmBase.DropDownItems.Add(new_i);
                }
                else
                {
                    this.cmMain.Items.Add(new_i);
                }
            }
            else
            {
                new_i.MainMenuToolStripMenuItem = (ToolStripMenuItem)ti;
                if (cmBase != null)
                {
                    cmBase.DropDownItems.Add(new_i);
                }
                else
                {
                    this.cmCompare.Items.Add(new_i);
                }
            }

            // only for main menu items as ti, not for context menu items ti.
            if (!(ti is ToolStripMenuItem))
                return;
            ((CustomMainMenuItem)ti).ContextMenuToolStripMenuItem = new_i;

            // Each drop-down child is mirrored with new_i as its parent, so nested submenus keep
            // the same shape and depth in the context menu.
            for (int i = 0; i < ((ToolStripMenuItem)ti).DropDownItems.Count; i++)
            {
                AddContextToolStripItem(is_main, ((ToolStripMenuItem)ti).DropDownItems[i], new_i);
            }

        }

        public void RefreshOverlay()
        {
            this.picMain.Invalidate();
        }

        /// <summary>
        /// Enters overlay mode, in which the compare image is drawn over the main picture instead
        /// of in its own pane.
        /// </summary>
        private void btnOverlay_Click(object sender, EventArgs e)
        {
            frmOverlayProperties frm = new frmOverlayProperties();
            // Places the properties window so that its bottom-right corner meets the bottom-right
            // corner of the compare picture box, converted to screen coordinates.
            Point p = this.plCompare.PointToScreen(new Point(this.picCompare.Right - frm.Width, this.picCompare.Bottom - frm.Height));
            frm.Left = p.X;
            frm.Top = p.Y;
            frm.Show();
            frm.TopMost = true;

            // The overlay starts with no offset and with the compare pane's current scale and size
            // copied onto the main pane's overlay fields.
            MainImageArgs.OverlayCompareImageArgs = CompareImageArgs;
            MainImageArgs.OverlayOffsetX = 0;
            MainImageArgs.OverlayOffsetY = 0;
            MainImageArgs.OverlayScale = CompareImageArgs.Scale;
            MainImageArgs.OverlayWidth = CompareImageArgs.Width;
            MainImageArgs.OverlayHeight = CompareImageArgs.Height;

            // Hides the compare panel and lets the main panel take nearly the full form width.
            // This is the same width that frmImage_Resize uses when no compare image is loaded.
            this.plCompare.Visible = false;
            this.plMain.Width = this.Width - 20;

            RefreshOverlay();

        }

        /// <summary>
        /// Drops on the form itself go through the main panel's handlers, so dropping anywhere
        /// behaves the same as dropping on the main pane.
        /// </summary>
        private void frmImage_DragEnter(object sender, DragEventArgs e)
        {
            plMain_DragEnter(sender, e);
        }

        private void frmImage_DragDrop(object sender, DragEventArgs e)
        {
            plMain_DragDrop(sender, e);
        }

        /// <summary>
        /// Undoes overlay mode by splitting the client width in half between the two panels. For
        /// example, a client width of 1001 gives each panel a width of 500, with the compare
        /// panel's left edge at 500.
        /// </summary>
        public void OnOverlayClose()
        {
            this.plMain.Width = this.ClientRectangle.Width / 2;
            this.plCompare.Width = this.ClientRectangle.Width / 2;
            this.plCompare.Left = this.ClientRectangle.Width / 2;
            this.plCompare.Height = this.plMain.Height;
            this.plCompare.Visible = true;
            this.picCompare.Height = this.picMain.Height;
            // Clears every overlay field on the main pane, including opacity and X/Y, which
            // btnOverlay_Click does not set.
            MainImageArgs.OverlayCompareImageArgs = null;
            MainImageArgs.OverlayHeight = 0;
            MainImageArgs.OverlayOffsetX = 0;
            MainImageArgs.OverlayOffsetY = 0;
            MainImageArgs.OverlayOpacity = 0;
            MainImageArgs.OverlayScale = 0;
            MainImageArgs.OverlayWidth = 0;
            MainImageArgs.OverlayX = 0;
            MainImageArgs.OverlayY = 0;
            // The main pane is repainted without the overlay, and the compare scrollbars are
            // rebuilt because the compare panel has just been resized.
            this.picMain.Invalidate();
            CompareImageArgs.SetScrollbars();
        }

        private void plCompare_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the shared opened-images window on hover. It sits at the left edge of the screen,
        /// directly above plMainControls: its top is the screen Y of plMainControls minus its own
        /// height, and its width matches plMainControls.
        /// </summary>
        private void lblOpenedImages_MouseEnter(object sender, EventArgs e)
        {
            frmOpenedImages.Instance.Left = 0;
            frmOpenedImages.Instance.Top = this.PointToScreen(new Point(0, this.plMainControls.Top - frmOpenedImages.Instance.Height)).Y;
            frmOpenedImages.Instance.Width = this.plMainControls.Width;
            frmOpenedImages.Instance.Show();
            frmOpenedImages.Instance.BringToFront();
        }

        /// <summary>
        /// Turns the main trackbar value into a scale, where a value of 150 gives a scale of 1.5.
        /// It returns at once while ImageArgs.InScaleChange is set, so a scale change already in
        /// progress doesn't run this again.
        /// </summary>
        private void tbMain_Scroll(object sender, EventArgs e)
        {
            if (ImageArgs.InScaleChange)
                return;

            ActiveImageArgs = this.MainImageArgs;

            ActiveImageArgs.ZoomModeRight = this.picMain.Height / 2;
            ActiveImageArgs.ZoomModeBottom = this.picMain.Width / 2;

            // The old scale must be read before it is overwritten, because every later line
            // divides by it to get the new/old ratio. A zero old scale would divide by zero.
            float oldscale = ActiveImageArgs.Scale;
            float new_percentage = (sender as TrackBar).Value;
            float new_scale = new_percentage / 100.0f;
            ActiveImageArgs.Scale = new_scale;

            // The image size is scaled by the ratio. For example, fWidth 800 at scale 1.0 becomes
            // 1600 at scale 2.0.
            ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldscale;
            ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldscale;

            // w2 is the picture box width measured in image units at the new scale. Left is the
            // zoom anchor (Left + ZoomModeLeft) times the ratio, minus half of w2, and is clamped
            // at 0. For example, a 400 px box at scale 2 gives w2 200; with Left 100, ZoomModeLeft
            // 50 and ratio 2, the result is max(0, -100 + 300) = 200.
            int w2 = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
            ActiveImageArgs.Left = Math.Max(0, -w2 / 2 + (int)(((float)ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldscale));
            // Top has no half-window term. It is only rescaled around ZoomModeTop and clamped at
            // 0.
            ActiveImageArgs.Top = Math.Max(0, (int)(((float)ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldscale));
            // The scrollbars are rebuilt after Left and Top change, so that their positions match
            // the new offsets.
            ActiveImageArgs.SetScrollbars();

            this.picMain.Invalidate();
        }

        /// <summary>
        /// Does the same rescale as tbMain_Scroll, but for the compare pane. When chkBoth is
        /// checked it then applies the same new scale to the main pane.
        /// </summary>
        private void tbCompare_Scroll(object sender, EventArgs e)
        {
            if (ImageArgs.InScaleChange)
                return;

            ActiveImageArgs = this.CompareImageArgs;

            ActiveImageArgs.ZoomModeRight = this.picMain.Height / 2;
            ActiveImageArgs.ZoomModeBottom = this.picMain.Width / 2;

            // The old scale is read before Scale is overwritten, because the size and offset lines
            // below divide by it.
            float oldscale = ActiveImageArgs.Scale;

            float new_percentage = (sender as TrackBar).Value;
            float new_scale = new_percentage / 100.0f;
            ActiveImageArgs.Scale = new_scale;

            ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldscale;
            ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldscale;

            int w2 = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
            ActiveImageArgs.Left = Math.Max(0, -w2 / 2 + (int)(((float)ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldscale));
            ActiveImageArgs.Top = Math.Max(0, (int)(((float)ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldscale));
            ActiveImageArgs.SetScrollbars();

            this.picCompare.Invalidate();

            // The main pane keeps its own old scale, so its ratio can differ from the compare
            // pane's even though both end at new_scale.
            if (chkBoth.Checked)
            {
                //Zoom also main
                ActiveImageArgs = this.MainImageArgs;

                ActiveImageArgs.ZoomModeRight = this.picMain.Height / 2;
                ActiveImageArgs.ZoomModeBottom = this.picMain.Width / 2;

                oldscale = ActiveImageArgs.Scale;
                ActiveImageArgs.Scale = new_scale;

                ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldscale;
                ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldscale;

                w2 = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
                ActiveImageArgs.Left = Math.Max(0, -w2 / 2 + (int)(((float)ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldscale));
                ActiveImageArgs.Top = Math.Max(0, (int)(((float)ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldscale));
                ActiveImageArgs.SetScrollbars();

                this.picMain.Invalidate();
                // ActiveImageArgs is set back to the compare pane, so that later input still acts
                // on the pane whose trackbar moved.
                ActiveImageArgs = this.CompareImageArgs;
            }
        }

        private void dotsSoftwarePRODUCTCATALOGToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens a PDF that sits in the application's startup folder, using the shell's default
            // handler.
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.StartupPath + "\\belbenex-Software-PRODUCT-CATALOG.pdf");
        }

        private void helpGuideToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Module.HelpURL);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAbout frm = new frmAbout();
            frm.ShowDialog();
        }

        private void followUsOnTwitterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.twitter.com/belbenexSoftware");
        }

        private void visit4dotsSoftwareWebsiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("http://vendor-apps.example");
        }

        private void tiHelpFeedback_Click(object sender, EventArgs e)
        {
            // The short application title is URL-encoded so that spaces and symbols survive as a
            // query value.
            System.Diagnostics.Process.Start("https://vendor-apps.example/support/bugfeature.php?app=" + System.Web.HttpUtility.UrlEncode(Module.ShortApplicationTitle));
        }

        /// <summary>
        /// IncmbZoomChanged blocks re-entry while a zoom change is running. The finally block
        /// clears the flag on every exit, including the early returns and exceptions.
        /// </summary>
        public void cmbZoomCompare_SelectedIndexChanged(object sender, EventArgs e)
        {
            //avoid recursive
            if (IncmbZoomChanged)
                return;


            try
            {

                // Only acts when the combo box has focus, so a selection changed by code rather
                // than by the user zooms nothing.
                if (this.ActiveControl != sender)
                    return;

                IncmbZoomChanged = true;

                float fs = -1.0f;
                // Items are compared with their translated labels, so matching works in whichever
                // language the UI is shown. "Last Ratio" takes OldScale from whichever pane
                // ActiveImageArgs points at when this runs.
                if (this.cmbZoomCompare.SelectedItem.ToString() == TranslateHelper.Translate("Last Ratio"))
                    fs = ActiveImageArgs.OldScale;
                else if (this.cmbZoomCompare.SelectedItem.ToString() == TranslateHelper.Translate("Actual View"))
                {
                    fs = 1.0f;
                }
                else if (this.cmbZoomCompare.SelectedItem.ToString() == TranslateHelper.Translate("Fit in Window"))
                {
                    // "Fit in Window" fits the main pane first when chkBoth is checked, then the
                    // compare pane, setting ActiveImageArgs before each call. It returns without
                    // calling ZoomCompare.
                    if (this.chkBoth.Checked)
                    {
                        ActiveImageArgs = MainImageArgs;
                        btnFitScreenMain_Click(null, null);
                    }
                    ActiveImageArgs = CompareImageArgs;
                    this.tiCompareFitImage_Click(null, null);

                    return;
                }
                else
                {
                    // Any other item is read as a whole percentage, so "150%" gives 150 and then a
                    // scale of 1.5. int.Parse throws on text that isn't an integer, and the flag
                    // is still reset by the finally block.
                    float percent = int.Parse(this.cmbZoomCompare.SelectedItem.ToString().Replace("%", ""));

                    fs = percent / 100.0f;
                }

                ZoomCompare(fs);
            }
            finally
            {
                IncmbZoomChanged = false;
            }
        }

        /// <summary>
        /// Sets the compare pane to an absolute scale using the same ratio-based rescale as the
        /// trackbar. It also rescales the main pane when chkBoth is checked.
        /// </summary>
        private void ZoomCompare(float fs)
        {
            try
            {

                ActiveImageArgs = CompareImageArgs;

                ActiveImageArgs.ZoomModeRight = this.picMain.Height / 2;
                ActiveImageArgs.ZoomModeBottom = this.picMain.Width / 2;

                float oldscale = ActiveImageArgs.Scale;
                ActiveImageArgs.Scale = fs;

                ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldscale;
                ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldscale;

                int w2 = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
                ActiveImageArgs.Left = Math.Max(0, -w2 / 2 + (int)(((float)ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldscale));
                ActiveImageArgs.Top = Math.Max(0, (int)(((float)ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldscale));
                ActiveImageArgs.SetScrollbars();

                this.picCompare.Invalidate();

                if (this.chkBoth.Checked)
                {
                    ActiveImageArgs = this.MainImageArgs;

                    ActiveImageArgs.ZoomModeRight = this.picMain.Height / 2;
                    ActiveImageArgs.ZoomModeBottom = this.picMain.Width / 2;
                    oldscale = ActiveImageArgs.Scale;
                    ActiveImageArgs.Scale = fs;

                    ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldscale;
                    ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldscale;

                    w2 = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
                    ActiveImageArgs.Left = Math.Max(0, -w2 / 2 + (int)(((float)ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldscale));
                    ActiveImageArgs.Top = Math.Max(0, (int)(((float)ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldscale));
                    ActiveImageArgs.SetScrollbars();

                    this.picMain.Invalidate();
                    // The method ends with ActiveImageArgs on the compare pane, even after
                    // rescaling the main pane.
                    ActiveImageArgs = this.CompareImageArgs;
                }
            }
            catch
            {
                // If any step throws, it calls itself again with the compare pane's OldScale as
                // the target.
                this.ZoomCompare(CompareImageArgs.OldScale);
            }
        }

        /// <summary>
        /// Sets only the main pane to an absolute scale, and doesn't check chkBoth. On failure it
        /// retries with the main pane's OldScale.
        /// </summary>
        private void ZoomMain(float fs)
        {
            try
            {
                ActiveImageArgs = MainImageArgs;

                ActiveImageArgs.ZoomModeRight = this.picMain.Height / 2;
                ActiveImageArgs.ZoomModeBottom = this.picMain.Width / 2;

                float oldscale = ActiveImageArgs.Scale;
                ActiveImageArgs.Scale = fs;

                ActiveImageArgs.fWidth = ActiveImageArgs.fWidth * ActiveImageArgs.Scale / oldscale;
                ActiveImageArgs.fHeight = ActiveImageArgs.fHeight * ActiveImageArgs.Scale / oldscale;

                int w2 = (int)(ActiveImageArgs.PictureBox.Width / ActiveImageArgs.Scale);
                ActiveImageArgs.Left = Math.Max(0, -w2 / 2 + (int)(((float)ActiveImageArgs.Left + ActiveImageArgs.ZoomModeLeft) * ActiveImageArgs.Scale / oldscale));
                ActiveImageArgs.Top = Math.Max(0, (int)(((float)ActiveImageArgs.Top + ActiveImageArgs.ZoomModeTop) * ActiveImageArgs.Scale / oldscale));
                ActiveImageArgs.SetScrollbars();




                this.picMain.Invalidate();
            }
            catch
            {
                this.ZoomMain(MainImageArgs.OldScale);
            }
        }

        /// <summary>
        /// Works like cmbZoomCompare_SelectedIndexChanged but only for the main pane. "Fit in
        /// Window" fits the main pane alone.
        /// </summary>
        public void cmbZoomMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            //avoid recursive
            if (IncmbZoomChanged)
                return;

            try
            {
                if (this.ActiveControl != sender)
                    return;

                IncmbZoomChanged = true;
                float fs = -1.0f;
                if (this.cmbZoomMain.SelectedItem.ToString() == TranslateHelper.Translate("Last Ratio"))
                    fs = ActiveImageArgs.OldScale;
                else if (this.cmbZoomMain.SelectedItem.ToString() == TranslateHelper.Translate("Actual View"))
                {
                    fs = 1.0f;
                }
                else if (this.cmbZoomMain.SelectedItem.ToString() == TranslateHelper.Translate("Fit in Window"))
                {
                    this.btnFitScreenMain_Click(null, null);
                    return;
                }
                else
                {
                    // Unlike the compare handler, the percentage here comes from the combo box's
                    // Text rather than its SelectedItem.
                    float percent = int.Parse(this.cmbZoomMain.Text.Replace("%", ""));

                    fs = percent / 100.0f;
                }
                this.ZoomMain(fs);
            }
            finally
            {
                IncmbZoomChanged = false;
            }
        }

        /// <summary>
        /// Pressing Enter commits a typed zoom value. Handled stops the key from being processed
        /// further.
        /// </summary>
        private void cmbZoomMain_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                string s = this.cmbZoomMain.Text.Replace("%", "");
                float fs;
                try
                {
                    // StringToDecimal's result is truncated to a whole percent, so "125.7%"
                    // becomes 125 and then a scale of 1.25. Text that fails to parse falls back to
                    // the pane's OldScale.
                    float percent = (int)Module.StringToDecimal(s);

                    fs = percent / 100.0f;
                }
                catch
                {
                    fs = this.MainImageArgs.OldScale;

                }
                // This path bypasses the IncmbZoomChanged guard and the focus check that the
                // selection handler uses.
                this.ZoomMain(fs);
            }
        }

        private void cmbZoomCompare_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                string s = this.cmbZoomCompare.Text.Replace("%", "");
                float fs;
                try
                {
                    float percent = (int)Module.StringToDecimal(s);

                    fs = percent / 100.0f;
                }
                catch
                {
                    fs = this.CompareImageArgs.OldScale;

                }
                this.ZoomCompare(fs);
            }
        }



        /// <summary>
        /// Records the scrollbar value when the pointer arrives, before any drag starts. The null
        /// check covers a pane that has no image loaded.
        /// </summary>
        private void vsbMain_MouseEnter(object sender, EventArgs e)
        {
            if (this.MainImageArgs != null)
                this.MainImageArgs.OldVScrollValue = this.vsbMain.Value;
        }

        private void vsbCompare_MouseEnter(object sender, EventArgs e)
        {
            if (this.CompareImageArgs != null)
                this.CompareImageArgs.OldVScrollValue = this.vsbCompare.Value;
        }

        private void hsbMain_MouseEnter(object sender, EventArgs e)
        {
            if (this.MainImageArgs != null)
                this.MainImageArgs.OldHScrollValue = this.hsbMain.Value;
        }

        private void hsbCompare_MouseEnter(object sender, EventArgs e)
        {
            if (this.CompareImageArgs != null)
                this.CompareImageArgs.OldHScrollValue = this.hsbCompare.Value;
        }

        private void tiMainExploreFile_Click(object sender, EventArgs e)
        {
            // Asks Explorer to open the folder with the file selected. The path is quoted so that
            // spaces in it survive.
            string arg = String.Format("/e, /select, \"{0}\"", MainImageArgs.Filepath);

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "explorer";
            info.UseShellExecute = true;
            info.Arguments = arg;

            System.Diagnostics.Process.Start(info);
        }

        private void tiCompareExploreFile_Click(object sender, EventArgs e)
        {
            string arg = String.Format("/e, /select, \"{0}\"", CompareImageArgs.Filepath);

            ProcessStartInfo info = new ProcessStartInfo();
            info.FileName = "explorer";
            info.UseShellExecute = true;
            info.Arguments = arg;

            System.Diagnostics.Process.Start(info);
        }

        /// <summary>
        /// When no main image is loaded, draws a drag-and-drop prompt on the form. Once a main
        /// image exists, nothing beyond the base painting is drawn here.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);


            if (MainImageArgs == null)
            {
                Font fnt = new Font(FontFamily.GenericSansSerif, 18);

                // The text is measured first so it can be centred on picMain's width. Its top edge
                // sits at half of picMain's height.
                SizeF sz = e.Graphics.MeasureString(TranslateHelper.Translate("Drag and Drop your Photos Here"), fnt);

                e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                e.Graphics.DrawString(TranslateHelper.Translate("Drag and Drop your Photos Here"), fnt,
                    Brushes.Black, new PointF(picMain.Width / 2 - sz.Width / 2, picMain.Height / 2));
                // The font is created on each paint and disposed after drawing.
                fnt.Dispose();
                return;
            }

        }

        private void frmImage_Activated(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs a helper program from the startup folder with the -setproxy argument. It then pumps
        /// window messages until the program exits, so the form keeps redrawing while it waits.
        /// </summary>
        private void setProxyForDownloadingUpdatesAndLanguagesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process prc = new Process();
            prc.StartInfo.FileName = System.Windows.Forms.Application.StartupPath + "\\belbenexLanguageDownloader.exe";
            prc.StartInfo.Arguments = "-setproxy";
            prc.Start();
            Thread.Sleep(300);
            while (!prc.HasExited)
            {
                Application.DoEvents();
            }

            // Any nonzero exit code from the helper is reported to the user as a failure.
            if (prc.ExitCode != 0)
            {
                Module.ShowMessage("Error Could not set Update Proxy !");
            }

        }

        /// <summary>
        /// The five ruler-unit items act as a radio group: exactly one stays checked. All four
        /// rulers, horizontal and vertical on both panes, switch to the chosen unit together.
        /// </summary>
        private void tiViewRulerPoints_Click(object sender, EventArgs e)
        {
            this.tiViewRulerCm.Checked = false;
            this.tiViewRulerInches.Checked = false;
            this.tiViewRulerPixels.Checked = false;
            this.tiViewRulerMillimeters.Checked = false;
            this.tiViewRulerPoints.Checked = true;

            this.rlMainHorizontal.ScaleMode = enumScaleMode.smPoints;
            this.rlCompareHorizontal.ScaleMode = enumScaleMode.smPoints;
            this.rlMainVertical.ScaleMode = enumScaleMode.smPoints;
            this.rlCompareVertical.ScaleMode = enumScaleMode.smPoints;
        }

        private void tiViewRulerMillimeters_Click(object sender, EventArgs e)
        {
            this.tiViewRulerCm.Checked = false;
            this.tiViewRulerInches.Checked = false;
            this.tiViewRulerPixels.Checked = false;
            this.tiViewRulerMillimeters.Checked = true;
            this.tiViewRulerPoints.Checked = false;

            this.rlMainHorizontal.ScaleMode = enumScaleMode.smMillimetres;
            this.rlCompareHorizontal.ScaleMode = enumScaleMode.smMillimetres;
            this.rlMainVertical.ScaleMode = enumScaleMode.smMillimetres;
            this.rlCompareVertical.ScaleMode = enumScaleMode.smMillimetres;
        }

        /// <summary>
        /// Arms the two-click distance tool. The ruler handler is called only when the ruler item
        /// is unchecked.
        /// </summary>
        private void tiViewRulerMeasureDistance_Click(object sender, EventArgs e)
        {
            if (!this.tiViewRuler.Checked)
                this.tiViewRuler_Click(null, null);
            // Both points are reset to Point.Empty, because the mouse-up handlers read Empty as
            // "first click not taken yet".
            this.pActualSize1 = Point.Empty;
            this.pActualSize2 = Point.Empty;
            SettingMeasureDistance = true;
            this.picMain.Cursor = Cursors.Cross;
            this.picCompare.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// The hint appears only while the setting is true. Answering Yes in that dialog turns the
        /// setting off, so the hint won't appear again.
        /// </summary>
        private void tiViewRulerActualSizeScale_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.MsgActualSizeScale)
            {
                frmMessageCheckbox frm = new frmMessageCheckbox(TranslateHelper.Translate("Now click on the image and select two points for which you know their actual size distance."), "");
                if (frm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    Properties.Settings.Default.MsgActualSizeScale = false;
                }
            }
            if (!this.tiViewRuler.Checked)
                this.tiViewRuler_Click(null, null);
            this.pActualSize1 = Point.Empty;
            this.pActualSize2 = Point.Empty;
            // Arms the actual-size scale tool. The next two clicks on either pane go to
            // frmActualSizeScale.
            SettingActualSizeScale = true;
            this.picMain.Cursor = Cursors.Cross;
            this.picCompare.Cursor = Cursors.Cross;
        }

        /// <summary>
        /// Relayout is skipped while the form is minimized. With a compare image loaded, the two
        /// panels split the client width in half; otherwise the main panel fills the form width
        /// minus 20.
        /// </summary>
        private void frmImage_Resize(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (CompareImageArgs != null)
                {
                    this.plMain.Width = this.ClientRectangle.Width / 2;
                    this.plCompare.Width = this.ClientRectangle.Width / 2;
                    this.plCompare.Left = this.ClientRectangle.Width / 2;
                    this.plCompare.Height = this.plMain.Height;
                    this.picCompare.Height = this.picMain.Height;
                }
                else
                {
                    this.plMain.Width = this.Width - 20;
                }
            }
        }

        /// <summary>
        /// Ends a mouse press on the main pane, and nothing happens while the scale dialog is
        /// visible. The cursor is reset unless a measuring tool is armed, so the cross cursor stays
        /// for the second click.
        /// </summary>
        public void picMain_MouseUp(object sender, MouseEventArgs e)
        {

            if (frmActualSizeScale.IsVisible)
                return;

            MainImageArgs.picMouseDown = false;
            ActiveImageArgs.picMouseDown = false;
            if (!SettingMeasureDistance && !SettingActualSizeScale)
                MainImageArgs.PictureBox.Cursor = null;
            // ZoomMode 2 hands the release to HandleZoom, with the main pane made active first.
            if (MainImageArgs.ZoomMode == 2)
            {
                ActiveImageArgs = this.MainImageArgs;
                HandleZoom(sender, e);
            }

            // isMain tells the scale dialog and the measurement which image the points were taken
            // on.
            bool isMain = true;
            if (SettingActualSizeScale)
            {
                // The first click only stores its point in picture-box coordinates and returns. A
                // click exactly at (0,0) equals Point.Empty, so it is treated as not taken and the
                // next click becomes the first point.
                if (pActualSize1.IsEmpty)
                {
                    pActualSize1 = new Point(e.X, e.Y);
                    return;
                }

                pActualSize2 = new Point(e.X, e.Y);

                //NEW! do not go to zoomed view, bug report 13.5.15
                ZoomInZoomOut = false;
                SmartZoom = false;

                // The dialog is shown modeless but owned by this form. The message loop below
                // keeps the UI responsive, while the code after it runs only once the dialog is
                // hidden.
                frmActualSizeScale frm = new frmActualSizeScale(pActualSize1, pActualSize2, isMain);
                frm.Show(this);
                while (frm.Visible)
                {
                    Application.DoEvents();
                }


                SettingActualSizeScale = false;
                this.picMain.Cursor = null;
                this.picCompare.Cursor = null;

                //NEW! bug report 13.5.15
                ZoomInZoomOut = false;
                // The zoom flags are cleared both before and after the dialog, so the clicks used
                // for measuring don't start a zoom.
                SmartZoom = false;

                this.picMain.Invalidate();
            }
            else
            if (SettingMeasureDistance)
            {
                if (pActualSize1.IsEmpty)
                {
                    pActualSize1 = new Point(e.X, e.Y);
                    return;
                }

                pActualSize2 = new Point(e.X, e.Y);
                // The distance is measured between the two stored points on the pane named by
                // isMain. The tool then disarms and the cursors are restored on both panes.
                frmActualSizeScale.MeasureDistance(isMain, pActualSize1, pActualSize2);
                SettingMeasureDistance = false;
                this.picMain.Cursor = null;
                this.picCompare.Cursor = null;
            }
        }

        #region PICCOMPARE

        /// <summary>
        /// Mirrors picMain_MouseUp for the compare pane. isMain is false here, so the dialog and
        /// the measurement use compare-pane coordinates.
        /// </summary>
        public void picCompare_MouseUp(object sender, MouseEventArgs e)
        {
            if (frmActualSizeScale.IsVisible)
                return;

            CompareImageArgs.picMouseDown = false;
            ActiveImageArgs.picMouseDown = false;
            if (!SettingMeasureDistance && !SettingActualSizeScale)
                CompareImageArgs.PictureBox.Cursor = null;
            if (CompareImageArgs.ZoomMode == 2)
            {
                ActiveImageArgs = this.CompareImageArgs;
                HandleZoom(sender, e);
            }

            bool isMain = false;
            if (SettingActualSizeScale)
            {
                if (pActualSize1.IsEmpty)
                {
                    pActualSize1 = new Point(e.X, e.Y);
                    return;
                }
                pActualSize2 = new Point(e.X, e.Y);

                //NEW! do not go to zoomed view, bug report 13.5.15
                ZoomInZoomOut = false;
                SmartZoom = false;

                // Blocks this handler, while still pumping messages, until the scale dialog is
                // hidden.
                frmActualSizeScale frm = new frmActualSizeScale(pActualSize1, pActualSize2, isMain);
                frm.Show(this);
                while (frm.Visible)
                {
                    Application.DoEvents();
                }

                SettingActualSizeScale = false;
                this.picMain.Cursor = null;
                this.picCompare.Cursor = null;

                //NEW! bug report 13.5.15
                ZoomInZoomOut = false;
                SmartZoom = false;

                this.picCompare.Invalidate();
            }
            else
            if (SettingMeasureDistance)
            {
                if (pActualSize1.IsEmpty)
                {
                    pActualSize1 = new Point(e.X, e.Y);
                    return;
                }
                pActualSize2 = new Point(e.X, e.Y);
                frmActualSizeScale.MeasureDistance(isMain, pActualSize1, pActualSize2);
                SettingMeasureDistance = false;
                this.picMain.Cursor = null;
                this.picCompare.Cursor = null;
            }

        }

        #endregion

        /// <summary>
        /// Disables timer2 and then itself. If timer1 ticks first, the shutdown that timer2 would
        /// perform never happens.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            timer2.Enabled = false;
            timer1.Enabled = false;
        }

        private void timer2_Tick(object sender, EventArgs e)
        {
            // Ends the whole process immediately with exit code 0 if timer2 is still enabled when
            // it ticks.
            Environment.Exit(0);
        }



        /// <summary>
        /// A one-shot tick: it builds the preview items once and then disables its own timer.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            ImagesViewHelper.GeneratePreviewItems();
            this.timer3.Enabled = false;
        }

        private void buyApplicationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(Module.BuyURL);
        }

        private void enterLicenseKeyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            frmAdeia frm = new frmAdeia();
            frm.ShowDialog();
        }

        private void previousViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PreviousView(MainImageArgs);
        }

        /// <summary>
        /// Restores the pane's saved position, size and scale, then rebuilds its scrollbars.
        /// </summary>
        private void PreviousView(ImageArgs imgargs)
        {
            imgargs.Left = imgargs.PreviousLeft;
            imgargs.Top = imgargs.PreviousTop;
            imgargs.Width = imgargs.PreviousWidth;
            imgargs.Height = imgargs.PreviousHeight;
            imgargs.Scale = imgargs.PreviousScale;

            imgargs.SetScrollbars();
            // Replays the stored scrollbar values through the pane's own scroll handlers as
            // ThumbPosition events with a null sender. The pane is chosen by reference, so an
            // ImageArgs that is neither pane gets no scroll replay.
            if (imgargs == this.MainImageArgs)
            {
                hsbMain_Scroll(null, new ScrollEventArgs(ScrollEventType.ThumbPosition, imgargs.PreviousPreviousHScrollBarValue));
                vsbMain_Scroll(null, new ScrollEventArgs(ScrollEventType.ThumbPosition, imgargs.PreviousPreviousVScrollBarValue));
            }
            else if (imgargs == this.CompareImageArgs)
            {
                hsbCompare_Scroll(null, new ScrollEventArgs(ScrollEventType.ThumbPosition, imgargs.PreviousPreviousHScrollBarValue));
                vsbCompare_Scroll(null, new ScrollEventArgs(ScrollEventType.ThumbPosition, imgargs.PreviousPreviousVScrollBarValue));
            }

            imgargs.PictureBox.Invalidate();
        }

        private void tiComparePreviousView_Click(object sender, EventArgs e)
        {
            PreviousView(CompareImageArgs);
        }

        private void zoomInCtrlLeftMouseClckToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomInCenter(MainImageArgs);
        }

        private void zoomOutCtrlRightMouseClickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomOutCenter(MainImageArgs);
        }

        /// <summary>
        /// Parallel zoom-in steps the main pane and then the compare pane, each about its own
        /// centre.
        /// </summary>
        private void parallelZoomInShiftLeftMouseClickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomInCenter(MainImageArgs);
            ZoomInCenter(CompareImageArgs);
        }

        /// <summary>
        /// Parallel zoom-out reduces the main pane first, then the compare pane, each about its own
        /// centre.
        /// </summary>
        private void parallelZoomOutShiftRightMouseClickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomOutCenter(MainImageArgs);
            ZoomOutCenter(CompareImageArgs);
        }

        private void zoomInMain_Click(object sender, EventArgs e)
        {
            ZoomInCenter(MainImageArgs);
        }

        private void zoomInCompare_Click(object sender, EventArgs e)
        {
            ZoomInCenter(CompareImageArgs);
        }

        private void zoomOutCompare_Click(object sender, EventArgs e)
        {
            ZoomOutCenter(CompareImageArgs);
        }

        /// <summary>
        /// Same parallel zoom-in as the menu item, but the compare pane is zoomed before the main
        /// pane.
        /// </summary>
        private void parallelZoomInCompare_Click(object sender, EventArgs e)
        {
            ZoomInCenter(CompareImageArgs);
            ZoomInCenter(MainImageArgs);
        }
    }
}
