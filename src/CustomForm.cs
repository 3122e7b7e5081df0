/*
 * Base form that paints a diagonal white-to-gray gradient background, shows a wait cursor while
 * loading, and opens a help file on F1. On each activation it shortens labels, check boxes and
 * radio buttons that run into a control on their right. KeyPreview lets the form see F1 before the
 * focused child does. OnActivated raises Activated, whose handler invalidates the form, and then
 * calls ResizeControls. ResizeControls walks the top-level controls and, through
 * ResizeChildControls, every nested container. Each shortened control gets AutoEllipsis and a
 * tooltip with its full text.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Threading;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Summary description for CustomForm.
    /// </summary>
    public class CustomForm : System.Windows.Forms.Form
    {
        private CustomForm InstanceCustomForm;
        private System.Windows.Forms.ToolTip tooltip;

        public CustomForm()
        {
            InitializeComponent();
            // The whole form repaints after each size change, so the gradient, computed from the
            // current width and height, covers the new area.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.ResizeRedraw = true;
            this.ShowInTaskbar = false;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                Graphics g = e.Graphics;
                int wit = this.Width;
                int hei = this.Height;
                // The gradient runs from white at the top-left corner to RGB 190,190,190 at the
                // bottom-right. Any failure falls back to the default background painting.
                using (LinearGradientBrush myLinearGradientBrush = new LinearGradientBrush(new Point(0, 0), new Point(wit, hei), Color.White, Color.FromArgb(190, 190, 190)))
                {
                    myLinearGradientBrush.GammaCorrection = true;
                    g.FillRectangle(myLinearGradientBrush, 0, 0, wit, hei);
                }
            }
            catch { base.OnPaintBackground(e); }
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomForm));
            this.SuspendLayout();
            // 
            // CustomForm
            // 
            resources.ApplyResources(this, "$this");

            this.KeyPreview = true;
            this.Name = "CustomForm";
            this.Load += new EventHandler(this.CustomForm_Load);
            this.Activated += new EventHandler(this.CustomForm_Activated);
            this.KeyPress += new KeyPressEventHandler(this.CustomForm_KeyPress);
            this.KeyDown += new KeyEventHandler(this.CustomForm_KeyDown);
            this.ResumeLayout(false);
        }
        #endregion

        private void CustomForm_Load(object sender, EventArgs e)
        {
            // A missing or bad icon resource is ignored, and the form keeps its default icon.
            try { this.Icon = IxveZo.PhotoSideBySide.Properties.Resources.photo_side_by_side_48; }
            catch { }
        }

        protected override void OnLoad(EventArgs e)
        {
            // The wait cursor covers base.OnLoad, which raises Load and runs its handlers,
            // including the icon assignment.
            Application.UseWaitCursor = true;
            base.OnLoad(e);
            Application.UseWaitCursor = false;
        }
        private void CustomForm_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void CustomForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                try
                {
                    // The help file is looked up in the startup folder. A failure to start it,
                    // such as a missing file, is ignored.
                    Process.Start(Application.StartupPath + "\\Derm Expert - Help Manual - GR.chm");
                }
                catch { }
            }
        }

        private void CustomForm_Activated(object sender, EventArgs e)
        {
            this.Invalidate();
        }
        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // This runs on every activation, so controls added or retitled while the form was
            // inactive are adjusted the next time it is activated.
            ResizeControls();
        }
        public void ResizeControls()
        {
            // The tooltip is created once and reused for every control this form shortens.
            if (tooltip == null)
                tooltip = new ToolTip();

            // The invariant culture's name is empty, so under it no adjustment is made.
            if (System.Threading.Thread.CurrentThread.CurrentUICulture.ToString() != "")
            {
                for (int i = 0; i < this.Controls.Count; i++)
                {
                    // Accessible name and description are copied from each control's Name and Text
                    // before any layout change.
                    this.Controls[i].AccessibleName = this.Controls[i].Name;
                    this.Controls[i].AccessibleDescription = this.Controls[i].Text;
                }

                foreach (Control co in this.Controls)
                {
                    ResizeChildControls(co);
                    // Each text control is compared with every sibling, and there is no break.
                    // Several siblings can therefore match, and the last match sets the width, as
                    // long as the already shortened right edge still reaches that sibling.
                    if (co is CheckBox || co is Label || co is RadioButton)
                    {
                        // Position and height are captured before AutoSize is turned off and
                        // written back afterwards, so only the width changes.
                        int coleft = co.Left;
                        int cotop = co.Top;
                        int cocheight = co.Height;
                        for (int j = 0; j < this.Controls.Count; j++)
                        {
                            if (co != this.Controls[j])
                            {
                                // A sibling counts when its left edge lies right of the control's
                                // left edge but not past its right edge. It must also either start
                                // within the control's height and end at or below its bottom, or
                                // lie fully inside its vertical span.
                                if (this.Controls[j].Left > co.Left && co.Right >= this.Controls[j].Left)
                                {
                                    if (this.Controls[j].Top >= co.Top && this.Controls[j].Bottom >= co.Bottom && this.Controls[j].Top <= co.Bottom || co.Top <= this.Controls[j].Top && co.Bottom >= this.Controls[j].Bottom && this.Controls[j].Top <= co.Bottom)
                                    {

                                        if (co is CheckBox)
                                        {
                                            CheckBox tmpcb = co as CheckBox;
                                            tmpcb.AutoSize = false;
                                            tmpcb.Left = coleft;
                                            tmpcb.Top = cotop;
                                            // The width is the gap to the sibling minus 5. A label
                                            // at Left 10 with a text box at Left 100 becomes 100 -
                                            // 10 - 5 = 85 wide.
                                            tmpcb.Width = this.Controls[j].Left - co.Left - 5;
                                            tmpcb.Height = cocheight;
                                            tmpcb.AutoEllipsis = true;
                                        }
                                        else if (co is Label)
                                        {
                                            Label tmpl = co as Label;
                                            tmpl.AutoSize = false;
                                            tmpl.Left = coleft;
                                            tmpl.Top = cotop;
                                            tmpl.Width = this.Controls[j].Left - co.Left - 5;
                                            tmpl.Height = cocheight;
                                            tmpl.AutoEllipsis = true;
                                        }
                                        else if (co is RadioButton)
                                        {
                                            RadioButton tmprb = co as RadioButton;
                                            tmprb.AutoSize = false;
                                            tmprb.Left = coleft;
                                            tmprb.Top = cotop;
                                            tmprb.Width = this.Controls[j].Left - co.Left - 5;
                                            tmprb.Height = cocheight;
                                            tmprb.AutoEllipsis = true;
                                        }
                                        tooltip.SetToolTip(co, co.Text);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Recursive form of the same pass for the children of co. Children are handled
        /// depth-first, before the caller examines co itself.
        /// </summary>
        private void ResizeChildControls(Control co)
        {
            for (int i = 0; i < co.Controls.Count; i++)
            {
                co.Controls[i].AccessibleName = co.Controls[i].Name;
                co.Controls[i].AccessibleDescription = co.Controls[i].Text;
            }
            foreach (Control c in co.Controls)
            {
                ResizeChildControls(c);
                if (c is CheckBox || c is Label || c is RadioButton)
                {
                    int cleft = c.Left;
                    int ctop = c.Top;
                    int tmpcheight = c.Height;
                    for (int j = 0; j < co.Controls.Count; j++)
                    {
                        if (c != co.Controls[j])
                        {
                            if (co.Controls[j].Left > c.Left && c.Right >= co.Controls[j].Left)
                            {
                                // Here the vertical test is containment either way: the sibling
                                // lies within the control's height, or the control lies within the
                                // sibling's. The break stops at the first match.
                                if (co.Controls[j].Top >= c.Top && co.Controls[j].Bottom <= c.Bottom || c.Top >= co.Controls[j].Top && c.Bottom <= co.Controls[j].Bottom)
                                {

                                    if (c is CheckBox)
                                    {
                                        CheckBox tmpcb = c as CheckBox;
                                        tmpcb.AutoSize = false;
                                        tmpcb.Left = cleft;
                                        tmpcb.Top = ctop;
                                        tmpcb.Width = co.Controls[j].Left - c.Left - 5;
                                        tmpcb.Height = tmpcheight;
                                        tmpcb.AutoEllipsis = true;
                                    }
                                    else if (c is Label)
                                    {
                                        Label tmpl = c as Label;
                                        tmpl.AutoSize = false;
                                        tmpl.Left = cleft;
                                        tmpl.Top = ctop;
                                        tmpl.Height = tmpcheight;
                                        tmpl.Width = co.Controls[j].Left - c.Left - 5;
                                        tmpl.AutoEllipsis = true;
                                    }
                                    else if (c is RadioButton)
                                    {
                                        RadioButton tmprb = c as RadioButton;
                                        tmprb.AutoSize = false;
                                        tmprb.Left = cleft;
                                        tmprb.Top = ctop;
                                        tmprb.Width = co.Controls[j].Left - c.Left - 5;
                                        tmprb.Height = tmpcheight;
                                        tmprb.AutoEllipsis = true;
                                    }
                                    tooltip.SetToolTip(c, c.Text);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
