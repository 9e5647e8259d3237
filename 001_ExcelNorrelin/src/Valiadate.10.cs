/*
 * Validates two worksheets row by row, the JurnalVolume sheet and the sheet checked by
 * CheckMOUSheet, marking offending cells through markCell and setting the shared errFound flag.
 * Each check clears earlier marks, then walks rows from row 9 until it reaches a column-2 cell
 * with no bottom border. For every row with text in column 2 it visits each used column. It first
 * tests whether a mandatory cell is empty, with rules that relax on continuation rows that share
 * the previous row's key. It then applies cross-column, cross-sheet and duplicate rules. Progress
 * is shown on the parent form, and Counter is passed to CounterMark at the end.
 */
using Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System;
using UploadToFtp;
using CreateXmlFile;



namespace Excel_Norrelin
{
    partial class Valiadate
    {
        /// <summary>
        /// Groups consecutive rows by a key made from the column 2 and column 4 text. Cell1 holds
        /// the previous processed row's key and Cell2 the current one, so Cell1 != Cell2 means the
        /// row starts a new group. The method itself only ever assigns true to errFound.
        /// </summary>
        private void CheckJurnalVolumeSheet(Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            string Cell1 = "";
            string Cell2 = "";
            const int StartRow = 9;
            const int StartCol = 2;
            bool MendatoryFlag;

            object CellValue;

            // Clears earlier marks by calling ClearAllCell with the "c" argument, reaching one row
            // past the used range to match the loop bound.
            ClearAllCell(ws, new string[] { "c" }, ws.UsedRange.Rows.Count + 1);
            
            // The bound runs one row past UsedRange so that the row just below the data is still
            // visited by the border test.
            for (int i = StartRow; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                //Check last row with printed border
                if (Convert.ToInt32(((Excel.Range)ws.Cells[i, StartCol]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    // A negative LineStyle means no bottom border (Excel's none value is -4142),
                    // which ends the bordered table. Text found in that row lies outside the
                    // table, so the row is marked with code 10 before the scan stops.
                    if ((((Excel.Range)ws.Cells[i, StartCol]).Text).ToString() != "")
                    {
                        markCell(ws, i, MarkColumn, 10, null);
                    }

                    // The scan stops at the first border-less row even when that row is empty, so
                    // rows below it are never validated.
                    break;
                }

                // Rows with an empty column 2 are skipped entirely and leave Cell1 unchanged, so a
                // blank row between two rows with the same key does not start a new group.
                if ((((Excel.Range)ws.Cells[i, StartCol]).Text).ToString() != "")
                {
                    // Example: column 2 "J7" and column 4 "12" give the key "J712". If the
                    // previous processed row gave the same key, this row is treated as a
                    // continuation.
                    Cell2 = (((Excel.Range)ws.Cells[i, StartCol]).Text).ToString() + (((Excel.Range)ws.Cells[i, 4]).Text).ToString(); 

                    // Check all row
                    for (int j = StartCol; j <= ws.UsedRange.Columns.Count; j++)
                    {
                        // Shows the current position on the parent form, and DoEvents lets the
                        // form repaint during the long loop of Excel calls.
                        parent.label6.Text = "Row : " + i.ToString() + " ,Column : " + j.ToString(); 
                        Application.DoEvents();
                        // Reads the displayed Text, so values are compared as Excel formats them,
                        // not as stored.
                        CellValue = ((Excel.Range)ws.Cells[i, j]).Text;
                        // The empty catch swallows any exception for this column, for example when
                        // colNames has fewer entries than the used columns. The remaining checks
                        // for this cell are skipped and the scan moves on.
                        try
                        {

                            // colNames starts at column 2, so column j uses entry j - 2.
                            MendatoryFlag = colNames[j - 2].IsMandatory;
                            // CheckForFieldValues runs for every column before the mandatory test,
                            // whether or not the cell is empty.
                            CheckForFieldValues(ws, j, i, ref errFound);

                            // Only mandatory empty cells reach this switch, and each case decides
                            // whether the emptiness is allowed.
                            if (MendatoryFlag && (CellValue == null || CellValue.ToString() == ""))
                            {
                                switch (j)
                                {
                                    // Columns 3 to 9 fall through to case 11. They may be empty
                                    // only on continuation rows; on the first row of a key group
                                    // they are marked with code 1.
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 7:
                                    case 8:
                                    case 9:

                                    case 11:
                                        if (Cell1 != Cell2)
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }
                                        break;
                                    // Column 10 may be empty only when FindJurnalOrgan succeeds on
                                    // the JURNAL sheet for the main organization's URI and the
                                    // column-2 value. Otherwise the empty cell is marked.
                                    case 10:
                                        if (!FindJurnalOrgan((Excel.Worksheet)xlWorkBook.Worksheets["JURNAL"], MainOrgan.OrganizationunitUri, (((Excel.Range)ws.Cells[i, 2]).Text).ToString()))
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }
                                        break;
                                    // On a group's first row, column 12 is required when column 11
                                    // holds the Persian language value or column 13 or 14 is
                                    // filled. Columns 15 and 18 follow the same rule for the
                                    // English and Arabic values, each with its own two following
                                    // columns.
                                    case 12:
                                        if (((((Excel.Range)ws.Cells[i, 11]).Text).ToString() == "فارسي" || (((Excel.Range)ws.Cells[i, 13]).Text).ToString() != "" || (((Excel.Range)ws.Cells[i, 14]).Text).ToString() != "") && Cell2 != Cell1)
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }
                                        break;
                                    case 15:
                                        if (((((Excel.Range)ws.Cells[i, 11]).Text).ToString() == "انگليسي" || (((Excel.Range)ws.Cells[i, 16]).Text).ToString() != "" || (((Excel.Range)ws.Cells[i, 17]).Text).ToString() != "") && Cell2 != Cell1)
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }
                                        break;
                                    case 18:

                                        if (((((Excel.Range)ws.Cells[i, 11]).Text).ToString() == "عربي" || (((Excel.Range)ws.Cells[i, 19]).Text).ToString() != "" || (((Excel.Range)ws.Cells[i, 20]).Text).ToString() != "") && Cell2 != Cell1)
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }
                                        break;
                                    // Every other mandatory column, such as 13, 14, 16, 17, 19, 20
                                    // and beyond, is marked when empty regardless of grouping.
                                    default:
                                        markCell(ws, i, j, 1, null);
                                        errFound = true;
                                        break;
                                }
                            }

                           

                            // A second switch on the same column applies value rules whether or
                            // not the column is mandatory.
                            switch (j)
                            {

                                case 2:

                                    // The column-2 code is checked against the JURNAL sheet once
                                    // per group, with column 3's text as the value it must match
                                    // there. A mismatch marks column 2 with code 5 and the
                                    // message.
                                    if (Cell1 != Cell2)
                                    {
                                        if ((((Excel.Range)ws.Cells[i, j]).Text).ToString() != "")
                                        {
                                            if (!Find((Excel.Worksheet)xlWorkBook.Worksheets["JURNAL"], ((Excel.Range)ws.Cells[i, j]).Text, 10, 10, new string[] { ((Excel.Range)ws.Cells[i, 3]).Text.ToString() }))
                                            {
                                                markCell(ws, i, 2, 5, " کد نشریه مورد نظر با نام قید شده در کاربرگ نشریه متناظر نمی باشد");
                                                errFound = true;
                                            }
                                        }
                                    }
                                    break;
                                case 5:
                                    // CheckDuplicate receives the group key Cell2, plus column 4's
                                    // text and index as a secondary key.
                                    if ((((Excel.Range)ws.Cells[i, j]).Text).ToString() != "")
                                        CheckDuplicate(ws, Cell2, j, (((Excel.Range)ws.Cells[i, j]).Text).ToString(), i, ref errFound, (((Excel.Range)ws.Cells[i, 4]).Text).ToString(), 4);

                                    //check for other number except jurnals in prefix number
                                    ChildCheck(ws, (((Excel.Range)ws.Cells[i, j]).Text).ToString(), (((Excel.Range)ws.Cells[i, 2]).Text).ToString(), j, (((Excel.Range)ws.Cells[i, 4]).Text).ToString(), 4, ref errFound, "شماره ولوم ذکر شده قبلا برای کد شماره ولوم دیگری استفاده شده است", i);

                             

                                    //Check for used JournalVolume in PAPER
                                    if (!CheckJurnalPaper((Excel.Worksheet)xlWorkBook.Sheets["PAPER"], (((Excel.Range)ws.Cells[i, j]).Text).ToString(), (((Excel.Range)ws.Cells[i, 2]).Text).ToString()))
                                    {
                                        // ChildCheck runs even when column 5 is empty. The volume
                                        // must also be found on the PAPER sheet together with the
                                        // column-2 code; a value that is not found is marked with
                                        // code 5.
                                        markCell(ws, i, j, 5, "از این ولوم نشریه در هیچ مقاله ایی استفاده نشده است" );
                                        errFound = true;
                                    }

                                    break;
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
                                case 20:
                                    // Columns 6 to 20 get only the duplicate check, and only when
                                    // filled. Columns past 20 get no value rule here.
                                    if ((((Excel.Range)ws.Cells[i, j]).Text).ToString() != "")
                                        CheckDuplicate(ws, Cell2, j, (((Excel.Range)ws.Cells[i, j]).Text).ToString(), i, ref errFound, (((Excel.Range)ws.Cells[i, 4]).Text).ToString(), 4);
                                    break;



                            }

                        }
                        catch
                        {
                           
                        }

                    }




