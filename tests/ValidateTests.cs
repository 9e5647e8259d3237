using System.Collections.Generic;
using System.Drawing;
using System.IO;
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
        static readonly string[] OrganHeadings = TestBook.Headings("setOrganValues");
        static readonly string[] PersonHeadings = TestBook.Headings("setPersonValues");
        const string Missing = "مقدار فیلد اجباری وارد نشده است";

        internal static string[] Organ(string uri, string role, string name)
        {
            return TestBook.Row(OrganHeadings.Length, new Dictionary<int, string> {
                { 2, uri }, { 4, "موسسه پژوهشي" }, { 6, "1390/01/01" }, { 8, role }, { 9, "فارسي" }, { 10, name },
                { 19, "تهران" }, { 20, "تهران" }, { 21, "خیابان آزادی" } });
        }

        /// <summary>A person with an executive post; change holds the cells that differ from that good record.</summary>
        internal static string[] Person(string uri, Dictionary<int, string> change = null)
        {
            Dictionary<int, string> values = new Dictionary<int, string> {
                { 2, uri }, { 3, "علی" }, { 4, "احمدی" }, { 6, "0012345678" }, { 7, "مرد" }, { 8, "1360/05/10" },
                { 12, "داراي سمت اجرايي" }, { 13, "مدیر" }, { 14, "1390/01/01" }, { 24, "ORG100" }, { 25, "پژوهشگاه نمونه" } };
            foreach (KeyValuePair<int, string> value in change ?? new Dictionary<int, string>())
                values[value.Key] = value.Value;
            return TestBook.Row(PersonHeadings.Length, values);
        }

        internal static TestBook Book(params string[][] persons)
        {
            return Book(false, persons);
        }

        static TestBook Book(bool xls, params string[][] persons)
        {
            return new TestBook(xls)
                .Sheet("ORGANIZATION", OrganHeadings, Organ("ORG100", "سازمان اصلی", "پژوهشگاه نمونه"))
                .Sheet("PERSON", PersonHeadings, persons);
        }

        static string Validate(string file)
        {
            return new Valiadate().ValidateExcelSheet(file, Path.GetDirectoryName(file), new frmValidateExcelFile());
        }

        static ICell Cell(IWorkbook book, string sheet, int row, int column)
        {
            return book.GetSheet(sheet).GetRow(row - 1).GetCell(column - 1);
        }

        static void AssertMarked(ICell cell, Color color, string comment)
        {
            byte[] rgb = ((XSSFCellStyle)cell.CellStyle).FillForegroundXSSFColor.RGB;
            Assert.Equal(new[] { color.R, color.G, color.B }, rgb);
            Assert.Contains(comment, cell.CellComment.String.String);
        }

        [Fact]
        public void GoodWorkbookIsAccepted()
        {
            string folder = TestFolder.Make();
            string file = Book(Person("P1"), Person("P2", new Dictionary<int, string> { { 6, "0012345679" } })).Save(folder, "good.xlsx");

            Assert.Equal("", Validate(file));
            Assert.False(Directory.Exists(Path.Combine(folder, "Rejected Files")));
        }

        [Fact]
        public void FaultyWorkbookIsRejectedWithMarkedCells()
        {
            string folder = TestFolder.Make();
            string file = Book(Person("P1", new Dictionary<int, string> { { 3, null }, { 7, "نامشخص" } })).Save(folder, "faulty.xlsx");

            string result = Validate(file);

            Assert.StartsWith(Path.Combine(folder, "Rejected Files"), result.Replace('\\', '/'));
            IWorkbook marked = TestBook.Open(result);
            AssertMarked(Cell(marked, "PERSON", 9, 3), Color.Blue, Missing);
            AssertMarked(Cell(marked, "PERSON", 9, 7), Color.Fuchsia, "داده وارد شده در ليست كشويي موجود نمي باشد");
        }

        [Fact]
        public void FaultyXlsWorkbookIsRejectedWithMarkedCells()
        {
            string folder = TestFolder.Make();
            string file = Book(true, Person("P1", new Dictionary<int, string> { { 3, null } })).Save(folder, "faulty.xls");

            string result = Validate(file);

            Assert.EndsWith(".xls", result);
            ICell cell = Cell(TestBook.Open(result), "PERSON", 9, 3);
            Assert.Equal(HSSFColor.Blue.Index, cell.CellStyle.FillForegroundColor);
            Assert.Equal(Missing, cell.CellComment.String.String);
        }

        [Fact]
        public void PersonWithoutOrganisationGetsTheMainOneAndComesBackForReview()
        {
            string folder = TestFolder.Make();
            string file = Book(Person("P1", new Dictionary<int, string> { { 24, null }, { 25, null } })).Save(folder, "noorgan.xlsx");

            string result = Validate(file);

            Assert.Contains("Rejected Files", result);
            IWorkbook marked = TestBook.Open(result);
            Assert.Equal("ORG100", Cell(marked, "PERSON", 9, 24).StringCellValue);
            Assert.Equal("پژوهشگاه نمونه", Cell(marked, "PERSON", 9, 25).StringCellValue);
            AssertMarked(Cell(marked, "PERSON", 9, 24), Color.BlueViolet, "این داده توسط سیستم وارد شده است");
        }

        [Fact]
        public void WrongHeadingRejectsTheWorkbookAndNamesTheRightOne()
        {
            string folder = TestFolder.Make();
            string[] headings = (string[])PersonHeadings.Clone();
            headings[1] = "name";
            string file = new TestBook()
                .Sheet("ORGANIZATION", OrganHeadings, Organ("ORG100", "سازمان اصلی", "پژوهشگاه نمونه"))
                .Sheet("PERSON", headings, Person("P1")).Save(folder, "heading.xlsx");

            string result = Validate(file);

            Assert.Contains("Rejected Files", result);
            Assert.Contains("firstName", Cell(TestBook.Open(result), "PERSON", 2, 3).CellComment.String.String);
        }

        [Fact]
        public void ProtectedSheetIsRefused()
        {
            string folder = TestFolder.Make();
            TestBook book = Book(Person("P1"));
            string file = book.Save(folder, "protected.xlsx");
            IWorkbook opened = TestBook.Open(file);
            opened.GetSheet("ORGANIZATION").ProtectSheet("secret");
            using (FileStream stream = new FileStream(file, FileMode.Create))
                opened.Write(stream);

            Assert.Contains("حفاظت شده", Validate(file));
            Assert.Equal(new[] { file }, Directory.GetFiles(folder));
        }

        [Fact]
        public void PersonOverSeveralRowsGivesItsNationalCodeOnce()
        {
            string file = Book(Person("P1"), Person("P1", new Dictionary<int, string> { { 6, null } })).Save(TestFolder.Make(), "rows.xlsx");

            Assert.Equal("", Validate(file));
        }

        [Fact]
        public void DatesAreCheckedDayByMonth()
        {
            string folder = TestFolder.Make();
            string file = Book(Person("P1", new Dictionary<int, string> { { 8, "1360//10" } }),
                Person("P2", new Dictionary<int, string> { { 6, "0012345679" }, { 8, "1360/08/31" } }),
                Person("P3", new Dictionary<int, string> { { 6, "0012345670" }, { 8, "12/31/1981" } })).Save(folder, "dates.xlsx");

            IWorkbook marked = TestBook.Open(Validate(file));
            AssertMarked(Cell(marked, "PERSON", 9, 8), Color.Bisque, "نوع داده وارد شده ، نامعتبر می باشد");
            AssertMarked(Cell(marked, "PERSON", 10, 8), Color.Bisque, "نوع داده وارد شده ، نامعتبر می باشد");
            Assert.Null(Cell(marked, "PERSON", 11, 8).CellComment);
        }

        [Fact]
        public void PersonsOrganisationMustExistOnTheOrganisationSheet()
        {
            string folder = TestFolder.Make();
            string file = Book(Person("P1", new Dictionary<int, string> { { 24, "ORG999" } })).Save(folder, "crosssheet.xlsx");

            string result = Validate(file);

            Assert.Contains("Rejected Files", result);
            Assert.Contains("کاربرگ سازمان", Cell(TestBook.Open(result), "PERSON", 9, 24).CellComment.String.String);
        }

        [Fact]
        public void EventInstanceNamesItsPersonAndOrganisationByTheirSheetsCodes()
        {
            string folder = TestFolder.Make();
            string[] eventHeadings = TestBook.Headings("setEventValues"), instanceHeadings = TestBook.Headings("setEventInstanceValues");
            string file = Book(Person("P1"), Person("P11", new Dictionary<int, string> { { 6, "0012345679" } }))
                .Sheet("EVENT", eventHeadings, TestBook.Row(eventHeadings.Length, new Dictionary<int, string> {
                    { 2, "EVT1" }, { 3, "فني مهندسي" }, { 4, "همايش (كنگره)" }, { 5, "داخلي – ملي" }, { 6, "فارسي" }, { 7, "کنگره نمونه" }, { 8, "انجمن نمونه" } }))
                .Sheet("EVENT_INSTANCE", instanceHeadings, TestBook.Row(instanceHeadings.Length, new Dictionary<int, string> {
                    { 2, "EVT1" }, { 3, "کنگره نمونه" }, { 4, "EVT1-1" }, { 5, "1" }, { 6, "1000" }, { 7, "2000" }, { 8, "فارسي" },
                    { 15, "P1" }, { 16, "علی" }, { 17, "احمدی" }, { 19, "دبير علمي" }, { 20, "ORG100" }, { 21, "پژوهشگاه نمونه" }, { 22, "برگزاركننده" } }))
                .Save(folder, "event.xlsx");

            Assert.Equal("", Validate(file));
        }

        /// <summary>mainorgan's verdict on an ORGANIZATION sheet, read through the Excel stand-in as the check reads it.</summary>
        static string MainOrgan(params string[][] organs)
        {
            string file = new TestBook().Sheet("ORGANIZATION", OrganHeadings, organs).Save(TestFolder.Make(), "organ.xlsx");
            Excel.Workbook book = new Excel.Application().Workbooks.Open(file, 0, false, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
            return (string)typeof(Valiadate).GetMethod("mainorgan", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(new Valiadate(), new object[] { (Excel.Worksheet)book.Worksheets["ORGANIZATION"], new frmValidateExcelFile() });
        }

        [Fact]
        public void OneMainOrganisationIsNeeded()
        {
            Assert.Equal("", MainOrgan(Organ("ORG100", "سازمان اصلی", "الف"), Organ("ORG200", "سازمان زیرمجموعه", "ب")));
            Assert.Contains("فاقد سازمان اصلی", MainOrgan(Organ("ORG200", "سازمان زیرمجموعه", "ب")));
            Assert.Contains("دو(یا چند) سازمان اصلی", MainOrgan(Organ("ORG100", "سازمان اصلی", "الف"), Organ("ORG200", "سازمان اصلی", "ب")));
        }
    }
}
