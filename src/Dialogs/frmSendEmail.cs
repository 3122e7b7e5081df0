/*
 * Builds a mail from the dialog's fields, attaches every file it was given, and sends it through
 * the server and port typed in. The constructor fills the subject with the application title, the
 * body with the caller's message and the list box with the paths. Send checks the required fields,
 * then sends and closes with OK, or shows the error and leaves the dialog open for another try.
 */
using System;
using System.Net.Mail;
using System.Windows.Forms;

namespace IxveZo.PhotoSideBySide.Dialogs
{
    /// <summary>
    /// Sends the photos, with the message its caller wrote about them, through an SMTP server.
    /// </summary>
    public partial class frmSendEmail : CustomForm
    {
        /// <summary>
        /// The paths attached on send; the list box only shows them.
        /// </summary>
        private StringArrayList Files;

        public frmSendEmail(StringArrayList files, string message)
        {
            InitializeComponent();
            this.Files = files;
            this.txtSubject.Text = Module.ApplicationTitle;
            this.txtMessage.Text = message;
            foreach (string file in files)
            {
                this.lstFiles.Items.Add(file);
            }
        }

        /// <summary>
        /// Server, sender and recipient are required; on success the dialog closes with OK.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            // Fields holding only spaces count as empty, and the dialog stays open.
            if (this.txtServer.Text.Trim() == "" || this.txtFrom.Text.Trim() == "" || this.txtTo.Text.Trim() == "")
            {
                Module.ShowMessage("Please enter the SMTP server, the sender and the recipient.");
                return;
            }

            try
            {
                // Disposing the message also disposes its attachments, which releases the attached
                // files.
                using (MailMessage mail = new MailMessage(this.txtFrom.Text.Trim(), this.txtTo.Text.Trim()))
                {
                    mail.Subject = this.txtSubject.Text;
                    mail.Body = this.txtMessage.Text;
                    foreach (string file in this.Files)
                    {
                        mail.Attachments.Add(new Attachment(file));
                    }
                    // The up-down bounds the port to 1 through 65535 and starts at 25.
                    using (SmtpClient smtp = new SmtpClient(this.txtServer.Text.Trim(), (int)this.nudPort.Value))
                    {
                        smtp.Send(mail);
                    }
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // GetBaseException shows the innermost cause rather than the outer wrapper.
                Module.ShowError("Could not send the email.", ex.GetBaseException());
            }
        }
    }
}
