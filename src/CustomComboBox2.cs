/*
 * Owner-drawn combo box that draws each item in two fonts: the text before the first dash in bold,
 * then the dash and everything after it in regular weight. The designer setup switches DrawMode to
 * OwnerDrawFixed and attaches the DrawItem handler, so all item drawing goes through that handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Summary description for CustomComboBox2.
    /// </summary>
    public class CustomComboBox2 : System.Windows.Forms.ComboBox
    {
        private System.ComponentModel.IContainer components;

        public CustomComboBox2()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        private void CustomComboBox2_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index < 0) return;
            string itemText = this.Items[e.Index].ToString();
            // Every item must contain a dash; with none, IndexOf returns -1 and Substring throws.
            // For "Ab-cd", posdash is 2, giving "Ab" in bold and "-cd" in regular.
            int posdash = itemText.IndexOf("-");
            string firstpart = itemText.Substring(0, posdash);
            string secondpart = itemText.Substring(posdash, itemText.Length - posdash);
            Font boldFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
            SizeF stringSize = e.Graphics.MeasureString(firstpart, boldFont);
            Font regularFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);

            e.Graphics.DrawString(firstpart, boldFont, Brushes.Black, e.Bounds.Left, e.Bounds.Top);
            // The regular part starts at the measured width of the bold part, so the two pieces
            // sit side by side.
            e.Graphics.DrawString(secondpart, regularFont, Brushes.Black, e.Bounds.Left + stringSize.Width, e.Bounds.Top);
            boldFont.Dispose();
            regularFont.Dispose();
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
            this.SuspendLayout();
            // 
            // CustomComboBox2
            // 
            this.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.DrawItem += new DrawItemEventHandler(this.CustomComboBox2_DrawItem);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
