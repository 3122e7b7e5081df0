using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Summary description for CustomButton.
    /// </summary>
    public class CustomButton : System.Windows.Forms.Button
    {
        private System.ComponentModel.IContainer components;

        public CustomButton()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Shows the wait cursor on the parent while click handlers run, then puts back the
        /// previous cursor.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Cursor previous = this.Parent.Cursor;
            this.Parent.Cursor = Cursors.WaitCursor;
            base.OnClick(e);
            // A handler may have removed the button from its parent, so Parent is checked again
            // before restoring.
            if (this.Parent != null) { this.Parent.Cursor = previous; }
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
