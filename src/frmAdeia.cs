using System;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Buy → Enter licence key: hands the key to the vendor's licence server and says when the
    /// server does not accept it. The key is neither kept nor checked here.
    /// </summary>
    public partial class frmAdeia : CustomForm
    {
        public frmAdeia()
        {
            InitializeComponent();
            this.Text = Module.ApplicationTitle + " - Enter licence key";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!LicenceServer.Accepts(this.txtKey.Text.Trim()))
            {
                Module.ShowError("The licence key was not accepted.");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
