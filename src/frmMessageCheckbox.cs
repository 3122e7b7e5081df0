using System;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// A help message with a "don't show this again" check box. ShowDialog returns DialogResult.Yes
    /// when the box was ticked, DialogResult.OK otherwise.
    /// </summary>
    public partial class frmMessageCheckbox : CustomForm
    {
        public frmMessageCheckbox(string message, string title)
        {
            InitializeComponent();
            this.Text = title == "" ? Module.ApplicationTitle : title;
            this.lblMessage.Text = message;
            this.chkDontShow.Text = TranslateHelper.Translate("Don't show this message again");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = this.chkDontShow.Checked ? DialogResult.Yes : DialogResult.OK;
        }
    }
}
