/*
 * Fills in the main organisation on workbook sheets through Excel interop and marks rows that lack
 * a required organisation entry. InsertBySuystem picks one check by the upper-cased sheet name.
 * Person rows are handled one by one through columns 24 and 25. Other sheets treat consecutive
 * rows sharing the column k text as one record, and write parent.MainOrgan's URI, Persian name and
 * a fixed label into the record's first row, a later row of it with an empty URI, or a row added
 * by parent.InsertRow. Fills set impute, marks set err, and these flags, lastValue, EmptyRow and
 * Counter are shared fields nothing here resets.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace Excel_Norrelin
{
    /// <summary>
    /// Holds the flags and cursors every sheet check shares. One instance keeps them between calls,
    /// since no code below resets impute, err, lastValue or recordRow.
    /// </summary>
    class Insert
    {
        /// <summary>
        /// Whether organisation data may be written. InsertBySuystem overwrites it from its
        /// argument before each dispatch, so a value set through Inserted lasts only until the next
        /// call.
        /// </summary>
        bool inserted = false;
        /// <summary>
        /// Row cursor for the forward scan that looks for a later row of the same record with an
        /// empty URI column. It is set to i + 1 before every scan and is not read afterwards.
        /// </summary>
        private int Counter;
        /// <summary>
        /// First row of the record being scanned, where FindSequence starts.
        /// </summary>
        private int recordRow;
        #region properties
        /// <summary>
        /// Exposes the flag the checks read. While it is false, the ternary and &amp;&amp; tests in
        /// the checks yield false, so a record that needs an organisation is marked instead of
        /// filled.
        /// </summary>
        public bool Inserted
        {
            get { return inserted; }
            set { inserted = value; }
        }
        #endregion
        /// <summary>
        /// Runs the check that matches the sheet name and returns true if any fill or mark has been
        /// recorded on this instance so far. A sheet whose name matches no case is left untouched,
        /// and the result then reflects only earlier calls. ws is passed by ref, but nothing here
        /// assigns it; only its cells change.
        /// </summary>
        public bool InsertBySuystem(ref Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent,bool _inserted)
        {
            // This write wins over any value set earlier through the Inserted property.
            inserted = _inserted;
            // ToUpper makes the match case-insensitive, so a sheet named "Paper" or "paper"
            // reaches the PAPER case.
            switch (ws.Name.ToUpper())
            {
                // Person is the only case without record grouping; every row with a key is looked
                // at on its own.
                case "PERSON":
                    CheckPersonSheet(ws, parent);
                    break;
                // The remaining cases share one pattern and differ only in the label text, the
                // three organisation columns, the InsertRow argument and the columns blanked in an
                // added row.
                case "RESEARCH":
                    CheckResearchSheet(ws, parent);
                    break;
                case "THESIS":
                    CheckThesisSheet(ws, parent);
                    break;
                case "PAPER":
                    CheckPaperSheet(ws, parent);
                    break;
                case "MOU":
                    CheckMOUSheet(ws,parent);
                    break;
                case "BOOK":
                    CheckBookSheet(ws, parent);
                    break;
                case "PATENT":
                    CheckPatentSheet(ws, parent);
                    break;
                case "PRODUCT":
                    CheckProductSheet(ws, parent);
                    break;
            }
            // impute and err are fields, so a true left by an earlier sheet on this instance makes
            // this return true even when the current sheet needed nothing.
            return (impute || err);
        }
        /*     END INSERT BY SYSTEM     */

        #region Check Person

       /*   CHECK PERSONS    */
        private int k = 2;
        /// <summary>
        /// Row found by the forward scan with an empty URI column, or 0 when a row with another key
        /// ended the scan first. The key column k, declared just above, is 2 for every sheet and is
        /// never changed.
        /// </summary>
        private int EmptyRow = 0;
        /// <summary>
        /// Key text of the previously processed row. A row whose key differs from it starts a new
        /// record. It keeps its value across sheets and calls, so a sheet whose first key equals
        /// the last key seen before can skip that record's label check.
        /// </summary>
        private string lastValue = "";
        /// <summary>
        /// Key text of the current row, read from column k. The fill code copies it into the key
        /// column of any added row so that row joins the same record.
        /// </summary>
        private string rowLastValue = "";
        /// <summary>
        /// Set when organisation data has been written, and on the Person sheet also when a student
        /// row is marked. Only InsertBySuystem's return value reads it.
        /// </summary>
        private bool impute = false;
        /// <summary>
        /// Set whenever a cell is marked as missing or not allowed. Like impute, it is never
        /// cleared in this class.
        /// </summary>
        private bool err = false;
        /// <summary>
        /// Looks at each Person row whose key is filled and whose column 24 is empty. With inserted
        /// set and column 12 other than the excluded text, the row gets MainOrgan's URI and Persian
        /// name in columns 24 and 25. The exception is column 12 holding either student text while
        /// MainOrgan.ClasTypeName is one of three fixed types; then column 24 is marked with code
        /// 1. When inserted is false or column 12 holds the excluded text, column 24 is marked with
        /// code 1 too.
        /// </summary>
        private void CheckPersonSheet(Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent)
        {
          // The bound is evaluated again on every pass, so it follows UsedRange if that grows.
          // Rows 1 to 8 are never read.
          for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                     // Stops the whole check at the first row whose key cell has a negative
                     // bottom-border LineStyle, such as xlLineStyleNone (-4142). An unbordered
                     // cell ends the table even if rows below it hold data.
                     if (Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                     {
                        return;
                    }

                    // A row with an empty key is skipped but does not end the scan.
                    if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString() != "")
                     {
                            rowLastValue=((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                            // Only rows with nothing in column 24 are considered, so a row that
                            // already names an organisation is left as is. This unbraced if
                            // governs the whole if/else below it.
                            if(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 24]).Text.ToString()=="")
                                if (inserted && ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 12]).Text.ToString() != "همكار مدعو")
                                    {
                                        // Student rows under an organisation of one of the three
                                        // listed types are not filled. Column 24 is marked
                                        // instead, and err is set.
                                        if ((((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 12]).Text.ToString() == "دانشجوي پژوهشي"
                                            ||((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 12]).Text.ToString()=="دانشجوي آموزشي")
                                            && (parent.MainOrgan.ClasTypeName == "موسسه آموزش عالي"
                                            || parent.MainOrgan.ClasTypeName =="موسسه پژوهشي"
                                            ||parent.MainOrgan.ClasTypeName == "سازمان بين المللي"))
                                        {
                                            parent.markCell(ws, i, 24, 1);
                                            err = true;
                                        }
                                        else
                                        {
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 24]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 25]).Value2 = parent.MainOrgan.Name_persian;
                                            // The written cells go to markCell with code 4, the
                                            // code every fill in this class uses.
                                            parent.markCell(ws, i, 24, 4);
                                            parent.markCell(ws, i, 25, 4);
                                        }
                                        // Set after both inner branches, so a marked student row
                                        // also makes InsertBySuystem return true.
                                        impute = true;
                                    }
                                    else
                                    {
                                        // Reached when inserted is false or column 12 holds the
                                        // excluded text. The empty column 24 is marked with code 1
                                        // and err is set.
                                        parent.markCell(ws, i, 24, 1);
                                        err = true;
                                    }
                            // Person makes no decision from lastValue, but it keeps the field
                            // current, and the next sheet's check reads it.
                            lastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                     }
            }
            /*       END PERSON    */
        }

        #endregion

        #region Check Mou
        /// <summary>
        /// Checks MOU records. On a record's first row, if parent.Find reports no label in column
        /// 22, the main organisation goes into columns 20 to 22 of that row, of a later row with an
        /// empty column 20, or of a new row at i + 1. Afterwards parent.FindCount counts the label
        /// for the key, and column 2 is marked unless the count is exactly 1.
        /// </summary>
        private void CheckMOUSheet(Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent)
        {
             // UsedRange.Rows.Count is read every pass, so rows added by InsertRow extend the
             // scan. If the used range covers rows 1 to 40, i runs up to 41 unless a border stop
             // comes first.
             for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // Same stop rule as the Person sheet: a negative bottom-border LineStyle on the
                // key cell ends the check.
                if (Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    return;
                }
                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString() != "")
                {
                        // The key is kept so an added row can be given the same key and the
                        // forward scan can recognise rows of this record.
                        rowLastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                        // Only a record's first row runs the checks. With keys A, A, B in rows 9
                        // to 11, rows 9 and 11 are checked and row 10 is skipped.
                        if (rowLastValue != lastValue)
                        {
                            // parent.Find gets the key, column 22, row i and the fixed label. Only
                            // a false result leads to the fill or the mark below.
                            if (!parent.Find(ws, rowLastValue, 22, i, "طرف اول"))
                            {
                                // With inserted false, the ternary yields false and the record is
                                // marked. With inserted true, a true result from parent.Find on
                                // column 20 with MainOrgan's URI also leads to the mark.
                                if (inserted? !parent.Find(ws, rowLastValue, 20, i, parent.MainOrgan.OrganizationunitUri):false)
                                {
                                    // If the first row's URI column is empty, the organisation
                                    // goes straight into this row.
                                    if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 20]).Text.ToString() == "")
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 20]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 21]).Value2 =parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 22]).Value2 = "طرف اول"; 
                                        parent.markCell(ws, i, 20, 4);
                                        parent.markCell(ws, i, 21, 4);
                                        parent.markCell(ws, i, 22, 4);
                                    }
                                    else
                                    {
                                        // Otherwise the rows after i with the same key are scanned
                                        // for the first one with an empty column 20. The scan
                                        // stops at the first row whose key differs.
                                        Counter = i + 1;
                                        EmptyRow = 0;
                                        // For example, record A on rows 9 to 11, with column 20
                                        // filled on 9 and 10 and empty on 11, sets EmptyRow to 11.
                                        // If row 11 were filled too, row 12 with another key would
                                        // end the loop with EmptyRow still 0.
                                        while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                        {
                                            if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 20]).Text.ToString() == "")
                                            {
                                                EmptyRow = Counter;
                                                break;
                                            }
                                            Counter++;
                                        }
                                        // Row numbers start at 1 and the scan begins at i + 1, so
                                        // 0 can only mean no empty slot was found.
                                        if (EmptyRow > 0)
                                        {
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 20]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 21]).Value2 = parent.MainOrgan.Name_persian;
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 22]).Value2 = "طرف اول"; 
                                          
                                            parent.markCell(ws, EmptyRow, 20, 4);
                                            parent.markCell(ws, EmptyRow, 21, 4);
                                            parent.markCell(ws, EmptyRow, 22, 4);
                                        }
                                        else
                                        {
                                            // The code that follows fills row i + 1, directly
                                            // under the record's first row rather than after its
                                            // last row. Copying the key there makes the new row
                                            // part of the record.
                                            parent.InsertRow(ws, "v", i);
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 22]).Value2 = "طرف اول";
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 21]).Value2 = parent.MainOrgan.Name_persian;
                                            ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 20]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                            // Every column from 2 through UsedRange.Columns.Count
                                            // of the new row gets code 4. With 25 used columns, j
                                            // runs from 2 to 25.
                                            for (int j = 2; j < ws.UsedRange.Columns.Count+1 ; j++)
                                                parent.markCell(ws, i + 1, j, 4);
                                        }
                                    }
                                         // Set on all three fill paths: first row, empty slot and
                                         // added row.
                                         impute = true;}
                                else
                                {
                                    // Marks column 20 of the first row with code 5 and a message.
                                    // This happens when inserted is false or the organisation is
                                    // already found in column 20.
                                    parent.markCell(ws, i, 20, 5, "طرف اول تفاهم نامه ذکر نشده است ");
                                    err = true;
                                }
                            }
                            // The count runs for every record start, whether or not the label was
                            // just written, so a fill made above can be part of it.
                            int c = parent.FindCount(ws, rowLastValue, 22, "طرف اول");
                            // More than one match marks column 2 with one message, and none marks
                            // it with another. For example, two rows of a record that both hold
                            // the label give c = 2.
                            if (c > 1)
                            {
                                parent.markCell(ws, i, 2, 5, "هر تفاهم نامه فقط یک طرف اول دارد ");
                                err = true;
                            }
                            else if (c == 0)
                            {
                                parent.markCell(ws, i, 2, 5, "هر تفاهم نامه یک طرف اول دارد ");
                                err = true;
                            }
                        }
                        // MOU updates lastValue only on rows with a key, so an empty row between
                        // two rows with the same key does not start a new record here.
                        lastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                }
               
            }
        }

        #endregion

        #region Check Research
        /// <summary>
        /// Checks research records like MOU, but the label lives in column 27 and the URI and name
        /// in columns 25 and 26. A record that cannot be filled gets its key cell marked, and no
        /// count check follows.
        /// </summary>
        private void CheckResearchSheet(Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent)
        {
            // Same loop bounds and growth with UsedRange as in the MOU check.
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // A key cell with a negative bottom-border LineStyle ends the check.
                if (Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    return;
                }
                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString() != "")
                {
                    rowLastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                    // Only a record's first row looks for the label; later rows with the same key
                    // are passed over.
                    if (rowLastValue != lastValue)
                    {
                        // parent.Find is asked about the label in column 27 for this key and row.
                        // A false result means the record still needs an organisation.
                        if (!parent.Find(ws, rowLastValue, 27, i, "كارفرما"))
                        {
                            // The fill needs inserted to be true and parent.Find to report false
                            // for MainOrgan's URI in column 25. Anything else takes the else
                            // branch.
                            if (inserted? !parent.Find(ws, rowLastValue, 25, i, parent.MainOrgan.OrganizationunitUri):false)
                            {
                                // An empty URI on the first row takes the organisation directly.
                                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 25]).Text.ToString() == "")
                                {
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 26]).Value2 = parent.MainOrgan.Name_persian;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 27]).Value2 = "كارفرما";
                                    parent.markCell(ws, i, 25, 4);
                                    parent.markCell(ws, i, 26, 4);
                                    parent.markCell(ws, i, 27, 4);
                                }
                                else
                                {
                                    // Same forward scan as on the MOU sheet, here over column 25,
                                    // for the first later row of the record with no URI.
                                    Counter = i + 1;
                                    EmptyRow = 0;
                                    while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                    {
                                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 25]).Text.ToString() == "")
                                        {
                                            EmptyRow = Counter;
                                            break;
                                        }
                                        Counter++;
                                    }
                                    // A non-zero EmptyRow is a later row of this record with an
                                    // empty column 25. It gets the three values instead of adding
                                    // a row.
                                    if (EmptyRow > 0)
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 26]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 27]).Value2 = "كارفرما";
                                        parent.markCell(ws, EmptyRow, 25, 4);
                                        parent.markCell(ws, EmptyRow, 26, 4);
                                        parent.markCell(ws, EmptyRow, 27, 4);
                                    }
                                    else
                                    {
                                        // After the new row i + 1 gets the key, label, name and
                                        // URI, columns 20 to 24 and 28 to 31 are set to empty
                                        // text.
                                        parent.InsertRow(ws, "ae", i);
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 27]).Value2 = "كارفرما";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 26]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 28]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 20]).Value2 = ""; 
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 21]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 22]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 23]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 24]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 29]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 30]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 31]).Value2 = "";
                                        // Marks columns 2 through UsedRange.Columns.Count of the
                                        // new row with code 4.
                                        for (int j = 2; j < ws.UsedRange.Columns.Count + 1; j++)
                                            parent.markCell(ws, i + 1, j, 4);
                                    }
                                }
                                // Any of the three fills makes InsertBySuystem return true.
                                impute = true;
                            }
                            else
                            {
                                // The mark goes on the key cell, column k, with code 5 and a
                                // message.
                                parent.markCell(ws, i , k, 5, "ارائه حد اقل يك كارفرما براي هر طرح پژوهشي اجباري است");
                                err = true;
                            }
                        }
                    }
                }
                // lastValue is assigned on every row, even one with an empty key. An empty row
                // between two equal keys therefore makes the second one start a new record.
                lastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
            }
        }
        #endregion
        /*    END RESEARCH    */
        

        #region Check Thesis
        private void CheckThesisSheet(Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent)
        {
            // Thesis records need the label in column 29, with URI and name in columns 27 and 28.
            // The loop bounds and stop rule match the other checks.
            for (int i = 9; i <= ws.UsedRange.Rows.Count  + 1 ; i++)
            {
                // A key cell with a negative bottom-border LineStyle ends the check.
                if (Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    return;
                }
                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString() != "")
                {
                    rowLastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                    // Only the first row of a record is checked for the label.
                    if (rowLastValue != lastValue)
                    {
                        // parent.Find looks for the label in column 29 for this key and row.
                        if (!parent.Find(ws, rowLastValue, 29, i , "متولي"))
                        {
                            // The ternary's true branch is the whole && expression. With inserted
                            // set, the fill therefore also needs MainOrgan.ClasTypeName to be one
                            // of the three listed types; any other type sends the record to the
                            // mark below.
                            if (inserted?!parent.Find(ws, rowLastValue, 27, i , parent.MainOrgan.OrganizationunitUri) 
                                &&(parent.MainOrgan.ClasTypeName == "موسسه آموزش عالي" || parent.MainOrgan.ClasTypeName == "موسسه پژوهشي" || parent.MainOrgan.ClasTypeName == "سازمان بين المللي"):false)
                            {
                                // An empty column 27 on the first row takes the organisation
                                // directly.
                                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 27]).Text.ToString() == "")
                                {
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 29]).Value2 = "متولي";
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 27]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 28]).Value2 = parent.MainOrgan.Name_persian;
                                    parent.markCell(ws, i, 27, 4);
                                    parent.markCell(ws, i, 28, 4);
                                    parent.markCell(ws, i, 29, 4); 
                                }
                                else
                                {
                                    // Forward scan over column 27 for a later row of the same
                                    // record with no URI.
                                    Counter = i + 1;
                                    EmptyRow = 0;
                                    while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                    {
                                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 27]).Text.ToString() == "")
                                        {
                                            EmptyRow = Counter;
                                            break;
                                        }
                                        Counter++;
                                    }
                                    // A later row of the record with an empty column 27 takes the
                                    // three values.
                                    if (EmptyRow > 0)
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 29]).Value2 = "متولي";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 27]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 28]).Value2 = parent.MainOrgan.Name_persian;
                                        parent.markCell(ws, EmptyRow, 27, 4);
                                        parent.markCell(ws, EmptyRow, 28, 4);
                                        parent.markCell(ws, EmptyRow, 29, 4);
                                    }
                                    else
                                    {
                                        // After the new row i + 1 gets the key, label, name and
                                        // URI, columns 22 to 26 and 30 to 33 are set to empty
                                        // text.
                                        parent.InsertRow(ws, "ag", i);
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 29]).Value2 = "متولي";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 28]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 27]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 30]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 22]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 23]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 24]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 25]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 26]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 31]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 32]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 33]).Value2 = "";
                                        // Marks columns 2 through UsedRange.Columns.Count of the
                                        // new row with code 4.
                                        for (int j = 2; j < ws.UsedRange.Columns.Count+1 ; j++)
                                            parent.markCell(ws, i + 1, j, 4);
                                    }
                                }
                                // Set for all three fill paths.
                                impute = true;
                            }
                            else
                            {
                                // Reached when inserted is false, the type test fails, or
                                // parent.Find reports the URI present. The key cell gets code 5
                                // and a message.
                                parent.markCell(ws,i, k, 5, "اظهار سازمان متولی پایان نامه الزامی است");
                                err = true;
                            }
                        }
                    }
                }
                // As on the research sheet, lastValue follows every row, including rows with an
                // empty key.
                lastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
            }
        }
        #endregion

        #region Check Paper
        /// <summary>
        /// Paper rows get two checks. The first runs on every keyed row with a value in column 26
        /// and uses FindSequence, as the existing comment below explains. The second runs on a
        /// record's first row and requires the label in column 30, with URI and name in columns 28
        /// and 29 and column 31 left empty.
        /// </summary>
        private void CheckPaperSheet(Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent)
        {
            // Same loop bounds and growth with UsedRange as in the other checks.
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // A key cell with a negative bottom-border LineStyle ends the check.
                if (Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    return;
                }
                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString() != "")
                {
                    rowLastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                    // Only the recordRow assignment depends on this test. recordRow therefore
                    // stays on the record's first row while the FindSequence check below runs for
                    // every keyed row.
                    if (rowLastValue != lastValue)
                        recordRow = i;
                    // parent.FindSequence is given the key, column 31, the record's first row and
                    // the column 26 value, with column 30 as its last argument. When it reports no
                    // match, the organisation is added with column 31 set to the same value as
                    // column 26, which ties the new custodian row to that row.
                    if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 26]).Text.ToString() != "" && !parent.FindSequence(ws, rowLastValue, 31, recordRow,
                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 26]).Text.ToString(), 30))
                    {
                            // The fill needs inserted to be true and parent.Find to report false
                            // for MainOrgan's URI in column 28. Otherwise column 26 is marked.
                            if (inserted?  !parent.Find(ws, rowLastValue, 28, i, parent.MainOrgan.OrganizationunitUri):false)
                            {
                                // An empty column 28 on row i takes the organisation. Column 31
                                // copies column 26 of the same row.
                                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 28]).Text.ToString() == "")
                                {
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 28]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 30]).Value2 = "متولي";
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 31]).Value2 = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 26]).Text.ToString();
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 29]).Value2 = parent.MainOrgan.Name_persian;
                                    parent.markCell(ws, i, 28, 4);
                                    parent.markCell(ws, i, 29, 4);
                                    parent.markCell(ws, i, 31, 4);
                                }
                                else
                                {
                                    // Forward scan over column 28 for a later row of the record
                                    // with no URI.
                                    Counter = i + 1;
                                    EmptyRow = 0;
                                    while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                    {
                                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 28]).Text.ToString() == "")
                                        {
                                            EmptyRow = Counter;
                                            break;
                                        }
                                        Counter++;
                                    }
                                    // Column 31 of EmptyRow takes column 26 of row i, the row
                                    // being checked, not of EmptyRow.
                                    if (EmptyRow > 0)
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 28]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 30]).Value2 = "متولي";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 31]).Value2 = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 26]).Text.ToString();
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 29]).Value2 = parent.MainOrgan.Name_persian;
                                        parent.markCell(ws, EmptyRow, 28, 4);
                                        parent.markCell(ws, EmptyRow, 29, 4);
                                        parent.markCell(ws, EmptyRow, 31, 4);
                                    }
                                    else
                                    {
                                        // After the new row i + 1 gets the key, label, name, URI
                                        // and row i's column 26 value in column 31, columns 21 to
                                        // 27 and 32 to 37 are set to empty text.
                                        parent.InsertRow(ws, "ak", i);
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 30]).Value2 = "متولي";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 29]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 28]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 31]).Value2 = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 26]).Text.ToString();
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 21]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 22]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 23]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 24]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 25]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 26]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 27]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 32]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 33]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 34]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 35]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 36]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 37]).Value2 = "";
                                        // Marks columns 2 through UsedRange.Columns.Count of the
                                        // new row with code 4.
                                        for (int j = 2; j < ws.UsedRange.Columns.Count+1 ; j++)
                                            parent.markCell(ws, i + 1, j, 4);
                                    }
                                }
                                // Set for all three fill paths of the first check.
                                impute = true;
                            }
                   else
                            {
                                // Column 26 is marked with code 5 and a message when its value has
                                // no match and the organisation cannot be added.
                                parent.markCell(ws, i, 26, 5, "ردیف سازمان متناظر پیدا نشده است");
                                err = true;
                            }
                    }
                    // Second check, on a record's first row only. The label written into column 30
                    // by the first check on this row can already be there when parent.Find looks.
                    if (rowLastValue != lastValue)
                    {
                        // parent.Find looks for the label in column 30 for this key and row.
                        if (!parent.Find(ws, rowLastValue, 30, i, "متولي"))
                        {
                            // Same inserted and URI test as in the first check, again on column
                            // 28.
                            if (inserted?!parent.Find(ws, rowLastValue, 28, i, parent.MainOrgan.OrganizationunitUri):false)
                            {
                                // Here column 31 is set to empty text, so this organisation row is
                                // tied to no column 26 value.
                                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 28]).Text.ToString() == "")
                                {
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 28]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 29]).Value2 = parent.MainOrgan.Name_persian;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 30]).Value2 = "متولي";
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 31]).Value2 = "";
                                    parent.markCell(ws, i, 28, 4);
                                    parent.markCell(ws, i, 29, 4);
                                    parent.markCell(ws, i, 30, 4);
                                }
                                else
                                {
                                    // Forward scan over column 28 for a later row of the record
                                    // with no URI.
                                    Counter = i + 1;
                                    EmptyRow = 0;
                                    while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                    {
                                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 28]).Text.ToString() == "")
                                        {
                                            EmptyRow = Counter;
                                            break;
                                        }
                                        Counter++;
                                    }
                                    // The empty slot takes URI, name and label, and its column 31
                                    // is emptied.
                                    if (EmptyRow > 0)
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 28]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 29]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 30]).Value2 = "متولي";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 31]).Value2 = "";
                                        parent.markCell(ws, EmptyRow, 28, 4);
                                        parent.markCell(ws, EmptyRow, 29, 4);
                                        parent.markCell(ws, EmptyRow, 30, 4);
                                    }
                                    else
                                    {
                                        // After the new row i + 1 gets the key, label, name and
                                        // URI, column 31 is emptied along with columns 21 and 25
                                        // to 27.
                                        parent.InsertRow(ws, "ak", i);
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 30]).Value2 = "متولي";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 29]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 28]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 31]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 21]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 25]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 26]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 27]).Value2 = "";
                                        // Marks columns 2 through UsedRange.Columns.Count of the
                                        // new row with code 4.
                                        for (int j = 2; j < ws.UsedRange.Columns.Count + 1; j++)
                                            parent.markCell(ws, i + 1, j, 4);
                                    }
                                }
                                // Set for all three fill paths of the second check.
                                impute = true;
                            }
                            else
                            {
                                // The key cell gets code 5 and a message when the record has no
                                // label and cannot be filled.
                                parent.markCell(ws, i , k, 5, "ارائه حد اقل يك متولی براي هر طرح مقاله اجباري است");
                                err = true;
                            }
                        }
                    }
                }
                // lastValue follows every row, including rows with an empty key.
                lastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
            }
        }
        #endregion

        #region Check Book
        /// <summary>
        /// Book rows get the same two checks as Paper rows, with other columns. Column 24 is linked
        /// to column 28, URI and name go in columns 25 and 26, and the label goes in column 27. The
        /// record-level check empties column 28 of the row it fills.
        /// </summary>
        private void CheckBookSheet(Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent)
        {
            
            // Same loop bounds and growth with UsedRange as in the other checks.
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1 ; i++)
            {
                // A key cell with a negative bottom-border LineStyle ends the check.
                if (Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    return;
                }
                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString() != "")
                {
                    rowLastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                    // Only the recordRow assignment depends on this test. The FindSequence block
                    // after it runs for every keyed row, and its else pairs with the inserted
                    // test. A row whose column 24 is empty or already matched is therefore neither
                    // filled nor marked.
                    if (rowLastValue != lastValue)
                        recordRow = i;
                        // A row that names a value in column 24 needs an organisation row of its
                        // record whose column 28 holds that same value.
                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 24]).Text.ToString() != "" && !parent.FindSequence(ws, rowLastValue, 28, recordRow,
                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 24]).Text.ToString(), 27))
                            if (inserted? !parent.Find(ws, rowLastValue, 25, i, parent.MainOrgan.OrganizationunitUri):false)
                            {
                                // An empty column 25 on row i takes the organisation. Column 28
                                // copies column 24 of the same row.
                                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 25]).Text.ToString() == "")
                                {
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 27]).Value2 = "نويسنده";
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 28]).Value2 = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 24]).Text.ToString();
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 26]).Value2 = parent.MainOrgan.Name_persian;
                                    parent.markCell(ws, i, 25, 4);
                                    parent.markCell(ws, i, 26, 4);
                                    parent.markCell(ws, i, 27, 4);
                                    parent.markCell(ws, i, 28, 4);
                                }
                                else
                                {
                                    // Forward scan over column 25 for a later row of the record
                                    // with no URI.
                                    Counter = i + 1;
                                    EmptyRow = 0;
                                    while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                    {
                                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 25]).Text.ToString() == "")
                                        {
                                            EmptyRow = Counter;
                                            break;
                                        }
                                        Counter++;
                                    }
                                    // Column 28 of EmptyRow takes column 24 of row i, the row
                                    // being checked, not of EmptyRow.
                                    if (EmptyRow > 0)
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 27]).Value2 = "نويسنده";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 28]).Value2 = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 24]).Text.ToString();
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 26]).Value2 = parent.MainOrgan.Name_persian;
                                        parent.markCell(ws, EmptyRow, 25, 4);
                                        parent.markCell(ws, EmptyRow, 26, 4);
                                        parent.markCell(ws, EmptyRow, 27, 4);
                                        parent.markCell(ws, EmptyRow, 28, 4);
                                    }
                                    else
                                    {
                                        // After the row is added, column 28 keeps the link value
                                        // and columns 19 to 24, 29 and 30 are blanked.
                                        parent.InsertRow(ws, "ad", i);
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 27]).Value2 = "نويسنده";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 26]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 28]).Value2 = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 24]).Text.ToString();
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 19]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 20]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 21]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 22]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 23]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 24]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 29]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 30]).Value2 = "";
                                        // Marks columns 2 through UsedRange.Columns.Count of the
                                        // new row with code 4.
                                        for (int j = 2; j < ws.UsedRange.Columns.Count + 1; j++)
                                            parent.markCell(ws, i + 1, j, 4);
                                    }
                                }
                                // Set for all three fill paths of the link check.
                                impute = true;
                            }

                   else
                            {
                                // Reached only when column 24 has an unmatched value and the
                                // inserted test fails. Column 24 gets code 5 and a message.
                                parent.markCell(ws, i, 24, 5, "ردیف سازمان متناظر پیدا نشده است");
                                err = true;
                            }
                    // Record-level check, on a record's first row only: the label must appear in
                    // column 27.
                    if (rowLastValue != lastValue)
                    {
                        // parent.Find looks for the label in column 27 for this key and row.
                        if (!parent.Find(ws, rowLastValue, 27, i, "نويسنده"))
                        {
                            // Same inserted and URI test on column 25 as in the link check.
                            if (inserted? !parent.Find(ws, rowLastValue, 25, i, parent.MainOrgan.OrganizationunitUri):false)
                            {
                                // The first row takes URI, name and label, and its column 28 is
                                // emptied so it is linked to no column 24 value.
                                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 25]).Text.ToString() == "")
                                {
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 26]).Value2 = parent.MainOrgan.Name_persian;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 27]).Value2 = "نويسنده";
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 28]).Value2 = "";
                                    parent.markCell(ws, i, 25, 4);
                                    parent.markCell(ws, i, 26, 4);
                                    parent.markCell(ws, i, 27, 4);
                                }
                                else
                                {
                                    // Forward scan over column 25 for a later row of the record
                                    // with no URI.
                                    Counter = i + 1;
                                    EmptyRow = 0;
                                    while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                    {
                                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 25]).Text.ToString() == "")
                                        {
                                            EmptyRow = Counter;
                                            break;
                                        }
                                        Counter++;
                                    }
                                    // The empty slot takes URI, name and label, and its column 28
                                    // is emptied.
                                    if (EmptyRow > 0)
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 26]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 27]).Value2 = "نويسنده";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 28]).Value2 = "";
                                        parent.markCell(ws, EmptyRow, 25, 4);
                                        parent.markCell(ws, EmptyRow, 26, 4);
                                        parent.markCell(ws, EmptyRow, 27, 4);
                                    }
                                    else
                                    {
                                        // After the new row i + 1 gets the key, label, name and
                                        // URI, column 28 is emptied along with columns 19 to 24,
                                        // 29 and 30.
                                        parent.InsertRow(ws, "ad", i);
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 27]).Value2 = "نويسنده";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 26]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 25]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 28]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 19]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 20]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 21]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 22]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 23]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 24]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 29]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 30]).Value2 = "";
                                        // Marks columns 2 through UsedRange.Columns.Count of the
                                        // new row with code 4.
                                        for (int j = 2; j < ws.UsedRange.Columns.Count + 1; j++)
                                            parent.markCell(ws, i + 1, j, 4);
                                    }
                                }
                                // Set for all three fill paths of the record check.
                                impute = true;
                            }
                            else
                            {
                                // The key cell gets code 5 and a message when the book has no
                                // label and cannot be filled.
                                parent.markCell(ws, i , k, 5, "ارائه حد اقل يك سازمان (نويسنده) براي هر کتاب اجباري است");
                                err = true;
                            }
                        }
                    }
                }
                // lastValue follows every row, including rows with an empty key.
                lastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
            }
        }
        #endregion

        #region Check Patent
        /// <summary>
        /// Patent records need the label in column 21, with URI and name in columns 19 and 20.
        /// Otherwise the check runs like the research one, record by record, with no second pass.
        /// </summary>
        private void CheckPatentSheet(Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent)
        {
            // Same loop bounds and growth with UsedRange as in the other checks.
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // A key cell with a negative bottom-border LineStyle ends the check.
                if (Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    return;
                }
                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString() != "")
                {
                    rowLastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                    // Only a record's first row looks for the label.
                    if (rowLastValue != lastValue)
                    {
                        // parent.Find looks for the label in column 21 for this key and row.
                        if (!parent.Find(ws, rowLastValue, 21, i, "متولي"))
                        {
                            // The fill needs inserted to be true and parent.Find to report false
                            // for MainOrgan's URI in column 19.
                            if (inserted?!parent.Find(ws, rowLastValue, 19, i, parent.MainOrgan.OrganizationunitUri):false)
                            {
                                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 19]).Text.ToString() == "")
                                {
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 19]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 20]).Value2 = parent.MainOrgan.Name_persian;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 21]).Value2 = "متولي";
                                    parent.markCell(ws, i, 19, 4);
                                    parent.markCell(ws, i, 20, 4);
                                    parent.markCell(ws, i, 21, 4);
                                }
                                else
                                {
                                    // Forward scan over column 19 for a later row of the record
                                    // with no URI.
                                    Counter = i + 1;
                                    EmptyRow = 0;
                                    while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                    {
                                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 19]).Text.ToString() == "")
                                        {
                                            EmptyRow = Counter;
                                            break;
                                        }
                                        Counter++;
                                    }
                                    if (EmptyRow > 0)
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 19]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 20]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 21]).Value2 = "متولي";
                                        parent.markCell(ws, EmptyRow, 19, 4);
                                        parent.markCell(ws, EmptyRow, 20, 4);
                                        parent.markCell(ws, EmptyRow, 21, 4);
                                    }
                                    else
                                    {
                                        // After the new row i + 1 gets the key, label, name and
                                        // URI, columns 14 to 18 and 22 to 27 are set to empty
                                        // text.
                                        parent.InsertRow(ws, "aa", i);
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 21]).Value2 = "متولي";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 20]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 19]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 22]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 23]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 24]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 25]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 14]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 15]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 16]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 17]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 18]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 26]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 27]).Value2 = "";
                                        // Marks columns 2 through UsedRange.Columns.Count of the
                                        // new row with code 4.
                                        for (int j = 2; j < ws.UsedRange.Columns.Count+1 ; j++)
                                            parent.markCell(ws, i + 1, j, 4);
                                    }
                                }
                                // Set for all three fill paths.
                                impute = true;
                            }

                            else
                            {
                                // The key cell gets code 5 and a message when the record has no
                                // label and cannot be filled.
                                parent.markCell(ws, i, k, 5, "ارائه حد اقل يك متولی براي هر اختراع اجباري است");
                                err = true;
                            }
                        }
                    }
                }
                // lastValue follows every row, including rows with an empty key.
                lastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
            }
        }
        #endregion

        #region Check Product
        /// <summary>
        /// Product records need the label in column 22, with URI and name in columns 20 and 21. The
        /// check follows the same record-by-record pattern as the patent check.
        /// </summary>
        private void CheckProductSheet(Microsoft.Office.Interop.Excel.Worksheet ws, Valiadate parent)
        {
            // Same loop bounds and growth with UsedRange as in the other checks.
            for (int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                // A key cell with a negative bottom-border LineStyle ends the check.
                if (Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Borders[XlBordersIndex.xlEdgeBottom].LineStyle) < 0)
                {
                    return;
                }
                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString() != "")
                {
                    rowLastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
                    // Only a record's first row looks for the label.
                    if (rowLastValue != lastValue)
                    {
                        // parent.Find looks for the label in column 22 for this key and row.
                        if (!parent.Find(ws, rowLastValue, 22, i, "متولي"))
                        {
                            // The fill needs inserted to be true and parent.Find to report false
                            // for MainOrgan's URI in column 20.
                            if (inserted?!parent.Find(ws, rowLastValue, 20, i, parent.MainOrgan.OrganizationunitUri):false)
                            {
                                if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 20]).Text.ToString() == "")
                                {
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 20]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 21]).Value2 = parent.MainOrgan.Name_persian;
                                    ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, 22]).Value2 = "متولي";
                                    parent.markCell(ws, i, 20, 4);
                                    parent.markCell(ws, i, 21, 4);
                                    parent.markCell(ws, i, 22, 4);
                                }
                                else
                                {
                                    // Forward scan over column 20 for a later row of the record
                                    // with no URI.
                                    Counter = i + 1;
                                    EmptyRow = 0;
                                    while (rowLastValue == ((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, k]).Text.ToString())
                                    {
                                        if (((Microsoft.Office.Interop.Excel.Range)ws.Cells[Counter, 20]).Text.ToString() == "")
                                        {
                                            EmptyRow = Counter;
                                            break;
                                        }
                                        Counter++;
                                    }
                                    if (EmptyRow > 0)
                                    {
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 20]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 21]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[EmptyRow, 22]).Value2 = "متولي";
                                        parent.markCell(ws, EmptyRow, 20, 4);
                                        parent.markCell(ws, EmptyRow, 21, 4);
                                        parent.markCell(ws, EmptyRow, 22, 4);
                                    }
                                    else
                                    {
                                        // After the new row i + 1 gets the key, label, name and
                                        // URI, columns 15 to 19, 23 and 24 are set to empty text.
                                        parent.InsertRow(ws, "x", i);
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, k]).Value2 = rowLastValue;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 22]).Value2 = "متولي";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 21]).Value2 = parent.MainOrgan.Name_persian;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 20]).Value2 = parent.MainOrgan.OrganizationunitUri;
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 15]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 16]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 17]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 18]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 19]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 23]).Value2 = "";
                                        ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i + 1, 24]).Value2 = "";
                                        // Marks columns 2 through UsedRange.Columns.Count of the
                                        // new row with code 4.
                                        for (int j = 2; j < ws.UsedRange.Columns.Count+1 ; j++)
                                            parent.markCell(ws, i + 1, j, 4);
                                    }
                                }
                                // Set for all three fill paths.
                                impute = true;
                            }
                            else
                            {
                                // The key cell gets code 5 and a message when the record has no
                                // label and cannot be filled.
                                parent.markCell(ws, i, k, 5, "ارائه حد اقل يك متولی براي هر محصول اجباري است");
                                err = true;
                            }
                        }
                    }
                }
                // lastValue follows every row, and it is still set when the loop ends, so the next
                // call on this instance starts from it.
                lastValue = ((Microsoft.Office.Interop.Excel.Range)ws.Cells[i, k]).Text.ToString();
            }
        }
        #endregion
    }
}
