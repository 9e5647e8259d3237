/*
 * Validates a thesis worksheet row by row from row 9, marking faulty cells through markCell and
 * setting the caller's errFound flag when any rule fails. Rows are grouped by the thesis number in
 * column B. Last_Of_Person keeps the previous non-blank row's number, so group-wide rules run only
 * on the first row of each run of equal numbers, while person, organization and prize columns are
 * checked on every row. Each cell goes through CheckForFieldValues, then a mandatory-field switch,
 * then a per-column cross-check switch that also reads the PERSON, ORGANIZATION and PRIZE_AWARD
 * sheets of xlWorkBook. The scan stops at the first column-B cell without a left border, and
 * CounterMark then receives the running row count.
 */
using System;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
namespace Excel_Norrelin
{
    partial class Valiadate
    {
        #region  CheckThesisSheet() 
        /// <summary>
        /// errFound is only ever set to true here and never reset, so a flag that is already true
        /// when passed in stays true. parent is used only to show the current row and column in its
        /// label6 while cells are read.
        /// </summary>
        private void CheckThesisSheet(Microsoft.Office.Interop.Excel.Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            // Holds the column-B value of the last processed non-blank row. Comparing it with
            // ThesisNumber tells whether the current row starts a new thesis: for B values 101,
            // 101, 102, the first-row rules run on the first and third rows only. Rows with a
            // blank column B are skipped and do not reset it.
            string Last_Of_Person = "";
            // Column B (2) holds the thesis number; it is both the grouping key and the column
            // whose left border marks the end of the table.
            System.Int32 ReadHeader = 2;
            object PrsName;
            bool IsMandatoryField = false;
            string ThesisNumber = "";
            bool found;

            CreateXmlFile.Person c1 = new CreateXmlFile.Person();
            Microsoft.Office.Interop.Excel.Worksheet WHThesisRoles = ws;

            // ClearAllCell gets the letters W, X, Y, AB and AF, which are columns 23, 24, 25, 28
            // and 32, with the same row bound as the row loop below.
            ClearAllCell(WHThesisRoles, new string[5] { "w", "x", "y", "ab", "af" }, ((Excel.Worksheet)ws).UsedRange.Rows.Count + 1);

            // Data starts at row 9. The bound is re-read on each pass and goes one past the
            // used-range row count.
            for (System.Int32 CurrentRow = 9; CurrentRow <= (((Excel.Worksheet)ws).UsedRange.Rows.Count + 1); CurrentRow++)
            {

                //if get out :
                if (System.Convert.ToInt32(((Microsoft.Office.Interop.Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, ReadHeader]).Borders.get_Item(Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft).LineStyle) < 0)
                {

                    // A column-B cell with no left border ends the table, because Excel reports a
                    // missing line as a negative LineStyle (xlLineStyleNone). If that cell still
                    // holds text, it is marked with code 10 in MarkColumn before the loop stops.
                    if (((Excel.Range)(((Excel._Worksheet)ws).Cells[CurrentRow, ReadHeader])).Text.ToString() != "")
                    {
                        markCell(ws, CurrentRow, MarkColumn, 10, null);
                    }

                    // Only the first borderless row stops the scan; rows below it are never
                    // checked.
                    break;
                }
                // Rows with an empty column B are skipped entirely: no column checks, no row mark,
                // no count, and Last_Of_Person keeps its value.
                if (((Excel.Range)(((Excel._Worksheet)ws).Cells[CurrentRow, ReadHeader])).Text.ToString() != "")
                {

                    ThesisNumber = ((Excel.Range)(((Excel._Worksheet)ws).Cells[CurrentRow, ReadHeader])).Text.ToString();

                    //Col :
                    for (System.Int32 CurrentCol = 2; CurrentCol <= ((Excel._Worksheet)ws).UsedRange.Columns.Count; CurrentCol++)
                    {
                        // The progress text and DoEvents run once per cell, so the form repaints
                        // and handles input during the long loop of COM reads.
                        parent.label6.Text = "Row : " + CurrentRow.ToString() + " ,Column : " + CurrentCol.ToString();
                        Application.DoEvents();

                        PrsName = ((Excel.Range)(((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol])).Text;

                        // Any exception inside this block, for example colNames having fewer
                        // entries than the sheet's used columns, is swallowed by the empty catch
                        // below; it skips only the remaining checks of this cell, and the column
                        // loop carries on.
                        try
                        {
                            // colNames is indexed from column 2, so column B is entry 0 and column
                            // C is entry 1.
                            IsMandatoryField = colNames[CurrentCol - 2].IsMandatory;

                            // CheckForFieldValues runs on every cell, empty or not, before the
                            // mandatory test.
                            CheckForFieldValues(ws, CurrentCol, CurrentRow, ref errFound);

                            // Only empty mandatory cells enter this switch. Each case decides
                            // whether the emptiness is really an error given the row's other
                            // cells; a column not listed, such as 4, 6, 11, 27 or 31, falls to
                            // default and is always an error.
                            if (IsMandatoryField && ((PrsName == null) || (PrsName.ToString() == "")))
                            {
                                //check MoteT & EtteA & MoteP row :
                                switch (CurrentCol)
                                {
                                    // These columns are required only on the first row of a
                                    // thesis; continuation rows with the same number may leave
                                    // them blank.
                                    case 3:
                                    case 5:
                                    case 7:
                                    case 8:
                                    case 9:
                                    case 12:
                                    case 13:
                                        if (ThesisNumber != Last_Of_Person)
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);

                                            errFound = true;

                                        }
                                        break;
                                    // Column 10 is required on a thesis's first row only when
                                    // column 7 holds one of the two fixed status texts compared
                                    // here.
                                    case 10:
                                        if (ThesisNumber != Last_Of_Person && ((((Excel._Worksheet)ws).Cells[CurrentRow, 7].Text.ToString() == "دفاع موفق") || ((Excel._Worksheet)ws).Cells[CurrentRow, 7].Text.ToString() == "دفاع ناموفق"))
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);

                                            errFound = true;

                                        }
                                        break;
                                    case 14:
                                        // Columns 14, 16–17 and 19–20 follow one pattern for three
                                        // languages: each is required on the first row when column
                                        // 12 names that language or that language's companion
                                        // column (15, 18 or 21) is filled.
                                        if (((((Excel._Worksheet)ws).Cells[CurrentRow, 12].Text.ToString() == "فارسي") || (((Excel._Worksheet)ws).Cells[CurrentRow, 15].Text.ToString() != "")) && (ThesisNumber != Last_Of_Person))
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);

                                            errFound = true;
                                        }
                                        break;
                                    case 16:
                                    case 17:
                                        if (((((Excel._Worksheet)ws).Cells[CurrentRow, 12].Text.ToString() == "انگليسي") || (((Excel._Worksheet)ws).Cells[CurrentRow, 18].Text.ToString() != "")) && (ThesisNumber != Last_Of_Person))
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);

                                            errFound = true;
                                        }
                                        break;
                                    case 19:
                                    case 20:
                                        if (((((Excel._Worksheet)ws).Cells[CurrentRow, 12].Text.ToString() == "عربي") || (((Excel._Worksheet)ws).Cells[CurrentRow, 21].Text.ToString() != "")) && (ThesisNumber != Last_Of_Person))
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);

