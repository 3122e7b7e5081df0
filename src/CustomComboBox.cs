using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Summary description for CustomComboBox.
    /// </summary>
    public class CustomComboBox : System.Windows.Forms.ComboBox
    {
        private System.ComponentModel.IContainer components;

        public CustomComboBox()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            // Owner drawing is what makes OnDrawItem run at all.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Items starting with the translated prefix are drawn in regular type, indented 30 px. All
        /// other items are drawn bold at the left edge.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when the box is empty or has no current item; only the background is
            // drawn then.
            if (e.Index < 0) return;
            if (this.Items[e.Index].ToString().StartsWith(TranslateHelper.Translate("Βλάβη : ")))
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Regular))
                    e.Graphics.DrawString(this.Items[e.Index].ToString(), font, Brushes.Black, e.Bounds.Left + 30, e.Bounds.Top);
            }
            else
            {
                using (Font font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold))
                    e.Graphics.DrawString(this.Items[e.Index].ToString(), font, Brushes.Black, e.Bounds.Left, e.Bounds.Top);
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
