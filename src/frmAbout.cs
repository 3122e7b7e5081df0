using System;

namespace IxveZo.PhotoSideBySide
{
    /// <summary>
    /// Help → About: the program's title, version, licence and the vendor's web address.
    /// </summary>
    public partial class frmAbout : CustomForm
    {
        /// <summary>
        /// The licence date the licence check read; "" when the program is unlicensed.
        /// </summary>
        public static string LDT = "";

        public frmAbout()
        {
            InitializeComponent();
            this.Text = "About " + Module.ApplicationTitle;
            this.lblTitle.Text = Module.ApplicationTitle;
            this.lblVersion.Text = "Version " + typeof(frmAbout).Assembly.GetName().Version;
            this.lblLicence.Text = "Licence : " + (LDT == string.Empty ? "unlicensed" : LDT);
        }
    }
}
