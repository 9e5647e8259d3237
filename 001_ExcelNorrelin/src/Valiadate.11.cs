/*
 * Validates two kinds of data-entry worksheets in an Excel workbook row by row through the Excel
 * interop API, and writes error marks into the sheet itself rather than returning them. Both
 * methods follow the same path: they call ClearAllCell on a set of result columns, then walk down
 * from row 9 for as long as the key cell in column 2 has a bottom border. Each keyed row passes
 * every column through CheckForFieldValues, then a switch for empty mandatory cells, then a switch
 * of per-column rules. A row whose column-2 key equals the previous row's key continues the same
 * record, so record-level requirements are checked only on the first row of each record. Failures
 * set the caller's errFound flag, the shared Counter field goes up by one per keyed row, and
 * CounterMark runs once after the scan.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;



namespace Excel_Norrelin
{
    partial class Valiadate
    {
        /// <summary>
        /// Checks one worksheet laid out with columns up to 30. Column 9 selects which paired title
        /// columns are required, columns 19–24 describe a person, 25–28 an organization and 29–30 a
        /// research item, and organization and research codes are looked up in other sheets.
        /// errFound is only ever set to true here, never reset, so it builds up across calls that
        /// share the same variable.
        /// </summary>
        private void CheckBookSheet(Microsoft.Office.Interop.Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            // Holds the column-2 key of the previous processed row. It starts empty, so the first
            // keyed row always counts as the start of a new record.
            string firstRecord = "";
            // Column 2 holds the record key. It drives the stop test, the skip test and the
            // new-record comparison, and it receives the "at least one" error marks.
            int c = 2;
            object val;
            bool mandatory = false;
            string thisRecord = "";

            // Runs before any row is checked, so everything it does to these five letter columns
            // happens ahead of the marks written below. It gets the same row bound as the loop.
            ClearAllCell(ws, new string[] {"t","u","v","z","ad"}, ws.UsedRange.Rows.Count + 1);

            // The bound is read again on every pass. The +1 lets the scan go one row past the
            // used-row count, and the border test below is what actually ends the loop.
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // A cell with no bottom border reports xlLineStyleNone, which is negative, so the
                // first unbordered key cell ends the scan. The else belongs to the inner if, so
                // the loop breaks in both branches, and only bordered rows reach the checks below.
                if ((Convert.ToInt32(ws.Cells[i, c].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0))
                  
                    if (ws.Cells[i, c].Text.ToString() != "")
                    {
                        // A key typed into the first unbordered row is flagged with mark value 10
                        // on MarkColumn before the scan stops. An empty one just stops the scan.
                        markCell(ws, i, MarkColumn, 10, null);
                        break;
                    }
                    else
                        break;
                
                   
                
                    // Rows with an empty key are skipped entirely: no checks, no row mark, no
                    // count, and firstRecord keeps the last key. A later row with that same key is
                    // therefore still treated as a continuation.
                    if (ws.Cells[i, c].Text.ToString() != "")
                    {
                        thisRecord = ws.Cells[i, c].Text.ToString();

                        // Every column from the key column up to the used-range width is visited,
                        // including columns that no case below handles.
                        for (int j = 2; j <= ws.UsedRange.Columns.Count; j++)
                        {

                            // Shows the current row and column on the calling form so a long scan
                            // visibly moves forward.
                            parent.label6.Text = "Row : " + i.ToString() + " ,Column : " + j.ToString();
                            // Processes pending window messages so the form repaints and stays
                            // responsive during the scan.
                            System.Windows.Forms.Application.DoEvents();
                            // Text is the cell's displayed text, so emptiness is judged on what
                            // the user sees and not on the underlying value.
                            val = ws.Cells[i, j].Text;

                            // Any exception in one column's checks is swallowed and the loop goes
                            // on with the next column. The rest of that column's checks are then
                            // skipped, including an indexer failure for a missing sheet or
                            // colNames running out of entries.
                            try
                            {
                            // colNames is indexed from column 2, so column 19 reads colNames[17].
                            // A sheet wider than colNames throws here for the extra columns, and
                            // the catch skips them.
                            mandatory = colNames[j - 2].IsMandatory;


                            // Runs for every column whether the cell is mandatory or empty, and
                            // before either switch.
                            CheckForFieldValues(ws, j, i, ref errFound);

                            

                            if (mandatory)
                            {
                                // Check if data from record is missing
                                if (val == null || val.ToString() == "")
                                {

                                    // Decides whether an empty mandatory cell is really an error.
                                    // Many columns are required only in some situations, and the
                                    // default case always reports it.
                                    switch (j)
                                    {
                                        #region Move to cell
                                        // Columns 3, 4, 5, 7, 8 and 9 are reported empty only on a
                                        // record's first row. Example: rows 9 and 10 both carry
                                        // key A. Row 9 compares A with the empty start value and
                                        // is checked, while row 10 compares A with A and is
                                        // skipped.
                                        case 3:
                                            
                                            
                                        case 4:
                                            
                                        case 5:
                                            
                                        case 7:
                                           
                                        case 8:

                                        case 9:
                                          
                                            if (firstRecord != thisRecord)
                                            {
                                                 markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }

                                            break;

                                        // Columns 10 and 11 are required on a record's first row
                                        // only when column 9 holds the first of three fixed values
                                        // or column 12 is filled. Filling 12 on its own therefore
                                        // makes 10 and 11 required.
                                        case 10:
                                            
                                        case 11:
                                          
                                            if (((ws.Cells[i, 9].Text.ToString() == "فارسي") || (ws.Cells[i, 12].Text.ToString() != "")) && (thisRecord != firstRecord))
                                            {
                                                 markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }
                                            break;
                                        // Same rule for columns 13 and 14, keyed on the second
                                        // fixed value in column 9 or a filled column 15.
                                        case 13:
                                           
                                        case 14:
                                          
                                            if (((ws.Cells[i, 9].Text.ToString() == "انگليسي") || (ws.Cells[i, 15].Text.ToString() != "")) && (thisRecord != firstRecord))
                                            {
                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }
                                            break;
                                        // Same rule for columns 16 and 17, keyed on the third
                                        // fixed value in column 9 or a filled column 18.
                                        case 16:
                                            
                                        case 17:
                                        
                                            if (((ws.Cells[i, 9].Text.ToString() == "عربي") || (ws.Cells[i, 18].Text.ToString() != "")) && (thisRecord != firstRecord))
                                            {
                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }
                                            break;
                                        // An empty column 19 on a record's first row is an error
                                        // only when Exist returns false for this key. The mark and
                                        // its message go on the key column c, not on column 19.
                                        case 19:
                                           
                                            if (thisRecord != firstRecord)
                                            {     
                                                if (!(Exist(ws, thisRecord, j, i)))
                                                {
                                                    markCell(ws, i, c, enErrorType.Missing, "ارائه حد اقل يك مشارکت کننده اجباري است");
                                                    errFound = true;
                                                }
                                            }

                                            break;
                                        // Columns 20 and 21 are reported only when column 19 is
                                        // filled and column 22 is empty. Once 22 is filled, empty
                                        // 20 or 21 passes this switch.
                                        case 20:
                                        case 21:

                                            
                                            if (ws.Cells[i, 19].Text.ToString() != "" && ws.Cells[i, 22].Text.ToString() == "")
                                            {
                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }

                                            break;
                                        // Column 22 is reported when column 19 is filled and
                                        // either column 20 or column 21 is empty.
                                        case 22:
                                            
                                            if (ws.Cells[i, 19].Text.ToString() != "" && (ws.Cells[i, 20].Text.ToString() == "" || ws.Cells[i, 21].Text.ToString() == ""))
                                            {
                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }
                                            break;
                                        // Columns 23 and 24 are required whenever column 19 is
                                        // filled, on every row of the record and not just its
                                        // first.
                                        case 23:
                                           
                                        case 24:
                                          
                                            if (ws.Cells[i, 19].Text.ToString() != "")
                                            {
                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }
                                            break;
                                        // Column 25 is never reported as missing here, even when
                                        // colNames marks it mandatory.
                                        case 25:

                                            break;
                                        // Columns 26 and 27 become required once an organization
                                        // code is present in column 25.
                                        case 26:
                                            
                                            if (ws.Cells[i, 25].Text.ToString() != "")
                                            {
                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }

                                            break;
                                        case 27:
                                            
                                            if (ws.Cells[i, 25].Text.ToString() != "")
                                            {
                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }
                                            break;
                                        case 28:
                                            #region 28
                                            if (ws.Cells[i, j].Text.ToString() != "")
                                            { 
                                                if (ws.Cells[i, 27].Text.ToString() != "نويسنده")
                                                { 
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                            }
                                            #endregion
                                            break;
                                        // Column 30 becomes required once column 29 is filled.
                                        case 30:
                                            
                                            if (ws.Cells[i, 29].Text.ToString() != "")
                                            {
                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                            }
                                            break;
                                        #endregion
                                        // Mandatory columns without their own case, here 6, 12,
                                        // 15, 18 and 29, are reported whenever they are empty.
                                        default:
                                            
                                     
                                            markCell(ws, i, j, enErrorType.Missing, null);
                                            errFound = true;
                                            break;
                                    }
                                }

                            }
                            // This switch runs for every column whether or not it is mandatory. It
                            // applies format, duplicate and cross-sheet rules to the cell's
                            // content.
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
                                   
                                    // Only non-empty values in columns 3–18 are passed on,
                                    // together with the record key, the column, the text and the
                                    // row.
                                    if (ws.Cells[i, j].Text.ToString() != "")
                                     CheckDuplicate(ws, thisRecord, j, ws.Cells[i, j].Text.ToString(), i, ref errFound);
                                    break;
                                case 19:
                                    
                                    
                                    // Runs for column 19 on every keyed row, including rows where
                                    // the cell is empty.
                                    CheckPeron(ws,i,j, ref errFound);
                                    break;
                                case 20:
                                   
                                case 21:
                                    
                                case 22:
                                   
                                case 23:
                                   
                                    // Columns 20–23 are marked whenever column 19 is empty, even
                                    // if the column itself is empty. A row with no person code can
                                    // therefore collect four marks here.
                                    if (ws.Cells[i, 19].Text.ToString() == "")
                                    { 
                                        markCell(ws, i, j, enErrorType.InvalidFormat, "کد شخص را وارد نمایید ");
                                        errFound = true;
                                    }
                                    

                                    break;
                                case 24:
                                    
                                    // The row-order check runs once per record, on its first row,
                                    // and receives the message to use and the column being
                                    // checked.
                                    if (thisRecord != firstRecord)
                                    {

                                        SequenceCheck(ws, i, thisRecord, "ترتیب ردیف پدیدآورندگان رعایت نشده است", j, ref errFound);

                                    }

                                    // Column 24 puts its mark on column 19 itself, adding to the
                                    // marks already left on 20–23 when the person code is missing.
                                    if (ws.Cells[i, 19].Text.ToString() == "")
                                    { 
                                        markCell(ws, i, 19, enErrorType.InvalidFormat, "کد شخص را وارد نمایید ");
                                        errFound = true;
                                    }

                                    break;
                                case 25:
                                    
                                    if (ws.Cells[i, 25].Text.ToString() != "")
                                    {
                                        // Worksheets is indexed by sheet name. If that sheet is
                                        // absent, the indexer throws and the catch silently skips
                                        // this check.
                                        Worksheet wsOrg = (Worksheet)xlWorkBook.Worksheets["ORGANIZATION"];

                                        // Find receives the organization sheet, the code from
                                        // column 25, lookup column 10, the row and the title from
                                        // column 26 as the expected value. A false result marks
                                        // column 25.
                                        if (!Find(wsOrg, ws.Cells[i, 25].Text, 10, i, new string[] { ws.Cells[i, 26].Text.ToString() }))
                                        {
                                            markCell(ws, i, 25, enErrorType.InvalidFormat, "عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد ");
                                            errFound = true;
                                        }
                                    }

                                    break;
                                case 26:
                                    
                                case 27:
                                   
                                    // A filled title in column 26 or a filled value in column 27
                                    // requires an organization code, and the mark lands on column
                                    // 25.
                                    if (ws.Cells[i, j].Text.ToString() != "" && ws.Cells[i, 25].Text.ToString() == "")
                                    {
                                        markCell(ws, i, 25, enErrorType.InvalidFormat, "کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }

                                    break;
                                case 28:
                                    
                                    // Column 28 has two independent rules that can each mark
                                    // column 25 on the same row. One needs the organization code,
                                    // the other needs column 27 to equal a fixed value.
                                    if (ws.Cells[i, j].Text.ToString() != "" && ws.Cells[i, 25].Text.ToString() == "")
                                    {
                                        markCell(ws, i, 25, enErrorType.InvalidFormat, "کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    if (ws.Cells[i, j].Text.ToString() != "" && ws.Cells[i, 27].Text.ToString() != "نويسنده")
                                    {
                                        markCell(ws, i, 25, enErrorType.InvalidFormat, "در صورتی که سازمان نویسنده باشد می تواند دارای ردیف سازمان باشد");
                                        errFound = true;
                                    }
                                    break;
                                case 29:
                                    if (ws.Cells[i, 29].Text.ToString() != "")
                                    {
                                        // Same lookup as the organization check, against the
                                        // RESEARCH sheet with lookup column 11, the code from
                                        // column 29 and the title from column 30.
                                        Worksheet wsResearch = (Worksheet)xlWorkBook.Worksheets["RESEARCH"];

                                        if (!Find(wsResearch, ws.Cells[i, 29].Text, 11, i, new string[] { ws.Cells[i, 30].Text.ToString() }))
                                        {
                                            markCell(ws, i, 29, enErrorType.InvalidFormat, "عنوان وارد شده با کد متناظر در کاربرگ طرح پژوهشی همخوانی ندارد ");
                                            errFound = true;
                                        }
                                    }

                                    break;
                                case 30:
                                    
                                    // A displayed 0 is treated as blank. The cell is overwritten
                                    // with an empty string, which changes the workbook itself, so
                                    // the next check sees it as empty.
                                    if (ws.Cells[i, j].Text.ToString() == "0")
                                    {
                                        ws.Cells[i, j] = "";
                                    }

                                    if (ws.Cells[i, j].Text.ToString() != "" && ws.Cells[i, 29].Text.ToString() == "")
                                    {
                                        markCell(ws, i, j, enErrorType.InvalidFormat, "کد طرح مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
 
                                    break;

                            }
                            }
                             catch 
                    {
                                
                    }

                        }
                        // Recorded only after every column has run, so the checks above compared
                        // against the previous row's key and the next row compares against this
                        // one.
                        firstRecord = ws.Cells[i, c].Text.ToString();

                        // Every keyed row gets mark value 8 on MarkColumn, whether or not errors
                        // were found in it.
                        markCell(ws, i, MarkColumn, 8, null);

                       // Counter is a field and is not reset here, so it keeps counting across
                       // sheets checked by the same instance.
                       Counter++;
                    }
                


            }
             // Called once after the loop with the running Counter and the current error flag.
             CounterMark(ws, 5, Counter, errFound);
            
            
        }

        /// <summary>
        /// Checks a second sheet layout with columns up to 27. Here column 4 selects the required
        /// title pairs, 14–18 describe a person, 19–25 an organization and 26–27 a research item.
        /// The stop, skip and new-record logic is the same as in CheckBookSheet.
        /// </summary>
        private void CheckPatentSheet(Microsoft.Office.Interop.Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            // As in CheckBookSheet, this holds the previous row's key, so the first keyed row
            // counts as a new record.
            string firstRecord = "";
            int c = 2;
            object val;
            bool mandatory = false;
            string thisRecord = "";

            // Clears a different set of five letter columns, matching this sheet's layout.
            ClearAllCell(ws, new string[] { "o", "p", "q", "t", "aa" }, ws.UsedRange.Rows.Count + 1);

            
                
            // Same bound as in CheckBookSheet: it is re-read on every pass and reaches one row
            // past the used-row count.
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // Both conditions test the same border, and the braced block always breaks. Rows
                // whose column-2 cell has no bottom border end the scan, and a key typed into such
                // a row first gets mark value 10.
                if (Convert.ToInt32(ws.Cells[i, c].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                    if (Convert.ToInt32(ws.Cells[i, c].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                    {

                        if (ws.Cells[i, c].Text.ToString() != "")
                        {
                            markCell(ws, i, MarkColumn, 10, null);
                            break;
                        }
                        else
                            break;
                    }

                    // Rows with an empty key are skipped entirely and leave firstRecord and
                    // Counter unchanged.
                    if (ws.Cells[i, c].Text.ToString() != "")
                    {
                        thisRecord = ws.Cells[i, c].Text.ToString();

                        for (int j = 2; j <= ws.UsedRange.Columns.Count; j++)
                        {

                            parent.label6.Text = "Row : " + i.ToString() + " ,Column : " + j.ToString();
                            System.Windows.Forms.Application.DoEvents();
                            // Displayed text, as in CheckBookSheet. It is read before any check
                            // changes the cell.
                            val = ws.Cells[i, j].Text;

                            try
                            {

                                #region  Missing Validate
                                // As in CheckBookSheet, column j reads colNames[j - 2], and a
                                // column past the end throws into the empty catch.
                                mandatory = colNames[j - 2].IsMandatory;

                                CheckForFieldValues(ws, j, i, ref errFound);

                                if (mandatory)
                                {
                                    // Check if data from record is missing
                                    if (val == null || val.ToString() == "")
                                    {
                                        // Maps each empty mandatory column to the condition under
                                        // which it is really missing.
                                        switch (j)
                                        {
                                            #region Move to cell
                                            // Column 4 is required only on a record's first row.
                                            case 4:
                                                if (thisRecord != firstRecord)
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }

                                                break;

                                            // Columns 5 and 6 are required on a record's first row
                                            // when column 4 holds the first of three fixed values
                                            // or column 7 is filled.
                                            case 5:

                                            case 6:

                                                if (((ws.Cells[i, 4].Text.ToString() == "فارسي") || (ws.Cells[i, 7].Text.ToString() != "")) && (thisRecord != firstRecord))
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                                break;
                                            // Columns 8 and 9 follow the same rule with the second
                                            // fixed value in column 4 or a filled column 10.
                                            case 8:

                                            case 9:

                                                if (((ws.Cells[i, 4].Text.ToString() == "انگليسي") || (ws.Cells[i, 10].Text.ToString() != "")) && (thisRecord != firstRecord))
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                                break;
                                            // Columns 11 and 12 follow the same rule with the
                                            // third fixed value in column 4 or a filled column 13.
                                            case 11:

                                            case 12:

                                                if (((ws.Cells[i, 4].Text.ToString() == "عربي") || (ws.Cells[i, 13].Text.ToString() != "")) && (thisRecord != firstRecord))
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                                break;
                                            case 14:

                                                // On a record's first row, an empty column 14 is an
                                                // error on the key column when Exist returns false
                                                // for this key.
                                                if (thisRecord != firstRecord)
                                                {
                                                    if (!(Exist(ws, thisRecord, j, i)))
                                                    {
                                                        markCell(ws, i, c, enErrorType.Missing, "ارائه حد اقل يك مخترع اجباري است");
                                                        errFound = true;
                                                    }
                                                }
                                                // An empty person code with any of columns 15–18
                                                // filled is marked on column 14, on any row of the
                                                // record.
                                                if ((ws.Cells[i, 15].Text.ToString() != "") || (ws.Cells[i, 16].Text.ToString() != "") || (ws.Cells[i, 17].Text.ToString() != "")||(ws.Cells[i, 18].Text.ToString() != ""))
                                                {
                                                        markCell(ws, i, j, enErrorType.InvalidFormat, "کد شخص را وارد نمایید ");
                                                        errFound = true;
                                                }
                                                
                                                break;
                                            
                                            case 15:

                                            case 16:

                                                // Columns 15 and 16 are reported only when column 14
                                                // is filled and column 17 is still empty.
                                                if (ws.Cells[i, 14].Text.ToString() != "" && ws.Cells[i, 17].Text.ToString() == "")
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }

                                                break;
                                            case 17:

                                                // Column 17 is reported when column 14 is filled and
                                                // either column 15 or column 16 is empty.
                                                if (ws.Cells[i, 14].Text.ToString() != "" && (ws.Cells[i, 15].Text.ToString() == "" || ws.Cells[i, 16].Text.ToString() == ""))
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                                break;
                                            case 18:

                                                // Column 18 is required whenever column 14 is
                                                // filled.
                                                if (ws.Cells[i, 14].Text.ToString() != "")
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                                break;
                                            // Column 19 is never reported as missing here.
                                            case 19:

                                                break;
                                            // Columns 20 and 21 become required once column 19 is
                                            // filled.
                                            case 20:

                                                if (ws.Cells[i, 19].Text.ToString() != "")
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }

                                                break;
                                            case 21:

                                                if (ws.Cells[i, 19].Text.ToString() != "")
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                                break;
                                            case 22:
                                            case 24:

                                                // Columns 22 and 24 are required when column 19 is
                                                // filled and column 21 matches a fixed value.
                                                // CorrectString and Trim are applied to both sides
                                                // so they are compared in the same normalized form.
                                                if (ws.Cells[i, 19].Text.ToString() != "" && CorrectString(ws.Cells[i, 21].Text.ToString().Trim()) == CorrectString("ثبت كننده".Trim()))
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                                break;
                                            // Column 27 becomes required once column 26 is filled.
                                            case 27:
                                                if (ws.Cells[i, 26].Text.ToString() != "")
                                                {
                                                    markCell(ws, i, j, enErrorType.Missing, null);
                                                    errFound = true;
                                                }
                                                break;
                                            #endregion
                                            // Mandatory columns without their own case, such as 3,
                                            // 7, 10, 13, 23, 25 and 26, are reported whenever they
                                            // are empty.
                                            default:


                                                markCell(ws, i, j, enErrorType.Missing, null);
                                                errFound = true;
                                                break;
                                        }
                                    }

                                }

                                #endregion   
                                // This switch runs for every column regardless of the mandatory
                                // flag.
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
                                        // Non-empty values in columns 3–13 are passed on to the
                                        // duplicate check with the record key, column, text and
                                        // row.
                                        if (ws.Cells[i, j].Text.ToString() != "")
                                            CheckDuplicate(ws, thisRecord, j, ws.Cells[i, j].Text.ToString(), i, ref errFound);
                                        break;
                                    case 14:
                                        
                                        
                                        // Runs for column 14 on every keyed row, including rows
                                        // where the cell is empty.
                                        CheckPeron(ws, i, j, ref errFound);
                                        break;

                                    case 18:

                                        // Runs only on a record's first row, and only when that
                                        // row has a person code in column 14.
                                        if (thisRecord != firstRecord && ws.Cells[i, 14].Text.ToString() != "")
                                        {


                                            String[] value1 = new string[] { "مخترع" };

                                            // Find searches this same sheet for the key in column
                                            // 18, expecting the single fixed value above. A false
                                            // result marks the key column with the same message
                                            // used for a missing person on the first row.
                                            if (!(Find(ws, thisRecord, j, i, value1)))
                                            {

                                                markCell(ws, i, c, enErrorType.Missing, "ارائه حد اقل يك مخترع اجباري است");
                                                errFound = true;
                                            }


                                        }
                                        break;
                                    case 19:

                                        if (ws.Cells[i, j].Text.ToString() != "")
                                        {
                                            // Worksheets is indexed by name, so a missing
                                            // ORGANIZATION sheet throws and the catch skips this
                                            // column.
                                            var wsOrg = (Worksheet)xlWorkBook.Worksheets["ORGANIZATION"];
                                            // Find receives the organization sheet, the code from
                                            // column 19, lookup column 10, the row and the title
                                            // from column 20. A false result marks column 19.
                                            if (!Find(wsOrg, ws.Cells[i, j].Text, 10, i, new string[] { ws.Cells[i, 20].Text.ToString() }))
                                            {
                                                markCell(ws, i, 19, enErrorType.InvalidFormat, "عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد ");
                                                errFound = true;
                                            }
                                        }
                                        break;
                                    case 20:

                                    case 22:

                                    case 23:

                                    case 24:

                                    case 25:

                                        // Filled columns 20, 22, 23, 24 or 25 require an
                                        // organization code, and the mark lands on column 19.
                                        if (ws.Cells[i, j].Text.ToString() != "" && ws.Cells[i, 19].Text.ToString() == "")
                                        {
                                            markCell(ws, i, 19, enErrorType.InvalidFormat, "کد سازمان مورد نظر را وارد نمایید");
                                            errFound = true;
                                        }

                                        break;
                                    case 21:

                                        // Same rule for column 21, except that the mark lands on
                                        // column 21 itself.
                                        if (ws.Cells[i, j].Text.ToString() != "" && ws.Cells[i, 19].Text.ToString() == "")
                                        {
                                            markCell(ws, i, j, enErrorType.InvalidFormat, "کد سازمان مورد نظر را وارد نمایید");
                                            errFound = true;
                                        }

                                        break;
                                    case 26:

                                        if (ws.Cells[i, j].Text.ToString() != "")
                                        {
                                            
                                            // A missing RESEARCH sheet makes the indexer throw,
                                            // which the catch swallows.
                                            var wsResearch = (Worksheet)xlWorkBook.Worksheets["RESEARCH"];
                                            // Looks up the code from column 26 in the research
                                            // sheet with lookup column 11, expecting the title
                                            // from column 27.
                                            if (!Find(wsResearch, ws.Cells[i, 26].Text, 11, i, new string[] { ws.Cells[i, 27].Text.ToString() }))
                                            {
                                                markCell(ws, i, 26, enErrorType.InvalidFormat, "عنوان وارد شده با کد متناظر در کاربرگ طرح پژوهشی همخوانی ندارد ");
                                                errFound = true;
                                            }
                                        }
                                        break;
                                    case 27:

                                        // A displayed 0 is replaced with an empty string in the
                                        // workbook, so it counts as blank from here on.
                                        if (ws.Cells[i, j].Text.ToString() == "0")
                                        {
                                            ws.Cells[i, j] = "";
                                        }

                                        // A research title in column 27 needs its code in column
                                        // 26.
                                        if (ws.Cells[i, j].Text.ToString() != "" && ws.Cells[i, 26].Text.ToString() == "")
                                        {
                                            markCell(ws, i, j, enErrorType.InvalidFormat, "کد طرح مورد نظر را وارد نمایید");
                                            errFound = true;
                                        }

                                        break;

                                }
                            }
                            catch
                            {

                            }

                        }
                        // Updated only after all of the row's columns have run, so the next row's
                        // first-row test compares against this key.
                        firstRecord = ws.Cells[i, c].Text.ToString();

                        // Mark value 8 on MarkColumn is written for every keyed row, whatever the
                        // outcome of its checks.
                        markCell(ws, i, MarkColumn, 8, null);

                        // Counter is a shared field that keeps counting from any earlier sheet
                        // checked by the same instance.
                        Counter++;
                    }



                }
            // Called once after the scan with the running Counter and the accumulated error flag.
            CounterMark(ws, 5, Counter, errFound);
            
        }
    }
}
