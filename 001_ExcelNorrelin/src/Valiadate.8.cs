/*
 * Validates two worksheets of an Excel workbook through Office interop, one for papers
 * (CheckPaperSheet) and one for journals (CheckJurnalSheet). Each method walks the data rows from
 * row 9 and groups consecutive rows by the id in column 2. It checks every column of each row with
 * an id against mandatory rules and cross-column rules. Problems are reported by calling markCell
 * on the offending cell or on the id column, and by setting the caller's errFound flag, which
 * these methods only ever assign true directly. Both methods clear marker columns first, mark each
 * processed row in MarkColumn, increment the shared Counter field and pass it to CounterMark at
 * the end. Column metadata comes from the colNames field, and lookups read other sheets of
 * xlWorkBook.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Excel_Norrelin
{
    internal partial class Valiadate
    {
        #region prop

        /// <summary>
        /// Validates the paper sheet. errFound is passed by reference and accumulates across every
        /// check, including those delegated to helper methods. parent is used only to show
        /// progress. Checks guarded by oldVal != currValue run on the first row of each run of
        /// equal ids, so they report once per group instead of once per row.
        /// </summary>
        private void CheckPaperSheet(Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            // Holds the id of the previously processed row, and is compared with currValue to
            // detect the start of a group. It starts empty, so the first row with an id always
            // opens a group. Example: ids A, A, B in rows 9 to 11 give group starts at rows 9 and
            // 11. An id that returns after a different id opens a new group again. Rows with an
            // empty id in between leave oldVal unchanged.
            string oldVal = "";
            // Column 2 holds the group key. Its left border also decides where the data ends.
            int idCol = 2;
            int row;
            bool mandatory = false;
            object cellValue;
            // Receives the second result of CheckPaperPublishDate through its ref parameter.
            bool logicCheck = false;
            string currValue = "";

            //clear all cell
            ClearAllCell(ws, new string[] { "v", "w", "x", "ac", "ag", "aj" }, ws.UsedRange.Rows.Count + 1);

            // Data starts at row 9. The bound is the used-range row count plus one, so the loop
            // can reach one row beyond it. It may also stop earlier, at the first row whose id
            // cell has no left border.
            for (row = 9; row <= ws.UsedRange.Rows.Count + 1; row++)
            {
                //Check end of new item because of border
                if (Convert.ToInt32(ws.Cells[row, idCol].Borders[XlBordersIndex.xlEdgeLeft].LineStyle) < 0)
                {
                    // A negative LineStyle means the id cell has no left border, because Excel's
                    // no-line style is a negative constant. That row ends the data. If it still
                    // carries an id, it is flagged with markCell kind 10 in MarkColumn before the
                    // loop stops, rather than being validated.
                    if (ws.Cells[row, idCol].Text.ToString() != "")
                        markCell(ws, row, MarkColumn, 10);
                    break;
                }
                //Check new group
                if (ws.Cells[row, idCol].Text.ToString() != "")
                {
                    // Only rows with an id reach this point. Rows with an empty id get no column
                    // checks, no MarkColumn mark and no Counter increment.
                    currValue = ws.Cells[row, idCol].Text.ToString(); //Unique key
                    // Every column from 2 to the used-range column count is checked, starting with
                    // the id column itself.
                    for (int col = 2; col <= ws.UsedRange.Columns.Count; col++)
                    {
                        parent.label6.Text = "Row : " + row + " ,Column : " + col;
                        // DoEvents processes the form's pending messages so the progress label
                        // repaints during this cell-by-cell COM loop.
                        System.Windows.Forms.Application.DoEvents();

                        // Range.Text is the cell's displayed text, so the comparisons below work
                        // on formatted values.
                        cellValue = ws.Cells[row, col].Text;

                        //Check Mandatory field
                        try
                        {
                            // colNames is indexed from column 2, so column col uses entry col - 2
                            // (column 2 uses entry 0). Any exception inside this try is swallowed
                            // by the empty catch, for example an index beyond colNames or a
                            // failing sheet lookup. The exception skips only the remaining checks
                            // of this one cell, and the loop moves on to the next column.
                            mandatory = colNames[col - 2].IsMandatory;

                            // Runs for every column before the mandatory test, whether or not the
                            // cell is empty.
                            CheckForFieldValues(ws, col, row, ref errFound);

                            // An empty mandatory cell is not always an error. The switch decides
                            // per column, and many columns are required only on a group's first
                            // row or only when a related column is filled.
                            if (mandatory && (cellValue == null || cellValue.ToString() == ""))
                            {
                                switch (col)
                                {
                                    // Columns 4, 6, 7, 8 and 11 hold a value for the whole group.
                                    // An empty cell is reported only on the group's first row, so
                                    // later rows with the same id may leave it blank.
                                    case 4:
                                    case 6:
                                    case 7:
                                    case 8:
                                    case 11:
                                        if (oldVal != currValue)
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;

                                    // Columns 12 and 13 are required when column 11 holds one
                                    // specific language value or column 14 is filled, and only on
                                    // a group's first row. The pairs 15/16 (with column 17) and
                                    // 18/19 (with column 20) follow the same pattern for two other
                                    // language values.
                                    case 12://چكیده فارسی
                                    case 13://کلمات کلیدی فارسی 
                                        //Check if persian lang. is selected
                                        if ((ws.Cells[row, 11].Text.ToString() == "فارسي" || ws.Cells[row, 14].Text.ToString() != "") && (currValue != oldVal))
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 15://چكیده انگلیسی	
                                    case 16://کلمات کلیدی انگلیسی
                                        //Check if english lang. is selected
                                        if ((ws.Cells[row, 11].Text.ToString() == "انگليسي" || ws.Cells[row, 17].Text.ToString() != "") && (currValue != oldVal))
                                        {
                                            //عنوان انگلیسی موضوعی مقاله OR چكیده انگلیسی OR کلمات کلیدي انگليسي
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;

                                    case 18://چكیده عربی? 
                                    case 19://کلمات کلیدی عربی
                                        //Check if arabic lang. is selected
                                        if ((ws.Cells[row, 11].Text.ToString() == "عربي" || ws.Cells[row, 20].Text.ToString() != "") && (currValue != oldVal))
                                        {
                                            //عنوان عربي موضوعي مقاله OR چكیده عربی OR کلمات کلیدي عربي
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;

                                    //Region : پدیدآورندگان
                                    case 21:
                                        // The person code in column 21 becomes required as soon as
                                        // any of columns 22 to 27 is filled on the row. The error
                                        // uses kind 5 with a message rather than kind 1.
                                        if ((ws.Cells[row, 22].Text.ToString() != "") || (ws.Cells[row, 23].Text.ToString() != "") || (ws.Cells[row, 24].Text.ToString() != "") || (ws.Cells[row, 25].Text.ToString() != "") || (ws.Cells[row, 26].Text.ToString() != "") || (ws.Cells[row, 27].Text.ToString() != ""))
                                        {
                                            markCell(ws, row, 21, 5, @"کد شخص را وارد نمایید ");
                                            errFound = true;
                                        }
                                        break;
                                    // Once a person code is given, columns 22/23 and column 24 act
                                    // as alternatives (when colNames flags them mandatory).
                                    // Example with column 21 filled: 22 and 23 filled with 24
                                    // empty passes, and 22 and 23 empty with 24 filled passes. If
                                    // 22 is filled but 23 and 24 are empty, 23 is marked here and
                                    // 24 under the next case.
                                    case 22:
                                    case 23:
                                        if ((ws.Cells[row, 21].Text.ToString() != "") && (ws.Cells[row, 24].Text.ToString() == ""))
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 24:
                                        if (ws.Cells[row, 21].Text.ToString() != "" && (ws.Cells[row, 22].Text.ToString() == "" || ws.Cells[row, 23].Text.ToString() == ""))
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Columns 25 to 27 must be filled on every row that names a
                                    // person in column 21, not only on group starts.
                                    case 25:
                                    case 26:
                                    case 27:
                                        if (ws.Cells[row, 21].Text.ToString() != "")
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // An empty column 28 produces no mark in this switch. Columns
                                    // 29 to 31 depend on it instead.
                                    case 28:
                                        //Conditional Mandatory field
                                        break;
                                    // Columns 29 and 31 are required only when column 28 has an
                                    // organization code and column 30 holds one specific value.
                                    // Column 30 itself is required whenever column 28 is filled.
                                    case 29:
                                    case 31:
                                        if (ws.Cells[row, 28].Text.ToString() != "" && ws.Cells[row, 30].Text.ToString() == "متولي")
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 30:
                                        if (ws.Cells[row, 28].Text.ToString() != "")
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    //End Region : پدیدآورندگان

                                    //Check if KindLinkage is selected
                                    case 33:
                                    // Columns 33/34 depend on column 32, and columns 36/37 depend
                                    // on column 35. Each pair is required only when its leading
                                    // column is filled.
                                    case 34:
                                        if ((ws.Cells[row, 32].Text.ToString() != ""))
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 36:
                                    case 37:
                                        if ((ws.Cells[row, 35].Text.ToString() != ""))
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Any other mandatory column, including column 3, must be
                                    // filled on every row with an id, not only on a group's first
                                    // row.
                                    default:
                                        markCell(ws, row, col, 1);
                                        errFound = true;
                                        break;
                                }
                            }

                            //CHECK LOGIC OF EACH FIELD
                            switch (col)
                            {
                                // This switch runs whether or not the mandatory test marked the
                                // cell. Each filled cell in columns 3 to 20 is passed to
                                // CheckDuplicate with the group key, its column, its text and its
                                // row.
                                case 3:                //نوع شرکت کننده
                                case 4:
                                case 5:  //منبع
                                case 6:  // منبع اصلی /عنوان مقاله
                                case 7:  //کد تخصص
                                case 8:  //خلاصه مقاله بلاتکلیف
                                case 9:  //ايجاز مقاله بلاتكليف
                                case 10:  //كلیدواژه بلاتكليف
                                case 11:  //زبان متن مقاله
                                case 12:  //چكیده فارسی
                                case 13:  //کلمات کلیدی فارسی
                                case 14:  //دارد؟ترجمه به فارسی
                                case 15:  // چكیده انگلیسی	
                                case 16:  //کلمات کلیدی انگلیسی	
                                case 17:  //دارد؟ترجمه به انگليسي
                                case 18:  //چكیده عربی? 
                                case 19:  //کلمات کلیدی عربی
                                case 20:  //دارد؟ترجمه به عربي
                                          //Check duplicate
                                    if (ws.Cells[row, col].Text.ToString() != "")
                                        CheckDuplicate(ws, currValue, col, ws.Cells[row, col].Text.ToString(), row, ref errFound);
                                    break;
                                //Check person
                                case 21:
                                    // Runs on every row, not just on group starts, with the
                                    // position of the person-code cell.
                                    CheckPeron(ws, row, col, ref errFound);
                                    break;

                                case 26:
                                    if (oldVal != currValue)
                                    {
                                        // Called once per group with the group key, the column and
                                        // the error text to use.
                                        SequenceCheck(ws, row, currValue, "ترتیب ردیف پدیدآورندگان رعایت نشده است", col, ref errFound);
                                    }
                                    break;

                                case 27:                  //پدیدآورنده مسئول
                                    if (currValue != oldVal)
                                    {
                                        // FindCount counts rows of this group whose column 27
                                        // holds one fixed value, and the group needs exactly one.
                                        // A count of 2 marks the id column with the first message,
                                        // a count of 0 with the second, and 1 passes. Because this
                                        // runs only on the first row, each group is reported at
                                        // most once.
                                        int cnt = 0;
                                        cnt = FindCount(ws, currValue, col, "بلي");//faghat 1 bashad         
                                        if (cnt > 1)
                                        {
                                            markCell(ws, row, 2, 5, @"هرمقاله فقط یک پدیدآورنده مسئول دارد ");
                                            errFound = true;
                                        }
                                        else if (cnt == 0)
                                        {
                                            markCell(ws, row, 2, 5, @"هرمقاله یک پدیدآورنده مسئول دارد ");
                                            errFound = true;
                                        }
                                    }
                                    break;

                                case 28://کد سازمان-پدیدآورندگان
                                    // A filled organization code is passed to Find on the
                                    // ORGANIZATION sheet, together with column 10, the row and the
                                    // title text from column 29. A false result marks column 28.
                                    if (ws.Cells[row, 28].Text.ToString() != "")
                                    {
                                        //Check code org with value in ORGANIZATION workbook
                                        if (!Find((Worksheet)xlWorkBook.Worksheets["ORGANIZATION"], ws.Cells[row, 28].Text, 10, row, ws.Cells[row, 29].Text.ToString()))
                                        {
                                            markCell(ws, row, 28, 5, @"عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد ");
                                            errFound = true;
                                        }
                                    }
                                    break;

                                case 29://عنوان سازماني-پدیدآورندگان
                                case 30://متولي
                                    // A title or role value without an organization code in column
                                    // 28 is reported on the cell that holds it.
                                    if (ws.Cells[row, col].Text.ToString() != "" && (ws.Cells[row, 28].Text.ToString() == ""))
                                    {
                                        markCell(ws, row, col, 5, @"کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }

                                    break;
                                case 31://تأمين كنندگان مالی-پدیدآورندگان
                                    // Column 31 has two independent rules, so one cell can receive
                                    // both marks. It needs an organization code in column 28, and
                                    // it may be filled only when column 30 holds one specific
                                    // value.
                                    if (ws.Cells[row, col].Text.ToString() != "" && (ws.Cells[row, 28].Text.ToString() == ""))
                                    {
                                        markCell(ws, row, col, 5, @"کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    if (ws.Cells[row, col].Text.ToString() != "" && (ws.Cells[row, 30].Text.ToString() != @"متولي"))
                                    {
                                        markCell(ws, row, col, 5, @"فقط سازمان متولی می بایست ردیف را پر نماید");
                                        errFound = true;
                                    }
                                    break;

                                case 32://رویداد
                                    // On a group's first row, Exist is called for column 32 and
                                    // for column 35 with the group key. If both return false, the
                                    // id column is marked, so each group must be linked through at
                                    // least one of the two columns.
                                    if (oldVal != currValue) //fagat ye bar bebinim
                                    {
                                        // HIGHLIGH
                                        if (!Exist(ws, currValue, col, row) && !Exist(ws, currValue, 35, row))
                                        {
                                            markCell(ws, row, idCol, 5, "لطفا رویداد یا نشریه ایی را که مقاله در آن ارائه گردیده است مشخص نمایید.");
                                            errFound = true;
                                        }

                                    }

                                    // Region: بررسی انتشار همزمان مقاله در رویداد و نشریه
                                    if (ws.Cells[row, 32].Text.ToString() != "")
                                    {
                                        // JurnalEventPaper gets true here for column 32 and false
                                        // for column 35 below, together with the group key. A true
                                        // result marks the column being checked. This runs on
                                        // every row where the column is filled, not once per
                                        // group.
                                        if (JurnalEventPaper(ws, true, currValue))
                                        {
                                            markCell(ws, row, 32, 5, " یک مقاله نمی تواند همزمان در یک رویداد و نشریه ارائه شده باشد");
                                            errFound = true;
                                        }
                                    }
                                    // Region End
                                    break;
                                case 33:
                                case 34://تأمين كنندگان مالی –رویداد
                                    if (((ws.Cells[row, col].Text.ToString() != "")) && (ws.Cells[row, 32].Text.ToString() == ""))
                                    {
                                        markCell(ws, row, col, 5, @"کد رویداد مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }

                                    break;

                                case 35:         // نشریه
                                    if (ws.Cells[row, 35].Text.ToString() != "")
                                    {
                                        if (JurnalEventPaper(ws, false, currValue))
                                        {
                                            markCell(ws, row, 35, 5, " یک مقاله نمی تواند همزمان در یک رویداد و نشریه ارائه شده باشد");
                                            errFound = true;
                                        }

                                        // Reset before the call so a previous row's result cannot
                                        // carry over into this row.
                                        logicCheck = false;
                                        // The call receives the JURNAL_VOLUME sheet and the texts
                                        // of columns 37, 35 and 4. Its return value and logicCheck
                                        // are read separately, so column 37 can receive both marks
                                        // on one row: one when the call returns false, another
                                        // when it sets logicCheck to true.
                                        if (!CheckPaperPublishDate((Worksheet)xlWorkBook.Sheets["JURNAL_VOLUME"], ws.Cells[row, 37].Text.ToString(), ws.Cells[row, 35].Text.ToString(), ws.Cells[row, 4].Text.ToString(), ref logicCheck))
                                        {
                                            markCell(ws, row, 37, 5, " ولوم نشریه ذکر شده در کاربرگ ولوم نشریه موجود نمی باشد");
                                            errFound = true;
                                        }
                                        if (logicCheck)
                                        {
                                            markCell(ws, row, 37, 5, @"تاریخ انتشار ذکر شده برای مقاله با تاریخ انتشار ولوم نشریه یکی نمی باشد ");
                                            errFound = true;
                                        }
                                    }
                                    break;

                                case 36:      // تأمين كنندگان مالی - نشریه
                                case 37:      // شماره ولوم
                                    // A filled column 36 or 37 needs a value in column 35.
                                    if (ws.Cells[row, col].Text.ToString() != "" && (ws.Cells[row, 35].Text.ToString() == ""))
                                    {
                                        markCell(ws, row, col, 5, @"کد نشریه مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    break;
                            }
                        }
                        catch { }
                    } //For col
                    // Updated only after all columns are checked, so every group-start test in
                    // this row's column loop still compares against the previous group's id.
                    oldVal = ws.Cells[row, idCol].Text.ToString();

                    // منبع ایجاد گروه
                    markCell(ws, row, MarkColumn, 8);
                    // Counter is a field and is not reset in this method. It rises once per row
                    // with an id.
                    Counter++;
                }
            } //For Row
            // Called after the loop however it ended, with 5, the count and the final errFound.
            CounterMark(ws, 5, Counter, errFound);
        }

        /// <summary>
        /// Validates the journal sheet with the same row walk, grouping, error catching and marking
        /// as CheckPaperSheet, but with its own column layout. Column 9 drives the conditional
        /// language columns, columns 19 to 23 form a person block and columns 24 to 26 an
        /// organization block.
        /// </summary>
        private void CheckJurnalSheet(Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            // Same group-start tracking as in CheckPaperSheet: the first row of a run of equal ids
            // sees a different oldVal.
            string oldVal = "";
            int idCol = 2;
            int row;
            bool mandatory = false;
            object cellValue;
            string currValue = "";

            //clear all cell
            ClearAllCell(ws, new string[] { "t", "u", "v", "y" }, ws.UsedRange.Rows.Count + 1);

            // Same row range and end-of-data border test as the paper sheet. Only the cleared
            // marker columns differ.
            for (row = 9; row <= ws.UsedRange.Rows.Count + 1; row++)
            {
                //Check end of new item because of border
                if (Convert.ToInt32(ws.Cells[row, idCol].Borders[XlBordersIndex.xlEdgeLeft].LineStyle) < 0)
                {
                    // An id found on the first row without a left border is flagged with kind 10
                    // before the loop stops.
                    if (ws.Cells[row, idCol].Text.ToString() != "")
                        markCell(ws, row, MarkColumn, 10);
                    break;
                }
                //Check new group
                if (ws.Cells[row, idCol].Text.ToString() != "")
                {
                    currValue = ws.Cells[row, idCol].Text.ToString(); //Unique key
                    for (int col = 2; col <= ws.UsedRange.Columns.Count; col++)
                    {
                        parent.label6.Text = "Row : " + row + " ,Column : " + col;
                        System.Windows.Forms.Application.DoEvents();

                        cellValue = ws.Cells[row, col].Text;

                        //Check Mandatory field
                        try
                        {
                            // Column col uses colNames entry col - 2. Any exception skips the
                            // remaining checks for this cell only.
                            mandatory = colNames[col - 2].IsMandatory;

                            CheckForFieldValues(ws, col, row, ref errFound);

                            if (mandatory && (cellValue == null || cellValue.ToString() == ""))
                            {
                                switch (col)
                                {
                                    // Columns 3 and 5 to 10 are required only on a group's first
                                    // row. Column 4 falls to the default case and is required on
                                    // every row with an id.
                                    case 3:
                                    case 5:
                                    case 6:
                                    case 7:
                                    case 8:
                                    case 9:
                                        if (oldVal != currValue)
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 10:
                                        if (currValue != oldVal)
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Column 13 is required when column 9 holds one language value
                                    // or column 14 or 15 is filled. Column 16 follows the same
                                    // pattern with another language value and columns 17 and 18.
                                    // Both are checked only on a group's first row.
                                    case 13:
                                        //Check if english lang. is selected
                                        if ((ws.Cells[row, 9].Text.ToString() == "انگليسي" || ws.Cells[row, 14].Text.ToString() != "" || ws.Cells[row, 15].Text.ToString() != "") && (currValue != oldVal))
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 16:
                                        //Check if arabic lang. is selected
                                        if ((ws.Cells[row, 9].Text.ToString() == "عربي" || ws.Cells[row, 18].Text.ToString() != "" || ws.Cells[row, 17].Text.ToString() != "") && (currValue != oldVal))
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    //Region : پدیدآورندگان
                                    case 20:
                                    case 21:
                                        // With a person code in column 19, columns 20/21 and
                                        // column 22 act as alternatives. An empty 20 or 21 is
                                        // reported only when 22 is also empty, and an empty 22
                                        // only when 20 or 21 is empty. Example: 19 and 22 filled
                                        // with 20 and 21 empty passes.
                                        if (ws.Cells[row, 19].Text.ToString() != "" && ws.Cells[row, 19].Text.ToString() != "" && ws.Cells[row, 22].Text.ToString() == "")
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 22:
                                        if (ws.Cells[row, 19].Text.ToString() != "" && (ws.Cells[row, 19].Text.ToString() != "" && (ws.Cells[row, 20].Text.ToString() == "" || ws.Cells[row, 21].Text.ToString() == "")))
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 23:
                                        // Column 23 must be filled whenever column 19 holds a
                                        // person code. Columns 25 and 26 likewise must be filled
                                        // whenever column 24 holds an organization code.
                                        if (ws.Cells[row, 19].Text.ToString() != "")
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 25:
                                    case 26:
                                        if (ws.Cells[row, 24].Text.ToString() != "")
                                        {
                                            markCell(ws, row, col, 1);
                                            errFound = true;
                                        }
                                        break;
                                    default:
                                        // Any other mandatory column is required on every row with
                                        // an id.
                                        markCell(ws, row, col, 1);
                                        errFound = true;
                                        break;
                                }
                            }
                            //CHECK LOGIC OF EACH FIELD
                            switch (col)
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
                                    // Filled cells in columns 3 to 18 go to CheckDuplicate with
                                    // the group key, column, text and row.
                                    if (ws.Cells[row, col].Text.ToString() != "")
                                        CheckDuplicate(ws, currValue, col, ws.Cells[row, col].Text.ToString(), row, ref errFound);
                                    break;
                                case 19:
                                    //Check if سردبير EXISTS
                                    if (oldVal != currValue)
                                    {
                                        // Once per group, Find is called on this same sheet with
                                        // the group key, column 23, the row and one fixed value. A
                                        // false result marks the id column.
                                        if (!Find(ws, currValue, 23, row, "سر دبير"))
                                        {
                                            //در لیست سردبیر وجود ندارد
                                            markCell(ws, row, idCol, 5, @"ارائه حد اقل يك سردبیر اجباري است");
                                            errFound = true;
                                        }
                                    }
                                    //Check if Person exists
                                    CheckPeron(ws, row, col, ref errFound);
                                    // Runs on every row, after the once-per-group test above.
                                    break;
                                case 20:
                                case 21:
                                case 22:
                                case 23:
                                    // A filled cell in columns 20 to 23 without a person code in
                                    // column 19 is reported on that cell.
                                    if (ws.Cells[row, col].Text.ToString() != "" && (ws.Cells[row, 19].Text.ToString() == ""))
                                    {
                                        markCell(ws, row, col, 5, @"کد شخص را وارد نمایید ");
                                        errFound = true;
                                    }
                                    break;
                                case 24://کد سازمان - نشریه
                                    if (oldVal != currValue)
                                    {
                                        // Same once-per-group pattern as column 19, using column
                                        // 26 and another fixed value.
                                        if (!Find(ws, currValue, 26, row, "صاحب امتياز"))
                                        {
                                            markCell(ws, row, idCol, 5, "برای نشریه سازمان صاحب امتیاز مشخص نشده است");
                                            errFound = true;
                                        }

                                    }
                                    if (ws.Cells[row, 24].Text.ToString() != "")
                                    {
                                        // A filled code in column 24 is then checked against the
                                        // ORGANIZATION sheet with the title from column 25, as
                                        // column 28 is on the paper sheet.
                                        if (!Find((Worksheet)xlWorkBook.Worksheets["ORGANIZATION"], ws.Cells[row, 24].Text, 10, row, ws.Cells[row, 25].Text.ToString()))
                                        {
                                            markCell(ws, row, 24, 5, @"عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد ");
                                            errFound = true;
                                        }
                                    }
                                    break;
                                case 25://عنوان سازماني-مجله
                                case 26://متولي
                                    // A filled title or role without an organization code in
                                    // column 24 is reported.
                                    if (ws.Cells[row, col].Text.ToString() != "" && ws.Cells[row, 24].Text.ToString() == "")
                                    {
                                        markCell(ws, row, col, 5, @"کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    break;
                            }


                        }
                        catch { }
                    } //For col
                    // Updated after the column loop so this row's group-start tests compare
                    // against the previous group.
                    oldVal = ws.Cells[row, idCol].Text.ToString();
                    // منبع ایجاد گروه
                    markCell(ws, row, MarkColumn, 8);
                    // Incremented once per row with an id, continuing from the field's value on
                    // entry.
                    Counter++;
                }
            }//For Row
            // Called after the loop however it ended, with 5, the count and the final errFound.
            CounterMark(ws, 5, Counter, errFound);
        }
        #endregion prop
    }
}