                    // Cell1 is updated only after all columns are checked, so the group tests
                    // above compare against the previous row, not the current one.
                    Cell1 = (((Excel.Range)ws.Cells[i, StartCol]).Text).ToString() + (((Excel.Range)ws.Cells[i, 4]).Text).ToString();
                    // After the row, MarkColumn is marked with code 8 and the Counter field grows
                    // by one for each processed row.
                    markCell(ws, i, MarkColumn, 8, null);
                    Counter = Counter + 1;


                }
            }

            // CounterMark receives the final Counter and errFound values, whether the loop ended
            // by break or by its bound.
            CounterMark(ws, 5, Counter, errFound);
          

        }

        /// <summary>
        /// Uses the same row-group scan as CheckJurnalVolumeSheet, but the group key is column 2
        /// alone. Col2Value holds the current row's key and Cell1 the previous processed row's key.
        /// Column 7 carries the language value, and columns 20 to 22 hold an organization code, a
        /// title and a role, checked against the ORGANIZATION sheet and MainOrgan.
        /// </summary>
        private void CheckMOUSheet(Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            string Cell1 = "";
            const int StartRow = 9;
            const int StartCol = 2;
            bool MendatoryFlag;

            object CellValue;
            string Col2Value = "";

            // Clears earlier marks by calling ClearAllCell with the "u" argument, up to one row
            // past the used range.
            ClearAllCell(ws, new string[] { "u" }, ws.UsedRange.Rows.Count + 1);

            for (int i = StartRow; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // Uses the same border stop as the other sheet: text in the first border-less row
                // gets code 10 and the scan ends.
                if (Convert.ToInt32(((Excel.Range)ws.Cells[i, StartCol]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    if ((((Excel.Range)ws.Cells[i, StartCol]).Text).ToString() != "")
                    {
                        markCell(ws, i, MarkColumn, 10, null);
                    }

                    break;
                }

                if ((((Excel.Range)ws.Cells[i, StartCol]).Text).ToString() != "")
                {
                    // Example: rows 9 and 10 both holding "M1" in column 2 form one group, so row
                    // 10's empty mandatory columns 3, 4 and 7 are not flagged.
                    Col2Value = (((Excel.Range)ws.Cells[i, StartCol]).Text).ToString();
                    for (int j = StartCol; j <= ws.UsedRange.Columns.Count; j++)
                    {
                        parent.label6.Text = "Row : " + i.ToString() + " ,Column : " + j.ToString(); 
                        Application.DoEvents();
                        CellValue = ((Excel.Range)ws.Cells[i, j]).Text;
                        try
                        {

                            MendatoryFlag = colNames[j - 2 ].IsMandatory;
                            CheckForFieldValues(ws, j, i, ref errFound);

                            if (MendatoryFlag && (CellValue == null || CellValue.ToString() == ""))
                            {

                                switch (j)
                                {

                                    // Columns 3, 4 and 7 may be empty only on continuation rows.
                                    case 3:
                                    case 4:
                           
                                    case 7:
                                        if (Col2Value != Cell1)
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }
                                        break;
                                    // On a group's first row, columns 8 and 9 are required when
                                    // column 7 holds the Persian value or column 10 or 11 is
                                    // filled. Columns 12-13 and 16-17 follow the same rule for the
                                    // English value with columns 14-15 and the Arabic value with
                                    // columns 18-19.
                                    case 8:
                                    case 9:

                                        if (((((Excel.Range)ws.Cells[i, 7]).Text).ToString() == "فارسي" || (((Excel.Range)ws.Cells[i, 10]).Text).ToString() != "" || (((Excel.Range)ws.Cells[i, 11]).Text).ToString() != "") && Col2Value != Cell1)
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }

                                        break;

                                    case 12:
                                    case 13:

                                        if (((((Excel.Range)ws.Cells[i, 7]).Text).ToString() == "انگليسي" || (((Excel.Range)ws.Cells[i, 14]).Text).ToString() != "" || (((Excel.Range)ws.Cells[i, 15]).Text).ToString() != "") && Col2Value != Cell1)
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }

                                        break;

                                    case 16:
                                    case 17:

                                        if (((((Excel.Range)ws.Cells[i, 7]).Text).ToString() == "عربي" || (((Excel.Range)ws.Cells[i, 18]).Text).ToString() != "" || (((Excel.Range)ws.Cells[i, 19]).Text).ToString() != "") && Col2Value != Cell1)
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }
                                        break;

                                    // Column 20 may always be empty. Columns 21 and 22 are then
                                    // required only when column 20 is filled.
                                    case 20:

                                        break;

                                    case 21:
                                        if ((((Excel.Range)ws.Cells[i, 20]).Text).ToString() != "")
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }

                                        break;

                                    case 22:
                                        if ((((Excel.Range)ws.Cells[i, 20]).Text).ToString() != "")
                                        {
                                            markCell(ws, i, j, 1, null);
                                            errFound = true;
                                        }
                                        break;

                                    // The remaining mandatory columns (5, 6, 10, 11, 14, 15, 18,
                                    // 19 and those beyond 22) are marked whenever they are empty.
                                    default:
                                        markCell(ws, i, j, 1, null);
                                        errFound = true;
                                        break;
                                }

                            }


                            // Columns 3 to 19 use the CheckDuplicate overload without a secondary
                            // column, keyed only by Col2Value.
                            switch (j)
                            {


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

                                    if ((((Excel.Range)ws.Cells[i, j]).Text).ToString() != "")
                                        CheckDuplicate(ws, Col2Value, j, (((Excel.Range)ws.Cells[i, j]).Text).ToString(), i, ref errFound);
                                    break;

                                case 20:
                                    // A filled column 20 must be found on the ORGANIZATION sheet
                                    // with column 21's text as its match. A mismatch marks column
                                    // 20 with code 5.
                                    if ((((Excel.Range)ws.Cells[i, 20]).Text).ToString() != "")
                                    {
                                        if (!Find((Excel.Worksheet)xlWorkBook.Worksheets["ORGANIZATION"], ((Excel.Range)ws.Cells[i, 20]).Text, 10,i, new string[] { ((Excel.Range)ws.Cells[i, 21]).Text.ToString() ,}))
                                        {
                                            markCell(ws, i, 20, 5, "عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد ");
                                            errFound = true;
                                        }
                                    }
                                        // Runs even when column 20 is empty. A row with the main
                                        // organization's URI in column 20 and the second-party
                                        // value in column 22 is marked.
                                        if ((((Excel.Range)ws.Cells[i, j]).Text).ToString() == MainOrgan.OrganizationunitUri && (((Excel.Range)ws.Cells[i, 22]).Text).ToString() == "طرف دوم")
                                        {
                                            markCell(ws, i, j, 5, "سازمان اصلی نمی تواند طرف دوم باشد");
                                            errFound = true;
                                        }
                                    break;
                                case 21:
                                    // If column 21 is filled while column 20 is empty, the row is
                                    // marked with a message asking for the organization code.
                                    if ((((Excel.Range)ws.Cells[i, j]).Text).ToString() != "" && (((Excel.Range)ws.Cells[i, 20]).Text).ToString() == "")
                                    {
                                        markCell(ws, i, j, 5, "کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }

                                    break;
                                case 22:
                                    // Once per group, FindCount counts the second-party value in
                                    // column 22 across rows keyed by Col2Value. A count of zero,
                                    // or more than one, marks column 2 with the matching message.
                                    // Example: a group with two second-party rows gives 2 and is
                                    // marked on its first row.
                                    if (Cell1 != Col2Value)
                                    {

                                        int ExistCount=FindCount(ws, Col2Value, j, new string[] { "طرف دوم"});
                                        if (ExistCount > 1)
                                        {
                                            markCell(ws, i, 2, 5, "هر تفاهم نامه فقط یک طرف دوم دارد ");
                                            errFound = true;
                                        }
                                        else if(ExistCount==0)
                                        {
                                            markCell(ws, i, 2, 5, "هر تفاهم نامه یک طرف دوم دارد ");
                                            errFound = true;
                                        }
                                        

                                    }
                                    // Applies the same column-20 requirement as column 21, so a
                                    // filled role without an organization code is marked.
                                    if ((((Excel.Range)ws.Cells[i, j]).Text).ToString() != "" && (((Excel.Range)ws.Cells[i, 20]).Text).ToString() == "")
                                    {
                                        markCell(ws, i, j, 5, "کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    break;
                            }

                        }
                        catch
                        {
                            
                        }

                    }

                    // As in the other check, the previous key is updated only after the whole row
                    // has been checked.
                    Cell1 = (((Excel.Range)ws.Cells[i, StartCol]).Text).ToString();
                    markCell(ws, i, MarkColumn, 8, null);
                    Counter = Counter + 1;

                }

            }

            // Reports the counter and error flag once the scan ends.
            CounterMark(ws, 5, Counter, errFound);

        }

    }
}
