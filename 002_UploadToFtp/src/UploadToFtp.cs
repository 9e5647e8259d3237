/*
 * Shows the FTP operation form modally, optionally given an XML path, and keeps one static token
 * password.
 */
using System.Windows.Forms;

namespace UploadToFtp
{
    public class UploadToFtp
    {
        /// <summary>
        /// Static, so every caller in the process shares one value.
        /// </summary>
        private static string tokenPassword;
        public static string TokenPassword
        {
            get { return tokenPassword; }
            set { tokenPassword = value; }
        }

        public static void Upload()
        {
            using (UploadToFTP.frmFtpOperation form = new UploadToFTP.frmFtpOperation())
                form.ShowDialog();
        }
        public static void Upload(string XmlPath)
        {
            // The form is disposed once the modal ShowDialog call returns.
            using (UploadToFTP.frmFtpOperation form = new UploadToFTP.frmFtpOperation(XmlPath))
                form.ShowDialog();
        }
    }
}
