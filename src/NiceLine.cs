/*
 * Draws an optional caption at the left, centred vertically, then a two-pixel etched rule from
 * just past it to the right edge. Setting Caption repaints at once and ResizeRedraw repaints on
 * each resize, so the rule follows the width.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// A caption followed by a horizontal line across the rest of the control, heading a group of controls.
    /// </summary>
    public class NiceLine : UserControl
    {
        private string caption = "";

        public NiceLine()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public string Caption
        {
            get { return caption; }
            // Null becomes "", so OnPaint's empty check is the only caption test needed.
            set { caption = value ?? ""; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = 0;
            if (caption != "")
            {
                Size size = TextRenderer.MeasureText(e.Graphics, caption, this.Font);
                TextRenderer.DrawText(e.Graphics, caption, this.Font, new Point(0, (this.Height - size.Height) / 2), this.ForeColor);
                // The rule starts 2 pixels after the text; a caption as wide as the control leaves
                // no rule.
                x = size.Width + 2;
            }
            int y = this.Height / 2;
            if (x < this.Width)
            {
                e.Graphics.DrawLine(SystemPens.ControlDark, x, y, this.Width, y);
                e.Graphics.DrawLine(SystemPens.ControlLightLight, x, y + 1, this.Width, y + 1);
            }
        }
    }
}
