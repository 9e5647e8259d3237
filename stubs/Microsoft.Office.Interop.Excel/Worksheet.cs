// A stand-in for Excel (Microsoft.Office.Interop.Excel): a worksheet of the workbook file, read
// and written through NPOI.
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace Microsoft.Office.Interop.Excel
{
    public class _Worksheet
    {
        internal const int MaxRows = 1048576, MaxColumns = 16384;
        internal readonly _Workbook book;
        internal readonly ISheet sheet;
        int version, usedVersion = -1;
        int[] used;

        internal _Worksheet(_Workbook book, ISheet sheet)
        {
            this.book = book;
            this.sheet = sheet;
        }

        public string Name { get { return sheet.SheetName; } }

        public bool ProtectContents { get { return sheet.Protect; } }

        public Range Cells { get { return new Range(this, 1, 1, MaxRows, MaxColumns); } }

        public Range Columns { get { return new Range(this, 1, 1, MaxRows, MaxColumns, Range.Kind.Columns); } }

        /// <summary>
        /// From the first to the last cell that holds a value or formatting, as Excel counts it;
        /// A1 alone on an empty sheet.
        /// </summary>
        public Range UsedRange
        {
            get
            {
                if (usedVersion != version)
                {
                    int top = int.MaxValue, left = int.MaxValue, bottom = 0, right = 0;
                    for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        if (row == null || row.FirstCellNum < 0)
                            continue;
                        for (int c = row.FirstCellNum; c < row.LastCellNum; c++)
                        {
                            ICell cell = row.GetCell(c);
                            if (cell == null || (cell.CellType == CellType.Blank && IsDefault(cell.CellStyle)))
                                continue;
                            top = Math.Min(top, r + 1);
                            bottom = r + 1;
                            left = Math.Min(left, c + 1);
                            right = Math.Max(right, c + 1);
                        }
                    }
                    used = bottom == 0 ? new[] { 1, 1, 1, 1 } : new[] { top, left, bottom, right };
                    usedVersion = version;
                }
                return new Range(this, used[0], used[1], used[2], used[3]);
            }
        }

        bool IsDefault(ICellStyle style)
        {
            // A new .xls cell takes the default cell format, number 15; a new .xlsx cell takes number 0.
            return style.Index == 0 || (sheet is HSSFSheet && style.Index == 15);
        }

        /// <summary>Two corners, each a cell name such as "b9" or a Range; the range spans both.</summary>
        public Range get_Range(object Cell1, object Cell2)
        {
            Range a = ToRange(Cell1), b = ToRange(Cell2);
            return new Range(this, Math.Min(a.r1, b.r1), Math.Min(a.c1, b.c1), Math.Max(a.r2, b.r2), Math.Max(a.c2, b.c2));
        }

        public Tab Tab { get { return new Tab(this); } }

        Range ToRange(object cell)
        {
            Range range = cell as Range;
            if (range != null)
                return range;
            Match m = Regex.Match(cell.ToString().Trim(), @"^\$?([A-Za-z]+)\$?(\d+)$");
            if (!m.Success)
                throw new System.Runtime.InteropServices.COMException("Not a cell name: " + cell);
            int row = int.Parse(m.Groups[2].Value), column = ColumnNumber(m.Groups[1].Value);
            return new Range(this, row, column, row, column);
        }

        internal static int ColumnNumber(string letters)
        {
            int column = 0;
            foreach (char ch in letters.ToUpperInvariant())
                column = column * 26 + (ch - 'A' + 1);
            return column;
        }

        internal ICell GetCell(int row, int column, bool create)
        {
            IRow r = sheet.GetRow(row - 1);
            if (r == null)
            {
                if (!create)
                    return null;
                r = sheet.CreateRow(row - 1);
            }
            ICell cell = r.GetCell(column - 1);
            if (cell == null && create)
            {
                cell = r.CreateCell(column - 1);
                ICellStyle style = r.RowStyle ?? sheet.GetColumnStyle(column - 1);
                if (style != null)
                    cell.CellStyle = style;
            }
            return cell;
        }

        /// <summary>Every change goes through here, so UsedRange and formula results are worked out again.</summary>
        internal void Changed()
        {
            version++;
            book.Changed();
        }

        /// <summary>
        /// A colour as the program gives it: Color.ToArgb() (its alpha byte set) or
        /// ColorTranslator.ToOle (blue, green, red, as Excel reads Color).
        /// </summary>
        internal static Color ToColor(object value)
        {
            int number = Convert.ToInt32(value);
            return (number & 0xFF000000) != 0 ? Color.FromArgb(number) : ColorTranslator.FromOle(number);
        }

        /// <summary>The cell's style changed one way, shared with every cell that had the same style and change.</summary>
        internal ICellStyle ChangedStyle(ICellStyle old, string change, Action<ICellStyle> apply)
        {
            string key = old.Index + "|" + change;
            ICellStyle style;
            if (!book.styles.TryGetValue(key, out style))
            {
                style = book.book.CreateCellStyle();
                style.CloneStyleFrom(old);
                apply(style);
                book.styles[key] = style;
            }
            return style;
        }

        internal void SetFill(ICellStyle style, Color color)
        {
            style.FillPattern = FillPattern.SolidForeground;
            if (style is XSSFCellStyle)
                ((XSSFCellStyle)style).SetFillForegroundColor(new XSSFColor(color));
            else
                style.FillForegroundColor = PaletteIndex(color);
        }

        internal void SetBorderColor(ICellStyle style, Color color)
        {
            XSSFCellStyle x = style as XSSFCellStyle;
            if (x != null)
            {
                XSSFColor c = new XSSFColor(color);
                x.SetLeftBorderColor(c); x.SetRightBorderColor(c); x.SetTopBorderColor(c); x.SetBottomBorderColor(c);
            }
            else
                style.LeftBorderColor = style.RightBorderColor = style.TopBorderColor = style.BottomBorderColor = PaletteIndex(color);
        }

        short PaletteIndex(Color color)
        {
            return ((HSSFWorkbook)book.book).GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed;
        }

        internal void SetTabColor(Color color)
        {
            // NPOI keeps no tab colour for .xls sheets; an .xlsx tab takes the nearest colour of
            // the standard palette.
            XSSFSheet x = sheet as XSSFSheet;
            if (x == null)
                return;
            x.SetTabColor(new HSSFWorkbook().GetCustomPalette().FindSimilarColor(color.R, color.G, color.B).Indexed);
            Changed();
        }
    }

    public class Worksheet : _Worksheet
    {
        /// <summary>An empty sheet of a new workbook, as Excel makes it.</summary>
        public Worksheet() : this(new _Workbook(NewBook(), null, true), null) { }

        internal Worksheet(_Workbook book, ISheet sheet) : base(book, sheet ?? book.book.GetSheetAt(0)) { }

        static IWorkbook NewBook()
        {
            IWorkbook book = new HSSFWorkbook();
            book.CreateSheet("Sheet1");
            return book;
        }
    }

    public class Tab
    {
        readonly _Worksheet ws;
        internal Tab(_Worksheet ws) { this.ws = ws; }
        public object Color { set { ws.SetTabColor(_Worksheet.ToColor(value)); } }
    }
}
