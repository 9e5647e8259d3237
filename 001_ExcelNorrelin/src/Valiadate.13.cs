/*
 * Validates data rows of an Excel worksheet through Office Interop and passes each failing cell to
 * markCell with a numeric code. Both sheet checks first clear earlier marks and realign the header
 * so its title sits in row 8, column 2. They then walk data rows from row 9 until a code-column
 * cell has a negative diagonal-down border line style, or until one row past the used row count.
 * Each row with a code is checked cell by cell against colNames through the per-cell
 * CheckForFieldValues overload, marked in MarkColumn with code 8 and counted, and CounterMark gets
 * the total and the error flag. The budget sheet adds a program lookup, duplicate checks and date
 * checks.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Reflection;


namespace Excel_Norrelin
{
    partial class Valiadate
    {
        /// <summary>
        /// Column for per-row marks: code 8 for each checked row and, on the budget sheet, code 10
        /// for a row at the stop border that still holds a code.
        /// </summary>
        int MarkColumn = 1;
        /// <summary>
        /// Row total for CheckBudgetSheet. It is a field that method never resets, so repeated
        /// calls on one instance add to the earlier total.
        /// </summary>
        int Counter = 0;
        StandardExcel eventFinder = new StandardExcel();
        int counterColumn = 2;

        #region Validate Section
        /// <summary>
        /// errFound is only ever set to true here, never cleared, so a caller can carry one flag
        /// across several sheets. parent is used only to show the current row and column.
        /// </summary>
        private void CheckBudgetSheet(Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            string code = "";
            int codeCol = 2;
            object o;
            bool mandat = false;
            string progcode = "";
            // Earlier marks are cleared before any row is inserted or checked, up to one row past
            // the used row count.
            ClearAllCell(ws, new string[] { "c" }, ws.UsedRange.Rows.Count + 1);
            // Inserts a copy of row 1 at row 5 until the header text in row 8, column 2 matches.
            // Each insert pushes the header down one row, so the loop stops once they match. At
            // most three shifts are tried, enough for a header from row 5 down to row 8.
            for (int i = 6; i <= 8; i++)
            {
                if (CorrectString(((Range)ws.Cells[8, codeCol]).Text.ToString().Trim()) != CorrectString("كد برنامه".Trim()))
                {
                    // Inserts a blank row at row 5 across all used columns, pushing row 5 and
                    // below down, then fills it with a copy of row 1.
                    Range copyPasteRange = ws.get_Range("a5", ws.Cells[5, ws.UsedRange.Columns.Count]);
                    Range myRange = ws.get_Range("a1", ws.Cells[1, ws.UsedRange.Columns.Count]);
                    copyPasteRange.Insert(XlInsertShiftDirection.xlShiftDown, Missing.Value);
                    // Fetched again after the insert so the copy lands in the new row 5, not on
                    // the cells that moved down.
                    copyPasteRange = ws.get_Range("a5", ws.Cells[5, ws.UsedRange.Columns.Count]);
                    myRange.Copy(copyPasteRange);
                }
                else break;
            }
            // Row 9 is the first data row once the header is on row 8.
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // A row at the stop border is not validated. If it still holds a code it gets mark
                // 10 before the scan ends.
                if (Convert.ToInt32(((Range)ws.Cells[i, codeCol]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlDiagonalDown].LineStyle) < 0)
                {
                    if (((Range)ws.Cells[i, codeCol]).Text.ToString() != "")
                    {
                        markCell(ws, i, this.MarkColumn, 10, null);
                    }
                    break;
                }
                if (((Range)ws.Cells[i, codeCol]).Text.ToString() != "")
                {
                    // Kept for the duplicate checks of columns 4 to 7, which are scoped to this
                    // row's program code.
                    progcode = (((Range)ws.Cells[i, codeCol]).Text.ToString());
                    // Unlike CheckNormalSheet, columns run to the used column count rather than
                    // the length of colNames.
                    for (int j = 2; j <= ws.UsedRange.Columns.Count; j++)
                    {
                        parent.label6.Text = "Row : " + i.ToString() + " ,Column : " + j.ToString();
                        // Lets the form repaint the progress label during this long synchronous
                        // loop.
                        System.Windows.Forms.Application.DoEvents();
                        o = ((Range)ws.Cells[i, j]).Text;
                        // An exception in any step, such as a column past the end of colNames or a
                        // date part that is not a number, ends the checks for this cell only, and
                        // the loop moves on to the next column.
                        try
                        {
                            mandat = colNames[j - 2].IsMandatory;
                            // The overload takes the column before the row, hence j then i.
                            CheckForFieldValues(ws, j, i, ref errFound);
                            if (mandat && (o == null || o.ToString() == ""))
                            {
                                markCell(ws, i, j, 1, null);
                                errFound = true;
                            }

                            switch (j)
                            {
                                case 2:
                                    if (((Range)ws.Cells[i, 2]).Text.ToString() != "")
                                    {
                                        if (((Range)ws.Cells[i, 2]).Text.ToString() != "")
                                        {
                                            Worksheet wst = (Worksheet)this.xlWorkBook.Worksheets["PLAN"];
                                            object value = ((Range)ws.Cells[i, 2]).Text;
                                            int idx = 3;
                                            int searchCol = 3;
                                            // Looks the code up in the PLAN sheet, passing this
                                            // row's column 3 text as the extra value to match. A
                                            // failed lookup gets mark 5 with a message.
                                            if (!Find(wst, value, idx, searchCol, new string[] { ((Range)ws.Cells[i, 3]).Text.ToString() }))
                                            {
                                                markCell(ws, i, j, 5, " برنامه مورد نظر اشتباه می باشد");
                                                errFound = true;
                                            }
                                        }
                                    }
                                    break;
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                    if (((Range)ws.Cells[i, j]).Text.ToString() != "")
                                        CheckDuplicate(ws, progcode, j, ((Range)ws.Cells[i, j]).Text.ToString(), i, ref errFound);
                                    break;
                                // Column 8 holds the start date and column 7 the end date, as
                                // year/month/day text. Both are parsed only when column 8 is not
                                // empty and both trimmed values have at most 10 characters.
                                case 8:
                                    if (((Range)ws.Cells[i, j]).Text.ToString() != "")
                                        if(((Range)ws.Cells[i, j]).Text.ToString().Trim().Length <= 10 && ((Range)ws.Cells[i, 7]).Text.ToString().Trim().Length <=10 )
                                    {
                                        string[] fromDs = ((Range)ws.Cells[i, j]).Text.ToString().ToString().Trim().Split('/');
                                        string[] toDs = ((Range)ws.Cells[i, 7]).Text.ToString().ToString().Trim().Split('/');
                                        if (fromDs.Length == 3)
                                        {
                                            // A valid date has a four-digit year from 1300 to
                                            // 2099, a month from 1 to 12 and a day from 1 to 31,
                                            // with month and day at most two characters each. For
                                            // example, 1402/7/15 passes, while 1402/13/1 and
                                            // 02/1/1 get mark 1.
                                            if (!(fromDs[0].Length == 4 && fromDs[1].Length<=2 && fromDs[2].Length<=2 && Convert.ToInt32(fromDs[0].ToString()) >= 1300 && Convert.ToInt32(fromDs[1].ToString()) > 0 && Convert.ToInt32(fromDs[2].ToString()) > 0 && Convert.ToInt32(fromDs[0].ToString()) <2100 && Convert.ToInt32(fromDs[1].ToString()) < 13 && Convert.ToInt32(fromDs[2].ToString()) < 32))
                                            { markCell(ws, i, j, 1, null); errFound = true; }
                                            // Month 12 with a day above 29 gets code 1, and months
                                            // above 6 with day 31 also get code 1. These follow a
                                            // calendar whose later months have at most 30 days and
                                            // whose last month has at most 29.
                                            if (Convert.ToInt32(fromDs[1].ToString()) == 12 && Convert.ToInt32(fromDs[2].ToString()) > 29)
                                            { markCell(ws, i, j, 1, null); errFound = true; }
                                            // For example, 1402/7/31 passes the general range
                                            // check above but is marked here.
                                            if (Convert.ToInt32(fromDs[1].ToString()) > 6 && Convert.ToInt32(fromDs[2].ToString()) == 31)
                                            { markCell(ws, i, j, 1, null); errFound = true; }
                                        }
                                            // Errors in the end date are marked on column 7, not
                                            // on the current column.
                                            if (toDs.Length == 3)
                                            {
                                                if (!(toDs[0].Length == 4 && toDs[1].Length <= 2 && toDs[2].Length <= 2 && Convert.ToInt32(toDs[0].ToString()) >= 1300 && Convert.ToInt32(toDs[1].ToString()) > 0 && Convert.ToInt32(toDs[2].ToString()) > 0 && Convert.ToInt32(toDs[0].ToString()) < 2100 && Convert.ToInt32(toDs[1].ToString()) < 13 && Convert.ToInt32(toDs[2].ToString()) < 32))
                                                { markCell(ws, i, 7, 1, null); errFound = true; }
                                                if (Convert.ToInt32(toDs[1].ToString()) == 12 && Convert.ToInt32(toDs[2].ToString()) > 29)
                                                { markCell(ws, i, 7, 1, null); errFound = true; }
                                                if (Convert.ToInt32(toDs[1].ToString()) > 6 && Convert.ToInt32(toDs[2].ToString()) == 31)
                                                { markCell(ws, i, 7, 1, null); errFound = true; }
                                            }
                                            // The range is checked when both dates have three parts.
                                            if (fromDs.Length == 3 && toDs.Length == 3)
                                                if (Convert.ToInt32(fromDs[0]) - Convert.ToInt32(toDs[0]) > 1)
                                                {
                                                    // Only the years are compared, as start minus end. A
                                                    // start of 1403 with an end of 1401 gives 2 and is
                                                    // marked, while 1402 with 1401 gives 1 and passes.
                                                    // An end year later than the start gives a negative
                                                    // result and never triggers this.
                                                    markCell(ws, i, j, 5, "بازه بیشتر از یکسال می باشد");
                                                    errFound = true;
                                                }
                                    }
                                    break;
                            }
                        }
                        catch
                        {
                        }
                    }
                    code = ((Range)ws.Cells[i, codeCol]).Text.ToString();
                    // Mark 8 flags the row as checked whether or not any of its cells were marked.
                    markCell(ws, i, MarkColumn, 8, null);
                    Counter++;
                }
            }
            CounterMark(ws, 4, Counter, errFound);
        }
        /// <summary>
        /// Runs only the per-cell value checks and the mandatory checks, with no lookups, duplicate
        /// checks or date checks. Its row counter is local, so each call starts from zero.
        /// </summary>
        private void CheckNormalSheet(Worksheet ws, ref bool errFound, frmValidateExcelFile parent, int Starter)
        {
            int codeCol = 2;
            int counter = 0;
            object o;
            bool mandat = false;
            // Passes null for the column list, where the budget sheet passes "c".
            ClearAllCell(ws, null, ws.UsedRange.Rows.Count + 1);
            // At most three shifts are tried, as on the budget sheet.
            for (int i = 6; i <= 8; i++)
            {
                // Any of five header titles counts as aligned, so one routine serves sheets whose
                // second column differs.
                if (CorrectString(((Range)ws.Cells[8, codeCol]).Text.ToString().Trim()) != CorrectString("کد برنامه".Trim()) && CorrectString(((Range)ws.Cells[8, codeCol]).Text.ToString().Trim()) != CorrectString("عنوان قرارداد".Trim()) && CorrectString(((Range)ws.Cells[8, codeCol]).Text.ToString().Trim()) != CorrectString("عنوان حق امتیاز".Trim()) && CorrectString(((Range)ws.Cells[8, codeCol]).Text.ToString().Trim()) != CorrectString("عنوان محصول یا خدمت".Trim()) && CorrectString(((Range)ws.Cells[8, codeCol]).Text.ToString().Trim()) != CorrectString("نوع هزینه".Trim()))
                {
                    Range copyPasteRange = ws.get_Range("a5", ws.Cells[5, ws.UsedRange.Columns.Count]);
                    Range myRange = ws.get_Range("a1", ws.Cells[1, ws.UsedRange.Columns.Count]);
                    copyPasteRange.Insert(XlInsertShiftDirection.xlShiftDown, Missing.Value);
                    copyPasteRange = ws.get_Range("a5", ws.Cells[5, ws.UsedRange.Columns.Count]);
                    myRange.Copy(copyPasteRange);
                }
                else break;
            }
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // Unlike the budget sheet, a row at the stop border is never marked, even if it
                // holds a code.
                if (Convert.ToInt32(((Range)ws.Cells[i, 2]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlDiagonalDown].LineStyle) < 0)
                {
                    break;
                }
                if (((Range)ws.Cells[i, codeCol]).Text.ToString() != "")
                {
                    // Stops at the last described column, so every index into colNames stays in
                    // range.
                    for (int j = 2; j <= colNames.Length + 1; j++)
                    {
                        o = ((Range)ws.Cells[i, j]).Text;
                        try
                        {
                            mandat = colNames[j - 2].IsMandatory;
                            CheckForFieldValues(ws, j, i, ref errFound);
                            // An empty mandatory cell gets mark 1 after the value checks have
                            // already run on it.
                            if (mandat && (o == null || o.ToString() == ""))
                            {
                                markCell(ws, i, j, 1, null);
                                errFound = true;
                            }
                        }
                        catch
                        {
                        }
                    }
                    markCell(ws, i, this.MarkColumn, 8, null);
                    counter++;
                }
            }
            CounterMark(ws, 4, counter, errFound);
        }

        /// <summary>
        /// Whole-sheet form of the per-cell check. It walks the same rows as the sheet checks and
        /// returns true when any cell was marked, instead of setting a ref flag, and it does no
        /// mandatory check or row marking.
        /// </summary>
        private bool CheckForFieldValues(Worksheet ws, frmValidateExcelFile parent)
        {
            bool errfound = false;
            int codeCol = 2;
            colObject.ListOfValue? ch = colObject.ListOfValue.stringType;
            for (int j = 9; j <= ws.UsedRange.Rows.Count + 1; j++)
            {
                if (Convert.ToInt32(((Range)ws.Cells[j, 2]).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlDiagonalDown].LineStyle) < 0)
                {
                    break;
                }
                if (((Range)ws.Cells[j, codeCol]).Text.ToString() != "")
                {
                    for (int k = 2; k <= colNames.Length + 1; k++)
                    {
                        // Lookup columns and cells whose text is exactly "0" skip every check.
                        if (!colNames[k - 2].LookUp && (((Range)ws.Cells[j, k]).Text.ToString() != "0"))
                        {
                            // Length is compared after trimming, against the Length of the
                            // ColNames entry. With a limit of 10, an 11-character value gets mark
                            // 11 and the limit appears in the message.
                            if (ColNames[k - 2].Length < ((Range)ws.Cells[j, k]).Text.ToString().Trim().Length)
                            {
                                markCell(ws, j, k, 11, "طول اطلاعات نمی بایست بیشتر از"+ColNames[k - 2].Length+"باشد");
                                errfound = true;
                            }
                            // GetValueDatatype may return null, and a null result never counts as
                            // a type mismatch.
                            ch = GetValueDatatype(((Range)ws.Cells[j, k]).Text);
                            // A type mismatch gets mark 2 unless the column is allowNull or a
                            // numeric value sits in a phone column.
                            if ((ch != colNames[k - 2].ColDataType) && colNames[k - 2].ColDataType != colObject.ListOfValue.allowNull && ch != null)
                            {
                                if(!(ch == colObject.ListOfValue.numericType && colNames[k - 2].ColDataType==colObject.ListOfValue.phoneType))
                                {
                                    markCell(ws, j, k, 2, null);
                                    errfound = true;
                                }
                            }
                            else
                            {
                                // Reached only when the mismatch test above is false. A numeric
                                // value in a phone column takes the first branch instead, so its
                                // acceptance values are not checked.
                                if (colNames[k - 2].AcceptanceValue != null)
                                {
                                    if (GetValueData(((Range)ws.Cells[j, k]).Text,
                                        colNames[k - 2].AcceptanceValue) == false)
                                    {
                                        markCell(ws, j, k, 3, null);
                                        errfound = true;
                                    }
                                }
                            }
                        }
                    }

                }


            }
            return errfound;
        }

        /// <summary>
        /// Checks a single cell. Here i is the column and j the row, so callers pass the column
        /// first. It uses the same marks as the whole-sheet form and leaves errFound untouched when
        /// nothing fails.
        /// </summary>
        private void CheckForFieldValues(Worksheet ws, int i, int j, ref bool errFound)
        {
            int codeCol = 2;
            colObject.ListOfValue? ch = colObject.ListOfValue.stringType;
            if (!colNames[i - 2].LookUp && (((Range)ws.Cells[j, i]).Text.ToString() != "0"))
            {
                if (ColNames[i - 2].Length < ((Range)ws.Cells[j, i]).Text.ToString().Trim().Length)
                {
                    markCell(ws, j, i, 11, "طول اطلاعات نمی بایست بیشتر از" + ColNames[i - 2].Length + "باشد");
                    errFound = true;
                }
                ch = GetValueDatatype(((Range)ws.Cells[j, i]).Text);
                if ((ch != colNames[i - 2].ColDataType) && colNames[i - 2].ColDataType != colObject.ListOfValue.allowNull && ch != null)
                {
                    if (!(ch == colObject.ListOfValue.numericType && colNames[i - 2].ColDataType == colObject.ListOfValue.phoneType))
                    {
                        markCell(ws, j, i, 2, null);
                        errFound = true;
                    }
                }
                else
                {
                    if (colNames[i - 2].AcceptanceValue != null)
                    {
                        if (GetValueData(((Range)ws.Cells[j, i]).Text,
                            colNames[i - 2].AcceptanceValue) == false)
                        {
                            markCell(ws, j, i, 3, null);
                            errFound = true;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