                                            errFound = true;
                                        }
                                        break;

                                    //for one person :
                                    case 22:
                                        // The person code in column 22 is required whenever any of
                                        // columns 23 to 26 is filled on the same row, on every row
                                        // of the thesis; the error is written with code 5 and a
                                        // message.
                                        if ((((Excel._Worksheet)ws).Cells[CurrentRow, 26].Text.ToString() != "") || (((Excel._Worksheet)ws).Cells[CurrentRow, 25].Text.ToString() != "") || (((Excel._Worksheet)ws).Cells[CurrentRow, 23].Text.ToString() != "") || (((Excel._Worksheet)ws).Cells[CurrentRow, 24].Text.ToString() != ""))
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 5, "کد شخص را وارد نمایید ");

                                            errFound = true;

                                        }
                                        break;
                                    // Once column 22 is filled, the person is described either by
                                    // 23 and 24 together or by 25. Example: 22 filled, 23 empty,
                                    // 24 filled, 25 empty marks column 23 (25 is empty) and column
                                    // 25 (23 is empty); filling 25 alone clears both.
                                    case 23:
                                    case 24:
                                        if ((((Excel._Worksheet)ws).Cells[CurrentRow, 22].Text.ToString() != "") && (((Excel._Worksheet)ws).Cells[CurrentRow, 25].Text.ToString() == ""))
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);

                                            errFound = true;
                                        }
                                        break;
                                    case 25:
                                        if ((((Excel._Worksheet)ws).Cells[CurrentRow, 22].Text.ToString() != "") && ((((Excel._Worksheet)ws).Cells[CurrentRow, 23].Text.ToString() == "") || (((Excel._Worksheet)ws).Cells[CurrentRow, 24].Text.ToString() == "")))
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);

                                            errFound = true;
                                        }
                                        break;
                                    // Column 26 is needed only when a person code is present in
                                    // column 22.
                                    case 26:
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 22].Text.ToString() != "")
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Columns 28 and 29 depend on the organization code in column
                                    // 27, and columns 32–33 depend on the prize code in column 31.
                                    case 28:
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 27].Text.ToString() != "")
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 29:
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 27].Text.ToString() != "")
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 30:
                                        // Column 30 is required only when column 29, after
                                        // CorrectString and trimming, equals the fixed supporter
                                        // text. The second switch uses the same comparison to
                                        // forbid a value in column 30 on any other row.
                                        if (CorrectString(((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, 29]).Text.ToString().Trim()) == CorrectString("حمايت كننده مالي").Trim())
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);
                                            errFound = true;
                                        }
                                        break;
                                    case 32:
                                    case 33:
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 31].Text.ToString() != "")
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 1);
                                            errFound = true;
                                        }
                                        break;

                                    default:

                                        markCell(ws, CurrentRow, CurrentCol, 1);

                                        errFound = true;

                                        break;

                                }


                            }


                            // This switch runs for every cell, empty or not, and cross-checks
                            // values against other rows and sheets.
                            switch (CurrentCol)
                            {
                                // Filled values in columns 3 to 21 go to CheckDuplicate together
                                // with the thesis number, the column and the row.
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
                                case 20:
                                case 21:
                                    if (((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol]).Text.ToString() != "") CheckDuplicate(ws, ThesisNumber, CurrentCol, ((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol]).Text.ToString(), CurrentRow, ref errFound);
                                    break;


                                case 22:
                                    // CheckPeron is called for column 22 on every row, even when
                                    // the cell is empty.
                                    CheckPeron(ws, CurrentRow, CurrentCol, ref errFound);
                                    break;


                                case 26:
                                    // On a thesis's first row, Find gets this sheet, ThesisNumber,
                                    // column 26 and the student role text. When it returns false,
                                    // the column-B cell is marked rather than column 26.
                                    if (Last_Of_Person != ThesisNumber)
                                    {
                                        found = Find(ws, ThesisNumber, CurrentCol, CurrentRow, new string[] { "دانشجو" });

                                        if (!found)
                                        {
                                            markCell(ws, CurrentRow, ReadHeader, 5, "ارائه حد اقل يك شخص مجري (دانشجو) براي هر پایان نامه اجباري است");
                                            
                                            errFound = true;

                                        }
                                    }

                                    // For a row whose role is the student text, the person's
                                    // record must carry a student role and belong to the thesis's
                                    // custodian organization.
                                    if (((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol].Text.ToString() == "دانشجو")
                                    {
                                        // Excel's Range.Find with xlWhole on values returns the
                                        // first column-B cell from row 9 that equals ThesisNumber;
                                        // its Row is where the organization scan below starts.
                                        int FirsrtRow = (int)((Excel._Worksheet)ws).get_Range("b9", "b" + ((Excel._Worksheet)ws).UsedRange.Rows.Count + 1.ToString()).Cells.Find(ThesisNumber,
                                        Type.Missing, Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues, Microsoft.Office.Interop.Excel.XlLookAt.xlWhole,
                                        Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns, Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext, false, Type.Missing, Type.Missing).Row;


                                        // The person is looked up on the PERSON sheet by the code
                                        // in column 22 of this row.
                                        c1 = eventFinder.FindPerson((Microsoft.Office.Interop.Excel.Worksheet)((Excel._Workbook)xlWorkBook).Sheets["PERSON"], ((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, 22]).Text.ToString());

                                        // Each role of the person is checked in turn. The "no
                                        // student role" message is written once, when none of the
                                        // person's roles is one of the two student roles.
                                        bool student = false;
                                        // The organization scan runs once for each matching role,
                                        // so a person holding both student roles is checked, and
                                        // can be marked, twice.
                                        for (int x1 = 0; x1 < c1.PersonRoles.Length; x1++)
                                        {
                                            if (c1.PersonRoles[x1] != null && (c1.PersonRoles[x1].RoleTitle == "دانشجوي پژوهشي" || c1.PersonRoles[x1].RoleTitle == "دانشجوي آموزشي"))
                                            {
                                                student = true;
                                                found = true;
                                                // Counter1 is declared outside this method, so its
                                                // value persists after the loop.
                                                Counter1 = FirsrtRow;

                                                // The scan runs from the thesis's first row to one
                                                // past the used rows, and the column-B test skips
                                                // rows of other theses. found turns false once a
                                                // custodian row (column 29 equal to the custodian
                                                // text) has in column 27 the OrganizationunitUri of
                                                // one of the person's organizations. The inner break
                                                // leaves only the foreach; the while then stops
                                                // because found is false.
                                                while (found && Counter1 <= (((Excel._Worksheet)ws).UsedRange.Rows.Count + 1))
                                                {
                                                    if (((Excel.Range)((Excel._Worksheet)ws).Cells[Counter1, ReadHeader]).Text.ToString() == ThesisNumber)
                                                        if (((Excel.Range)((Excel._Worksheet)ws).Cells[Counter1, 29]).Text.ToString() == "متولي")
                                                            foreach (CreateXmlFile.Organization Ogn in c1.PersonOrganization)
                                                                if (Ogn.OrganizationunitUri == ((Excel.Range)((Excel._Worksheet)ws).Cells[Counter1, 27]).Text.ToString())
                                                                {
                                                                    found = false;
                                                                    break;
                                                                }
                                                    Counter1++;
                                                }

                                                // found is still true here when no custodian row of
                                                // this thesis matched any of the person's
                                                // organizations.
                                                if (found)
                                                {
                                                    markCell(ws, CurrentRow, CurrentCol, 5, "کد سازمان شخص مورد نظر می بایست با کد سازمان دستگاه متولی برابر باشد");

                                                    errFound = true;
                                                }


                                            }
                                        }
                                        // Written at most once per row, after all roles have been
                                        // checked.
                                        if (!student)
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 5, "شخص مورد نظر در کاربرگ اشخاص دارای نقش دانشجو نمی باشد.");

                                            errFound = true;
                                        }

                                    }

                                    break;


                                case 27:
                                    // A filled organization code goes to Find with the
                                    // ORGANIZATION sheet, column argument 10 and the title from
                                    // column 28 of this row; a false result marks column 27.
                                    if (((Excel._Worksheet)ws).Cells[CurrentRow, 27].Text.ToString() != "")
                                    {
                                        found = Find(((Microsoft.Office.Interop.Excel.Worksheet)((Excel._Workbook)xlWorkBook).Worksheets.get_Item("ORGANIZATION")), ((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, 27]).Text,
                                        10, CurrentRow, new string[] { ((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, 28]).Text.ToString() });

                                        if (!found)
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 5, "عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد ");
                                            errFound = true;

                                        }


                                    }
                                    break;


                                case 28:
                                    // A title without an organization code is flagged, whatever
                                    // the title says.
                                    if (((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol]).Text.ToString() != "")
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 27].Text.ToString() == "")
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 5, "کد سازمان مورد نظر را وارد نمایید");

                                            errFound = true;
                                        }
                                    break;


                                case 29:
                                    // Column 29 has two checks: a role without an organization
                                    // code is marked, and a custodian role with a code goes to
                                    // EducationalOrgan with that code and a message about the
                                    // allowed organization types.
                                    if (((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol]).Text.ToString() != "")
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 27].Text.ToString() == "")
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 5, "کد سازمان مورد نظر را وارد نمایید");

                                            errFound = true;
                                        }
                                        else if (((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol]).Text.ToString() == "متولي")
                                            if (((Excel._Worksheet)ws).Cells[CurrentRow, 27].Text.ToString() != "")
                                                EducationalOrgan(ws, CurrentRow, CurrentCol, ref errFound, ((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, 27]).Text.ToString(), "متولی پایان نامه می بایست، سازمانی از نوع موسسه آموزش عالي ،موسسه پژوهشي یا سازمان بين المللي باشد");
                                    break;


                                case 30:
                                    // PersentCheck gets ThesisNumber and runs only once per
                                    // thesis, on its first row, and only when that row's column 30
                                    // is filled.
                                    if (Last_Of_Person != ThesisNumber)
                                    {
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 30].Text.ToString() != "")
                                        {
                                            PersentCheck(ws, CurrentRow, CurrentCol, ThesisNumber, ref errFound);
                                        }
                                    }

                                    // A percentage with no organization code in column 27 is
                                    // flagged.
                                    if (((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol].Text.ToString() != "")
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 27].Text.ToString() == "")
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 5, "کد سازمان مورد نظر را وارد نمایید");

                                            errFound = true;
                                        }

                                    // A percentage is allowed only on rows whose column 29 is the
                                    // supporter text, normalized with CorrectString as in the
                                    // mandatory check.
                                    if ((((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol]).Text.ToString() != "") && (CorrectString(((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, 29]).Text.ToString().Trim()) != CorrectString("حمايت كننده مالي".Trim())))
                                    {
                                        markCell(ws, CurrentRow, CurrentCol, 5, "فقط برای سازمان حمايت كننده مالي می توان درصد مشارکت قید کرد");

                                        errFound = true;
                                    }
                                    break;


                                case 31:
                                    // A filled prize code goes to Find with the PRIZE_AWARD sheet,
                                    // column argument 6 and the name from column 32; a mismatch
                                    // marks column 31.
                                    if (((Excel._Worksheet)ws).Cells[CurrentRow, 31].Text.ToString() != "")
                                    {
                                        found = Find(((Microsoft.Office.Interop.Excel.Worksheet)((Excel._Workbook)xlWorkBook).Worksheets.get_Item("PRIZE_AWARD")), ((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, 31]).Text,
                                        6, CurrentRow, new string[] { ((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, 32]).Text.ToString() });

                                        if (!found)
                                        {
                                            markCell(ws, CurrentRow, 31, 5, "نام جایزه مورد نظر با کد قید شده یکسان با کاربرگ جایزه نمی باشد");

                                            errFound = true;
                                        }

                                    }
                                    break;


                                case 32:
                                case 33:

                                    // A value in column 32 or 33 without a prize code in column 31
                                    // is flagged.
                                    if (((Excel._Worksheet)ws).Cells[CurrentRow, CurrentCol].Text.ToString() != "")
                                        if (((Excel._Worksheet)ws).Cells[CurrentRow, 31].Text.ToString() == "")
                                        {
                                            markCell(ws, CurrentRow, CurrentCol, 5, "کد جایزه مورد نظر را وارد نمایید");

                                            errFound = true;
                                        }
                                    break;
                            }

                        }
                        catch { }
                    }
                    // This is set after all columns, so every check on this row still compares
                    // against the previous row's thesis number.
                    Last_Of_Person = ((Excel.Range)((Excel._Worksheet)ws).Cells[CurrentRow, ReadHeader]).Text.ToString();
                    // Code 8 in MarkColumn is written on each processed non-blank row, whether or
                    // not errors were found.
                    markCell(ws, CurrentRow, MarkColumn, 8, null);
                    // Counter is declared outside this method and is not reset here, so it adds
                    // the processed rows to whatever value it already held.
                    Counter++;
                }
            }

            // CounterMark receives the sheet, the number 5, the row count and the final error
            // flag.
            CounterMark(ws, 5, Counter, errFound);
        }
        #endregion

    }

}
