/*
 * Validates two worksheets of an Excel workbook through Office interop, walking rows from row 9,
 * marking offending cells and setting a caller-owned error flag. Each method stops at the first
 * row whose column 2 has no left border, skips rows with an empty column 2, and runs field,
 * mandatory and duplicate checks on every column while updating a progress label. Consecutive rows
 * sharing a key form a group, and several rules fire only on a group's first row. The instance
 * sheet is cross-checked against the EVENT and ORGANIZATION sheets. Both methods add to the shared
 * Counter and end with CounterMark.
 */
using System;
using Microsoft.Office.Interop.Excel;

using System.Windows.Forms;



using CreateXmlFile;
using UploadToFtp;

namespace Excel_Norrelin
{
    partial class Valiadate
    {
        /// <summary>
        /// Validates the event sheet. errFound is only ever set to true here, never reset, so a
        /// caller can chain several sheet checks into one flag.
        /// </summary>
        private void CheckEventSheet(Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            // Key of the row being checked. Here it is just the column 2 text.
            string resCurRow = "";
            int colIndex = 2;
            object value;
            bool mandatroy = false;
            // Key of the previously processed nonblank row. When it equals resCurRow, the row
            // continues a group and the group-level mandatory rules are skipped.
            string curRes = "";
            // Clears earlier marks before validating. It passes null for the column list, where
            // the instance sheet passes four letter strings.
            ClearAllCell(ws, null, ws.UsedRange.Rows.Count + 1);

            // The upper bound uses the used-range row count plus one, so one row past that count
            // is also visited. The border test below normally ends the loop first.
            for (int row = 9; row <= ws.UsedRange.Rows.Count + 1; row++)
            {
                // Excel reports a missing border as a negative LineStyle (xlLineStyleNone), so the
                // first row without a left border on column 2 ends the table.
                if (Convert.ToInt32(((Range)ws.Cells[row, colIndex]).Borders[XlBordersIndex.xlEdgeLeft].LineStyle) < 0)
                {
                    // A value sitting outside the bordered table is flagged in MarkColumn with
                    // code colIndex + 8 (10), and scanning still stops.
                    if (((Range)ws.Cells[row, colIndex]).Text.ToString()!= "" )
                    { 
                        markCell(ws, row, MarkColumn, colIndex + 8, null);
                    }
                    break;
                }
                // Rows with an empty key column are skipped entirely. They are not checked,
                // counted or marked.
                if (((Range)ws.Cells[row, colIndex]).Text.ToString() != "")
                {
                    resCurRow = ((Range)ws.Cells[row, colIndex]).Text.ToString();
                    for (int colnumber = 2; colnumber <= ws.UsedRange.Columns.Count; colnumber++)
                    {
                        // Shows progress and pumps the message loop so the form repaints during a
                        // long scan. Other UI events can also run in the middle of validation.
                        parent.label6.Text = "Row : " + row.ToString() + " ,Column : " + colnumber.ToString();
                        System.Windows.Forms.Application.DoEvents();
                        value = ((Range)ws.Cells[row, colnumber]).Text;
                        try
                        {
                            // colNames is indexed from column 2, so column 2 maps to entry 0. An
                            // exception anywhere in this try, such as an index past the end of
                            // colNames, is swallowed by the empty catch, and the loop moves to the
                            // next column.
                            mandatroy = colNames[colnumber - 2].IsMandatory  ;

                            // Per-field format checks run for every column, whether or not the
                            // column is mandatory or filled.
                            CheckForFieldValues(ws, colnumber, row, ref errFound);
                            // Mandatory rules apply only to empty cells. Filled cells fall through
                            // to the duplicate check.
                            if (mandatroy && (value == null || value.ToString()  == ""))
                            {
                                switch (colnumber)
                                {
                                    // Columns 3 to 6 are required on every row, even rows that
                                    // continue a group.
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                        markCell(ws, row, colnumber, 1);
                                        errFound = true;
                                        break;
                                    // Column 8 is required only on a group's first row, and only
                                    // when column 6 holds one specific fixed value or column 9 is
                                    // filled. For example, an empty column 8 with column 9 filled
                                    // on a new key is marked; the same row repeated under the same
                                    // key is not.
                                    case 8:
                                        if ((((Range)ws.Cells[row, 6]).Text.ToString() == "فارسي" || ((Range)ws.Cells[row, 9]).Text.ToString() != "") && resCurRow != curRes)
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Same pattern for columns 10 and 11, driven by a second fixed
                                    // value in column 6 or by a filled column 12.
                                    case 10:
                                    case 11:
                                        if ((((Range)ws.Cells[row, 6]).Text.ToString() == "انگليسي" || ((Range)ws.Cells[row, 12]).Text.ToString() != "") && resCurRow != curRes)
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Same pattern for columns 13 and 14, driven by a third fixed
                                    // value in column 6 or by a filled column 15.
                                    case 13:
                                    case 14:
                                        if ((((Range)ws.Cells[row, 6]).Text.ToString() == "عربي" || ((Range)ws.Cells[row, 15]).Text.ToString() != "") && resCurRow != curRes)
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Any other mandatory column, such as 2 or 7, is required on
                                    // every row.
                                    default:
                                        markCell(ws, row, colnumber, 1);
                                        errFound = true;
                                        break;
                                }



                            }
// Every filled cell in columns 3 to 15 is checked for duplicates, with the current key passed
// along. This runs whether or not a mandatory mark was just made.
switch (colnumber) { case 3: case 4: case 5: case 6: case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: case 15: if (((Range)ws.Cells[row, colnumber]).Text.ToString() != "") CheckDuplicate(ws, resCurRow, colnumber, ((Range)ws.Cells[row, colnumber]).Text.ToString(), row, ref errFound); break; }
                        }
                        catch
                        {

                        }
                    }
                    // Records this row's key, so the next row with the same column 2 text counts
                    // as part of the same group.
                    curRes = ((Range)ws.Cells[row, colIndex]).Text.ToString();
                    // Marks the row as processed with code colIndex + 6 (8) and counts it in the
                    // shared Counter.
                    markCell(ws, row, MarkColumn, colIndex + 6);
                    Counter++;
                }
            }
            // Passes the accumulated count and the error state to CounterMark. Because Counter is
            // shared and not reset here, the count includes anything added before this call.
            CounterMark(ws, 5, Counter, errFound);
        }


