using System.Windows.Forms;

namespace UploadToFtp
{
    public class UploadToFtp
    {
        /// <summary>
        /// Static, so one password is shared process-wide by every caller.
        /// </summary>
        private static string tokenPassword;
        public static string TokenPassword
        {
            get { return tokenPassword; }
            set { tokenPassword = value; }
        }

        public static void Upload()
        {
            // ShowDialog blocks until the form closes, so Upload returns only after the user
            // finishes the dialog.
            new UploadToFTP.frmFtpOperation().ShowDialog();
        }
        public static void Upload(string XmlPath)
        {
            new UploadToFTP.frmFtpOperation(XmlPath).ShowDialog();
        }
    }
}
