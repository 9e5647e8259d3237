/*
 * Validates two worksheets of an Excel workbook row by row through Excel interop: one method
 * checks the organisation sheet and the other the research sheet. Both start at row 9 and stop at
 * the first row whose key cell has a negative bottom-border line style. Each row with a key in
 * column 2 gets per-column mandatory-field rules, then duplicate checks and lookups in other
 * sheets. A row whose key equals the previous key is a continuation of one entry, so
 * first-row-only rules skip it. Errors are marked in cells with markCell, errFound is only ever
 * set to true, and the shared Counter field counts processed rows.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using System.Drawing;

namespace Excel_Norrelin
{
    partial class Valiadate
    {
        /// <summary>
        /// Validates the organisation sheet in place. errFound is only ever raised here, never
        /// cleared, so a flag already set by another sheet survives. parent is used only to show
        /// the current row and column in its label6.
        /// </summary>
        private void CheckOrganSheet(Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            //  to store the latest value of جزيیات اصلي
            string uniqueEntity = "";

            // Column 2 holds each row's key. The same index minus one selects the cell coloured at
            // the end.
            int intr = 2;  // index of the column  جزيیات اصلي

            // to check validation of mendatory fields
            bool IsMendatory = false;
            // fieldVal holds the key of the row being checked. It is compared with uniqueEntity,
            // the key of the last processed non-empty row, to tell an entry's first row from its
            // continuation rows.
            string fieldVal = "";  // to store current value of row in cell No
            // ClearAllCell is given column AB and the same row limit the scan uses. It runs once,
            // before any row is marked.
            ClearAllCell(ws, new string[] { "ab" }, ws.UsedRange.Rows.Count + 1);

            // Data starts at row 9. The upper bound is one past UsedRange.Rows.Count and is
            // re-read on every pass. For example, with a used range of 40 rows the loop can visit
            // rows 9 to 41, though the border test below normally ends it sooner.
            for (int rowCounter = 9; rowCounter <= ws.UsedRange.Rows.Count + 1; rowCounter++)
            {
                // The bottom-border LineStyle of the key cell is converted to int, and any
                // negative value ends the scan. Excel's no-line style, -4142, is one such value.
                // This means the data block is bounded by its borders, not by blank rows.
                if (Convert.ToInt32(ws.Cells[rowCounter, intr].Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    // A key found on the stopping row still gets mark code 10 in MarkColumn, so it
                    // is flagged but not validated.
                    if (ws.Cells[rowCounter, intr].Text.ToString() != "")
                    {
                        markCell(ws, rowCounter, MarkColumn, 10);
                    }
                    break;
                }
                #region for normal cells

                // Rows with an empty key are skipped entirely: no checks, no mark and no count.
                // uniqueEntity keeps the previous key, so a key repeated after blank rows still
                // counts as a continuation.
                if (ws.Cells[rowCounter, intr].Text.ToString() != "")
                {
                    fieldVal = ws.Cells[rowCounter, intr].Text.ToString();

                    // Every column from 2 to the used column count is checked, including the key
                    // column itself.
                    for (int column = 2; column <= ws.UsedRange.Columns.Count; column++)
                    {
                        // Updating label6 and calling DoEvents keeps the progress display current
                        // and lets the form process messages during the long interop loop.
                        parent.label6.Text = "Row : " + rowCounter + " ,Column : " + column;
                        Application.DoEvents();
                        // field is the cell's displayed text (Range.Text), so all checks see
                        // formatted values rather than raw ones.
                        object field = ws.Cells[rowCounter, column].Text;
                        // Any exception in this block, including a failed colNames lookup, is
                        // swallowed by the empty catch below. It ends the checks for that column
                        // only, and the loop goes on to the next column.
                        try
                        {
                            // colNames is indexed from zero for column 2, so colNames[0] describes
                            // the key column.
                            IsMendatory = colNames[column - 2].IsMandatory;
                            // CheckForFieldValues runs for every column before the mandatory test,
                            // whether or not the cell is empty.
                            CheckForFieldValues(ws, column, rowCounter, ref errFound);
                            #region make cells which are enable mandatory

                            if (IsMendatory)  // to check Mendatory fields are filled
                            {
                                // Only empty cells reach this switch. Each case decides whether
                                // emptiness is an error for that column, using mark code 1.
                                if (field == null || field.ToString() == "")
                                {
                                    switch (column)
                                    {
                                        // Columns 4 and 8 are required only on an entry's first
                                        // row. For example, with keys A, A, B, the second A row is
                                        // not flagged for an empty column 4.
                                        case 4:     //  سال تاسیس
                                            if (uniqueEntity != fieldVal)
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;
                                        case 8:     // نوع سازمان
                                            if (uniqueEntity != fieldVal)
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Column 13 is required on the first row when column 9
                                        // holds the literal shown, or when column 14 or 15 already
                                        // has text.
                                        case 13:
                                            if ((ws.Cells[rowCounter, 9].Text.ToString() == "انگليسي" ||
                                                ws.Cells[rowCounter, 14].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 15].Text.ToString() != "") && fieldVal != uniqueEntity)
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Column 16 follows the same rule, with a different
                                        // literal in column 9 and with columns 17 and 18.
                                        case 16:
                                            if ((ws.Cells[rowCounter, 9].Text.ToString() == "عربي" ||
                                                ws.Cells[rowCounter, 17].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 18].Text.ToString() != "") && fieldVal != uniqueEntity)
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Column 21 is required on every row, continuation rows
                                        // included, as soon as any of columns 19, 20, 22, 23 or 24
                                        // is filled.
                                        case 21:
                                            if (ws.Cells[rowCounter, 20].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 19].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 22].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 23].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 24].Text.ToString() != "")
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;
                                        // Columns 28 and 29 become required when column 27 has a
                                        // code.
                                        case 28:
                                        case 29:
                                            if (ws.Cells[rowCounter, 27].Text.ToString() != "")
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;
                                        // Columns 30 and 31 become required on every row of an
                                        // entry when column 8 holds the literal shown.
                                        case 30:
                                        case 31:
                                            if (ws.Cells[rowCounter, 8].Text.ToString() == "شرکت Spin-off" && field.ToString() == "")
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Any other mandatory column, such as 3 or 5, is flagged
                                        // whenever it is empty. Column 2 never lands here, because
                                        // rows with an empty key were skipped earlier.
                                        default:
                                            markCell(ws, rowCounter, column, 1);
                                            errFound = true;
                                            break;
                                    }
                                }
                            }
                            #endregion  make cells which are enable mandatory

                            #region Search in Database
                            // This second switch runs for every column, independent of
                            // IsMandatory. Each case tests for text itself.
                            switch (column)
                            {
                                // Filled cells in columns 3 to 18 are passed to CheckDuplicate
                                // with the entry key, the column, the value and the row. The two
                                // trailing arguments are null here.
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                    if (ws.Cells[rowCounter, column].Text.ToString() != "")
                                        CheckDuplicate(ws, fieldVal, column, ws.Cells[rowCounter, column].Text.ToString(), rowCounter, ref errFound, null, null);
                                    break;

                                // A code in column 27 is checked with Find on the PRIZE_AWARD
                                // sheet, passing column 6 and the column-28 name. When Find
                                // returns false, column 27 gets mark code 5 and the message.
                                case 27:
                                    if (ws.Cells[rowCounter, 27].Text.ToString() != "")
                                    {
                                        Excel.Worksheet ws2 = (Excel.Worksheet)xlWorkBook.Worksheets["PRIZE_AWARD"];
                                        if (!Find(ws2, ws.Cells[rowCounter, 27].Text, 6, rowCounter, new string[] { ws.Cells[rowCounter, 28].Text.ToString() }))
                                        {
                                            markCell(ws, rowCounter, 27, 5, "نام جایزه مورد نظر با کد قید شده یکسان با کاربرگ جایزه نمی باشد");
                                            errFound = true;
                                        }
                                    }
                                    break;

                                // A value in column 28 or 29 without a code in column 27 is
                                // flagged. This is the reverse of the mandatory rule above, which
                                // flags the names when only the code is present.
                                case 28:
                                case 29:
                                    if (ws.Cells[rowCounter, column].Text.ToString() != "" && ws.Cells[rowCounter, 27].Text.ToString() == "")
                                    {
                                        markCell(ws, rowCounter, column, 5, "کد جایزه مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    break;

                                // A code in column 30 is checked with Find against the RESEARCH
                                // sheet, passing column 11 and the column-31 text.
                                case 30:
                                    if (ws.Cells[rowCounter, 30].Text.ToString() != "")
                                    {
                                        Excel.Worksheet ws3 = (Excel.Worksheet)xlWorkBook.Worksheets["RESEARCH"];
                                        if (!Find(ws3, ws.Cells[rowCounter, 30].Text, 11, rowCounter, new string[] { ws.Cells[rowCounter, 31].Text.ToString() }))
                                        {
                                            markCell(ws, rowCounter, 30, 5, "عنوان وارد شده با کد متناظر در کاربرگ طرح پژوهشی همخوانی ندارد ");
                                            errFound = true;
                                        }
                                    }
                                    break;
                            }
                            #endregion Search in Database
                        }
                        catch
                        {
                        }
                    }

                    // uniqueEntity is updated only after all columns of the row are checked.
                    // During the row it still holds the previous key, which is what the first-row
                    // tests rely on.
                    uniqueEntity = ws.Cells[rowCounter, intr].Text.ToString();
                    // Every processed row gets mark code 8 in MarkColumn, whether or not errors
                    // were found.
                    markCell(ws, rowCounter, MarkColumn, 8);
                    // Counter is a class field that counts processed rows, not entries. This
                    // method never resets it.
                    Counter++;
                }

                #endregion for normal cells
            }

            // CounterMark receives row 5, the accumulated Counter and the final error flag.
            CounterMark(ws, 5, Counter, errFound);
            // ColorTranslator.ToOle turns the .NET colour into the OLE colour value Excel expects.
            // The cell coloured is at row 5, column 1.
            ws.Cells[5, intr - 1].Interior.Color = ColorTranslator.ToOle(Color.LightBlue);
        }


        /// <summary>
        /// Validates the research sheet with the same row walk as CheckOrganSheet but with its own
        /// column rules. It adds lookups in ORGANIZATION and PRIZE_AWARD and calls CheckPeron and
        /// PersentCheck. It colours no cell at the end.
        /// </summary>
        private void CheckResearchSheet(Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            // uniqueEntity holds the key of the last processed row. An entry's first row is one
            // whose key differs from it.
            string uniqueEntity = "";

            int intr = 2;  // index of the column  جزيیات اصلي

            // to check validation of mendatory fields
            bool IsMendatory = false;
            string fieldVal = "";  // to store current value of row in cell No
            // Five columns (U, V, W, Z, AD) are handed to ClearAllCell with the scan's row limit
            // before any row is checked.
            ClearAllCell(ws, new string[] { "u", "v", "w", "z", "ad" }, ws.UsedRange.Rows.Count + 1);

            // The bounds match the organisation scan: from row 9 to one past the used row count,
            // ended early by the border test.
            for (int rowCounter = 9; rowCounter <= ws.UsedRange.Rows.Count + 1; rowCounter++)
            {
                // A negative bottom-border line style on the key cell ends the scan, and a key
                // still present there gets mark code 10.
                if (Convert.ToInt32(ws.Cells[rowCounter, intr].Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    if (ws.Cells[rowCounter, intr].Text.ToString() != "")
                    {
                        markCell(ws, rowCounter, MarkColumn, 10);
                    }
                    break;
                }
                #region for normal cells

                // Rows with an empty key are skipped, and uniqueEntity is left unchanged.
                if (ws.Cells[rowCounter, intr].Text.ToString() != "")
                {
                    fieldVal = ws.Cells[rowCounter, intr].Text.ToString();

                    for (int column = 2; column <= ws.UsedRange.Columns.Count; column++)
                    {
                        parent.label6.Text = "Row : " + rowCounter + " ,Column : " + column;
                        Application.DoEvents();
                        object field = ws.Cells[rowCounter, column].Text;
                        try
                        {

                            // colNames maps column 2 to index 0. A failed lookup is absorbed by
                            // the empty catch below.
                            IsMendatory = colNames[column - 2].IsMandatory;
                            CheckForFieldValues(ws, column, rowCounter, ref errFound);

                            if (IsMendatory)  // to check Mendatory fields are filled
                            {
                                if (field == null || field.ToString() == "")
                                {
                                    switch (column)
                                    {
                                        // Columns 3, 5, 6, 7, 8 and 10 are required only on the
                                        // first row of each entry.
                                        case 3:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 10:
                                            if (uniqueEntity != fieldVal)
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;
                                        // Column 9 is required on the first row only when column 6
                                        // holds one of the three literals listed.
                                        case 9:
                                            if (uniqueEntity != fieldVal && (ws.Cells[rowCounter, 6].Text.ToString() == "انصرافي" ||
                                                ws.Cells[rowCounter, 6].Text.ToString() == "اتمام موفق" ||
                                                ws.Cells[rowCounter, 6].Text.ToString() == "اتمام ناموفق"))
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Columns 11 and 12 are required on the first row when
                                        // column 10 holds the literal shown or column 13 has text.
                                        // Pairs 14/15 and 17/18 repeat this with other literals
                                        // and with columns 16 and 19.
                                        case 11:
                                        case 12:
                                            if ((ws.Cells[rowCounter, 10].Text.ToString() == "فارسي" ||
                                                ws.Cells[rowCounter, 13].Text.ToString() != "") && uniqueEntity != fieldVal)
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        case 14:
                                        case 15:
                                            if ((ws.Cells[rowCounter, 10].Text.ToString() == "انگليسي" ||
                                                ws.Cells[rowCounter, 16].Text.ToString() != "") && uniqueEntity != fieldVal)
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        case 17:
                                        case 18:
                                            if ((ws.Cells[rowCounter, 10].Text.ToString() == "عربي" ||
                                                ws.Cells[rowCounter, 19].Text.ToString() != "") && uniqueEntity != fieldVal)
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // When column 20 is empty, text in any of columns 21 to 24
                                        // flags column 20 with code 5 and a message, on any row.
                                        case 20:
                                            if (ws.Cells[rowCounter, 21].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 22].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 23].Text.ToString() != "" ||
                                                ws.Cells[rowCounter, 24].Text.ToString() != "")
                                            {
                                                markCell(ws, rowCounter, column, 5, "کد شخص را وارد نمایید ");

                                                errFound = true;
                                            }
                                            if (uniqueEntity != fieldVal)
                                            {
                                                // On the first row of each entry, at least one row
                                                // of the entry must have role "مجري" in column 24.
                                                // When none is found, the key cell in column 2 is
                                                // flagged.
                                                if (!Find(ws, fieldVal, 24, rowCounter, new string[] { "مجري" }))
                                                {
                                                    markCell(ws, rowCounter, intr, 5, "ارائه حد اقل يك شخص مجري براي هر طرح پژوهشي اجباري است");
                                                    errFound = true;
                                                }
                                            }
                                            break;

                                        // Columns 21 and 22 are required when column 20 is filled
                                        // and column 23 is empty.
                                        case 21:
                                        case 22:
                                            if (ws.Cells[rowCounter, 20].Text.ToString() != "" && ws.Cells[rowCounter, 23].Text.ToString() == "")
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Column 23 is required when column 20 is filled and both
                                        // 21 and 22 are empty. Together with the case above, a
                                        // filled column 20 needs either column 23 or both 21 and
                                        // 22.
                                        case 23:
                                            if (ws.Cells[rowCounter, 20].Text.ToString() != "" && (ws.Cells[rowCounter, 21].Text.ToString() == "" && ws.Cells[rowCounter, 22].Text.ToString() == ""))
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Column 24 is required whenever column 20 is filled.
                                        case 24:
                                            if (ws.Cells[rowCounter, 20].Text.ToString() != "")
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // This explicit break keeps column 25 out of the default
                                        // case, so an empty column 25 is never flagged, even when
                                        // it is mandatory.
                                        case 25:
                                            break;

                                        // Columns 26 and 27 are required when column 25 has a
                                        // code.
                                        case 26:
                                            if (ws.Cells[rowCounter, 25].Text.ToString() != "")
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        case 27:
                                            if (ws.Cells[rowCounter, 25].Text.ToString() != "")
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Column 28 is required when column 27 matches the literal
                                        // shown. Both sides are trimmed and passed through
                                        // CorrectString so they are compared under the same
                                        // normalisation.
                                        case 28:
                                            if (CorrectString(ws.Cells[rowCounter, 27].Text.ToString().Trim()) == CorrectString("حمايت كننده".Trim()))
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Columns 30 and 31 are required when column 29 has a
                                        // code.
                                        case 30:
                                        case 31:
                                            if (ws.Cells[rowCounter, 29].Text.ToString() != "")
                                            {
                                                markCell(ws, rowCounter, column, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Remaining mandatory columns, such as 4, 13, 16, 19 and
                                        // 29, are flagged whenever they are empty.
                                        default:
                                            markCell(ws, rowCounter, column, 1);
                                            errFound = true;
                                            break;
                                    }
                                }
                            }
                            #region Search in Database

                            // This switch runs for every column, whether or not the cell is empty
                            // or mandatory.
                            switch (column)
                            {
                                // Filled cells in columns 3 to 19 go to CheckDuplicate with the
                                // entry key, as on the organisation sheet, but the range reaches
                                // one column further.
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                case 12:
                                case 13:
                                case 14:
                                case 15:
                                case 16:
                                case 17:
                                case 18:
                                case 19:

                                    if (ws.Cells[rowCounter, column].Text.ToString() != "")
                                        CheckDuplicate(ws, fieldVal, column, ws.Cells[rowCounter, column].Text.ToString(), rowCounter, ref errFound, null, null);
                                    break;

                                // CheckPeron is called for column 20 on every row, even when the
                                // cell is empty.
                                case 20:
                                    CheckPeron(ws, rowCounter, column, ref errFound);
                                    break;

                                // When column 24 has text on an entry's first row, the same Find
                                // check for the literal shown runs as in the mandatory case for
                                // column 20. A failure marks the key cell in column 2, so the
                                // check can run from either place.
                                case 24:
                                    if (ws.Cells[rowCounter, 24].Text.ToString() != "")
                                    {
                                        if (uniqueEntity != fieldVal)
                                        {
                                            if (!Find(ws, fieldVal, column, rowCounter, new string[] { "مجري" }))
                                            {
                                                markCell(ws, rowCounter, intr, 5, "ارائه حد اقل يك شخص مجري براي هر طرح پژوهشي اجباري است");
                                                errFound = true;
                                            }
                                        }
                                    }
                                    break;

                                // On the first row only, a code in column 25 is checked with Find
                                // against the ORGANIZATION sheet, passing column 10 and the
                                // column-26 text.
                                case 25:
                                    if (ws.Cells[rowCounter, 25].Text.ToString() != "")
                                    {
                                        if (uniqueEntity != fieldVal)
                                        {
                                            Excel.Worksheet ws4 = (Excel.Worksheet)xlWorkBook.Worksheets["ORGANIZATION"];
                                            if (!Find(ws4, ws.Cells[rowCounter, 25].Text, 10, rowCounter, new string[] { ws.Cells[rowCounter, 26].Text.ToString() }))
                                            {
                                                markCell(ws, rowCounter, 25, 5, "عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد ");
                                                errFound = true;
                                            }
                                        }
                                    }
                                    break;

                                // Text in column 26 without a code in column 25 is flagged with
                                // code 5.
                                case 26:
                                    if (ws.Cells[rowCounter, column].Text.ToString() != "" && ws.Cells[rowCounter, 25].Text.ToString() == "")
                                    {
                                        markCell(ws, rowCounter, column, 5, "کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    break;

                                // Column 28 has three independent checks that can each mark the
                                // same cell. PersentCheck runs on the first row with the entry
                                // key. A code is also required in column 25. Finally, a non-empty
                                // column 27 must match the literal shown. For example, if 28 is
                                // filled, 25 is empty and 27 holds another value, both later marks
                                // are written.
                                case 28:
                                    if (uniqueEntity != fieldVal && ws.Cells[rowCounter, column].Text.ToString() != "")
                                    {
                                        PersentCheck(ws, rowCounter, column, fieldVal, ref errFound);
                                    }

                                    if (ws.Cells[rowCounter, column].Text.ToString() != "" && ws.Cells[rowCounter, 25].Text.ToString() == "")
                                    {
                                        markCell(ws, rowCounter, column, 5, "کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }

                                    if (ws.Cells[rowCounter, column].Text.ToString() != "" && CorrectString(ws.Cells[rowCounter, 27].Text.ToString().Trim()) != CorrectString("حمايت كننده".Trim()) && ws.Cells[rowCounter, 27].Text.ToString() != "")
                                    {
                                        markCell(ws, rowCounter, column, 5, "فقط برای سازمان حمایت کننده می توان درصد مشارکت قید کرد");
                                        errFound = true;
                                    }

                                    break;

                                // Text in column 27 likewise needs a code in column 25.
                                case 27:
                                    if (ws.Cells[rowCounter, column].Text.ToString() != "" && ws.Cells[rowCounter, 25].Text.ToString() == "")
                                    {
                                        markCell(ws, rowCounter, column, 5, "کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }

                                    break;

                                // A code in column 29 is checked with Find on the PRIZE_AWARD
                                // sheet, passing column 6 and the column-30 name.
                                case 29:
                                    if (ws.Cells[rowCounter, 29].Text.ToString() != "")
                                    {
                                        Excel.Worksheet ws5 = (Excel.Worksheet)xlWorkBook.Worksheets["PRIZE_AWARD"];
                                        if (!Find(ws5, ws.Cells[rowCounter, 29].Text, 6, rowCounter, new string[] { ws.Cells[rowCounter, 30].Text.ToString() }))
                                        {
                                            markCell(ws, rowCounter, 29, 5, "نام جایزه مورد نظر با کد قید شده یکسان با کاربرگ جایزه نمی باشد");
                                            errFound = true;
                                        }
                                    }
                                    break;

                                // Columns 30 and 31 need a code in column 29 when they are filled.
                                case 30:
                                case 31:
                                    if (ws.Cells[rowCounter, column].Text.ToString() != "" && ws.Cells[rowCounter, 29].Text.ToString() == "")
                                    {
                                        markCell(ws, rowCounter, column, 5, "کد جایزه مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    break;
                            }

                            #endregion Search in Database

                        }
                        catch
                        {
                        }
                    }

                    // uniqueEntity is updated last, so this row's first-row tests compared against
                    // the previous key.
                    uniqueEntity = ws.Cells[rowCounter, intr].Text.ToString();
                    markCell(ws, rowCounter, MarkColumn, 8);
                    // Counter keeps accumulating across both sheet methods, and neither resets it.
                    Counter++;
                }
                #endregion for normal cells
            }
            // CounterMark receives row 5, the accumulated Counter and errFound. Unlike the
            // organisation sheet, no cell colour is set afterwards.
            CounterMark(ws, 5, Counter, errFound);
        }
    }
}
