// A stand-in for Excel (Microsoft.Office.Interop.Excel): a block of cells of a worksheet and what
// Excel does with it (values, shown text, search, insert, copy, merge, colours, borders, comments),
// done on the workbook file's cells through NPOI.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        internal enum Kind { Cells, Rows, Columns }
        internal readonly _Worksheet ws;
        internal readonly int r1, c1, r2, c2;
        readonly Kind kind;

        // Excel keeps the settings of the last Find for FindNext.
        static string findWhat;
        static bool findWhole, findByRows;

        internal Range(_Worksheet ws, int r1, int c1, int r2, int c2, Kind kind = Kind.Cells)
        {
            this.ws = ws; this.r1 = r1; this.c1 = c1; this.r2 = r2; this.c2 = c2; this.kind = kind;
        }

        /// <summary>The cell at that row and column (a number or a column letter), counted from this range's first cell.</summary>
        public dynamic this[object RowIndex, object ColumnIndex]
        {
            get
            {
                int row = r1 + Convert.ToInt32(RowIndex) - 1;
                int column = c1 + (ColumnIndex is string ? _Worksheet.ColumnNumber((string)ColumnIndex) : Convert.ToInt32(ColumnIndex)) - 1;
                return new Range(ws, row, column, row, column);
            }
            set { ((Range)this[RowIndex, ColumnIndex]).Value2 = value; }
        }

        public int Row { get { return r1; } }
        public Range Rows { get { return new Range(ws, r1, c1, r2, c2, Kind.Rows); } }
        public Range Columns { get { return new Range(ws, r1, c1, r2, c2, Kind.Columns); } }
        public Range Cells { get { return new Range(ws, r1, c1, r2, c2); } }

        public int Count
        {
            get
            {
                return kind == Kind.Rows ? r2 - r1 + 1 : kind == Kind.Columns ? c2 - c1 + 1 : (r2 - r1 + 1) * (c2 - c1 + 1);
            }
        }

        ICell Cell(int row, int column, bool create = false) { return ws.GetCell(row, column, create); }

        /// <summary>This range within the used range: the cells that can hold anything.</summary>
        int[] Used()
        {
            Range used = ws.UsedRange;
            return new[] { r1, c1, Math.Min(r2, used.r2), Math.Min(c2, used.c2) };
        }

        /// <summary>This range, a whole column or row cut down to the used range, for changes that make cells.</summary>
        int[] Written()
        {
            Range used = ws.UsedRange;
            return new[] { r1, c1, r2 == _Worksheet.MaxRows ? Math.Max(used.r2, r1) : r2, c2 == _Worksheet.MaxColumns ? Math.Max(used.c2, c1) : c2 };
        }

        /// <summary>The text Excel shows in the first cell: numbers and dates as formatted, "" when empty.</summary>
        public dynamic Text { get { return TextOf(Cell(r1, c1)); } }

        /// <summary>
        /// Formats with en-US rules whatever the user's locale, and never shows the #### that Excel
        /// shows in a column too narrow for the text.
        /// </summary>
        string TextOf(ICell cell)
        {
            if (cell == null)
                return "";
            if (cell.CellType != CellType.Formula)
                return ws.book.formatter.FormatCellValue(cell);
            try
            {
                return ws.book.formatter.FormatCellValue(cell, ws.book.Evaluator);
            }
            catch (Exception)
            {
                // A formula NPOI can't work out shows the result Excel last saved with it.
                switch (cell.CachedFormulaResultType)
                {
                    case CellType.Numeric: return ws.book.formatter.FormatRawCellContents(cell.NumericCellValue, cell.CellStyle.DataFormat, cell.CellStyle.GetDataFormatString());
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue ? "TRUE" : "FALSE";
                    default: return "";
                }
            }
        }

        /// <summary>One cell's value (a double, string or bool, null when empty); over several cells, a 1-based array.</summary>
        public dynamic Value2
        {
            get
            {
                if (r1 == r2 && c1 == c2)
                    return ValueOf(Cell(r1, c1));
                object[,] values = (object[,])Array.CreateInstance(typeof(object), new[] { r2 - r1 + 1, c2 - c1 + 1 }, new[] { 1, 1 });
                for (int r = r1; r <= r2; r++)
                    for (int c = c1; c <= c2; c++)
                        values[r - r1 + 1, c - c1 + 1] = ValueOf(Cell(r, c));
                return values;
            }
            set
            {
                object v = value;
                Array array = v as Array;
                // Unlike Excel, a whole column or row is written only as far as the used range,
                // and cells lying past a smaller array keep their content, where Excel puts #N/A
                // in them.
                int[] area = Written();
                for (int r = area[0]; r <= area[2]; r++)
                    for (int c = area[1]; c <= area[3]; c++)
                        if (array == null)
                            SetValue(Cell(r, c, true), v);
                        else if (r - r1 < array.GetLength(0) && c - c1 < array.GetLength(1))
                            SetValue(Cell(r, c, true), array.GetValue(array.GetLowerBound(0) + r - r1, array.GetLowerBound(1) + c - c1));
                ws.Changed();
            }
        }

        static object ValueOf(ICell cell)
        {
            if (cell == null)
                return null;
            // A formula gives the result saved in the file, not one recomputed after changes as in
            // Excel, and an error cell gives NPOI's error code, not the number Excel gives.
            switch (cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType)
            {
                case CellType.Numeric: return cell.NumericCellValue;
                case CellType.String: return cell.StringCellValue;
                case CellType.Boolean: return cell.BooleanCellValue;
                case CellType.Error: return (int)cell.ErrorCellValue;
                default: return null;
            }
        }

        /// <summary>
        /// Unlike Excel, a string is stored as text just as it is: "123" does not become a number,
        /// nor does "=A1" become a formula.
        /// </summary>
        static void SetValue(ICell cell, object value)
        {
            if (cell.CellType == CellType.Formula)
                cell.SetCellType(CellType.Blank);
            if (value == null || value as string == "")
                cell.SetCellType(CellType.Blank);
            else if (value is string)
                cell.SetCellValue((string)value);
            else if (value is bool)
                cell.SetCellValue((bool)value);
            else if (value is DateTime)
                cell.SetCellValue((DateTime)value);
            else if (value is IConvertible && !(value is char))
                cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
            else
                cell.SetCellValue(value.ToString());
        }

        /// <summary>What the formula bar shows: the formula with "=", or the value as entered.</summary>
        public dynamic Formula
        {
            get
            {
                // Only the first cell is read, whereas Excel gives an array over several cells.
                ICell cell = Cell(r1, c1);
                if (cell == null)
                    return "";
                switch (cell.CellType)
                {
                    case CellType.Formula: return "=" + cell.CellFormula;
                    case CellType.Numeric: return cell.NumericCellValue.ToString(CultureInfo.InvariantCulture);
                    case CellType.String: return cell.StringCellValue;
                    case CellType.Boolean: return cell.BooleanCellValue ? "TRUE" : "FALSE";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// Excel's search over the shown text: it starts after After (after the first cell when
        /// After is missing), goes by rows or by columns, wraps round, and gives null when nothing matches.
        /// </summary>
        public Range Find(object What, object After, object LookIn, object LookAt, object SearchOrder,
            object SearchDirection, object MatchCase, object MatchByte, object SearchFormat)
        {
            // MatchCase, LookIn, SearchDirection, MatchByte and SearchFormat are ignored: the
            // search always goes forward over the shown text without regard to case, whereas Excel
            // honours them.
            findWhat = What.ToString();
            findWhole = Convert.ToInt32(LookAt) == (int)XlLookAt.xlWhole;
            findByRows = Convert.ToInt32(SearchOrder) == (int)XlSearchOrder.xlByRows;
            return FindNext(After);
        }

        public Range FindNext(object After)
        {
            int[] area = Used();
            int rows = area[2] - r1 + 1, columns = area[3] - c1 + 1;
            if (rows <= 0 || columns <= 0 || findWhat == null)
                return null;
            int count = rows * columns, start = 0;
            Range after = After as Range;
            if (after != null && after.r1 >= r1 && after.r1 <= area[2] && after.c1 >= c1 && after.c1 <= area[3])
                start = findByRows ? (after.r1 - r1) * columns + after.c1 - c1 : (after.c1 - c1) * rows + after.r1 - r1;
            for (int k = 1; k <= count; k++)
            {
                int index = (start + k) % count;
                int row = r1 + (findByRows ? index / columns : index % rows);
                int column = c1 + (findByRows ? index % columns : index / rows);
                string text = TextOf(Cell(row, column));
                if (findWhole ? string.Equals(text, findWhat, StringComparison.OrdinalIgnoreCase)
                              : text.IndexOf(findWhat, StringComparison.OrdinalIgnoreCase) >= 0)
                    return new Range(ws, row, column, row, column);
            }
            return null;
        }

        /// <summary>Shifts the cells from this range's rows down by its height; the new cells take the format of the row above.</summary>
        public object Insert(object Shift, object CopyOrigin)
        {
            // Shift and CopyOrigin are ignored: whole rows move down from the first row on, even
            // for a range of a few columns, where Excel would move only those cells or shift them
            // right.
            int height = r2 - r1 + 1;
            if (r1 - 1 <= ws.sheet.LastRowNum)
                ws.sheet.ShiftRows(r1 - 1, ws.sheet.LastRowNum, height, true, false);
            IRow above = ws.sheet.GetRow(r1 - 2);
            if (above != null)
                for (int c = c1; c <= Math.Min(c2, above.LastCellNum); c++)
                {
                    ICell source = above.GetCell(c - 1);
                    if (source != null)
                        for (int r = r1; r <= r2; r++)
                            Cell(r, c, true).CellStyle = source.CellStyle;
                }
            ws.Changed();
            return true;
        }

        /// <summary>Copies the values, formulas and formats of this range to Destination's first cell onward.</summary>
        public object Copy(object Destination)
        {
            // Destination is required here, where Excel copies to the clipboard without one, and
            // formulas are copied as they stand, without Excel's shift of relative references.
            Range to = (Range)Destination;
            int[] area = Used();
            for (int r = r1; r <= area[2]; r++)
                for (int c = c1; c <= area[3]; c++)
                {
                    ICell source = Cell(r, c);
                    ICell target = Cell(to.r1 + r - r1, to.c1 + c - c1, source != null);
                    if (target == null)
                        continue;
                    target.CellStyle = source.CellStyle;
                    if (source.CellType == CellType.Formula)
                        target.SetCellFormula(source.CellFormula);
                    else
                        SetValue(target, ValueOf(source));
                }
            ws.Changed();
            return true;
        }

        /// <summary>Merges this range with any merged area it overlaps; only the first cell keeps its value.</summary>
        public object Merge(object Across)
        {
            // Across is ignored, so several rows merge into one area where Excel would merge each
            // row on its own.
            int top = r1, left = c1, bottom = r2, right = c2;
            for (int i = ws.sheet.NumMergedRegions - 1; i >= 0; i--)
            {
                CellRangeAddress m = ws.sheet.GetMergedRegion(i);
                if (m.FirstRow + 1 <= bottom && m.LastRow + 1 >= top && m.FirstColumn + 1 <= right && m.LastColumn + 1 >= left)
                {
                    top = Math.Min(top, m.FirstRow + 1); bottom = Math.Max(bottom, m.LastRow + 1);
                    left = Math.Min(left, m.FirstColumn + 1); right = Math.Max(right, m.LastColumn + 1);
                    ws.sheet.RemoveMergedRegion(i);
                    i = ws.sheet.NumMergedRegions;
                }
            }
            if (top == bottom && left == right)
                return null;
            for (int r = top; r <= bottom; r++)
                for (int c = left; c <= right; c++)
                {
                    ICell cell = Cell(r, c);
                    if (cell != null && (r != top || c != left))
                        cell.SetCellType(CellType.Blank);
                }
            ws.sheet.AddMergedRegion(new CellRangeAddress(top - 1, bottom - 1, left - 1, right - 1));
            ws.Changed();
            return null;
        }

        public object Merge() { return Merge(Type.Missing); }

        /// <summary>Hides or shows this range's columns.</summary>
        public object Hidden
        {
            get { return ws.sheet.IsColumnHidden(c1 - 1); }
            set
            {
                // Always hides columns, even when reached through Rows, where Excel hides rows; a
                // whole-row range stops at column 256 or at the last used column if that is
                // further.
                bool hidden = Convert.ToBoolean(value);
                int last = Math.Min(c2, Math.Max(ws.UsedRange.c2, 256));
                for (int c = c1; c <= last; c++)
                    if (ws.sheet.IsColumnHidden(c - 1) != hidden)
                        ws.sheet.SetColumnHidden(c - 1, hidden);
            }
        }

        public Interior Interior { get { return new Interior(this); } }
        public Borders Borders { get { return new Borders(this); } }

        /// <summary>Gives each cell of the range (made where missing) its style with one change.</summary>
        internal void Restyle(string change, Action<ICellStyle> apply)
        {
            int[] area = Written();
            for (int r = area[0]; r <= area[2]; r++)
                for (int c = area[1]; c <= area[3]; c++)
                {
                    ICell cell = Cell(r, c, true);
                    cell.CellStyle = ws.ChangedStyle(cell.CellStyle, change, apply);
                }
            ws.Changed();
        }

        internal ICellStyle StyleAt(int row, int column)
        {
            ICell cell = Cell(row, column);
            return cell == null ? null : cell.CellStyle;
        }

        public Comment Comment
        {
            get
            {
                ICell cell = Cell(r1, c1);
                return cell == null || cell.CellComment == null ? null : new Comment(ws, cell);
            }
        }

        /// <summary>Adds a comment to the first cell; as in Excel, a cell that has one already refuses.</summary>
        public Comment AddComment(object Text)
        {
            ICell cell = Cell(r1, c1, true);
            if (cell.CellComment != null)
                throw new COMException("The cell has a comment already.");
            ICreationHelper helper = ws.book.book.GetCreationHelper();
            IClientAnchor anchor = helper.CreateClientAnchor();
            anchor.Col1 = c1; anchor.Row1 = r1 - 1; anchor.Col2 = c1 + 3; anchor.Row2 = r1 + 3;
            IComment comment = ws.sheet.CreateDrawingPatriarch().CreateCellComment(anchor);
            comment.String = helper.CreateRichTextString(Text == null ? "" : Text.ToString());
            cell.CellComment = comment;
            ws.Changed();
            return new Comment(ws, cell);
        }

        public object ClearComments()
        {
            int[] area = Used();
            for (int r = r1; r <= area[2]; r++)
                for (int c = c1; c <= area[3]; c++)
                {
                    ICell cell = Cell(r, c);
                    if (cell != null && cell.CellComment != null)
                        cell.RemoveCellComment();
                }
            ws.Changed();
            return null;
        }
    }

    public class Interior
    {
        readonly Range range;
        internal Interior(Range range) { this.range = range; }

        /// <summary>
        /// This property can only be set here, whereas Excel can also read the colour back.
        /// </summary>
        public object Color
        {
            set
            {
                System.Drawing.Color color = _Worksheet.ToColor(value);
                range.Restyle("fill" + color.ToArgb(), style => range.ws.SetFill(style, color));
            }
        }
    }

    public class Borders
    {
        readonly Range range;
        internal Borders(Range range) { this.range = range; }

        [System.Runtime.CompilerServices.IndexerName("_Default")]
        public Border this[XlBordersIndex Index] { get { return get_Item(Index); } }
        public Border get_Item(XlBordersIndex Index) { return new Border(range, Index); }

        /// <summary>Every edge of every cell of the range.</summary>
        public object LineStyle
        {
            set
            {
                BorderStyle border = Border.ToBorderStyle(Convert.ToInt32(value));
                range.Restyle("border" + border, style =>
                    style.BorderLeft = style.BorderRight = style.BorderTop = style.BorderBottom = border);
            }
        }

        public object Color
        {
            set
            {
                System.Drawing.Color color = _Worksheet.ToColor(value);
                range.Restyle("bordercolor" + color.ToArgb(), style => range.ws.SetBorderColor(style, color));
            }
        }
    }

    public class Border
    {
        readonly Range range;
        readonly XlBordersIndex index;
        internal Border(Range range, XlBordersIndex index) { this.range = range; this.index = index; }

        /// <summary>The edge's XlLineStyle: xlLineStyleNone (-4142) where there is no line; an edge shared with the next cell counts from either side.</summary>
        public object LineStyle
        {
            // This property is read-only here, whereas Excel can also set an edge's style.
            get
            {
                BorderStyle border = BorderStyle.None;
                ICellStyle own = range.StyleAt(range.r1, range.c1), next;
                switch (index)
                {
                    case XlBordersIndex.xlEdgeLeft:
                        next = range.c1 > 1 ? range.StyleAt(range.r1, range.c1 - 1) : null;
                        border = Either(own == null ? BorderStyle.None : own.BorderLeft, next == null ? BorderStyle.None : next.BorderRight);
                        break;
                    case XlBordersIndex.xlEdgeRight:
                        next = range.StyleAt(range.r1, range.c2 + 1);
                        own = range.StyleAt(range.r1, range.c2);
                        border = Either(own == null ? BorderStyle.None : own.BorderRight, next == null ? BorderStyle.None : next.BorderLeft);
                        break;
                    case XlBordersIndex.xlEdgeTop:
                        next = range.r1 > 1 ? range.StyleAt(range.r1 - 1, range.c1) : null;
                        border = Either(own == null ? BorderStyle.None : own.BorderTop, next == null ? BorderStyle.None : next.BorderBottom);
                        break;
                    case XlBordersIndex.xlEdgeBottom:
                        next = range.StyleAt(range.r2 + 1, range.c1);
                        own = range.StyleAt(range.r2, range.c1);
                        border = Either(own == null ? BorderStyle.None : own.BorderBottom, next == null ? BorderStyle.None : next.BorderTop);
                        break;
                    default:
                        BorderDiagonal wanted = index == XlBordersIndex.xlDiagonalDown ? BorderDiagonal.Backward : BorderDiagonal.Forward;
                        if (own != null && (own.BorderDiagonal == wanted || own.BorderDiagonal == BorderDiagonal.Both))
                            border = own.BorderDiagonalLineStyle;
                        break;
                }
                return ToLineStyle(border);
            }
        }

        static BorderStyle Either(BorderStyle a, BorderStyle b) { return a != BorderStyle.None ? a : b; }

        static int ToLineStyle(BorderStyle border)
        {
            switch (border)
            {
                case BorderStyle.None: return (int)XlLineStyle.xlLineStyleNone;
                case BorderStyle.Dashed: case BorderStyle.MediumDashed: return (int)XlLineStyle.xlDash;
                case BorderStyle.Dotted: return (int)XlLineStyle.xlDot;
                case BorderStyle.Double: return (int)XlLineStyle.xlDouble;
                case BorderStyle.DashDot: case BorderStyle.MediumDashDot: return (int)XlLineStyle.xlDashDot;
                case BorderStyle.DashDotDot: case BorderStyle.MediumDashDotDot: return (int)XlLineStyle.xlDashDotDot;
                case BorderStyle.SlantedDashDot: return (int)XlLineStyle.xlSlantDashDot;
                default: return (int)XlLineStyle.xlContinuous;
            }
        }

        internal static BorderStyle ToBorderStyle(int lineStyle)
        {
            switch ((XlLineStyle)lineStyle)
            {
                case XlLineStyle.xlLineStyleNone: return BorderStyle.None;
                case XlLineStyle.xlDash: return BorderStyle.Dashed;
                case XlLineStyle.xlDot: return BorderStyle.Dotted;
                case XlLineStyle.xlDouble: return BorderStyle.Double;
                case XlLineStyle.xlDashDot: return BorderStyle.DashDot;
                case XlLineStyle.xlDashDotDot: return BorderStyle.DashDotDot;
                case XlLineStyle.xlSlantDashDot: return BorderStyle.SlantedDashDot;
                default: return BorderStyle.Thin;
            }
        }
    }

    public class Comment
    {
        readonly _Worksheet ws;
        readonly ICell cell;
        internal Comment(_Worksheet ws, ICell cell) { this.ws = ws; this.cell = cell; }

        public Shape Shape { get { return new Shape(this); } }

        internal string Text
        {
            get { return cell.CellComment.String.String ?? ""; }
            set
            {
                cell.CellComment.String = ws.book.book.GetCreationHelper().CreateRichTextString(value);
                ws.Changed();
            }
        }
    }

    public class Shape
    {
        readonly Comment comment;
        internal Shape(Comment comment) { this.comment = comment; }
        public TextFrame TextFrame { get { return new TextFrame(comment); } }
    }

    public class TextFrame
    {
        readonly Comment comment;
        internal TextFrame(Comment comment) { this.comment = comment; }

        /// <summary>Length characters of the comment from Start (1-based; 0 counts as 1).</summary>
        public Characters Characters(object Start, object Length)
        {
            return new Characters(comment, Math.Max(Convert.ToInt32(Start), 1) - 1, Convert.ToInt32(Length));
        }
    }

    public class Characters
    {
        readonly Comment comment;
        readonly int start, length;
        internal Characters(Comment comment, int start, int length) { this.comment = comment; this.start = start; this.length = length; }

        public string Text
        {
            get
            {
                string all = comment.Text;
                return start >= all.Length ? "" : all.Substring(start, Math.Min(length, all.Length - start));
            }
            set
            {
                string all = comment.Text;
                int from = Math.Min(start, all.Length);
                comment.Text = all.Remove(from, Math.Min(length, all.Length - from)).Insert(from, value ?? "");
            }
        }
    }
}