        /// <summary>
        /// Validates the event-instance sheet. It follows the same row and column walk as
        /// CheckEventSheet, but the group key combines two columns, and the rows are cross-checked
        /// against other sheets.
        /// </summary>
        private void CheckEventInstanceSheet(Worksheet ws, ref bool errFound, frmValidateExcelFile parent)
        {
            string resCurRow = "";
            int colIndex = 2;
            object value;
            bool mandatroy = false;
            // Each allowed-role list is passed through CorrectString, so it compares equal to cell
            // text that goes through CorrectString too. Which list applies depends on the event's
            // type, chosen in the column 19 branch below.
            string[] arrTypeRolePerson = new string[7] { CorrectString("دبير"), CorrectString("دبير علمي"), CorrectString("دبير اجرايي"), CorrectString("عضو كميته علمي"), CorrectString("عضو كميته اجرايي"), CorrectString("برگزيده"), CorrectString("كانديدا") }
                            , arrTypeRolePerson_Jashnvare = new string[4] { CorrectString("دبير علمي"), CorrectString("دبير اجرايي"), CorrectString("عضو كميته علمي"), CorrectString("عضو كميته اجرايي") }
                            , arrTypeRolePerson_Workshop = new string[6] { CorrectString("سخنران"), CorrectString("مدرس"), CorrectString("عضو كميته علمي"), CorrectString("عضو كميته اجرايي"), CorrectString("دبير كارگاه"), CorrectString("طراح كارگاه") }
                            , arrTypeRolePerson_Semposyom = new string[2] { CorrectString("سخنران"), CorrectString("مدرس") }
                            , arrTypeRolePerson_Mitig = new string[3] { CorrectString("عضو كميته تخصصي"), CorrectString("شركت كننده"), CorrectString("برگزيده") };

            string curRes = "";
            // Clears earlier marks, passing four letter strings as extra columns to clear.
            ClearAllCell(ws, new string[]{"p","q","r","u" }, ws.UsedRange.Rows.Count + 1);

            for (int row = 9; row <= ws.UsedRange.Rows.Count + 1; row++)
            {
                // As in the event sheet, the first row without a left border on column 2 ends the
                // table. A stray value there is flagged with code 10.
                if (Convert.ToInt32(((Range)ws.Cells[row, colIndex]).Borders[XlBordersIndex.xlEdgeLeft].LineStyle) < 0)
                {
                    if (((Range)ws.Cells[row, colIndex]).Text.ToString() != "")
                    {
                        markCell(ws, row, MarkColumn, colIndex + 8);
                    }
                    break;
                }
                if (((Range)ws.Cells[row, colIndex]).Text.ToString() != "")
                {
                    // The group key is the column 2 text with the column 4 text appended. For
                    // example, "E1" and "3" give "E13", so rows with the same event code but a
                    // different column 4 value start a new group.
                    resCurRow = ((Range)ws.Cells[row, colIndex]).Text.ToString() + ((Range)ws.Cells[row, 4]).Text.ToString(); 
                    for (int colnumber = 2; colnumber <= ws.UsedRange.Columns.Count; colnumber++)
                    {
                        parent.label6.Text = "Row : " + row.ToString() + " ,Column : " + colnumber.ToString();
                        System.Windows.Forms.Application.DoEvents();
                        value = ((Range)ws.Cells[row, colnumber]).Text;
                        try
                        {
                            // An exception inside this try, for example from colNames or from a
                            // null event below, is swallowed, and the loop moves to the next
                            // column.
                            mandatroy = colNames[colnumber - 2].IsMandatory;


                            CheckForFieldValues(ws, colnumber, row, ref errFound);
                    
                            if (mandatroy && (value == null || value.ToString() == ""))
                            {
                                switch (colnumber)
                                {
                                    // Columns 3, 4, 5 and 8 are required only on the first row of
                                    // each key group.
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 8:
                                        if (resCurRow != curRes)
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Columns 6 and 7 are required only when column 20 equals
                                    // MainOrgan's OrganizationunitUri, column 22 matches a fixed
                                    // role value after CorrectString and Trim, and the row starts
                                    // a group.
                                    case 6:
                                    case 7:
                                        if (((Range)ws.Cells[row, 20]).Text.ToString() == MainOrgan.OrganizationunitUri && CorrectString(((Range)ws.Cells[row, 22]).Text.ToString().Trim()) == CorrectString("برگزاركننده".Trim()) && resCurRow != curRes)
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // An empty column 15 on a group's first row is marked when
                                    // ExistForChild reports nothing for this key. Separately, it
                                    // is marked on any row when any of columns 16 to 19 is filled
                                    // without it.
                                    case 15:
                                        if (resCurRow != curRes)
                                            if (!ExistForChild(ws, resCurRow, colnumber, row, 4))
                                            {
                                                markCell(ws, row, 15, 5, "ارائه حد اقل يك مشارکت کننده اجباري است");
                                                errFound = true;
                                            }
                                        if(((Range)ws.Cells[row, 19]).Text.ToString() != "" || ((Range)ws.Cells[row, 16]).Text.ToString() != "" || ((Range)ws.Cells[row, 17]).Text.ToString() != "" || ((Range)ws.Cells[row, 18]).Text.ToString() != "")
                                        {
                                            markCell(ws, row, colnumber, 5, "کد شخص را وارد نمایید ");
                                            errFound = true;
                                        }
                                        break;
                                    // This branch runs only when the column itself is empty. It
                                    // marks columns 16 and 17 when column 15 is filled but column
                                    // 18 is blank.
                                    case 16:
                                    case 17:
                                        if (((Range)ws.Cells[row, 15]).Text.ToString() != "" && ((Range)ws.Cells[row, 18]).Text.ToString() == "" && ((Range)ws.Cells[row, 15]).Text.ToString() != "")
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Column 18 is marked when column 15 is filled and column 17
                                    // is blank.
                                    case 18:
                                        if (((Range)ws.Cells[row, 15]).Text.ToString() != "" && (((Range)ws.Cells[row, 15]).Text.ToString() != "" && ((Range)ws.Cells[row, 17]).Text.ToString() == ""))
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // Column 19 is required whenever column 15 is filled.
                                    case 19:
                                        if (((Range)ws.Cells[row, 15]).Text.ToString() != "")
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    // On a group's first row, an empty column 20 is marked when
                                    // ExistForChild finds nothing for this key.
                                    case 20:
                                        if (resCurRow != curRes)
                                            if (!ExistForChild(ws, resCurRow, colnumber, row, 4))
                                            {
                                                markCell(ws, row, 20, 5, "ارائه حد اقل يك سازمان برگزار کننده براي هر رویداد اجباري است");
                                                errFound = true;
                                            }
                                        break;
                                    // Columns 21 and 22 are required whenever column 20 is filled.
                                    case 21:
                                    case 22:
                                        if (((Range)ws.Cells[row, 20]).Text.ToString() != "")
                                        {
                                            markCell(ws, row, colnumber, 1);
                                            errFound = true;
                                        }
                                        break;
                                    default:
                                        markCell(ws, row, colnumber, 1);
                                        errFound = true;
                                        break;
                                }



                            }
// Cross-sheet checks that run on every column regardless of the mandatory rules. On a group's
// first row, the column 2 code must be found in EVENT together with the column 3 text. In case 5,
// only CheckDuplicate is guarded by the if; ChildCheck runs even when column 5 is empty. Columns 6
// to 14 get duplicate checks scoped by the column 4 value, and column 15 goes to CheckPeron.
switch (colnumber) { case 2: if (resCurRow != curRes) { if (((Range)ws.Cells[row, 2]).Text.ToString() != "") { if (!Find(((Worksheet)xlWorkBook.Worksheets["EVENT"]), ((Range)ws.Cells[row, 2]).Text, 7, 10,((Range)ws.Cells[row, 3]).Text.ToString())) { markCell(ws, row, colnumber, 5, " کد رویداد مورد نظر با نام قید شده در کاربرگ رویداد متناظر نمی باشد"); errFound = true; } } } break; case 5: if (((Range)ws.Cells[row, colnumber]).Text.ToString() != "") CheckDuplicate(ws, resCurRow, colnumber, ((Range)ws.Cells[row, colnumber]).Text.ToString(), row, ref errFound, ((Range)ws.Cells[row, 4]).Text.ToString(), 4);ChildCheck(ws,((Range)ws.Cells[row, colnumber]).Text.ToString(),((Range)ws.Cells[row, 2]).Text.ToString(),colnumber,((Range)ws.Cells[row, 4]).Text.ToString(),4,ref errFound, "شماره دوره ذکر شده قبلا برای کد دوره رویداد دیگری استفاده شده است",row);  break; case 6: case 7: case 8: case 9: case 10: case 11: case 12: case 13: case 14: if (((Range)ws.Cells[row, colnumber]).Text.ToString() != "") CheckDuplicate(ws, resCurRow, colnumber, ((Range)ws.Cells[row, colnumber]).Text.ToString(), row, ref errFound, ((Range)ws.Cells[row, 4]).Text.ToString(), 4); break; case 15: CheckPeron(ws, row, colnumber, ref errFound); break; case 19:
                                        CreateXmlFile.Event e = eventFinder.FindEvent(((Worksheet)xlWorkBook.Sheets["EVENT"]), ((Range)ws.Cells[row, 2]).Text.ToString());
                                        // Starts as invalid and is cleared only by a match. An
                                        // empty or unlisted role in column 19 is therefore marked
                                        // for the listed event types.
                                        bool chk = true;
                                        switch (e.TypeTitle)
                                        {
                                            // The first event type accepts the seven-entry list.
                                            case "جشنواره":
                                                foreach (var item2 in arrTypeRolePerson)
                                                {
                                                    if (CorrectString(((Range)ws.Cells[row, 19]).Text.ToString()) == item2)
                                                    {
                                                        chk = false;
                                                    }
                                                }
                                                break;
                                            // The second event type accepts the four-entry list.
                                            case "نمايشگاه":
                                                foreach (var item2 in arrTypeRolePerson_Jashnvare)
                                                {
                                                    if (CorrectString(((Range)ws.Cells[row, 19]).Text.ToString()) == item2)
                                                    {
                                                        chk = false;
                                                    }
                                                }
                                                break;
                                            // The third event type accepts the six-entry workshop
                                            // list.
                                            case "كارگاه پژوهشي":
                                                foreach (var item2 in arrTypeRolePerson_Workshop)
                                                {
                                                    if (CorrectString(((Range)ws.Cells[row, 19]).Text.ToString()) == item2)
                                                    {
                                                        chk = false;
                                                    }
                                                }
                                                break;
                                            // The fourth event type accepts the two-entry list.
                                            case "هم نشست (سمپوزيوم)":
                                                foreach (var item2 in arrTypeRolePerson_Semposyom)
                                                {
                                                    if (CorrectString(((Range)ws.Cells[row, 19]).Text.ToString()) == item2)
                                                    {
                                                        chk = false;
                                                    }
                                                }
                                                break;
                                            // The fifth event type accepts a single fixed role,
                                            // compared against the CorrectString form of the cell
                                            // text only.
                                            case "گردهمايي (ميتينگ)":
                                                if (CorrectString(((Range)ws.Cells[row, 19]).Text.ToString()) == "دبير")
                                                {
                                                    chk = false;
                                                }
                                                break;
                                            // Any other event type, including an empty TypeTitle,
                                            // puts no restriction on the role.
                                            default:
                                                chk = false;
                                                break;
                                        }
                                        if (chk)
                                        {
                                            markCell(ws, row, colnumber, 5, "نوع مشاركت شخص متناسب با نوع رويداد مربوطه نيست");
                                            errFound = true;
                                        }
                                        break;
                                    // On a group's first row, FindForChild must find the fixed
                                    // organizer value in column 22 for this key. Then, on every
                                    // row, the column 20 code and column 21 title must match an
                                    // entry in the ORGANIZATION sheet.
                                    case 20:
                                        if (resCurRow != curRes)
                                            if (!FindForChild(ws, resCurRow, 22, row,new string[] { "برگزاركننده" }, 4))
                                            {
                                                markCell(ws, row, 20, 5, "ارائه حد اقل يك سازمان برگزار کننده براي هر رویداد اجباري است");
                                                errFound = true;
                                            }
                                        if (!Find(((Worksheet)xlWorkBook.Worksheets["ORGANIZATION"]), ((Range)ws.Cells[row, 20]).Text, 10, row, ((Range)ws.Cells[row, 21]).Text.ToString()))
                                        {
                                            markCell(ws, row, colnumber, 5, "عنوان وارد شده با کد متناظر در کاربرگ سازمان همخوانی ندارد");
                                            errFound = true;
                                        }
                                        // The label is already taken above, so case 20 here is a
                                        // second, separate check. A filled column 21 or 22 without
                                        // a column 20 code is marked.
                                        break; case 21: case 22: if (((Range)ws.Cells[row, colnumber]).Text.ToString() != "" && ((Range)ws.Cells[row, 20]).Text.ToString() == "") { markCell(ws, row, colnumber, 5, "کد سازمان مورد نظر را وارد نمایید"); errFound = true; } break; }
                        }
                        catch
                        {

                        }
                    }
                    // Records the combined key, so the following rows with the same column 2 and
                    // column 4 text skip the group-level rules.
                    curRes = ((Range)ws.Cells[row, colIndex]).Text.ToString() + ((Range)ws.Cells[row, 4]).Text.ToString(); ;
                    markCell(ws, row, MarkColumn, colIndex + 6);
                    Counter++;
                }
            }
            // Reports the shared counter and the error state for this sheet through CounterMark.
            CounterMark(ws, 5, Counter, errFound);
        }        
    }
}
