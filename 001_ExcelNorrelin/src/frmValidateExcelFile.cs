using System;
using System.IO;
using System.Windows.Forms;

namespace Excel_Norrelin
{
    /// <summary>
    /// The main form: picks a workbook and checks it. panel3 with label5 (the sheet) and label6
    /// (row and column) shows the check's progress.
    /// </summary>
    public partial class frmValidateExcelFile : Form
    {
        public frmValidateExcelFile()
        {
            InitializeComponent();
        }

        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Excel (*.xls;*.xlsx)|*.xls;*.xlsx";
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                string fileName = dialog.FileName;
                string folder = Path.GetDirectoryName(fileName);
                string result = new Valiadate().ValidateExcelSheet(fileName, folder, this);
                // An empty result means the workbook was accepted; otherwise it is the marked copy.
                if (result == "")
                {
                    string xmlFolder = new StandardExcel().ExcelFileToXml(fileName, folder, folder);
                    lblResult.Text = "Accepted, XML files in: " + xmlFolder;
                    UploadToFtp.UploadToFtp.Upload(xmlFolder);
                }
                else
                    lblResult.Text = "Rejected, see: " + result;
            }
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            UploadToFtp.UploadToFtp.Upload();
        }
    }
}
