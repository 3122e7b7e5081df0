using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// The licence check's screen: an expired licence (Buy, Exit) or the days left between the
    /// two yyyyMMddHHmmss dates (Buy, Enter licence key, Continue). The licence check reads a
    /// disposed screen as "exit": it is disposed at once when no days are left, and when it is
    /// closed without Continue.
    /// </summary>
    public partial class frmPurchase : CustomForm
    {
        /// <summary>
        /// Shows the Enter licence key item and button.
        /// </summary>
        public static bool RenMove = true;

        public frmPurchase(DisplayMessageType1 type, string from, string to)
        {
            InitializeComponent();
            this.Text = Module.ApplicationTitle;
            if (type == DisplayMessageType1.License_Expired)
            {
                this.lblMessage.Text = "Your licence of " + Module.ApplicationTitle + " has expired. Please buy the program to go on using it.";
                this.btnEnterKey.Visible = false;
                this.btnContinue.Visible = false;
                return;
            }
            int days = (ContextMenuHelper.ParseDate(to) - ContextMenuHelper.ParseDate(from)).Days;
            this.lblMessage.Text = "Your licence of " + Module.ApplicationTitle + " expires in " + days + " days.";
            this.btnExit.Visible = false;
            this.btnEnterKey.Visible = RenMove;
            if (days <= 0)
            {
                this.Dispose();
            }
        }

        private void btnBuy_Click(object sender, EventArgs e)
        {
            Process.Start(Module.BuyURL);
        }

        private void btnEnterKey_Click(object sender, EventArgs e)
        {
            frmAdeia frm = new frmAdeia();
            frm.ShowDialog();
        }

        private void frmPurchase_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
            {
                this.Dispose();
            }
        }
    }
}
