/*
 * Helpers of the partial Valiadate class check an Excel worksheet read through Office interop,
 * where data rows start at row 9 and column B holds each row's code. Column definitions for two
 * sheet kinds are loaded into the shared colNames array, and GetValueDatatype and GetValueData
 * classify a cell's text or test it against an allowed list. The lookup methods find rows by their
 * column B code, using Excel's Find/FindNext or a plain row scan, and then test another column of
 * the matched row. markCell colours a cell and writes or merges its comment by error type.
 * mainorgan walks the organization rows, stores the single main organization in MainOrgan through
 * SetOrganValues, and returns a message when there is none or more than one.
 */
using System;
using CreateXmlFile;
using System.Drawing;

namespace Excel_Norrelin
{
    partial class Valiadate
    {
        #region SetColNamesValues

        /// <summary>
        /// Replaces colNames with five column definitions. Each entry holds a name, a flag, an
        /// allowed-value list (null here), a ListOfValue type and a number: 255 for the two text
        /// columns and 10 for the amount and the two dates.
        /// </summary>
        private void setIncomeFromProductSaleValues()
        {
            // A new array is assigned on each call, so definitions from an earlier set call are
            // discarded and not merged.
            colNames = new colObject[5];
            colNames[0] = new colObject("title", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("grupTitle", true, null, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("amout", true, null, colObject.ListOfValue.numericType, 10);
            colNames[3] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            colNames[4] = new colObject("EndDate", true, null, colObject.ListOfValue.dateType, 10);
        }

        /// <summary>
        /// Builds the same five-column layout as the income sheet, but the first column carries the
        /// fixed list in type and the description column uses 1000 instead of 255.
        /// </summary>
        private void setSpendValues()
        {
            // Each allowed value goes through CorrectString, the same normalisation GetValueData
            // applies to a cell before comparing, so the two sides are compared in the same form.
            string[] type = { 
CorrectString("حقوق ثابت پژوهشگران مستخدم دستگاه"),
CorrectString("حقوق ثابت ساير پرسنل ذيربط"),
CorrectString("قرارداد پروژه هاي تحقيقاتي داخلي دستگاه"),
CorrectString("قرارداد پروژه هاي تحقيقاتي با دانشگاهها و مراکز پژوهشي"),
CorrectString("قرارداد پروژه هاي تحقيقاتي با ساير مجريان"),
CorrectString("خريد کتب و نشريات و بانک هاي اطلاعاتي"),
CorrectString("خريد تجهيزات پژوهشي از داخل کشور"),
CorrectString("خريد تجهيزات پژوهشي از خارج کشور"),
CorrectString("هزينه هاي پرداختي بابت خريد"),
CorrectString("هزينه ي شرکت متخصصين و پژوهشگران در سمينار ها و همايش ها"),
CorrectString("ساير هزينه ها")
            };

            colNames = new colObject[5];
            // type is passed as the third argument, where every other column here passes null.
            colNames[0] = new colObject("typeName", true, type, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("desc", true, null, colObject.ListOfValue.stringType, 1000);
            colNames[2] = new colObject("amout", true, null, colObject.ListOfValue.numericType, 10);
            colNames[3] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            colNames[4] = new colObject("EndDate", true, null, colObject.ListOfValue.dateType, 10);
        }

        #endregion

        #region GetDatatype

        /// <summary>
        /// Infers a cell's type from its characters alone. It returns null for a null or empty
        /// value, numericType for digits and dots with no slash, dateType only for a slash date
        /// that passes the range checks, and stringType for everything else.
        /// </summary>
        private colObject.ListOfValue? GetValueDatatype(object tempValue)
        {
            // A cell holding only spaces is not caught here; after the spaces are removed the loop
            // sees no characters, and the method returns stringType.
            if (tempValue == null || tempValue.ToString() == "")
                return null;
            bool IsCharType = false;
            bool IsSlesh = false;
            bool IsNumber = false;
            bool IsYKomaOrTire = false;
            colObject.ListOfValue colType = colObject.ListOfValue.stringType;
            // Spaces are removed before the scan, so "12 500" is read as "12500" and is classed as
            // numeric.
            for (int i = 0; i < tempValue.ToString().Replace(" ", "").Trim().Length; i++)
            {
                // Each character sets one flag. Any character outside the digits, '.', ',', '-'
                // and '/' marks the value as text.
                switch (tempValue.ToString().Replace(" ", "").Trim().Substring(i, 1).Trim())
                {
                    // A comma or dash does not make the value text. "1,250" and "-40" are
                    // numericType, but a comma or dash next to a slash blocks the date test.
                    case ",":
                    case "-": IsYKomaOrTire = true; break;
                    case "/": IsSlesh = true; break;

                    case "0":
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                    case "7":
                    case "8":
                    case "9":
                    case ".":IsNumber = true; break;
                    default:
                        {
                            IsCharType = true; break;
                        }
                }
            }
            // The branches that follow leave the initial stringType in place when no condition
            // fires. For example, "/" alone has no digit, and "1/2-3" has a dash, so both stay
            // stringType.
            if (IsCharType)
                colType = colObject.ListOfValue.stringType;
            // A value with digits, no letters and no slash is numeric even when it holds several
            // dots or dashes, such as "1.2.3".
            if (IsNumber && !IsCharType && !IsSlesh)
                colType = colObject.ListOfValue.numericType;
            else
                if ((IsNumber && IsSlesh != false && !IsCharType) && !IsYKomaOrTire)
                {
                    // The length limit of 10 is counted without spaces, so "1402/05/120" (11
                    // characters) is stringType before any split.
                    if (tempValue.ToString().Replace(" ", "").Trim().Length <= 10)
                    {
                        // Year-first dates also follow month lengths: months 7 to 11 reject day 31
                        // and month 12 rejects days above 29, so "1402/12/30" is stringType.
                        // Month-first dates reject February days above 29 and day 31 in April,
                        // June, September and November. No leap year is checked. A year-first
                        // value whose year is outside the range falls through to the month-first
                        // test, where it fails and stays stringType.
                        string[] SplitDate = tempValue.ToString().Replace(" ", "").Trim().Split('/');
                        // The first pattern is year/month/day with a four-digit year from 1300 to
                        // 2099, e.g. "1402/05/12". The else branch below accepts month/day/year
                        // with a year from 1900 to 2099, e.g. "3/15/2021". Any other shape, such as
                        // an empty part or a dot, stays stringType.
                        if (SplitDate.Length == 3 && !tempValue.ToString().Contains(".") && Array.IndexOf(SplitDate, "") < 0)
                            if (SplitDate[0].Length == 4 && SplitDate[1].Length <= 2 && SplitDate[2].Length <= 2 &&
 Convert.ToInt32(SplitDate[0].ToString()) >= 1300 && Convert.ToInt32(SplitDate[1].ToString()) > 0 && Convert.ToInt32(SplitDate[2].ToString()) > 0
 && Convert.ToInt32(SplitDate[0].ToString()) < 2100 && Convert.ToInt32(SplitDate[1].ToString()) < 13 && Convert.ToInt32(SplitDate[2].ToString()) < 32)
                                if (Convert.ToInt32(SplitDate[1].ToString()) == 12 && Convert.ToInt32(SplitDate[2].ToString()) > 29
 || (Convert.ToInt32(SplitDate[1].ToString()) > 6 && Convert.ToInt32(SplitDate[2].ToString()) == 31))
                                    colType = colObject.ListOfValue.stringType;
                                else
                                    colType = colObject.ListOfValue.dateType;
                            else
                                if (SplitDate[2].Length == 4 && SplitDate[1].Length <= 2 && SplitDate[0].Length <= 2 &&
 Convert.ToInt32(SplitDate[2].ToString()) >= 1900 && Convert.ToInt32(SplitDate[0].ToString()) > 0 && Convert.ToInt32(SplitDate[1].ToString()) > 0 &&
 Convert.ToInt32(SplitDate[2].ToString()) < 2100 && Convert.ToInt32(SplitDate[0].ToString()) < 13 && Convert.ToInt32(SplitDate[1].ToString()) < 32)
                                    if (Convert.ToInt32(SplitDate[0].ToString()) == 2 && Convert.ToInt32(SplitDate[1].ToString()) > 29
 || ((Convert.ToInt32(SplitDate[0].ToString()) == 4 || Convert.ToInt32(SplitDate[0].ToString()) == 6 || Convert.ToInt32(SplitDate[0].ToString()) == 9 || Convert.ToInt32(SplitDate[0].ToString()) == 11) && Convert.ToInt32(SplitDate[1].ToString()) == 31))
                                        colType = colObject.ListOfValue.stringType;
                                    else
                                        colType = colObject.ListOfValue.dateType;
                                else
                                    colType = colObject.ListOfValue.stringType;
                        else
                            colType = colObject.ListOfValue.stringType;
                    }
                    else
                        colType = colObject.ListOfValue.stringType;
                }

            // colType is stringType unless one of the branches above set numericType or dateType.
            return colType;
        }

        #endregion

        #region set_Marks

        private bool IsChar(string Value)
        {
            return true;
        }

        /// <summary>
        /// Returns true for an empty or null cell, so an empty cell passes this test. Otherwise
        /// only the cell is passed through CorrectString, and both sides are trimmed before the
        /// exact comparison. The allowed values must therefore already be in corrected form, as
        /// setSpendValues builds them.
        /// </summary>
        private bool GetValueData(object tempVal, string[] AcceptanceValue)
        {
            if (tempVal == null || tempVal.ToString() == "")
                return true;
            bool IsExistList = false;
            for (int i = 0; i < AcceptanceValue.Length; i++)
            {
                if (CorrectString(tempVal.ToString()).Trim() == AcceptanceValue[i].Trim())
                {
                    IsExistList = true;
                    break;
                }
            }
            return IsExistList;
        }

        /// <summary>
        /// j is the row and i the column. ErrType runs from 1 to 11 and picks both the message and
        /// the colour at index ErrType-1. Types 5, 7 and 11 use the caller's Message, and any other
        /// value is outside both arrays.
        /// </summary>
        public void markCell(Microsoft.Office.Interop.Excel.Worksheet ws, int j, int i, int ErrType, string Message = null)
        {
            string[] msgs = { "مقدار فیلد اجباری وارد نشده است"
                           ,"نوع داده وارد شده ، نامعتبر می باشد"
                           ,"داده وارد شده در ليست كشويي موجود نمي باشد"
                           , "این داده توسط سیستم وارد شده است"
                           , Message , null , Message
                           ,"پردازش شد","تاریخ اصلاح شد"
                           ,"کلیه سطور برای پردازش نیاز به قاب(Border)می باشند"
                           ,Message};
            int[] Colors = {ColorTranslator.ToOle(Color.Blue) , ColorTranslator.ToOle(Color.Bisque) ,
ColorTranslator.ToOle(Color.Fuchsia) , ColorTranslator.ToOle(Color.BlueViolet) , ColorTranslator.ToOle(Color.DarkCyan) , ColorTranslator.ToOle(Color.White)
                           , ColorTranslator.ToOle(Color.Gold) , ColorTranslator.ToOle(Color.GreenYellow) , ColorTranslator.ToOle(Color.LightSteelBlue)
                           , ColorTranslator.ToOle(Color.Maroon) , ColorTranslator.ToOle(Color.PaleVioletRed)};

            // Type 6 is the reset case handled in the else branch. Every other type colours the
            // cell and then adds or merges a comment.
            if (ErrType != 6)
            {
                ws.Cells[j, i].Interior.Color = Colors[ErrType - 1];
                // For types other than 4, a differing existing comment is kept but placed after
                // the new message. For example, an existing "A" and a new "B" become "B A". Only
                // the first 255 characters of the old text are read, and an identical message
                // leaves the comment unchanged.
                if (ErrType != 4)
                {
                    // Interop failures while reading or writing comments are swallowed, so the
                    // colour set above stays even when the comment cannot be written.
                    try
                    {
                        if (ws.Cells[j, i].Comment != null)
                        {
                            if (msgs[ErrType - 1] != ws.Cells[j, i].Comment.Shape.TextFrame.Characters(0, 255).Text.ToString().Trim())
                            {
                                msgs[ErrType - 1] += " " + ws.Cells[j, i].Comment.Shape.TextFrame.Characters(0, 255).Text.ToString();
                                ws.Cells[j, i].Comment.Shape.TextFrame.Characters(0, msgs[ErrType - 1].Length).Text = msgs[ErrType - 1];
                            }
                        }
                        else
                            ws.Cells[j, i].AddComment(msgs[ErrType - 1]);
                    }
                    catch (Exception) { }
                }
                else
                {
                    // Type 4 adds its message only when the cell has no comment, and never merges
                    // into one that already exists.
                    if (ws.Cells[j, i].Comment == null)
                    {
                        ws.Cells[j, i].AddComment(msgs[ErrType - 1]);
                    }
                }
            }
            else
            {
                // Type 6 paints the cell white and deletes its comments.
                try
                {
                    ws.Cells[j, i].Interior.Color = Colors[ErrType - 1];
                    ws.Cells[j, i].ClearComments();
                }
                catch (Exception) { }
            }
        }

        #endregion

        #region mainorgan

        /// <summary>
        /// Scans rows from 9 down and stops at the first row whose column B cell has no left border
        /// (LineStyle below zero, as xlLineStyleNone is). A row counts as a main organization when
        /// column 8 matches the label after CorrectString.
        /// </summary>
        private string mainorgan(Microsoft.Office.Interop.Excel.Worksheet ws, frmValidateExcelFile parent)
        {
            bool Exist = true;
            string OldOrganCode = string.Empty,
                OrganCode = string.Empty;
            int Counter = 0;
            for (int j = 9; j <= ws.UsedRange.Rows.Count + 1; j++)
            {
                if (Convert.ToInt32(ws.Cells[j, 2].Borders[Microsoft.Office.Interop.Excel.XlBordersIndex.xlEdgeLeft].LineStyle) < 0)
                    break;
                // counterColumn is a shared field that picks the column holding the organization
                // code used to group consecutive rows.
                OrganCode = ws.Cells[j, counterColumn].Text.ToString();
                if (CorrectString(ws.Cells[j, 8].Text.ToString().Trim()) == CorrectString("سازمان اصلی".Trim()))
                {
                    // A labelled row counts only when its code differs from the previous row's
                    // code. With codes 10, 10, 20 all labelled, the second 10 is skipped and 20 is
                    // counted as a second main organization.
                    if (OrganCode != OldOrganCode)
                    {
                        if (Exist)
                        {
                            Exist = false; 
                            // The first main organization found is read from its row into
                            // MainOrgan with copyValuesFromPreviousRow set to false, so all its
                            // fields are filled.
                            MainOrgan = SetOrganValues(ws, j,false);
                            Counter++;
                        }
                        else
                        {
                            // A second main organization clears MainOrgan and marks its label cell
                            // with a type 5 comment. Every further one is handled in the same way.
                            MainOrgan = null;
                            Counter++;
                            markCell(ws, j, 8, 5, "قبلا دستگاه اصلی انتخاب شده است");
                        }
                    }
                }
                // The previous code is updated on every row, labelled or not, so the grouping
                // compares each row with the one directly above it.
                OldOrganCode = OrganCode;
            }
            // Exist still true means no labelled row was found. Counter above 1 means several were
            // found, and an empty string means exactly one.
            if (Exist)
            {
              return "فایل ارایه شده در کاربرگ سازمان دارای فاقد سازمان اصلی می باشد ";
            }
            else if (Counter > 1)
                return "فایل ارایه شده در کاربرگ سازمان دارای دو(یا چند) سازمان اصلی می باشد ";
              return string.Empty;
        }

        #endregion

        #region Find
        /// <summary>
        /// Searches column B from b9 for Code with xlPart, so a cell containing Code anywhere, such
        /// as "112" for "12", also matches. For each match it returns true as soon as column Col
        /// equals any Value after CorrectString and trimming on both sides.
        /// </summary>
        public bool Find(Microsoft.Office.Interop.Excel.Worksheet ws, object Code, int Col, int Row, params string[] Value)
        {
            Microsoft.Office.Interop.Excel.Range fnd = ws.get_Range("b9",
             "b" + ws.UsedRange.Rows.Count.ToString().ToString() + 1).Cells.Find(
             Code.ToString(),
             Type.Missing,
             Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues,
             Microsoft.Office.Interop.Excel.XlLookAt.xlPart,
             Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
             Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext,
             false,
             false,
             Type.Missing);
            int FirstRow = -1;
            // FindNext wraps around to the top, so the loop stops when a match returns to the
            // first matched row. It also stops when Find returns null.
            while (fnd != null && FirstRow != fnd.Row)
            {
                foreach (string item in Value)
                {
                    if (string.Equals(CorrectString(ws.Cells[fnd.Row, Col].Text.ToString().Trim()), CorrectString(item.Trim())))
                    {
                        return true;
                    }
                }
                if (FirstRow == -1)
                {
                    FirstRow = fnd.Row;
                }
                fnd = ws.get_Range("b9",
                      "b" + ws.UsedRange.Rows.Count.ToString().ToString() + 1).Cells.FindNext(
                      fnd);
            }
            return false;
        }

        /// <summary>
        /// Walks down from Row while column B equals Code exactly. Rows with the same code must be
        /// consecutive from Row onward, because the first different code ends the search.
        /// </summary>
        public bool FindSequence(Microsoft.Office.Interop.Excel.Worksheet ws, object Code, int Col, int Row, string Value, int OrganRoleCol)
        {
            while (ws.Cells[Row, 2].Text.ToString() == Code.ToString())
            {
                // Col is compared to Value without CorrectString or trimming, while the role
                // column is normalised before it is compared to its label.
                if (ws.Cells[Row, Col].Text.ToString() == Value
                    &&
                    CorrectString(ws.Cells[Row, OrganRoleCol].Text.ToString().Trim()) == CorrectString("متولي".Trim())
                    )
                    return true;
                Row++;
            }
            return false;
        }

        /// <summary>
        /// A Variant of "0" is treated as empty. The whole of a column B cell must equal Code. When
        /// nothing is found, reading Row throws, the exception is caught, and the method returns
        /// false.
        /// </summary>
        private bool FindPerson(Microsoft.Office.Interop.Excel.Worksheet ws, object Code, string FName, string LName, string Variant)
        {
            // With Variant "0" or empty, any matched row whose column 5 is empty passes through
            // the Variant test, whatever the names are.
            if (Variant == "0") Variant = "";
            try
            {
                int j = ws.get_Range("b9",
                 "b" + ws.UsedRange.Rows.Count.ToString() + 1).Cells.Find(
                 Code.ToString(),
                 Type.Missing,
                 Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues,
                 Microsoft.Office.Interop.Excel.XlLookAt.xlWhole,
                 Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
                 Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext,
                 false,
                 Type.Missing,
                 Type.Missing).Row;

                // A match needs both column 3 equal to FName and column 4 equal to LName, or
                // column 5 alone equal to Variant, because && binds tighter than ||.
                if (j != 0)
                    if (ws.Cells[j, 2].Text.ToString() == Code.ToString())
                        if (ws.Cells[j, 3].Text.ToString() == FName && ws.Cells[j, 4].Text.ToString() == LName
 || ws.Cells[j, 5].Text.ToString() == Variant)
                            return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Scans rows 9 to UsedRange.Rows.Count one by one instead of using Find. Code must equal
        /// column B joined with the child column. For example, "12" and "3" give "123", so the
        /// caller passes the joined key.
        /// </summary>
        private bool FindForChild(Microsoft.Office.Interop.Excel.Worksheet ws, object Code, int Col, int Row, string[] Value, int child)
        {
            string MyCode;
            for (int j = 9; j < ws.UsedRange.Rows.Count + 1; j++)
            {
                MyCode = ws.Cells[j, 2].Text.ToString() + ws.Cells[j, child].Text.ToString();
                if (MyCode == Code.ToString())
                {
                    foreach (string item in Value)
                    {
                        if (string.Equals(CorrectString(ws.Cells[j, Col].Text.ToString().Trim()), CorrectString(item.Trim())))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion

        #region Count

        /// <summary>
        /// Uses the same xlPart search and wrap-around loop as Find, but counts instead of
        /// returning. It compares column Col to each Value exactly, with no CorrectString or
        /// trimming, so a Value listed twice counts a matching row twice.
        /// </summary>
        public int FindCount(Microsoft.Office.Interop.Excel.Worksheet ws, object Code, int Col, params string[] Value)
        {
            int Count = 0;
            Microsoft.Office.Interop.Excel.Range fnd = ws.get_Range("b9",
              "b" + ws.UsedRange.Rows.Count.ToString().ToString() + 1).Cells.Find(
             Code.ToString(),
             Type.Missing,
             Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues,
             Microsoft.Office.Interop.Excel.XlLookAt.xlPart,
             Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
             Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext,
             false,
             Type.Missing,
             Type.Missing);
            int FirstRow = -1;
            while (fnd != null && FirstRow != fnd.Row)
            {
                foreach (string item in Value)
                {
                    if (string.Equals(ws.Cells[fnd.Row, Col].Text.ToString(), item))
                    {
                        Count++;
                    }
                }
                if (FirstRow == -1)
                {
                    FirstRow = fnd.Row;
                }
                fnd = ws.get_Range("b9",
                       "b" + ws.UsedRange.Rows.Count.ToString().ToString() + 1).Cells.FindNext(
                       fnd);
            }
            return Count;
        }

        #endregion 

        #region Exists
        /// <summary>
        /// Returns true when any row matched by the xlPart search on column B has a non-empty cell
        /// in column Col, and false otherwise.
        /// </summary>
        public bool Exist(Microsoft.Office.Interop.Excel.Worksheet ws, object Code, int Col, int Row)
        {
            Microsoft.Office.Interop.Excel.Range fnd = ws.get_Range("b9",
             "b" + ws.UsedRange.Rows.Count.ToString() + 1).Cells.Find(
             Code.ToString(),
             Type.Missing,
             Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues,
             Microsoft.Office.Interop.Excel.XlLookAt.xlPart,
             Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
             Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext,
             false,
             Type.Missing,
             Type.Missing);
            int FirstRow = -1;
            while (fnd != null && FirstRow != fnd.Row)
            {
                if (ws.Cells[fnd.Row, Col].Text.ToString() != "")
                    return true;
                if (FirstRow == -1)
                {
                    FirstRow = fnd.Row;
                }
                fnd = ws.get_Range("b9",
                 "b" + ws.UsedRange.Rows.Count.ToString() + 1).Cells.FindNext(
                 fnd);
            }
            return false;
        }


        /// <summary>
        /// Uses the same joined-key row scan as FindForChild, but only asks that column Col be
        /// non-empty.
        /// </summary>
        private bool ExistForChild(Microsoft.Office.Interop.Excel.Worksheet ws, object Code, int Col, int Row, int child)
        {
            string MyCode;
            for (int j = 9; j < ws.UsedRange.Rows.Count + 1; j++)
            {
                MyCode = ws.Cells[j, 2].Text.ToString() + ws.Cells[j, child].Text.ToString();
                if (MyCode == Code.ToString())
                    if (ws.Cells[j, Col].Text.ToString() != "")
                        return true;
            }
            return false;
        }

        #endregion

        #region AdvancedSearch
        /// <summary>
        /// The row whose column B equals JurnalCode is checked; a code not in the sheet gives false.
        /// Column 24 must equal the main organization code, and column 26 must hold the proprietor
        /// label.
        /// </summary>
        private bool FindJurnalOrgan(Microsoft.Office.Interop.Excel.Worksheet ws, string MainOrganCode, string JurnalCode)
        {
            // The null-conditional ?.Row ?? 0 turns a failed Find into row 0, which the j != 0
            // test rejects. No exception is thrown for a missing code.
            int j = ws.get_Range("b9",
             "b" + ws.UsedRange.Rows.Count + 1.ToString()).Cells.Find(
             JurnalCode,
             Type.Missing,
             Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues,
             Microsoft.Office.Interop.Excel.XlLookAt.xlWhole,
             Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
             Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext,
             false,
             Type.Missing,
             Type.Missing)?.Row ?? 0;
            // Find with xlWhole already matches the whole cell. The explicit text comparison on
            // column B also checks the displayed text.
            if (j != 0 && ws.Cells[j, 2].Text.ToString() == JurnalCode && ws.Cells[j, 24].Text.ToString() == MainOrganCode.ToString()
                 && CorrectString(ws.Cells[j, 26].Text.ToString().Trim()) == CorrectString("صاحب امتياز".Trim())
                )
                return true;
            return false;
        }

        /// <summary>
        /// Checks the first row whose column B equals Code; a code not in the sheet gives false.
        /// Column 35 is tested when HasJurnal is true, and column 32 otherwise.
        /// </summary>
        private bool JurnalEventPaper(Microsoft.Office.Interop.Excel.Worksheet ws, bool HasJurnal, string Code)
        {
            int j;
            if (HasJurnal)
            {
                // Both branches run the same whole-cell search and differ only in which column of
                // the found row must be non-empty.
                j = ws.get_Range("b9",
         "b" + ws.UsedRange.Rows.Count.ToString() + 1).Cells.Find(
         Code.ToString(),
         Type.Missing,
         Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues,
         Microsoft.Office.Interop.Excel.XlLookAt.xlWhole,
         Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
         Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext,
         false,
         Type.Missing,
         Type.Missing)?.Row ?? 0;
                if (j != 0 && ws.Cells[j, 35].Text.ToString() != "")
                    return true;
            }
            else
            {
                j = ws.get_Range("b9",
                "b" + ws.UsedRange.Rows.Count.ToString() + 1).Cells.Find(
                Code.ToString(),
                Type.Missing,
                Microsoft.Office.Interop.Excel.XlFindLookIn.xlValues,
                Microsoft.Office.Interop.Excel.XlLookAt.xlWhole,
                Microsoft.Office.Interop.Excel.XlSearchOrder.xlByColumns,
                Microsoft.Office.Interop.Excel.XlSearchDirection.xlNext,
                false,
                Type.Missing,
                Type.Missing)?.Row ?? 0;
                if (j != 0 && ws.Cells[j, 32].Text.ToString() != "")
                    return true;
            }
            return false;
        }

        #endregion

        #region SetObjectValues
        /// <summary>
        /// Copies columns 2 to 26 of the row into the Organization in fixed positions. It reads
        /// each cell's displayed Text, so the values keep Excel's formatting. With
        /// copyValuesFromPreviousRow true, no cell is read and a new Organization with default
        /// values is returned.
        /// </summary>
        private Organization SetOrganValues(Microsoft.Office.Interop.Excel.Worksheet ws, int row,bool copyValuesFromPreviousRow)
        {
            Organization organ = new Organization();
                if (!copyValuesFromPreviousRow)
                {
                    organ.OrganizationunitUri = ws.Cells[row, 2].Text.ToString();
                    organ.BudgetCode = ws.Cells[row, 3].Text.ToString();
                    organ.ClasTypeName = ws.Cells[row, 4].Text.ToString();
                    organ.Permission = ws.Cells[row, 5].Text.ToString();
                    organ.EstablishDate = ws.Cells[row, 6].Text.ToString();
                    organ.ClasIdGrupTitle = ws.Cells[row, 7].Text.ToString();
                    organ.RltnTitle = ws.Cells[row, 8].Text.ToString();
                    organ.LangName = ws.Cells[row, 9].Text.ToString();
                    organ.Name_persian = ws.Cells[row, 10].Text.ToString();
                    organ.NameAbbreviation_persian = ws.Cells[row, 11].Text.ToString();
                    organ.NameTransliteration_persian = ws.Cells[row, 12].Text.ToString();
                    organ.Name_english = ws.Cells[row, 13].Text.ToString();
                    organ.NameAbbreviation_english = ws.Cells[row, 14].Text.ToString();
                    organ.NameTransliteration_english = ws.Cells[row, 15].Text.ToString();
                    organ.Name_arabic = ws.Cells[row, 16].Text.ToString();
                    organ.NameAbbreviation_arabic = ws.Cells[row, 17].Text.ToString();
                    organ.NameTransliteration_arabic = ws.Cells[row, 18].Text.ToString();
                    organ.ProvinceName = ws.Cells[row, 19].Text.ToString();
                    organ.CityName = ws.Cells[row, 20].Text.ToString();
                    organ.Address = ws.Cells[row, 21].Text.ToString();
                    organ.PostalCode = ws.Cells[row, 22].Text.ToString();
                    organ.Tel = ws.Cells[row, 23].Text.ToString();
                    organ.Fax = ws.Cells[row, 24].Text.ToString();
                    organ.ElectronicAddress_site = ws.Cells[row, 25].Text.ToString();
                    organ.ElectronicAddress_email = ws.Cells[row, 26].Text.ToString();
                }
            return organ;
        }
        #endregion
    }
}
