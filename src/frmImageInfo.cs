using System.IO;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Info and Comments of one pane's photo: its file, size in pixels and bytes, and date, with its
    /// comments editable; OK hands the edited text back in Comments.
    /// </summary>
    public partial class frmImageInfo : CustomForm
    {
        /// <summary>
        /// The comments as edited in the dialog.
        /// </summary>
        public string Comments { get { return this.txtComments.Text; } }

        public frmImageInfo(string filepath, string comments, MoleImage mi, ImageArgs imgargs)
        {
            InitializeComponent();
            this.Text = TranslateHelper.Translate("Info & Comments");
            this.lblFile.Text = TranslateHelper.Translate("File") + " : " + filepath;
            this.lblSize.Text = TranslateHelper.Translate("Size") + " : " + imgargs.bmp.Width + " x " + imgargs.bmp.Height + " " +
                TranslateHelper.Translate("pixels") + ", " + new FileInfo(filepath).Length + " " + TranslateHelper.Translate("bytes");
            this.lblDate.Text = TranslateHelper.Translate("Shooting Date") + " : " + mi.DateTaken.ToString();
            this.lblComments.Text = TranslateHelper.Translate("Comments");
            this.btnCancel.Text = TranslateHelper.Translate("Cancel");
            this.txtComments.Text = comments;
        }
    }
}
