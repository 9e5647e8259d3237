/*
 * Runs the workbook-check form as the app's main window, after turning on visual styles and GDI
 * text rendering.
 */
using System;
using System.Windows.Forms;

namespace Excel_Norrelin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmValidateExcelFile());
        }
    }
}
