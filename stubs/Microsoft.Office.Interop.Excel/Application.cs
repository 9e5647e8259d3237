// A stand-in for Excel (Microsoft.Office.Interop.Excel): Application, Workbooks, Workbook and Sheets
// work on the workbook file itself through NPOI; there is no Excel process behind them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using NPOI.SS.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        readonly Workbooks workbooks = new Workbooks();
        public Workbooks Workbooks { get { return workbooks; } }
        /// <summary>
        /// This value is only stored and nothing here reads it, whereas Excel uses it to suppress
        /// its prompts.
        /// </summary>
        public bool DisplayAlerts { get; set; }
        /// <summary>
        /// This does nothing here, whereas Excel's Quit ends the Excel process.
        /// </summary>
        public void Quit() { }
    }

    public class Workbooks
    {
        public Workbook Open(string Filename, object UpdateLinks, object ReadOnly, object Format, object Password,
            object WriteResPassword, object IgnoreReadOnlyRecommended, object Origin, object Delimiter, object Editable,
            object Notify, object Converter, object AddToMru, object Local, object CorruptLoad)
        {
            // Only Filename and ReadOnly count here, and Password and every other argument are
            // ignored, while Excel honours them.
            return new Workbook(Filename, Convert.ToBoolean(ReadOnly));
        }
    }

    public class _Workbook
    {
        internal readonly IWorkbook book;
        readonly string path;
        readonly bool readOnly;
        readonly Sheets sheets;
        IFormulaEvaluator evaluator;
        internal readonly DataFormatter formatter = new DataFormatter(System.Globalization.CultureInfo.GetCultureInfo("en-US"));
        internal readonly Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();

        internal _Workbook(IWorkbook book, string path, bool readOnly)
        {
            this.book = book;
            this.path = path;
            this.readOnly = readOnly;
            List<Worksheet> list = new List<Worksheet>();
            for (int i = 0; i < book.NumberOfSheets; i++)
                list.Add(new Worksheet(this, book.GetSheetAt(i)));
            sheets = new Sheets(list);
        }

        public Sheets Worksheets { get { return sheets; } }
        public Sheets Sheets { get { return sheets; } }

        internal IFormulaEvaluator Evaluator
        {
            get { return evaluator ?? (evaluator = book.GetCreationHelper().CreateFormulaEvaluator()); }
        }

        internal void Changed()
        {
            if (evaluator != null)
                evaluator.ClearAllCachedResultValues();
        }

        public void Save()
        {
            if (readOnly)
                throw new COMException("The workbook was opened read-only: " + path);
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                book.Write(stream);
        }

        public void Close(object SaveChanges, object Filename, object RouteWorkbook)
        {
            // Filename is ignored, so the workbook is never saved under a new name as Excel would
            // do.
            if (SaveChanges is bool && (bool)SaveChanges && !readOnly)
                Save();
        }
    }

    public class Workbook : _Workbook
    {
        internal Workbook(string path, bool readOnly)
            : base(WorkbookFactory.Create(new MemoryStream(File.ReadAllBytes(path))), path, readOnly) { }
    }

    public class Sheets
    {
        readonly List<Worksheet> list;
        internal Sheets(List<Worksheet> list) { this.list = list; }

        public int Count { get { return list.Count; } }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public dynamic this[object Index] { get { return get_Item(Index); } }

        /// <summary>A 1-based position, or a sheet name compared without regard to case, as Excel does.</summary>
        public dynamic get_Item(object Index)
        {
            string name = Index as string;
            if (name == null)
            {
                int i = Convert.ToInt32(Index);
                if (i >= 1 && i <= list.Count)
                    return list[i - 1];
            }
            else
                foreach (Worksheet ws in list)
                    if (string.Equals(ws.Name, name, StringComparison.OrdinalIgnoreCase))
                        return ws;
            throw new COMException("Invalid index: " + Index);
        }
    }
}
