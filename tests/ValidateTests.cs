/*
 * Tests the workbook check end to end. Each test builds a workbook with TestBook in its own
 * TestFolder, runs Valiadate.ValidateExcelSheet on it, and asserts on the returned string. When
 * that string is a path, the tests open the file and assert on cell fills and comments. Headings
 * come from Valiadate's set…Values methods by reflection, so the sheets always carry the headings
 * the check reads. The record builders produce rows meant to pass, and tests override single cells
 * to provoke one finding. An empty result means the workbook was accepted, and a rejected one
 * comes back as a path containing "Rejected Files".
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace Excel_Norrelin.Tests
{
    public class ValidateTests
    {
        /// <summary>
        /// Computed once when the type initializes; if the named method is absent, GetMethod
        /// returns null and the initializer throws, so every test in the class fails.
        /// </summary>
        static readonly string[] OrganHeadings = TestBook.Headings("setOrganValues");
        static readonly string[] PersonHeadings = TestBook.Headings("setPersonValues");
        /// <summary>
        /// The comment expected on a required cell left empty; xlsx tests match it with Contains,
        /// the xls test with Equal.
        /// </summary>
        const string Missing = "مقدار فیلد اجباری وارد نشده است";

        /// <summary>
        /// An organisation record: code in column B, role in column 8, name in column 10, the rest
        /// fixed; Book's ORG100 is the code Person's columns 24 and 25 point to.
        /// </summary>
        internal static string[] Organ(string uri, string role, string name)
        {
            return TestBook.Row(OrganHeadings.Length, new Dictionary<int, string> {
                { 2, uri }, { 4, "موسسه پژوهشي" }, { 6, "1390/01/01" }, { 8, role }, { 9, "فارسي" }, { 10, name },
                { 19, "تهران" }, { 20, "تهران" }, { 21, "خیابان آزادی" } });
        }

        /// <summary>A person with an executive post; change holds the cells that differ from that good record.</summary>
        internal static string[] Person(string uri, Dictionary<int, string> change = null)
        {
            // The baseline record, keyed by 1-based column; column 12 holds the post status that
            // columns 13 and 14 go with.
            Dictionary<int, string> values = new Dictionary<int, string> {
                { 2, uri }, { 3, "علی" }, { 4, "احمدی" }, { 6, "0012345678" }, { 7, "مرد" }, { 8, "1360/05/10" },
                { 12, "داراي سمت اجرايي" }, { 13, "مدیر" }, { 14, "1390/01/01" }, { 24, "ORG100" }, { 25, "پژوهشگاه نمونه" } };
            // A null change applies nothing; a null value in change clears that cell, because Row
            // keeps the null and Sheet then leaves the cell empty.
            foreach (KeyValuePair<int, string> value in change ?? new Dictionary<int, string>())
                values[value.Key] = value.Value;
            return TestBook.Row(PersonHeadings.Length, values);
        }

        /// <summary>
        /// Calls with only records land here; Book(true, …) picks the overload below, because the
        /// bool matches its first parameter.
        /// </summary>
        internal static TestBook Book(params string[][] persons)
        {
            return Book(false, persons);
        }

        static TestBook Book(bool xls, params string[][] persons)
        {
            // Every workbook gets ORGANIZATION first, with ORG100 as its main organisation, then
            // PERSON holding the given records from row 9.
            return new TestBook(xls)
                .Sheet("ORGANIZATION", OrganHeadings, Organ("ORG100", "سازمان اصلی", "پژوهشگاه نمونه"))
                .Sheet("PERSON", PersonHeadings, persons);
        }

        static string Validate(string file)
        {
            // The input file's own folder is passed as the second argument, so a rejected copy
            // appears beside it, under the test's private folder.
            return new Valiadate().ValidateExcelSheet(file, Path.GetDirectoryName(file), new frmValidateExcelFile());
        }

        static ICell Cell(IWorkbook book, string sheet, int row, int column)
        {
            // Takes 1-based row and column like Excel, so (9, 3) is C9; GetRow returns null for
            // rows never written, so asking for one throws here.
            return book.GetSheet(sheet).GetRow(row - 1).GetCell(column - 1);
        }

        static void AssertMarked(ICell cell, Color color, string comment)
        {
            // Only works on .xlsx files, because of the XSSFCellStyle cast. The fill is compared
            // as RGB bytes, for example Color.Blue gives {0, 0, 255}.
            byte[] rgb = ((XSSFCellStyle)cell.CellStyle).FillForegroundXSSFColor.RGB;
            Assert.Equal(new[] { color.R, color.G, color.B }, rgb);
            Assert.Contains(comment, cell.CellComment.String.String);
        }

        [Fact]
        public void GoodWorkbookIsAccepted()
        {
            string folder = TestFolder.Make();
            // P2 gets its own column 6 value, so the two records differ there as well as in their
            // URI.
            string file = Book(Person("P1"), Person("P2", new Dictionary<int, string> { { 6, "0012345679" } })).Save(folder, "good.xlsx");

            Assert.Equal("", Validate(file));
            // Accepting the workbook must not create the Rejected Files folder.
            Assert.False(Directory.Exists(Path.Combine(folder, "Rejected Files")));
        }

        [Fact]
        public void FaultyWorkbookIsRejectedWithMarkedCells()
        {
            string folder = TestFolder.Make();
            // One record with two faults: column 3 emptied and column 7 given a value expected to
            // be flagged as absent from its drop-down list.
            string file = Book(Person("P1", new Dictionary<int, string> { { 3, null }, { 7, "نامشخص" } })).Save(folder, "faulty.xlsx");

            string result = Validate(file);

            Assert.StartsWith(Path.Combine(folder, "Rejected Files"), result.Replace('\\', '/'));
            IWorkbook marked = TestBook.Open(result);
            // Each fault gets its own fill colour and comment on the cell that caused it.
            AssertMarked(Cell(marked, "PERSON", 9, 3), Color.Blue, Missing);
            AssertMarked(Cell(marked, "PERSON", 9, 7), Color.Fuchsia, "داده وارد شده در ليست كشويي موجود نمي باشد");
        }

        [Fact]
        public void FaultyXlsWorkbookIsRejectedWithMarkedCells()
        {
            string folder = TestFolder.Make();
            // Same fault as above but in an .xls workbook, to check the HSSF path.
            string file = Book(true, Person("P1", new Dictionary<int, string> { { 3, null } })).Save(folder, "faulty.xls");

            string result = Validate(file);

            Assert.EndsWith(".xls", result);
            ICell cell = Cell(TestBook.Open(result), "PERSON", 9, 3);
            // HSSF fills are palette indexes, not RGB, so the colour is compared by index and
            // AssertMarked, which casts to XSSF, is not used.
            Assert.Equal(HSSFColor.Blue.Index, cell.CellStyle.FillForegroundColor);
            Assert.Equal(Missing, cell.CellComment.String.String);
        }

        [Fact]
        public void PersonWithoutOrganisationGetsTheMainOneAndComesBackForReview()
        {
            string folder = TestFolder.Make();
            // Columns 24 and 25, the organisation code and name, are emptied.
            string file = Book(Person("P1", new Dictionary<int, string> { { 24, null }, { 25, null } })).Save(folder, "noorgan.xlsx");

            string result = Validate(file);

            // The workbook still comes back for review even though the check filled the cells
            // itself.
            Assert.Contains("Rejected Files", result);
            IWorkbook marked = TestBook.Open(result);
            // The filled values must be those of ORG100, the main organisation on the ORGANIZATION
            // sheet.
            Assert.Equal("ORG100", Cell(marked, "PERSON", 9, 24).StringCellValue);
            Assert.Equal("پژوهشگاه نمونه", Cell(marked, "PERSON", 9, 25).StringCellValue);
            AssertMarked(Cell(marked, "PERSON", 9, 24), Color.BlueViolet, "این داده توسط سیستم وارد شده است");
        }

        [Fact]
        public void WrongHeadingRejectsTheWorkbookAndNamesTheRightOne()
        {
            string folder = TestFolder.Make();
            // Cloned so the shared static PersonHeadings stays intact for other tests; index 1
            // lands in column C, since Sheet writes headings from column B.
            string[] headings = (string[])PersonHeadings.Clone();
            headings[1] = "name";
            string file = new TestBook()
                .Sheet("ORGANIZATION", OrganHeadings, Organ("ORG100", "سازمان اصلی", "پژوهشگاه نمونه"))
                .Sheet("PERSON", headings, Person("P1")).Save(folder, "heading.xlsx");

            string result = Validate(file);

            Assert.Contains("Rejected Files", result);
            // The comment goes on the wrong heading cell, C2, and must contain firstName.
            Assert.Contains("firstName", Cell(TestBook.Open(result), "PERSON", 2, 3).CellComment.String.String);
        }

        [Fact]
        public void ProtectedSheetIsRefused()
        {
            string folder = TestFolder.Make();
            TestBook book = Book(Person("P1"));
            string file = book.Save(folder, "protected.xlsx");
            // Reopened and rewritten with NPOI, because protection is added after TestBook has
            // saved the file.
            IWorkbook opened = TestBook.Open(file);
            opened.GetSheet("ORGANIZATION").ProtectSheet("secret");
            using (FileStream stream = new FileStream(file, FileMode.Create))
                opened.Write(stream);

            Assert.Contains("حفاظت شده", Validate(file));
            // The refusal writes nothing: the folder must still hold only the input file.
            Assert.Equal(new[] { file }, Directory.GetFiles(folder));
        }

        [Fact]
        public void PersonOverSeveralRowsGivesItsNationalCodeOnce()
        {
            // Both rows share URI P1, and only the first gives column 6; the check must treat them
            // as one person and accept the file.
            string file = Book(Person("P1"), Person("P1", new Dictionary<int, string> { { 6, null } })).Save(TestFolder.Make(), "rows.xlsx");

            Assert.Equal("", Validate(file));
        }

        [Fact]
        public void DatesAreCheckedPartByPart()
        {
            string folder = TestFolder.Make();
            // P1's birth date has an empty middle part; P2's date is written in another order and
            // must pass.
            string file = Book(Person("P1", new Dictionary<int, string> { { 8, "1360//10" } }),
                Person("P2", new Dictionary<int, string> { { 6, "0012345679" }, { 8, "12/31/1981" } })).Save(folder, "dates.xlsx");

            IWorkbook marked = TestBook.Open(Validate(file));
            AssertMarked(Cell(marked, "PERSON", 9, 8), Color.Bisque, "نوع داده وارد شده ، نامعتبر می باشد");
            // Row 10's date cell must carry no comment at all.
            Assert.Null(Cell(marked, "PERSON", 10, 8).CellComment);
        }

        [Fact]
        public void PersonsOrganisationMustExistOnTheOrganisationSheet()
        {
            string folder = TestFolder.Make();
            // ORG999 appears on no ORGANIZATION row.
            string file = Book(Person("P1", new Dictionary<int, string> { { 24, "ORG999" } })).Save(folder, "crosssheet.xlsx");

            string result = Validate(file);

            Assert.Contains("Rejected Files", result);
            // The comment on the organisation code cell must contain the quoted phrase.
            Assert.Contains("کاربرگ سازمان", Cell(TestBook.Open(result), "PERSON", 9, 24).CellComment.String.String);
        }

        /// <summary>
        /// Shared with other tests in the assembly, hence internal; both arrays are filled when the
        /// type initializes, like the heading fields above.
        /// </summary>
        internal static readonly string[] EventHeadings = TestBook.Headings("setEventValues"), InstanceHeadings = TestBook.Headings("setEventInstanceValues");

        internal static string[] Event()
        {
            // An event with code EVT1, which Instance and Paper refer to in their own event
            // columns.
            return TestBook.Row(EventHeadings.Length, new Dictionary<int, string> {
                { 2, "EVT1" }, { 3, "فني مهندسي" }, { 4, "همايش (كنگره)" }, { 5, "داخلي – ملي" }, { 6, "فارسي" }, { 7, "کنگره نمونه" }, { 8, "انجمن نمونه" } });
        }

        static string[] Instance(string personRole)
        {
            // An instance of EVT1 naming P1 in columns 15 to 17 and ORG100 in columns 20 and 21;
            // personRole goes into column 19.
            return TestBook.Row(InstanceHeadings.Length, new Dictionary<int, string> {
                { 2, "EVT1" }, { 3, "کنگره نمونه" }, { 4, "EVT1-1" }, { 5, "1" }, { 6, "1000" }, { 7, "2000" }, { 8, "فارسي" },
                { 15, "P1" }, { 16, "علی" }, { 17, "احمدی" }, { 19, personRole }, { 20, "ORG100" }, { 21, "پژوهشگاه نمونه" }, { 22, "برگزاركننده" } });
        }

        [Fact]
        public void EventInstanceNamesItsPersonAndOrganisationByTheirSheetsCodes()
        {
            string folder = TestFolder.Make();
            string file = Book(Person("P1"))
                .Sheet("EVENT", EventHeadings, Event())
                .Sheet("EVENT_INSTANCE", InstanceHeadings, Instance("دبير علمي"))
                .Save(folder, "event.xlsx");

            // Accepted: P1 and ORG100 exist on their own sheets, so the instance's references
            // resolve.
            Assert.Equal("", Validate(file));
        }

        [Fact]
        public void BookAuthorWithoutTheMainOrganisationGetsARowLinkedToTheAuthor()
        {
            string[] bookHeadings = TestBook.Headings("setBookValues");
            // Two organisations: ORG100 main, ORG200 a subsidiary, which the book names as
            // publisher.
            string file = new TestBook()
                .Sheet("ORGANIZATION", OrganHeadings, Organ("ORG100", "سازمان اصلی", "پژوهشگاه نمونه"), Organ("ORG200", "سازمان زیرمجموعه", "انتشارات نمونه"))
                .Sheet("PERSON", PersonHeadings, Person("P1"))
                .Sheet("BOOK", bookHeadings, TestBook.Row(bookHeadings.Length, new Dictionary<int, string> {
                    { 2, "BK1" }, { 3, "ZUTP-318" }, { 4, "1402/05/10" }, { 5, "2" }, { 6, "فني مهندسي" }, { 7, "كاغذي" }, { 8, "تاليف" }, { 9, "فارسي" },
                    { 10, "کتاب نمونه" }, { 11, "چکیده کتاب" }, { 19, "P1" }, { 20, "علی" }, { 21, "احمدی" }, { 23, "پديدآور" }, { 24, "1" }, { 25, "ORG200" }, { 26, "انتشارات نمونه" }, { 27, "ناشر" } }))
                .Save(TestFolder.Make(), "book.xlsx");

            IWorkbook marked = TestBook.Open(Validate(file));
            // Row 10 was not in the input; the check must add it with the book code, ORG100 in
            // column 25, the role in column 27, and "1" in column 28, the value of the author's
            // column 24.
            Assert.Equal(new[] { "BK1", "ORG100", "نويسنده", "1" }, new[] { 2, 25, 27, 28 }.Select(c => Cell(marked, "BOOK", 10, c).StringCellValue));
        }

        internal static readonly string[] PaperHeadings = TestBook.Headings("setPaperValues");

        /// <summary>A paper's first row, its author P1 with the main organisation as custodian; source holds the event or journal cells.</summary>
        static string[] Paper(Dictionary<int, string> source)
        {
            // Author P1 with sequence "1" in column 26, and ORG100 as custodian in columns 28 to
            // 31, with "1" again in column 31.
            Dictionary<int, string> paper = new Dictionary<int, string> {
                { 2, "PAP1" }, { 4, "1402/08/22" }, { 5, "فني مهندسي" }, { 6, "الكترونيكي" }, { 7, "تاليف" }, { 8, "تحقيقي اصيل\u00A0(Original Articles)" }, { 9, "112" },
                { 10, "119" }, { 11, "فارسي" }, { 12, "مقاله نمونه" }, { 13, "چکیده مقاله" }, { 21, "P1" }, { 22, "علی" }, { 23, "احمدی" }, { 25, "پديدآور" }, { 26, "1" },
                { 27, "بلي" }, { 28, "ORG100" }, { 29, "پژوهشگاه نمونه" }, { 30, "متولي" }, { 31, "1" } };
            // Source cells are added or override the baseline, so one builder serves both event
            // papers (columns 32 to 34) and journal papers (35 to 37).
            foreach (KeyValuePair<int, string> value in source)
                paper[value.Key] = value.Value;
            return TestBook.Row(PaperHeadings.Length, paper);
        }

        [Fact]
        public void EachPaperAuthorNeedsACustodianRowOfTheSameSequence()
        {
            string file = new TestBook()
                .Sheet("ORGANIZATION", OrganHeadings, Organ("ORG100", "سازمان اصلی", "پژوهشگاه نمونه"), Organ("ORG200", "سایر سازمانها", "شرکت نمونه"))
                .Sheet("PERSON", PersonHeadings, Person("P1"), Person("P2", new Dictionary<int, string> { { 6, "0012345679" } }))
                .Sheet("EVENT", EventHeadings, Event())
                .Sheet("EVENT_INSTANCE", InstanceHeadings, Instance("دبير علمي"))
                .Sheet("PAPER", PaperHeadings, Paper(new Dictionary<int, string> { { 32, "EVT1" }, { 33, "کنگره نمونه" }, { 34, "1" } }), TestBook.Row(PaperHeadings.Length, new Dictionary<int, string> {
                    { 2, "PAP1" }, { 21, "P2" }, { 22, "علی" }, { 23, "احمدی" }, { 25, "پديدآور" }, { 26, "2" }, { 27, "خير" }, { 28, "ORG200" }, { 29, "شرکت نمونه" }, { 30, "حمايت كننده" } }))
                .Save(TestFolder.Make(), "paper.xlsx");

            IWorkbook marked = TestBook.Open(Validate(file));
            // Sequence 1 has its custodian row, so C… column 26 on row 9 stays unmarked, while row
            // 10's sequence 2 has none and is commented.
            Assert.Null(Cell(marked, "PAPER", 9, 26).CellComment);
            Assert.Contains("ردیف سازمان متناظر پیدا نشده است", Cell(marked, "PAPER", 10, 26).CellComment.String.String);
        }

        [Fact]
        public void ResearchNeedsAnExecutorOnAnyOfItsRows()
        {
            string[] researchHeadings = TestBook.Headings("setResearchValues");
            // The first research row holds the project and its ORG100 row; the executor, P1, is
            // only on the second row, and the file must still pass.
            string file = Book(Person("P1"))
                .Sheet("RESEARCH", researchHeadings, TestBook.Row(researchHeadings.Length, new Dictionary<int, string> {
                    { 2, "RP1" }, { 3, "1401/02/20" }, { 4, "فني مهندسي" }, { 5, "كاربردي" }, { 6, "اتمام موفق" }, { 7, "1850000000" }, { 8, "1401/04/01" },
                    { 9, "1402/09/30" }, { 10, "فارسي" }, { 11, "طرح نمونه" }, { 12, "چکیده طرح" }, { 25, "ORG100" }, { 26, "پژوهشگاه نمونه" }, { 27, "كارفرما" } }),
                    TestBook.Row(researchHeadings.Length, new Dictionary<int, string> { { 2, "RP1" }, { 20, "P1" }, { 21, "علی" }, { 22, "احمدی" }, { 24, "مجري" } }))
                .Save(TestFolder.Make(), "research.xlsx");

            Assert.Equal("", Validate(file));
        }

        /// <summary>
        /// The method name is spelled as Valiadate declares it; GetMethod matches names exactly.
        /// </summary>
        static readonly string[] JournalHeadings = TestBook.Headings("setJurnalValues");

        static string[] Journal()
        {
            // The ISSN in column 3 ends in X; the test expects it to pass.
            return TestBook.Row(JournalHeadings.Length, new Dictionary<int, string> {
                { 2, "JNL1" }, { 3, "2588-312X" }, { 4, "فني مهندسي" }, { 5, "كاغذي و الكترونيكي" }, { 6, "علمي – پژوهشی" }, { 7, "فصلنامه" },
                { 8, "1396/10/05" }, { 9, "فارسي" }, { 10, "نشریه نمونه" }, { 11, "پژوهشگاه نمونه" }, { 12, "انرژی" }, { 13, "Sample Journal" },
                { 19, "P1" }, { 20, "علی" }, { 21, "احمدی" }, { 23, "سر دبير" }, { 24, "ORG100" }, { 25, "پژوهشگاه نمونه" }, { 26, "صاحب امتياز" }, { 27, "ISC" } });
        }

        [Fact]
        public void JournalIssnMayEndInACheckLetter()
        {
            string file = Book(Person("P1")).Sheet("JURNAL", JournalHeadings, Journal()).Save(TestFolder.Make(), "journal.xlsx");

            Assert.Equal("", Validate(file));
        }

        [Fact]
        public void JournalVolumeIsFoundOnThePapersLastRow()
        {
            // The volume has code V1 for journal JNL1, with "5" in column 5; the paper names JNL1
            // and "5" in columns 35 to 37.
            string[] volumeHeadings = TestBook.Headings("setJurnalVolumeValues");
            string file = Book(Person("P1"))
                .Sheet("JURNAL", JournalHeadings, Journal())
                .Sheet("JURNAL_VOLUME", volumeHeadings, TestBook.Row(volumeHeadings.Length, new Dictionary<int, string> {
                    { 2, "JNL1" }, { 3, "نشریه نمونه" }, { 4, "V1" }, { 5, "5" }, { 6, "1" }, { 7, "1" }, { 8, "كاغذي و الكترونيكي" }, { 9, "1402/08/22" },
                    { 10, "1000" }, { 11, "فارسي" }, { 12, "شماره نمونه" } }))
                .Sheet("PAPER", PaperHeadings, Paper(new Dictionary<int, string> { { 35, "JNL1" }, { 36, "نشریه نمونه" }, { 37, "5" } }))
                .Save(TestFolder.Make(), "volume.xlsx");

            Assert.Equal("", Validate(file));
        }

        static readonly string[] BudgetHeadings = TestBook.Headings("setBudgetValues");

        static string[] Budget(string code, string start, string end)
        {
            // Code in column B, a name built from the code in column C, start date in column 7 and
            // end date in column 8.
            return TestBook.Row(BudgetHeadings.Length, new Dictionary<int, string> {
                { 2, code }, { 3, "بودجه " + code }, { 4, "سایر" }, { 5, "1000" }, { 6, "1000" }, { 7, start }, { 8, end } });
        }

        [Fact]
        public void BudgetDatesAreCheckedAndSpanAYearAtMost()
        {
            // B1 spans eleven months; B2 runs from 1399/12/30 to 1402/01/01, more than a year.
            string file = Book(Person("P1")).Sheet("BUDGET", BudgetHeadings, Budget("B1", "1400/01/01", "1400/12/01"), Budget("B2", "1399/12/30", "1402/01/01"))
                .Save(TestFolder.Make(), "budget.xlsx");
            // The budget table has its caption on row 8 and ends at the first row without a diagonal border.
            IWorkbook book = TestBook.Open(file);
            // Row index 7 is row 8, where the caption sits in column B.
            book.GetSheet("BUDGET").CreateRow(7).CreateCell(1).SetCellValue("كد برنامه");
            ICellStyle diagonal = book.CreateCellStyle();
            // Cloned from B9's style, so the thin borders Sheet set are kept and only the diagonal
            // is added.
            diagonal.CloneStyleFrom(Cell(book, "BUDGET", 9, 2).CellStyle);
            diagonal.BorderDiagonal = BorderDiagonal.Backward;
            diagonal.BorderDiagonalLineStyle = BorderStyle.Thin;
            // Both record rows get the diagonal, so the table covers rows 9 and 10 and ends at row
            // 11, which does not exist.
            Cell(book, "BUDGET", 9, 2).CellStyle = Cell(book, "BUDGET", 10, 2).CellStyle = diagonal;
            using (FileStream stream = new FileStream(file, FileMode.Create))
                book.Write(stream);

            IWorkbook marked = TestBook.Open(Validate(file));
            Assert.Null(Cell(marked, "BUDGET", 9, 7).CellComment);
            Assert.Null(Cell(marked, "BUDGET", 9, 8).CellComment);
            // B2's start date cell is expected to carry the Missing text, and its end date cell
            // the span message.
            Assert.Contains(Missing, Cell(marked, "BUDGET", 10, 7).CellComment.String.String);
            Assert.Equal("بازه بیشتر از یکسال می باشد", Cell(marked, "BUDGET", 10, 8).CellComment.String.String);
        }

        /// <summary>mainorgan's verdict on an ORGANIZATION sheet, read through the Excel stand-in as the check reads it.</summary>
        static string MainOrgan(params string[][] organs)
        {
            // Only an ORGANIZATION sheet is written, since mainorgan reads that one sheet.
            string file = new TestBook().Sheet("ORGANIZATION", OrganHeadings, organs).Save(TestFolder.Make(), "organ.xlsx");
            // Opened through Excel interop, because mainorgan takes an Excel.Worksheet rather than
            // an NPOI sheet.
            Excel.Workbook book = new Excel.Application().Workbooks.Open(file, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            // mainorgan is private, so it is reached by reflection; its string result is returned
            // as is, "" when it finds nothing.
            return (string)typeof(Valiadate).GetMethod("mainorgan", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new Valiadate(), new object[] { (Excel.Worksheet)book.Worksheets["ORGANIZATION"], new frmValidateExcelFile() });
        }

        [Fact]
        public void OneMainOrganisationIsNeeded()
        {
            // Exactly one main organisation gives an empty verdict.
            Assert.Equal("", MainOrgan(Organ("ORG100", "سازمان اصلی", "الف"), Organ("ORG200", "سازمان زیرمجموعه", "ب")));
            // No main organisation and two main organisations each give their own message.
            Assert.Contains("فاقد سازمان اصلی", MainOrgan(Organ("ORG200", "سازمان زیرمجموعه", "ب")));
            Assert.Contains("دو(یا چند) سازمان اصلی", MainOrgan(Organ("ORG100", "سازمان اصلی", "الف"), Organ("ORG200", "سازمان اصلی", "ب")));
        }
    }
}
