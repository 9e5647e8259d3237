/*
 * Validates the worksheets of an Excel workbook, opened through COM interop, against per-sheet
 * column definitions and highlights problem cells in place. CheckForFieldExisting picks the column
 * list for a sheet by its upper-cased name and stores it in the shared colNames field. It then
 * compares each header in row 2 with that list, and for the ORGANIZATION sheet it first adds two
 * extra header columns if they are absent. CheckForMandatoryFields dispatches on the same sheet
 * names to a per-sheet row checker. CheckPersonSheet reads colNames, so CheckForFieldExisting must
 * run on the same sheet before it.
 */
using System;
using System.Drawing;
using CreateXmlFile;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Runtime.Remoting;

namespace Excel_Norrelin
{
    partial class Valiadate
    {
        #region Checking For Field Existing
        /// <summary>
        /// Returns true when every expected header matches, and also when the sheet name is not in
        /// the switch, because colNames then stays null and no header is checked. Each mismatching
        /// header gets a cell comment and a coral fill.
        /// </summary>
        bool CheckForFieldExisting(Microsoft.Office.Interop.Excel.Worksheet ws, frmValidateExcelFile parent)
        {
            string[] fileStream = new string[1];
            // Cleared first so that an unrecognised sheet name leaves colNames null instead of
            // keeping the previous sheet's column list.
            colNames = null;
            bool errFound = false;
            switch (ws.Name.ToUpper().Trim())
            {
                case "PERSON": setPersonValues(); break;
                case "ORGANIZATION": setOrganValues(); break;
                case "RESEARCH": setResearchValues(); break;
                case "THESIS": setThesisValues(); break;
                case "PAPER": setPaperValues(); break;
                case "JURNAL": setJurnalValues(); break;
                case "EVENT": setEventValues(); break;
                case "EVENT_INSTANCE": setEventInstanceValues(); break;
                case "JURNAL_VOLUME": setJurnalVolumeValues(); break;
                case "MOU": setMOUValues(); break;
                case "BOOK": setBookValues(); break;
                case "PATENT": setPatentValues(); break;
                case "PRODUCT": setProductValues(); break;
                case "PRIZE_AWARD": setPrizeAwardValues(); break;
                case "PLAN": setPlanValues(); break;
                case "BUDGET": setBudgetValues(); break;
                case "INCOME_FROM_AGREEMENT": setIncomeFromAgreementValues(); break;
                case "INCOME_FROM_ROYALITY": setIncomeFromRoyalityValues(); break;
                case "INCOME_FROM_PRODUCT_SALE": setIncomeFromProductSaleValues(); break;
                case "SPEND": setSpendValues(); break;
            }
            // Null here means none of the set*Values calls ran, so both the ORGANIZATION patch and
            // the header comparison are skipped.
            if (colNames != null)
            {
                int j;
                bool add30 = true;

                // The sheet name is matched in upper case, as in the switch above.
                if (ws.Name.ToUpper().Trim() == "ORGANIZATION")
                {
                    // Scans every used header cell in row 2, case-insensitively; finding either of
                    // the two headers is enough to cancel the addition.
                    for (j = 2; j < ws.UsedRange.Columns.Count + 1; j++)
                    {
                        if (((ws.Cells[2, j] as dynamic).Text as dynamic).ToString().ToLower().Trim() == "projecturi".ToLower().Trim() || ((ws.Cells[2, j] as dynamic).Text as dynamic).ToString().ToLower().Trim() == "periodNumber".ToLower().Trim())
                            add30 = false;
                    }
                    // The extra headers are written before the comparison loop below, so they are
                    // already in place if colNames reaches columns 30 and 31.
                    if (add30)
                    {
                        ws.Cells[2, 30] = "projectUri";
                        ws.Cells[2, 31] = "periodNumber";
                        ws.Cells[5, 30] = "اجباری (براس شرکت های Spin-off)";
                        // Rows 5 and 6 are merged across columns 30 and 31, and the fill is set on
                        // the first cell of each merge; rows 7 and 8 are filled cell by cell.
                        ws.get_Range((ws.Cells[5, 30] as dynamic), (ws.Cells[5, 31] as dynamic)).Merge();
                        (ws.Cells[5, 30] as dynamic).Interior.Color = (System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow) as dynamic);
                        ws.Cells[6, 30] = "مشخصات طرح پژوهشی که منجر به  ایجاد سازمان شده است";
                        ws.get_Range((ws.Cells[6, 30] as dynamic), (ws.Cells[6, 31] as dynamic)).Merge();
                        (ws.Cells[6, 30] as dynamic).Interior.Color = (System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray) as dynamic);
                        ws.Cells[7, 30] = "اجباري";
                        (ws.Cells[7, 30] as dynamic).Interior.Color = (System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow) as dynamic);
                        ws.Cells[7, 31] = "اجباري";
                        (ws.Cells[7, 31] as dynamic).Interior.Color = (System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Yellow) as dynamic);
                        ws.Cells[8, 30] = "کد طرح";
                        (ws.Cells[8, 30] as dynamic).Interior.Color = (System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray) as dynamic);
                        ws.Cells[8, 31] = "عنوان طرح";
                        (ws.Cells[8, 31] as dynamic).Interior.Color = (System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightGray) as dynamic);
                    }

                }
                // colNames[0] describes column 2. For example, a list of 3 names is compared with
                // columns 2, 3 and 4 through indexes 0, 1 and 2.
                for (j = 2; j <= colNames.Length + 1; j++)
                {
                    // Replaces the culture of the current thread on every column, and the setting
                    // stays in effect for that thread after this method returns.
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
                    parent.label6.Text = "Column : " + j.ToString();
                    // Pumps pending window messages so the form can repaint the progress label
                    // during the long COM loop.
                    System.Windows.Forms.Application.DoEvents();

                    //فرمول مشخص سازی فیلد ها اجباری توسط رنگ سلول
                    markCell(ws, 2, j, 6, "");
                    // The displayed text of the header is compared after lower-casing and trimming
                    // on both sides, so case and surrounding spaces never cause a mismatch.
                    if (((ws.Cells[2, j] as dynamic).Text as dynamic).ToString().ToLower().Trim() != colNames[j - 2].ColName.ToLower().Trim())
                    {
                        // A failure to add the comment, such as a cell that already has one, is
                        // rethrown and ends the whole check. A failure to colour the cell is
                        // ignored.
                        try { (ws.Cells[2, j] as dynamic).AddComment("عنوان ستون می بایست  " + colNames[j - 2].ColName + "  باشد "); }
                        catch (Exception ex) { throw (ex); }
                        try { (ws.Cells[2, j] as dynamic).Interior.Color = ColorTranslator.ToOle(Color.Coral); }
                        catch { }
                        errFound = true;
                    }
                }
            }
            (ws.Columns as dynamic).Hidden = false;
            // All columns are unhidden before returning, whether or not a mismatch was found.
            return !errFound;
        }
        #endregion

        #region Checking For Mandatory Field
        /// <summary>
        /// Returns true when the per-sheet checker raised no error, and also for sheet names that
        /// have no case here. Each checker marks the offending cells itself through errFound.
        /// </summary>
        bool CheckForMandatoryFields(Microsoft.Office.Interop.Excel.Worksheet ws, frmValidateExcelFile parent)
        {
            bool errFound = false;
            switch (ws.Name.ToUpper().Trim())
            {
                case "PERSON": CheckPersonSheet(ws, ref errFound, parent); break;
                case "ORGANIZATION": CheckOrganSheet(ws, ref errFound, parent); break;
                case "RESEARCH": CheckResearchSheet(ws, ref errFound, parent); break;
                case "THESIS": CheckThesisSheet(ws, ref errFound, parent); break;
                case "PAPER": CheckPaperSheet(ws, ref errFound, parent); break;
                case "JURNAL": CheckJurnalSheet(ws, ref errFound, parent); break;
                case "EVENT": CheckEventSheet(ws, ref errFound, parent); break;
                case "EVENT_INSTANCE": CheckEventInstanceSheet(ws, ref errFound, parent); break;
                case "JURNAL_VOLUME": CheckJurnalVolumeSheet(ws, ref errFound, parent); break;
                case "MOU": CheckMOUSheet(ws, ref errFound, parent); break;
                case "BOOK": CheckBookSheet(ws, ref errFound, parent); break;
                case "PATENT": CheckPatentSheet(ws, ref errFound, parent); break;
                case "PRODUCT": CheckProductSheet(ws, ref errFound, parent); break;
                case "PRIZE_AWARD": CheckPrizeAwardSheet(ws, ref errFound, parent); break;
                // Five sheets share the generic CheckNormalSheet, each passing the same argument
                // 9.
                case "PLAN": CheckNormalSheet(ws, ref errFound, parent,9); break;
                case "BUDGET": CheckBudgetSheet(ws, ref errFound, parent); break;
                case "INCOME_FROM_AGREEMENT": CheckNormalSheet(ws, ref errFound, parent,9); break;
                case "INCOME_FROM_ROYALITY": CheckNormalSheet(ws, ref errFound, parent,9); break;
                case "INCOME_FROM_PRODUCT_SALE": CheckNormalSheet(ws, ref errFound, parent,9); break;
                case "SPEND": CheckNormalSheet(ws, ref errFound, parent,9); break;
            }
            return !errFound;
        }
        #endregion

        #region Check Person Sheet
        /// <summary>
        /// Walks the data rows from row 9 down. Each row whose column 2 is filled has every used
        /// column checked against the mandatory flags in colNames, role-dependent rules, duplicate
        /// checks and cross-sheet code lookups. The shared Counter is then incremented for that
        /// row.
        /// </summary>
        private void CheckPersonSheet(Microsoft.Office.Interop.Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {

            string SelectedValue = "";
            int Col = 2;
            object value;
            bool ismandatory = false;
            // Holds column 2 of the previous processed row. Comparing it with SelectedValue lets a
            // run of consecutive rows with the same column 2 value count as one entry, so columns
            // 3, 4 and 6 to 8 are required only on its first row.
            string DocName = "";

            ///// فرمول مشخص سازی فیلد ها اجباری توسط رنگ سلول
            CreateXmlFile.Organization ors = new CreateXmlFile.Organization();
            DateTime start = DateTime.Now;
            // Called before the row loop, with a row bound one past the used row count.
            ClearAllCell(ws, new string[] { "y", "ah" }, ws.UsedRange.Rows.Count + 1);

            // The upper bound is re-read from UsedRange on each pass; the loop normally ends
            // earlier at the first row without a left border.
            for ( int i = 9; i <= ws.UsedRange.Rows.Count + 1; i++)
            {
                #region "Break If Last Row"
                // Excel reports a cell with no left border as xlLineStyleNone, a negative value,
                // so the table ends at the first row in column 2 without a left border. If that
                // row still holds text, it is marked with code 10 before the loop stops.
                if (Convert.ToInt32((ws.Cells[i, Col] as dynamic).Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].LineStyle) < 0)
                {
                    if ((ws.Cells[i, Col] as dynamic).Text.ToString() != "")
                    {
                        markCell(ws, i, MarkColumn , 10, null);
                    }
                    break;

                }
                #endregion
                // Rows with an empty column 2 are skipped entirely: they are not checked or
                // counted, and DocName keeps the previous row's value.
                if ((((ws.Cells[i, Col] as dynamic).Text) as dynamic).ToString() != "")
                {
                    SelectedValue = (((ws.Cells[i, Col]) as dynamic).Text).ToString();
                    // Covers every used column, which may go past the end of colNames.
                    for ( int j = 2; j <= ws.UsedRange.Columns.Count; j++)
                    {
                        parent.label6.Text = "Row : " + i.ToString() + " ,Column : " + j.ToString();
                        Application.DoEvents();
                        // Uses the displayed Text of the cell, so a formatted number is checked as
                        // shown, not as stored.
                        value = (ws.Cells[i, j] as dynamic).Text;
                        try
                        {
                            // colNames[j - 2] throws when j goes beyond the list or colNames is
                            // null. The empty catch below swallows it, so such a cell gets no
                            // checks and the loop moves on to the next column.
                            ismandatory = colNames[j - 2].IsMandatory;
                            // Runs for every column before the mandatory test, whether the column
                            // is mandatory or not.
                            CheckForFieldValues(ws, j, i, ref errFound);
                            // Only an empty mandatory cell enters this switch; each case decides
                            // whether the emptiness is an error for this row.
                            if (ismandatory && (value == null || value.ToString()==""))
                            {
                                switch (j)
                                {
                                    #region Case
                                    // Columns 3 and 4 may be empty when column 5 is filled;
                                    // otherwise they are required on the first row of a run.
                                    case 3:
                                    case 4:
                                        if (((ws.Cells[i, 5] as dynamic).Text as dynamic).ToString() == "" && SelectedValue != DocName)
                                        {                                            
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    // Required only on the first row of a run of rows with the
                                    // same column 2 value. For example, if rows 9 and 10 both hold
                                    // the same value, row 10 may leave columns 6 to 8 empty.
                                    case 6:case 7:case 8:
                                        if (SelectedValue != DocName)
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    // Column 11 becomes required once column 10 is filled.
                                    case 11:
                                        if ((ws.Cells[i, 10] as dynamic).Text.ToString() != "")
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    case 13:
                                        // Both the role in column 12 and the literal go through
                                        // CorrectString before they are compared, so the texts
                                        // match after the same normalisation.
                                        if (CorrectString( ((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("داراي سمت اجرايي".Trim()))
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    case 15:
                                        // Column 15 is required only when the role is one of two
                                        // values and column 20 holds one of three status values.
                                        if ((CorrectString(((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("دانشجوي پژوهشي".Trim()) || CorrectString(((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("دانشجوي آموزشي".Trim()))
                                            && (CorrectString(((ws.Cells[i, 20] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("اخراجي".Trim()) || CorrectString(((ws.Cells[i, 20] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("انصرافي".Trim()) || CorrectString(((ws.Cells[i, 20] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("فارغ التحصيل".Trim())))
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    case 16:case 18:case 19:
                                        // Columns 16, 18 and 19 are required only for two role
                                        // values.
                                        if (CorrectString(((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("هيات علمي آموزشي".Trim()) || CorrectString(((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("هيات علمي پژوهشي".Trim()))
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    case 20: case 21: case 22: case 23:
                                        // Columns 20 to 23 are required only for the two role
                                        // values that column 15 also tests.
                                        if (CorrectString(((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("دانشجوي پژوهشي".Trim()) || CorrectString(((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("دانشجوي آموزشي".Trim()))
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    // An empty column 24 is never an error here, even when it is
                                    // flagged mandatory.
                                    case 24:
                                        break;
                                    case 25:
                                        // Column 25 is required once column 24 holds a code.
                                        if ((ws.Cells[i, 24] as dynamic).Text.ToString() != "")
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    case 28:
                                        // Column 28 becomes required when any of columns 26, 27,
                                        // 29 or 30 is filled.
                                        if ((ws.Cells[i, 26] as dynamic).Text.ToString() != "" || (ws.Cells[i, 27] as dynamic).Text.ToString() != "" || (ws.Cells[i, 29] as dynamic).Text.ToString() != "" || (ws.Cells[i, 30] as dynamic).Text.ToString() != "")
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    case 34:case 35:
                                        // Columns 34 and 35 are required once column 33 holds a
                                        // code.
                                        if ((ws.Cells[i, 33] as dynamic).Text.ToString() != "")
                                        {
                                            markCell(ws,i,j, 1,null);
                                            errFound = true;
                                        }
                                        break;
                                    // Any other mandatory column is always an error when empty.
                                    default: markCell(ws,i,j, 1,null); errFound = true; break;
                                    #endregion
                                }
                            }
                            #region Check For Duplicate Values
                            // This second switch runs for every column, mandatory or not, so one
                            // cell can be marked by both switches.
                            switch (j)
                            {
                                case 3:
                                case 4:
                                case 5:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                case 11:
                                    // Only filled cells are checked; CheckDuplicate also receives
                                    // the row's column 2 value and the row number.
                                    if ((ws.Cells[i, j] as dynamic).Text.ToString() != "")
                                        CheckDuplicate(ws, SelectedValue, j, (ws.Cells[i, j] as dynamic).Text.ToString(), i, ref errFound);
                                    break;
                                case 6:
                                    if ((ws.Cells[i, j] as dynamic).Text.ToString() != "")
                                        CheckDuplicate(ws, SelectedValue, j, (ws.Cells[i, j] as dynamic).Text.ToString(), i, ref errFound);
                                    // A filled national code must be 10 characters long; an empty
                                    // one is left to the mandatory rule. Only the length is
                                    // checked, not whether it is made of digits.
                                    if ((ws.Cells[i, j] as dynamic).Text.ToString() != "" && !((ws.Cells[i, j] as dynamic).Text.ToString().Length == 10))
                                    {            
                                        markCell(ws,i,j,5,"کد ملی می بایست 10 رقمی باشد");
                                        errFound = true;
                                    }
                                    break;
                                #endregion
                                #region case
                                case 12:
                                    // EducationalOrgan receives the organisation code from column
                                    // 24 and the message to show when the organisation type does
                                    // not fit a student.
                                    if ((ws.Cells[i, 24] as dynamic).Text.ToString() != "" && CorrectString(((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == "دانشجوي پژوهشي".Trim() || CorrectString(((ws.Cells[i, 12] as dynamic).Text as dynamic).ToString().Trim()) == CorrectString("دانشجوي آموزشي".Trim()))
                                        EducationalOrgan(ws, i, j, ref errFound, (ws.Cells[i, 24] as dynamic).Text.ToString(), "شخص دانشجو می بایست در سازمانی از نوع موسسه آموزش عالي ،موسسه پژوهشي یا سازمان بين المللي باشد");
                                    break;
                                // Column 13 may be filled only when the role in column 12 is the
                                // same value that makes it required above.
                                case 13:
                                    // These role tests compare the role after CorrectString, as the
                                    // mandatory checks above do.
                                    if (((ws.Cells[i, 13] as dynamic).Text.ToString()) != "" && CorrectString((ws.Cells[i, 12] as dynamic).Text.ToString().Trim()) != CorrectString("داراي سمت اجرايي"))
                                    {
                                        markCell(ws,i,j,5,"فقط در صورتی که فرد دارای نقش سمت اجرایی باشد این فیلد پر می گردد");
                                        errFound = true;
                                    }
                                    break;
                                case 16:case 17:case 18:case 19:
                                    // Columns 16 to 19 must stay empty unless the role is one of
                                    // the two values tested for columns 16, 18 and 19.
                                    if ((ws.Cells[i, j] as dynamic).Text.ToString() != "" && (CorrectString((ws.Cells[i, 12] as dynamic).Text.ToString().Trim()) != CorrectString("هيات علمي آموزشي") && CorrectString((ws.Cells[i, 12] as dynamic).Text.ToString().Trim()) != CorrectString("هيات علمي پژوهشي")))
                                    {
                                        markCell(ws,i,j,5,"فقط در صورتی که فرد دارای نقش هیات علمی باشد این فیلد پر می گردد");
                                        errFound = true;
                                    }
                                    break;
                                case 20:case 21: case 22: case 23:
                                    // Columns 20 to 23 must stay empty unless the role is one of
                                    // the two student values.
                                    if ((ws.Cells[i, j] as dynamic).Text.ToString() != "" && (CorrectString((ws.Cells[i, 12] as dynamic).Text.ToString().Trim()) != CorrectString("دانشجوي پژوهشي") && CorrectString((ws.Cells[i, 12] as dynamic).Text.ToString().Trim()) != CorrectString("دانشجوي آموزشي")))
                                    {
                                        markCell(ws,i,j,5,"فقط در صورتی که فرد دارای نقش دانشجو باشد این فیلد پر می گردد");
                                        errFound = true;
                                    }
                                    break;
                                case 24:
                                    if ((ws.Cells[i, j] as dynamic).Text.ToString() != "")
                                    {
                                        // The code in column 24 is looked up in the workbook's
                                        // ORGANIZATION sheet.
                                        Microsoft.Office.Interop.Excel.Worksheet ors1 = (Microsoft.Office.Interop.Excel.Worksheet)(xlWorkBook as dynamic).Worksheets["ORGANIZATION"];
                                        // Find gets the code, the number 10, the current row and
                                        // the name from column 25. A false result marks column 24.
                                        if (!Find(ors1, (ws.Cells[i, j] as dynamic).Text, 10, i, ((ws.Cells[i, 25] as dynamic).Text.ToString())))
                                        {
                                            markCell(ws,i,j,5,"نام سازمان مورد نظر با کد قید شده یکسان با کاربرگ سازمان نمی باشد");
                                            errFound = true;
                                        }
                                    }
                                    break;
                                case 25:
                                    // A name in column 25 without a code in column 24 is an error.
                                    if ((ws.Cells[i, j] as dynamic).Text.ToString() != "" && (ws.Cells[i, 24] as dynamic).Text.ToString() == "")
                                    {
                                        markCell(ws,i,j,5,"کد سازمان مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                    break;
                                case 33:
                                    if ((ws.Cells[i, 33] as dynamic).Text.ToString() != "")
                                    {
                                        // The same lookup as for column 24, against the
                                        // PRIZE_AWARD sheet, with the number 6 and the name from
                                        // column 34.
                                        Microsoft.Office.Interop.Excel.Worksheet ws1 = (Microsoft.Office.Interop.Excel.Worksheet)(xlWorkBook as dynamic).Worksheets["PRIZE_AWARD"];
                                        if (!Find(ws1, (ws.Cells[i, 33] as dynamic).Text, 6, i, ((ws.Cells[i, 34] as dynamic).Text.ToString())))
                                        {
                                            markCell(ws,i,33,5,"نام جایزه مورد نظر با کد قید شده یکسان با کاربرگ جایزه نمی باشد");
                                            errFound = true;
                                        }
                                    }
                                    break;
                                case 34:
                                case 35:
                                    // Columns 34 and 35 must not be filled without a code in
                                    // column 33.
                                    if ((ws.Cells[i, j] as dynamic).Text.ToString() != "" && (ws.Cells[i, 33] as dynamic).Text.ToString() == "")
                                    {
                                        markCell(ws,i,j,5,"کد جایزه مورد نظر را وارد نمایید");
                                        errFound = true;
                                    }
                                  break;
                                #endregion
                            }
                        }
                        catch
                        { }
                    }
                    // Recorded after the columns are checked, so the next row compares against
                    // this row's column 2 value.
                    DocName = (((ws.Cells[i, Col]) as dynamic).Text).ToString();

                    // Each processed row is marked in MarkColumn with code 8, whatever errors the
                    // row had.
                    markCell(ws,i,MarkColumn,8,null);
                    // Counter is not reset in this method, so its value carries over from earlier
                    // calls unless it is reset elsewhere.
                    Counter++;
                }
            }
            // Receives the accumulated row count and whether any error was found in this sheet.
            CounterMark(ws, 5, Counter, errFound);
            DateTime end = DateTime.Now;
        }
        #endregion
    }
}
