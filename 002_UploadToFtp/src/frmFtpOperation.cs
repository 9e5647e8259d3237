using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace UploadToFTP
{
    /// <summary>
    /// Lists the XML files of one folder and sends each of them by FTP to the server and user
    /// named in the program's settings (FtpServer, FtpUser), with the shared token password.
    /// </summary>
    public partial class frmFtpOperation : Form
    {
        string xmlPath;

        /// <summary>
        /// The user picks the folder with the folder button.
        /// </summary>
        public frmFtpOperation()
        {
            InitializeComponent();
            txtPassword.Text = UploadToFtp.UploadToFtp.TokenPassword;
        }

        public frmFtpOperation(string XmlPath) : this()
        {
            ShowFiles(XmlPath);
        }

        private void ShowFiles(string path)
        {
            xmlPath = path;
            lblFolder.Text = path;
            lstFiles.Items.Clear();
            foreach (string file in Directory.GetFiles(path, "*.xml"))
                lstFiles.Items.Add(new ListViewItem(new[] { Path.GetFileName(file), "" }));
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    ShowFiles(dialog.SelectedPath);
            }
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            UploadToFtp.UploadToFtp.TokenPassword = txtPassword.Text;
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstFiles.Items)
            {
                item.SubItems[1].Text = UploadFile(Path.Combine(xmlPath, item.Text));
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Sends one file (STOR) and gives the server's answer, or what went wrong: a refused
        /// login or an unreachable server is reported here, not thrown.
        /// </summary>
        private string UploadFile(string file)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(new Uri(ConfigurationManager.AppSettings["FtpServer"]), Path.GetFileName(file)));
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["FtpUser"], UploadToFtp.UploadToFtp.TokenPassword);
                request.UseBinary = true;
                request.Timeout = 15000;
                byte[] data = File.ReadAllBytes(file);
                using (Stream stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
                using (FtpWebResponse response = (FtpWebResponse)request.GetResponse())
                    return "Uploaded: " + response.StatusDescription.Trim();
            }
            catch (Exception ex)
            {
                return "Failed: " + ex.Message;
            }
        }
    }
}
