/*
 * Validation helpers for a workbook opened through Excel interop, plus the driver that runs them.
 * ValidateExcelSheet works on a timestamped copy of the chosen file. It checks the ORGANIZATION
 * sheet first, then checks every sheet except Constant_Value and passes sheets that pass those
 * checks to Insert.InsertBySuystem. Most checks read displayed cell text from row 9 down, use
 * column 2 as the record key, and report each problem through markCell while setting the caller's
 * errFound to true. They share the xlWorkBook field, which must hold the open workbook before any
 * helper that reads another sheet or saves. A failed copy is moved into a Rejected Files folder,
 * and that path is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;
using CreateXmlFile;
using UploadToFtp;
using System.Drawing;

namespace Excel_Norrelin
{
    partial class Valiadate
    {
        /// <summary>
        /// Inserts a blank band of cells from column A to column End just below Row, then gives it
        /// grey borders and saves the workbook.
        /// </summary>
        public void InsertRow(Excel.Worksheet ws, string End, int Row)
        {
            // With End "k" and Row 10, the addresses are k10, k11, a10 and a11, so range2 is
            // A11:K11.
            string r1 = End + Row.ToString();
            string r2 = End + (Row + 1).ToString();
            string s1 = "a" + Row.ToString();
            string s2 = "a" + (Row + 1).ToString();
            Excel.Range range1 = ws.get_Range(s1, r1);
            Excel.Range range2 = ws.get_Range(s2, r2);
            // Shifting down pushes the old row Row+1 one row lower, so the inserted cells take its
            // place.
            range2.Insert(Excel.XlInsertShiftDirection.xlShiftDown, true);
            // The range is fetched again by address so that the border formatting applies to the
            // newly inserted cells.
            range2 = ws.get_Range(s2, r2);
            range2.Value2 = range2.Value2;
            range2.Borders.LineStyle = Excel.XlLineStyle.xlContinuous;
            range2.Borders.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.FromArgb(153, 153, 153));
            // Saving here writes to the workbook that ValidateExcelSheet opened, which is the
            // temporary copy.
            xlWorkBook.Save();
        }

        /// <summary>
        /// Checks that every row directly following CurrentRow with the same key gives Col either
        /// empty or equal to Value. The first mismatch is marked and ends the check.
        /// </summary>
        public void CheckDuplicate(Excel.Worksheet ws,object Code, int Col, string Value, int CurrentRow, ref bool errFound,
           string Child = null, int? ChildCol = null)
        {
            // The scan starts at the row after CurrentRow and covers only the contiguous run of
            // matching keys, so a later row with the same key after a gap is not checked.
            int i = CurrentRow + 1;
            string code;
            // With ChildCol set, the key is column 2 text joined to ChildCol text, for example
            // "P1" and "3" give "P13", so Code must be passed in the same joined form.
            if (Child == null)
                code = ((Excel.Range)ws.Cells[i, 2]).Text.ToString();
            else
                code = ((Excel.Range)ws.Cells[i, 2]).Text.ToString() + ((Excel.Range)ws.Cells[i, ChildCol]).Text.ToString();
            while (code == Code.ToString())
            {
                if (((Excel.Range)ws.Cells[i, Col]).Text.ToString() != "" && ( ((Excel.Range)ws.Cells[i, Col]).Text.ToString()) != Value)
                {
                    markCell(ws, i, Col, 7, "برای فیلد کنونی مقدار " + Value + "  قبلا وارد گردیده است");
                    errFound = true;
                    return;
                }
                i++;
                if (Child == null)
                    code = ((Excel.Range)ws.Cells[i, 2]).Text.ToString();
                else
                    code = ((Excel.Range)ws.Cells[i, 2]).Text.ToString() + ((Excel.Range)ws.Cells[i, ChildCol]).Text.ToString();
            }

        }

        /// <summary>
        /// Requires the non-empty Col values in the block of rows starting at Row, which share key
        /// rowLastValue, to form 1, 2, …, n in any order. Both messages are placed on the block's
        /// first row.
        /// </summary>
        private void SequenceCheck(Excel.Worksheet ws, int Row, string rowLastValue, string Msg, int Col, ref bool errFound)
        {
            List<int> Seq = new List<int>();
            int i = Row;
            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == rowLastValue)
            {
                if (((Excel.Range)ws.Cells[i, Col]).Text.ToString() != "")
                    Seq.Add(int.Parse(((Excel.Range)ws.Cells[i, Col]).Text.ToString()));
                i++;
            }
            Seq.Sort();
            if (Seq.Count > 0)
            {
                if (Seq[0] != 1)
                {
                    markCell(ws, Row, Col, 5, "ترتیب ردیف می بایست از یک شروع شود.");
                    errFound = true;
                }
                // After sorting, the element at position i must equal i + 1. For example, 1, 3
                // fails at i = 1, and 1, 1 fails because of the duplicate.
                for (i = 0; i < Seq.Count; i++)
                {
                    if (Seq[i] != i + 1)
                    {
                        markCell(ws, Row, Col, 5, "ترتیب ردیف رعایت نشده است.");
                        errFound = true;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Checks a person reference: if the cell at Col is filled, it and the next three cells
        /// must match an entry in the PERSON sheet according to FindPerson. An empty cell is not
        /// checked.
        /// </summary>
        private void CheckPeron(Excel.Worksheet ws, int Row, int Col, ref bool errFound)
        {
            if (((Excel.Range)ws.Cells[Row, Col]).Text.ToString() != "")
            {
                if (!FindPerson((Excel.Worksheet)xlWorkBook.Worksheets["PERSON"], ((Excel.Range)ws.Cells[Row, Col]).Text,
                        ((Excel.Range)ws.Cells[Row, Col + 1]).Text.ToString(), ((Excel.Range)ws.Cells[Row, Col + 2]).Text.ToString(),
                         ((Excel.Range)ws.Cells[Row, Col + 3]).Text.ToString()))
                {
                    markCell(ws, Row, Col, 5, "عنوان وارد شده با کد شخص در کاربرگ اشخاص همخوانی ندارد ");
                    errFound = true;
                }
            }
        }
        /// <summary>
        /// Looks up OrganUri in the ORGANIZATION sheet and marks the cell with msg when the
        /// organization is found but its type is not one of three allowed type names.
        /// </summary>
        private void EducationalOrgan(Excel.Worksheet ws, int Row, int Col, ref bool errFound, string OrganUri, string msg)
        {
            Organization org = new Organization();
            org = eventFinder.FindOrgan((Excel.Worksheet)xlWorkBook.Sheets["ORGANIZATION"], OrganUri);
            // An organization that is not found gives no error here.
            if (org.OrganizationunitUri != null)
            {
                // Both sides go through CorrectString, so type names that differ only in the two
                // normalised letters still compare equal.
                if (CorrectString(org.ClasTypeName.Trim()) != CorrectString("موسسه آموزش عالي".Trim()) &&
                    CorrectString(org.ClasTypeName.Trim()) != CorrectString("موسسه پژوهشي".Trim()) &&
                    CorrectString(org.ClasTypeName.Trim()) != CorrectString("سازمان بين المللي".Trim()))
                {
                    markCell(ws, Row, Col, 5, msg);
                    errFound = true;
                }
            }
            
        }
        /// <summary>
        /// Resets the shared Counter, unhides all columns, and clears earlier marks from row 9 to
        /// rowsCount: white fill and no comments. The columns listed in Value are then filled grey.
        /// </summary>
        void ClearAllCell(Excel.Worksheet ws, string[] Value, int rowsCount)
        {
            Counter = 0;
            ws.Columns.Hidden = false;
            // UsedRange.Columns.Count is used as the index of the last column to clear.
            Excel.Range j = ws.get_Range("a9", ws.Cells[rowsCount, ws.UsedRange.Columns.Count]);
            j.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.White);
            j.ClearComments();
            if (Value != null)
            {
                foreach (string col in Value)
                {
                    Excel.Range cells = ws.get_Range(col + "9", ws.Cells[rowsCount, col]);
                    cells.Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.Gray);

                }
            }
        }
        /// <summary>
        /// Sums the integer percentages in Col over the block of rows starting at Row whose column
        /// 2 equals rowLastValue. Each value and the total must lie between 0 and 100 inclusive.
        /// </summary>
        private void PersentCheck(Excel.Worksheet ws, int Row, int Col, string rowLastValue, ref bool errFound)
        {
            int Key;
            Key = 2;
            // persent and Counter1 are class fields. After the loop, Counter1 holds the first row
            // past the block and persent holds the block's total.
            persent = 0;
            Counter1 = Row;

            while (((Excel.Range)ws.Cells[Counter1, Key]).Text.ToString() == rowLastValue)
            {
                if (((Excel.Range)ws.Cells[Counter1, Col]).Text.ToString() != "")
                {
                    // Convert.ToInt32 throws on non-numeric text. For example, 60 and 50 are each
                    // accepted, but their total of 110 is marked on the block's first row in
                    // column 2.
                    persent = persent + Convert.ToInt32(((Excel.Range)ws.Cells[Counter1, Col]).Text.ToString());
                    if (Convert.ToInt32(((Excel.Range)ws.Cells[Counter1, Col]).Text.ToString()) < 0 ||
                        Convert.ToInt32(((Excel.Range)ws.Cells[Counter1, Col]).Text.ToString()) > 100)
                    {
                        markCell(ws, Counter1, Col, 5, "  درصد مشارکت مالی می بایست بین 1 تا 100 باشد");
                        
                        errFound = true;
                    }
                }
                Counter1++;
            }
            if (persent < 0 || persent > 100)
            {
                markCell(ws, Row, Key, 5, " جمع درصد مشارکت مالی می بایست بین 1 تا 100 باشد");
                errFound = true;
            }
        }

        /// <summary>
        /// For each row found with Code in column B, Col equal to Value and ColCode2 different from
        /// Code2, it marks the row with msg when no other row in the sheet has the same key plus
        /// ColCode2 combination.
        /// </summary>
        private void ChildCheck(Excel.Worksheet ws, string Value, string Code, int Col, string Code2,
            int ColCode2, ref bool errFound, string msg, int Row)
        {
            int j=2;
            bool find = true;

            // The search is an exact whole-cell match in column B from row 9 down, by rows.
            Excel.Range c1 = ws.get_Range("b" + 9,"b" + ws.UsedRange.Rows.Count + 1.ToString()).Cells.Find("" + Code + ""
                , Missing.Value, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole, Excel.XlSearchOrder.xlByRows,
                Excel.XlSearchDirection.xlNext, false, Missing.Value, Missing.Value);

            int firstRow = -1;
            // firstRow holds the previous hit, so the loop ends when FindNext returns the same row
            // again. It also ends when the hit is Row itself.
            while (c1 != null && firstRow != c1.Row)
            {
                firstRow = c1.Row;
                if (((Excel.Range)ws.Cells[c1.Row, Col]).Text.ToString() == Value)
                    if (((Excel.Range)ws.Cells[c1.Row, ColCode2]).Text.ToString() != Code2)
                    {
                        find = true;
                        // Any other row with the same column 2 plus ColCode2 text clears find, so
                        // only a unique pair is reported.
                        for (int i = 9; i <= ws.UsedRange.Rows.Count; i++)
                        {
                            if (i != c1.Row)
                            {
                                if (((Excel.Range)ws.Cells[c1.Row, j]).Text.ToString() + ((Excel.Range)ws.Cells[c1.Row, ColCode2]).Text.ToString()
                            == ((Excel.Range)ws.Cells[i, 2]).Text.ToString() + ((Excel.Range)ws.Cells[i, ColCode2]).Text.ToString())
                                { find = false; }
                            }
                        }
                        if (find == true)
                        {
                            markCell(ws, c1.Row, Col, 5, msg);
                            errFound = true;
                        }
                    }
                if (Row == c1.Row)
                    break;
                else
                    c1 = ws.get_Range("b" + 9, "b" + ws.UsedRange.Rows.Count + 1.ToString()).Cells.FindNext(c1);
            }
        }

        /// <summary>
        /// Returns null or empty input unchanged. Otherwise it replaces character 1740 with 1610
        /// and 1705 with 1603, so two spellings of the same text compare equal.
        /// </summary>
        private string CorrectString(string Value)
        {
            if (String.IsNullOrEmpty(Value))
                return Value;
            return Value.Replace(Convert.ToChar(1740), Convert.ToChar(1610)).Replace(Convert.ToChar(1705), Convert.ToChar(1603));
        }
        /// <summary>
        /// Writes the processed-row count into column counterColumn − 1 of Row and merges it across
        /// the next two columns with a light blue fill. It also colours the sheet tab: MistyRose
        /// when errFound is true, Olive otherwise.
        /// </summary>
        private void CounterMark(Excel.Worksheet ws, int Row, int Counter, bool errFound)
        {
            ws.Cells[Row, counterColumn - 1] = "تعداد سطرهای پردازش شده برابر با  " + Counter + "  می باشد";
            // The two merges run in this order: counterColumn with counterColumn + 1 first, then
            // counterColumn − 1 with counterColumn.
            ws.get_Range((Excel.Range)ws.Cells[Row, counterColumn], (Excel.Range)ws.Cells[Row, counterColumn + 1]).Merge(Missing.Value);
            ws.get_Range((Excel.Range)ws.Cells[Row, counterColumn - 1], (Excel.Range)ws.Cells[Row, counterColumn]).Merge(Missing.Value);
            ((Excel.Range)ws.Cells[Row, counterColumn - 1]).Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightBlue);
            if (errFound == true)
                ws.Tab.Color = ColorTranslator.ToOle(Color.MistyRose);
            else
                ws.Tab.Color = ColorTranslator.ToOle(Color.Olive);
        }
        /// <summary>
        /// Same as the other overload, but puts Msg in front of the count text and leaves the tab
        /// colour unchanged.
        /// </summary>
        private void CounterMark(Excel.Worksheet ws, int Row, int Counter, string Msg)
        {
            ws.Cells[Row, counterColumn - 1] = Msg + "تعداد سطرهای پردازش شده برابر با  " + Counter + "  می باشد";
            ws.get_Range((Excel.Range)ws.Cells[Row, counterColumn], (Excel.Range)ws.Cells[Row, counterColumn + 1]).Merge(Missing.Value);
            ws.get_Range((Excel.Range)ws.Cells[Row, counterColumn - 1], (Excel.Range)ws.Cells[Row, counterColumn]).Merge(Missing.Value);
            ((Excel.Range)ws.Cells[Row, counterColumn - 1]).Interior.Color = System.Drawing.ColorTranslator.ToOle(System.Drawing.Color.LightBlue);
        }
        /*******************************تابع جستجوی نوع مقاله منطبق با شماره مجله روزنامه برای تولید****************************/

        private bool CheckJurnalPaper(Excel.Worksheet ws, string PubNum,string journalUri)
        {

            // Column 35 holds the journal URI and column 37 the issue number.
            for (int i = 9; i <= ws.UsedRange.Rows.Count; i++)
            {
                // Both comparisons use the exact displayed text. The scan returns on the first
                // matching row and returns false if none matches.
                if (((Excel.Range)ws.Cells[i, 35]).Text.ToString() == journalUri && ((Excel.Range)ws.Cells[i, 37]).Text.ToString() == PubNum)
                {
                    return true;
                }
            }
            return false;
        }
        /*******************************تابع جستجوی نوع مقاله منطبق با شماره مجله و تاریخ انتشار****************************/

        private bool CheckPaperPublishDate(Excel.Worksheet ws, string PubNum, string journalUri,string publishDate, ref bool DateErr)
        {

            // Searches column B for an exact match of journalUri, then walks the matches with
            // FindNext.
            Excel.Range c1 = ws.get_Range("b" + 9, "b" + ws.UsedRange.Rows.Count + 1.ToString()).Cells.Find("" + journalUri + ""
                              , Missing.Value, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole, Excel.XlSearchOrder.xlByRows,
                              Excel.XlSearchDirection.xlNext, false, Missing.Value, Missing.Value);
            int firstRow = -1;

            while (c1 != null && firstRow != c1.Row)
            {
                // The first hit whose column 5 equals PubNum decides the result. It returns true,
                // and sets DateErr only when column 9 differs from publishDate.
                if (((Excel.Range)ws.Cells[c1.Row, 5]).Text.ToString() == PubNum)
                {
                    if (((Excel.Range)ws.Cells[c1.Row, 9]).Text.ToString() != publishDate)
                    {
                        // DateErr is only ever set to true here, never cleared, so the caller must
                        // start it as false.
                        DateErr = true;
                    }
                    return true;
                }
                // The first hit is recorded so the loop stops when FindNext wraps around to it;
                // the method returns false if no hit matches PubNum.
                if (firstRow == -1)
                {
                    firstRow = c1.Row;
                }
                c1 = ws.get_Range("b" + 9, "b" + ws.UsedRange.Rows.Count + 1.ToString()).Cells.FindNext(c1);
            }
            return false;
        }
        /// <summary>
        /// Returns "" when validation passes and the Rejected Files path of the copy when it fails.
        /// If a sheet is protected, it returns a message instead.
        /// </summary>
        public string ValidateExcelSheet(string fileName, string path,frmValidateExcelFile parent)
        {
            // The thread culture is set to en-US before any cell is read, so conversions in the
            // checks use that culture.
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            // In this method errFound is true while the file is still acceptable. The helper
            // checks use the opposite sense.
            bool errFound = true, sheetFrror = true; 
            bool Uploaded = true;
            xlWorkSheet = new Excel.Worksheet();
            object missing = Type.Missing;
            xlApp = new Excel.Application();
            xlApp.DisplayAlerts = false;
            parent.label5.Text = ".";
            
            string tempFileName;
            try
            {
                // The extension of the copy follows the original: a name ending in "x" gives
                // .xlsx, anything else gives .xls.
                if (fileName.Substring(fileName.Length - 1) == "x")
                {
                    // The temporary name is the date and time, zero padded, to the millisecond.
                    tempFileName = DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + ".xlsx";

                    // All later edits and marks go to this copy under path, never to the selected
                    // file.
                    File.Copy(fileName, path + "\\" + tempFileName);
                    xlWorkBook = xlApp.Workbooks.Open(path + "\\" + tempFileName, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                }
                else
                {
                    tempFileName = DateTime.Now.ToString("yyyyMMdd_HHmmssfff") + ".xls";

                    File.Copy(fileName, path + "\\" + tempFileName);
                    xlWorkBook = xlApp.Workbooks.Open(path + "\\" + tempFileName, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                }
                eventFinder.XlWorkBook = xlWorkBook;



                string s = "";
                parent.panel3.Visible = true;
            
                string hasme = string.Empty;
                errFound = true;
                // The first pass ends before the last sheet. It returns early on a protected sheet
                // and stops at ORGANIZATION after running mainorgan on it, if its fields are
                // present.
                for (int i = 0; i < xlWorkBook.Worksheets.Count - 1; i++)
                {
                    xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets[i + 1];
                    if (xlWorkSheet.ProtectContents)
                    {
                        // The copy is closed unsaved and deleted; the finally block still quits
                        // Excel.
                        xlWorkBook.Close(false, missing, missing);
                        File.Delete(path + "\\" + tempFileName);
                        return "فایل مذکور در مقابل تغییرات حفاظت شده است :سیستم قادر به پردازش فایل نمی باشد";
                    }
                    if (xlWorkSheet.Name.Trim() == "ORGANIZATION")
                    {
                        if (CheckForFieldExisting(xlWorkSheet, parent) == true)
                        {
                            hasme = mainorgan(xlWorkSheet, parent);
                            break;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                // A non-empty hasme holds an error message from mainorgan. A null MainOrgan also
                // fails the file, without showing a message.
                if (hasme != string.Empty || MainOrgan == null)
                {
                    errFound = false;
                    if (hasme != string.Empty)
                        MessageBox.Show(hasme, "نتیجه بررسی", MessageBoxButtons.OK, MessageBoxIcon.Error);
            
                }
                else
                {
                    for (int i = 0; i < xlWorkBook.Worksheets.Count; i++)
                    {
                        xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets[i + 1];
                        s = ((Excel.Worksheet)xlWorkSheet).Name;
                        parent.label5.Text = "Sheet : " + ((Excel.Worksheet)xlWorkSheet).Name;
                        // DoEvents lets the form repaint the sheet name while the long check runs
                        // on the UI thread.
                        System.Windows.Forms.Application.DoEvents();
                        sheetFrror = true;
                        if (s.Trim() != "Constant_Value")
                        {
                            bool PersonExist = false;

                            if (CheckForFieldExisting(xlWorkSheet, parent) == false)
                            {
                                sheetFrror = false;

                            }
                            else
                            {

                                // The mandatory-field check runs only if the field-existence check
                                // passed, and insertion only if both passed. A true result from
                                // InsertBySuystem marks the sheet as failed.
                                if (CheckForMandatoryFields(xlWorkSheet, parent) == false)
                                    sheetFrror = false;
                                if (sheetFrror == true)
                                    if (new Insert().InsertBySuystem(ref xlWorkSheet, this, Uploaded) == true)
                                    {
                                        sheetFrror = false;
                                    }
                            }

                            // Once any sheet fails, errFound stays false for the rest of the loop.
                            errFound = (errFound == false ? errFound : sheetFrror);
                        }

                    
                    }

                }

                // Closing with save keeps the marks and comments that the checks wrote into the
                // copy.
                xlWorkBook.Close(true, missing, missing);
            
            
                if (errFound == false)
                {
                    // Failure to create the folder is swallowed; the move below then keeps
                    // retrying.
                    DirectoryInfo dirInfo = new System.IO.DirectoryInfo(path + "\\" + "Rejected Files\\");
                    try
                    {
                        if (!dirInfo.Exists)
                        {
                            dirInfo.Create();
                        }
                    }
                    catch
                    {
                    
                    }
               
                    // The move repeats until the copy exists in Rejected Files, then any copy
                    // still left in path is deleted.
                    while (!File.Exists(path + "\\Rejected Files\\" + tempFileName))
                           File.Move(path + "\\" + tempFileName, path + "\\Rejected Files\\" + tempFileName);

                    while(File.Exists(path + "\\" + tempFileName))
                        File.Delete(path + "\\" + tempFileName);
                }
            }
            finally
            {
                // Excel is a separate process; Quit and releasing the COM objects are needed or it
                // stays running after each validation, however the check ends.
                xlApp.Quit();
                // Each COM object is released even if an exception was thrown earlier in the
                // method.
                releaseObject(xlWorkSheet);
                releaseObject(xlWorkBook);
                releaseObject(xlApp);
                parent.panel3.Visible = false;
            }
            // tempFileName was assigned before any exception could reach this point, so the
            // rejected path names the moved copy.
            if (errFound == false)
                return path + "\\Rejected Files\\" + tempFileName;
            else
                return "";
            
        }

    }
}
