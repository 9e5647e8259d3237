/*
 * Validates two worksheets of an Excel workbook row by row through Excel interop.
 * CheckProductSheet and CheckPrizeAwardSheet each scan data rows from row 9 until a row whose
 * column-2 cell has no bottom border, and check each column of every row that has an id in column
 * 2. A row whose id equals the id of the row checked just before it is treated as a continuation
 * row, so several one-per-group rules fire only on the first row of a group. Problems are flagged
 * with markCell and reported through the ref errFound flag. The shared Counter member counts
 * checked rows, and CounterMark receives the total at the end.
 */
using System;
using System.Windows.Forms;
using Excel=Microsoft.Office.Interop.Excel;


namespace Excel_Norrelin
{
    /// <summary>
    /// this class is responsible for validation
    /// </summary>
    partial class Valiadate
    {
        /// <summary>
        /// check validation of CrudeProducts sheet
        /// </summary>
        /// <param name="ws">CrudeProducts worksheet</param>
        /// <param name="errFound">error found or not</param>
        /// <param name="parent">old form</param>
        private void CheckProductSheet(Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
          
            // Holds the column-2 id of the row being checked; it is compared with EngName to tell
            // a group's first row from its continuation rows.
            string personid = "";
            // Column 2 is the id column, and its bottom border also decides where the table ends.
            int iColumnLocalId = 2;
           
          
            int iRowCount;
            int iColCount;
          

            // Holds the id of the previously checked row, assigned only after that row's columns
            // are done. For example, if rows 9 and 10 both have id "A", EngName is "" while row 9
            // is checked, so first-row rules run; it is "A" during row 10, so those rules are
            // skipped.
            string EngName = "";

            string strColName;
            object oRng;
            bool ismandatory = false;
            // Called with columns P, Q, R, U and X and the same row limit the scan below uses, one
            // past the used range.
            ClearAllCell(ws, new[] { "p", "q", "r", "u", "x" }, ws.UsedRange.Rows.Count + 1);

            // Rows above 9 are not read. The bound is re-read on each pass, and the extra row past
            // the used range lets the border test below end the scan.
            for (iRowCount = 9; iRowCount <= ws.UsedRange.Rows.Count + 1; iRowCount++)
            {
                // A cell with no bottom border reports xlLineStyleNone, which is negative, so the
                // first row without a border under its id cell ends the table.
                if (Convert.ToInt32(((Excel.Range) ws.Cells[iRowCount, iColumnLocalId]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    // An id found in that first borderless row is flagged in MarkColumn with code
                    // 9 before the loop stops, so data below the bordered table does not pass
                    // unnoticed.
                    if (((Excel.Range) ws.Cells[iRowCount, iColumnLocalId]).Text.ToString() != "")
                    {
                        markCell(ws, iRowCount, MarkColumn, 9);
                    }
                    break;
                }

                // Rows with an empty id are skipped completely: no checks, no mark and no count.
                if (((Excel.Range)ws.Cells[iRowCount, iColumnLocalId]).Text.ToString() != "")
                {
                    personid = ((Excel.Range)ws.Cells[iRowCount, iColumnLocalId]).Text.ToString();
                    // Columns run from 2 to the used column count; each column reads the colNames
                    // entry two below its number.
                    for (iColCount = 2; iColCount <= ws.UsedRange.Columns.Count; iColCount++)
                    {

                        // Shows progress on the parent form; DoEvents lets the form repaint during
                        // the long, cell-by-cell interop loop.
                        parent.label6.Text = "Row : " + iRowCount.ToString() + " ,Column : " + iColCount.ToString();
                        Application.DoEvents();

                        // Text is the value as Excel displays it, so all comparisons below work on
                        // formatted text.
                        oRng = ((Excel.Range)ws.Cells[iRowCount, iColCount]).Text;
                       

                            // Any exception raised while checking a cell, such as a column beyond
                            // the end of colNames, is swallowed by the empty catch. The rest of
                            // that cell's checks are skipped and the loop goes on to the next
                            // column.
                            try
                            {
                                // Column 2 maps to index 0, so column 15, for example, reads entry
                                // 13.
                                ismandatory = colNames[iColCount - 2].IsMandatory;

                                // Runs for every cell, mandatory or not, before the emptiness
                                // rules.
                                CheckForFieldValues(ws, iColCount, iRowCount, ref errFound);

                                // This switch handles only mandatory cells whose text is empty;
                                // each case decides whether that emptiness is an error, given the
                                // other cells in the row.
                                if (ismandatory && (oRng == null || oRng.ToString() == ""))
                                {
                                    switch (iColCount)
                                    {   //createdat,InventoryID
                                        // Case 3 has no body and falls through to case 5, so both
                                        // accept an empty value on continuation rows and flag it
                                        // only on a group's first row.
                                        case 3: //createdat

                                        case 5: //InventoryID
                                            if (EngName != personid)
                                            {
                                                markCell(ws, iRowCount, iColCount, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // An empty column 6 or 7 is an error only when column 5
                                        // holds the language value tested here or column 8 is
                                        // filled, and only on a group's first row.
                                        case 6: case 7: // name
                                            if ((((Excel.Range)ws.Cells[iRowCount, 5]).Text.ToString() == "فارسي")
                                                || ((((Excel.Range)ws.Cells[iRowCount, 8]).Text.ToString() != ""))
                                               )
                                            {
                                                if (personid != EngName)
                                                {
                                                    markCell(ws, iRowCount, iColCount, 1);
                                                    errFound = true;
                                                }
                                            }

                                            break;

                                        // Same rule as above, with the next language value and
                                        // column 11.
                                        case 9: case 10:    // EnglishName
                                            if ((((Excel.Range)ws.Cells[iRowCount, 5]).Text.ToString() == "انگليسي")
                                                || ((((Excel.Range)ws.Cells[iRowCount, 11]).Text.ToString() != ""))
                                               )
                                            {
                                                if (personid != EngName)
                                                {
                                                    markCell(ws, iRowCount, iColCount, 1);
                                                    errFound = true;
                                                }
                                            }
                                            break;

                                        // Same rule again, with the third language value and
                                        // column 14.
                                        case 12: case 13:  //ArabicName
                                            if ((((Excel.Range)ws.Cells[iRowCount, 5]).Text.ToString() == "عربي")
                                                || ((((Excel.Range)ws.Cells[iRowCount, 14]).Text.ToString() != ""))
                                              )
                                            {
                                                if (personid != EngName)
                                                {
                                                    markCell(ws, iRowCount, iColCount, 1);
                                                    errFound = true;
                                                }
                                            }
                                            break;

                                        // On a group's first row, Exist is asked about personid at
                                        // column 15 from this row. If it returns false, the id
                                        // cell in column 2, not column 15, gets the message.
                                        case 15: //PersonnelAtRND
                                            if (EngName != personid)
                                            {

                                                if (!Exist(ws, personid, iColCount, iRowCount))
                                                {
                                                    markCell(ws, iRowCount, iColumnLocalId,5, "ارائه حد اقل يك شخص مشارکت کننده اجباري است");
                                                    errFound = true;
                                                }

                                            }
                                            // Runs on continuation rows too: an empty column 15
                                            // while any of columns 16 to 19 is filled is flagged
                                            // at column 15.
                                            if (((Excel.Range)ws.Cells[iRowCount, 19]).Text.ToString() != "" || ((Excel.Range)ws.Cells[iRowCount, 16]).Text.ToString() != "" || ((Excel.Range)ws.Cells[iRowCount, 17]).Text.ToString() != "" || ((Excel.Range)ws.Cells[iRowCount, 18]).Text.ToString() != "")
                                            {
                                                markCell(ws, iRowCount, iColCount, 5, "کد شخص را وارد نمایید ");
                                                errFound = true;
                                            }
                                            break;

                                        // Inside the outer test the inner column-15 test is always
                                        // true, so an empty column 16 or 17 is flagged exactly
                                        // when column 15 is filled and column 18 is empty.
                                        case 16: case 17:  // another Employment detail
                                            if (((Excel.Range)ws.Cells[iRowCount, 15]).Text.ToString() != "")
                                            {
                                                if (((((Excel.Range)ws.Cells[iRowCount, 15]).Text.ToString() != "") && (((Excel.Range)ws.Cells[iRowCount, 18]).Text.ToString() == "")))
                                                {
                                                    markCell(ws, iRowCount, iColCount, 1);
                                                    errFound = true;
                                                }
                                            }
                                            break;

                                        case 18: // job.kind
                                            if (((Excel.Range)ws.Cells[iRowCount, 15]).Text.ToString() != "")
                                            {
                                                // && binds tighter than ||, so within the outer test
                                                // this reduces to column 17 or column 16 being
                                                // empty. Example: column 15 "P1", column 16 "x",
                                                // column 17 "" gives a mark on the empty column 18.
                                                if (((((Excel.Range)ws.Cells[iRowCount, 15]).Text.ToString() != "") && (((Excel.Range)ws.Cells[iRowCount, 17]).Text.ToString() == "")) || ((Excel.Range)ws.Cells[iRowCount, 16]).Text.ToString() == "")
                                                {
                                                    markCell(ws, iRowCount, iColCount, 1);
                                                    errFound = true;
                                                }
                                            }
                                            break;

                                        case 19: //Norrelin Membership 
                                            // An empty column 19 is an error whenever column 15 is
                                            // filled.
                                            if (((Excel.Range)ws.Cells[iRowCount, 15]).Text.ToString() != "")
                                            {
                                                markCell(ws, iRowCount, iColCount, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // An empty mandatory column 20 is never flagged here; its
                                        // link to columns 21 and 22 is checked in the second
                                        // switch.
                                        case 20: //  organ id         
                                           
                                            break;

                                        case 21: //   showInOrgPage
                                            // An empty column 21 is an error when column 20 is
                                            // filled; case 22 below follows the same rule.
                                            if (((Excel.Range)ws.Cells[iRowCount, 20]).Text.ToString() != "")
                                            {
                                                markCell(ws, iRowCount, iColCount, 1);
                                                errFound = true;
                                            }
                                            break;

                                        case 22: //  organ Page Order
                                            if (((Excel.Range)ws.Cells[iRowCount, 20]).Text.ToString() != "")
                                            {
                                                markCell(ws, iRowCount, iColCount, 1);
                                                errFound = true;
                                            }
                                            break;

                                       

                                        // Column 23 has no case of its own, so an empty mandatory
                                        // column 23 goes to default; column 24 is required only
                                        // when column 23 is filled.
                                        case 24: //research plan ID
                                            if (((Excel.Range)ws.Cells[iRowCount, 23]).Text.ToString() != "")
                                            {
                                                markCell(ws, iRowCount, iColCount, 1);
                                                errFound = true;
                                            }
                                            break;

                                        // Covers every other mandatory column, for example 4, 8,
                                        // 11, 14 and 23, and any past 24: an empty value is always
                                        // flagged.
                                        default:
                                            markCell(ws, iRowCount, iColCount, 1);
                                            errFound = true;
                                            break;
                                    }
                                }

                                // Runs for every cell in the row, mandatory or not, after the
                                // emptiness rules.
                                switch (iColCount)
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
                                       // Filled cells in columns 3 to 14 go to CheckDuplicate with
                                       // the row's id, column, text and row number.
                                       if (((Excel.Range)ws.Cells[iRowCount, iColCount]).Text.ToString() != "")
                                           CheckDuplicate(ws, personid, iColCount, ((Excel.Range)ws.Cells[iRowCount, iColCount]).Text.ToString(), iRowCount, ref errFound);
                                       break;

                                   case 15:
                                       // CheckPeron runs for column 15 on every row, whether the
                                       // cell is empty or not.
                                       CheckPeron(ws, iRowCount, iColCount, ref errFound);
                                       break;
                                   


                                    case 19:// pdAvarande
                                       // On a group's first row, Find searches this sheet for
                                       // personid in column 19 with the single value in the array.
                                       // If nothing is found, the id cell in column 2 is flagged,
                                       // and continuation rows are not asked again.
                                       if (EngName != personid)
                                       {
                                           string []name={ "پديدآور"};
                                           if (!Find(ws, personid, iColCount, iRowCount,name))
                                           {
                                               markCell(ws, iRowCount , iColumnLocalId,5, "ارائه حد اقل يك پدیدآورنده براي هر محصول اجباري است");
                                               errFound = true;
                                           }
                                          
                                       }
                                       break;

                                    case 20://organ
                                        // The code in column 20 and the title in column 21 are
                                        // looked up together in the ORGANIZATION sheet through
                                        // Find, with 10 as its column argument; a mismatch flags
                                        // column 20. If the sheet is missing, Worksheets throws,
                                        // and the catch below absorbs it.
                                        if (((Excel.Range)ws.Cells[iRowCount, 20]).Text.ToString() != "")
                                        {
                                            Excel.Worksheet ws1 =
                                           (Excel.Worksheet)xlWorkBook.Worksheets["ORGANIZATION"];

                                            if (!Find(ws1, ((Excel.Range)ws.Cells[iRowCount, 20]).Text.ToString(), 10, iRowCount,new string[]{((Excel.Range)ws.Cells[iRowCount, 21]).Text.ToString()})
                                            )
                                            {
                                                markCell(ws, iRowCount, 20, 5, "عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد ");
                                                errFound = true;
                                            }
                                        }

                                        break;

                                    case 21:
                                        // A filled column 21 with no code in column 20 is flagged;
                                        // case 22 below does the same for column 22.
                                        if (((Excel.Range) ws.Cells[iRowCount, iColCount]).Text.ToString() != "" && ((Excel.Range) ws.Cells[iRowCount, 20]).Text.ToString() == "")
                                        {
                                            markCell(ws, iRowCount, iColCount,5, "کد سازمان مورد نظر را وارد نمایید");
                                            errFound = true;
                                        }
                                        break;
                                    case 22:
                                        if (((Excel.Range) ws.Cells[iRowCount, iColCount]).Text.ToString() != "" && ((Excel.Range) ws.Cells[iRowCount, 20]).Text.ToString() == "")
                                        {
                                            markCell(ws, iRowCount, iColCount, 5, "کد سازمان مورد نظر را وارد نمایید");
                                            errFound = true;
                                        }
                                        break;
                                    case 23://plan
                                        // Same kind of lookup as column 20, against the RESEARCH
                                        // sheet with 11, pairing the code in column 23 with the
                                        // title in column 24.
                                        if (((Excel.Range)ws.Cells[iRowCount, 23]).Text.ToString() != "")
                                        {
                                            Excel.Worksheet ws1 =
                                           (Excel.Worksheet)xlWorkBook.Worksheets["RESEARCH"];

                                            if (!Find(ws1, ((Excel.Range)ws.Cells[iRowCount, 23]).Text.ToString(), 11, iRowCount,new string[]{((Excel.Range)ws.Cells[iRowCount, 24]).Text.ToString()}))
                                            {
                                                markCell(ws, iRowCount, 23, 5, "عنوان وارد شده با کد متناظر در کاربرگ طرح پژوهشی همخوانی ندارد ");
                                                errFound = true;
                                            }
                                        }

                                        break;
                                    case 24:
                                        // A "0" in column 24 is written back as an empty string
                                        // before the dependency test, so a zero never asks for a
                                        // plan code. Example: column 24 "0" and column 23 "" gives
                                        // a cleared cell and no mark.
                                        if (((Excel.Range)ws.Cells[iRowCount, iColCount]).Text.ToString() == "0")
                                            ws.Cells[iRowCount, iColCount] = "";

                                        if (((Excel.Range)ws.Cells[iRowCount, iColCount]).Text.ToString() != "" && ((Excel.Range)ws.Cells[iRowCount, 23]).Text.ToString() == "")
                                        {
                                            markCell(ws, iRowCount, iColCount, 5, "کد طرح مورد نظر را وارد نمایید");
                                            errFound = true;
                                        }
                                        break;

                                }


                            }
                            catch
                            {

                            }

                        

                    }
                    // EngName is updated only after all columns are checked. Moving this earlier
                    // would make every row look like a continuation of itself, and the first-row
                    // rules would never fire.
                    EngName = ((Excel.Range)ws.Cells[iRowCount, iColumnLocalId]).Text.ToString();
                    // Every row with an id gets code 8 in MarkColumn and raises Counter, whether
                    // or not errors were found.
                    markCell(ws, iRowCount, MarkColumn, 8);
                    Counter++;
                }

            }
            // Counter is a member that this method does not reset, so the value passed includes
            // whatever it held before the call.
            CounterMark(ws, 5, Counter, errFound);

        }


        /// <summary>
        /// check validation of prize_award sheet
        /// </summary>
        /// <param name="ws">Prize_Award worksheet</param>
        /// <param name="errFound">error found or not</param>
        /// <param name="parent">old form</param>
        private void CheckPrizeAwardSheet(Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
         
            // Same roles as in CheckProductSheet: personid is this row's id, and EngName is the
            // previous checked row's id.
            string personid = "";
            int iColumnLocalId = 2;
           
          
            int iRowCount;
            int iColCount;
          

            string EngName = "";

            object oRng;
            bool ismandatory = false;
            // Only column J is passed here, with the same row limit as the scan.
            ClearAllCell(ws, new[] { "j" }, ws.UsedRange.Rows.Count + 1);
            for (iRowCount = 9; iRowCount <= ws.UsedRange.Rows.Count + 1; iRowCount++)
            {
                // Same end-of-table test as the product sheet, but a stray id in the borderless
                // row is flagged with code 10.
                if (Convert.ToInt32(((Excel.Range)ws.Cells[iRowCount, iColumnLocalId]).Borders[Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    if (((Excel.Range)ws.Cells[iRowCount, iColumnLocalId]).Text.ToString() != "")
                    {
                        markCell(ws, iRowCount, MarkColumn, 10);
                    }
                    break;
                }

                // Rows without an id are skipped, not checked, not marked and not counted.
                if (((Excel.Range)ws.Cells[iRowCount, iColumnLocalId]).Text.ToString() != "")
                {
                    personid = ((Excel.Range)ws.Cells[iRowCount, iColumnLocalId]).Text.ToString();
                    for (iColCount = 2; iColCount <= ws.UsedRange.Columns.Count; iColCount++)
                    {

                        parent.label6.Text = "Row : " + iRowCount.ToString() + " ,Column : " + iColCount.ToString();
                        Application.DoEvents();

                        // Displayed text, as in CheckProductSheet.
                        oRng = ((Excel.Range)ws.Cells[iRowCount, iColCount]).Text;
                      

                            // As above, an exception on one cell skips that cell's remaining
                            // checks and moves on to the next column.
                            try
                            {
                                // colNames is indexed from column 2, so column 9 reads entry 7.
                                ismandatory = colNames[iColCount - 2].IsMandatory;

                                CheckForFieldValues(ws, iColCount, iRowCount, ref errFound);

                                if (ismandatory && (oRng == null || oRng.ToString() == ""))
                                {
                                    switch (iColCount)
                                    {
                                        // Case 3 falls through to 5 and 6: an empty value there is
                                        // flagged only on a group's first row.
                                        case 3:

                                        case 5: case 6:
                                            if (EngName != personid)
                                            {
                                                markCell(ws, iRowCount, iColCount, 1);
                                                errFound = true;
                                            }
                                            break;

                                        case 7: // EnglishName
                                            // An empty column 7 is an error only when column 6
                                            // holds the language value tested here, and only on a
                                            // group's first row.
                                            if ((((Excel.Range)ws.Cells[iRowCount, 6]).Text.ToString() == "انگليسي")
                                               )
                                            {
                                                if (personid != EngName)
                                                {
                                                    markCell(ws, iRowCount, iColCount, 1);
                                                    errFound = true;
                                                }
                                            }

                                            break;

                                        case 8:    // ArabicName
                                            // Same rule for column 8 with the other language value
                                            // in column 6.
                                            if ((((Excel.Range)ws.Cells[iRowCount, 6]).Text.ToString() == "عربي")
                                               )
                                            {
                                                if (personid != EngName)
                                                {
                                                    markCell(ws, iRowCount, iColCount, 1);
                                                    errFound = true;
                                                }
                                            }
                                            break;

                                        case 9: //Event code
                                            // On a group's first row, Exist is asked about
                                            // personid at column 9. If it returns false, the id
                                            // cell in column 2 carries the message.
                                            if (EngName != personid)
                                            {
                                                if (!Exist(ws, personid, iColCount, iRowCount))
                                                {
                                                    markCell(ws, iRowCount, iColumnLocalId,5, "ارائه حد اقل يك رویداد اجباري است");
                                                    errFound = true;
                                                }

                                            }
                                            break;

                                        case 10:  //Event ID
                                            // An empty column 10 is an error when column 9 holds
                                            // an event code.
                                            if (((Excel.Range)ws.Cells[iRowCount, 9]).Text.ToString() != "")
                                            {
                                                markCell(ws, iRowCount, iColCount, 1);
                                                errFound = true;
                                            }
                                            break;


                                        // Any other mandatory column, such as 4, is flagged
                                        // whenever empty.
                                        default:
                                            markCell(ws, iRowCount, iColCount, 1);
                                            errFound = true;
                                            break;
                                    }
                                }

                                switch (iColCount)
                                {
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 7:
                                    case 8:

                                        // Filled cells in columns 3 to 8 go to CheckDuplicate with
                                        // the row's id and position.
                                        if (((Excel.Range)ws.Cells[iRowCount, iColCount]).Text.ToString() != "")
                                            CheckDuplicate(ws, personid, iColCount, ((Excel.Range)ws.Cells[iRowCount, iColCount]).Text.ToString(), iRowCount, ref errFound);
                                        break;

                                    case 9:
                                        // The event code in column 9 and the name in column 10 are
                                        // looked up in the EVENT sheet through Find with the
                                        // constants 7 and 10; a mismatch flags column 9.
                                        if (((Excel.Range)ws.Cells[iRowCount, 9]).Text.ToString() != "")
                                        {



                                            if (((Excel.Range)ws.Cells[iRowCount, 9]).Text.ToString() != "")
                                            {
                                                if (!Find(
                                                    (Excel.Worksheet)xlWorkBook.Worksheets["EVENT"],
                                                    ((Excel.Range)ws.Cells[iRowCount, 9]).Text.ToString(), 7, 10,
                                                    new string[] { ((Excel.Range)ws.Cells[iRowCount, 10]).Text.ToString() })
                                                    )
                                                {
                                                    markCell(ws, iRowCount, iColCount, 5, "کد رویداد مورد نظر با نام قید شده در کاربرگ رویداد متناظر نمی باشد");
                                                    errFound = true;
                                                }
                                            }
                                            
                                        }
                                        break;
                                    case 10:
                                        // A "0" in column 10 is cleared first, so it is not
                                        // treated as an event id that needs a code in column 9.
                                        if (((Excel.Range)ws.Cells[iRowCount, iColCount]).Text.ToString() == "0")
                                            ws.Cells[iRowCount, iColCount] = "";

                                        if (((Excel.Range)ws.Cells[iRowCount, iColCount]).Text.ToString() != "" && ((Excel.Range)ws.Cells[iRowCount, 9]).Text.ToString() == "")
                                        {
                                            markCell(ws, iRowCount, iColCount, 5, "کد رویداد مورد نظر را وارد نمایید");
                                            errFound = true;
                                        }
                                        break;

                                }

                            }
                            catch
                            {
                            }

                    }
                    // As in CheckProductSheet, the group id is recorded only after the row is
                    // checked.
                    EngName = ((Excel.Range)ws.Cells[iRowCount, iColumnLocalId]).Text.ToString();
                    // Each row with an id is marked with code 8 and counted, errors or not.
                    markCell(ws, iRowCount, MarkColumn, 8);
                    Counter++;
                }

            }
            // Counter is not reset in this method, so the total includes its earlier value.
            CounterMark(ws, 5, Counter, errFound);

        }
    }
}
