/*
 * Text box that shows its Caption, passed through TranslateHelper.Translate, in gray while it is
 * empty. It switches ControlStyles.UserPaint on when the text is empty, and off when text is
 * entered or the box gains focus. oldFont keeps the last assigned font so it can be reapplied
 * whenever system painting resumes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace IxveZo.PhotoSideBySide
{
    public class CustomTextBoxLabel : TextBox
    {
        private Font oldFont;
        private System.ComponentModel.IContainer components;

        [Browsable(true)]
        public string Caption
        {
            get
            {
                return _Caption;
            }
            set
            {
                _Caption = value;
            }
        }

        private string _Caption = "";

        public CustomTextBoxLabel()
            : base()
        {
            InitializeComponent();

            oldFont = new System.Drawing.Font(Font.FontFamily, Font.Size, Font.Style, Font.Unit);
            SetStyle(ControlStyles.UserPaint, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The gray caption is drawn only while the text is empty, at the top-left corner in
            // the current font.
            if (this.Text == "")
                e.Graphics.DrawString(TranslateHelper.Translate(this.Caption), this.Font, Brushes.Gray, 0, 0);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            // Tracks every font change, so OnTextChanged and OnEnter restore the latest font
            // rather than only the one copied in the constructor.
            oldFont = Font;
            base.OnFontChanged(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (this.Text == "")
            {
                SetStyle(ControlStyles.UserPaint, true);
            }
            else
            {
                SetStyle(ControlStyles.UserPaint, false);
                Font = oldFont;
            }
            base.OnTextChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            // Entering always switches to system painting, so the caption is not drawn on entry
            // even when the box is empty.
            SetStyle(ControlStyles.UserPaint, false);
            Font = oldFont;
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            // Leaving an empty box turns the caption back on.
            if (this.Text == "")
                SetStyle(ControlStyles.UserPaint, true);
            base.OnLeave(e);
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
