using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Excel_Norrelin.Tests
{
    /// <summary>
    /// Writes workbooks in the template's layout: a title in A1, the headings on row 2 from
    /// column B, records from row 9 (column B first), each record row bordered, and a last sheet
    /// Constant_Value that the checks pass over.
    /// </summary>
    class TestBook
    {
        readonly IWorkbook book;
        readonly ICellStyle bordered;

        /// <summary>An .xlsx workbook, or with xls an .xls one.</summary>
        public TestBook(bool xls = false)
        {
            book = xls ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            bordered = book.CreateCellStyle();
            bordered.BorderLeft = bordered.BorderRight = bordered.BorderTop = bordered.BorderBottom = BorderStyle.Thin;
        }

        /// <summary>The headings a sheet must have, as Valiadate's set…Values method for it gives them.</summary>
        public static string[] Headings(string setValuesMethod)
        {
            Valiadate check = new Valiadate();
            typeof(Valiadate).GetMethod(setValuesMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(check, null);
            return check.ColNames.Select(c => c.ColName).ToArray();
        }

        /// <summary>rows[i][0] goes into column B of row 9 + i; null leaves a cell empty.</summary>
        public TestBook Sheet(string name, string[] headings, params string[][] rows)
        {
            ISheet sheet = book.CreateSheet(name);
            sheet.CreateRow(0).CreateCell(0).SetCellValue(name);
            IRow heading = sheet.CreateRow(1);
            for (int c = 0; c < headings.Length; c++)
                heading.CreateCell(c + 1).SetCellValue(headings[c]);
            for (int r = 0; r < rows.Length; r++)
            {
                IRow row = sheet.CreateRow(8 + r);
                for (int c = 0; c <= headings.Length; c++)
                {
                    ICell cell = row.CreateCell(c);
                    cell.CellStyle = bordered;
                    if (c > 0 && c - 1 < rows[r].Length && rows[r][c - 1] != null)
                        cell.SetCellValue(rows[r][c - 1]);
                }
            }
            return this;
        }

        public string Save(string folder, string fileName)
        {
            if (book.GetSheet("Constant_Value") == null)
                book.CreateSheet("Constant_Value");
            string path = Path.Combine(folder, fileName);
            using (FileStream stream = new FileStream(path, FileMode.Create))
                book.Write(stream);
            return path;
        }

        /// <summary>Reads a saved workbook back.</summary>
        public static IWorkbook Open(string path)
        {
            using (FileStream stream = File.OpenRead(path))
                return WorkbookFactory.Create(stream);
        }

        /// <summary>A record: values by column number (2 is column B).</summary>
        public static string[] Row(int columns, Dictionary<int, string> values)
        {
            string[] row = new string[columns];
            foreach (KeyValuePair<int, string> value in values)
                row[value.Key - 2] = value.Value;
            return row;
        }
    }
}
