/*
 * Some tests build Organization and Person objects in memory and write their XML straight into a
 * folder; the others build a workbook with TestBook and ValidateTests, save it as report.xlsx,
 * convert it with ExcelFileToXml and load every file it produces, keyed by file name. Elements are
 * looked up by local name and namespace, so each assertion pins down which schema namespace a
 * value lands in, not the exact layout of the file. Every test takes its folders from
 * TestFolder.Make.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using CreateXmlFile;
using Xunit;

namespace Excel_Norrelin.Tests
{
    public class CreateXmlFileTests
    {
        [Fact]
        public void OrganXmlIsOneParsableFileHoldingTheName()
        {
            // The assertions below count every file in this folder, so it must be empty before the
            // write.
            string folder = TestFolder.Make();
            Organization organ = new Organization
            {
                OrganizationunitUri = "100", RltnTitle = "سازمان اصلی", ClasTypeName = "موسسه پژوهشي",
                LangName = "فارسي", Name_persian = "پژوهشگاه نمونه", Name_english = "Sample Institute", EstablishDate = "1390/01/01",
                Address = "تهران", ElectronicAddress_email = "", ElectronicAddress_site = ""
            };
            StandardXmlFile writer = new StandardXmlFile { MainOrgan = organ };

            writer.CreateOrganXml(organ, folder);

            // The organization's XML file name is not fixed by the test, so the single file is
            // taken from the folder listing.
            Assert.Single(Directory.GetFiles(folder));
            XmlDocument xml = Load(Directory.GetFiles(folder)[0]);
            Assert.Contains("پژوهشگاه نمونه", xml.InnerText);
            // GetElementsByTagName returns elements in document order, so the writer must emit the
            // ouInfoModel with translation 2 before the one with translation 1.
            Assert.Equal(new[] { "2", "1" }, xml.GetElementsByTagName("ouInfoModel", "http://ir.bp/norrelin/server/common/model/ouType")
                .Cast<XmlElement>().Select(e => e.GetAttribute("translation")));
        }

        [Fact]
        public void PersonXmlIsOneParsableFilePerRoleWithEachEmailInItsOwnBlock()
        {
            string folder = TestFolder.Make();
            // Only the uri and Persian name are set, because the person file needs no more from
            // the organization than these.
            Organization organ = new Organization { OrganizationunitUri = "100", Name_persian = "پژوهشگاه نمونه" };
            // PersonOrganization has one entry per role, both the same organization, and there are
            // no postal addresses, so only the email block adds address content.
            Person person = new Person
            {
                PersonUri = "P1", FirstName = "علی", FamilyName = "احمدی", NationalCode = "0012345678",
                PersonRoles = new[] {
                    new PersonRole { RoleTitle = "هيات علمي پژوهشي", Edufname = "" },
                    new PersonRole { RoleTitle = "داراي سمت اجرايي", Edufname = "", EndDate = "", JobTitle = "مدیر" } },
                PersonOrganization = new[] { organ, organ },
                PersonPostalAddresses = new PersonPostalAddress[0],
                PersonElectronicAddresses = new[] { new PersonElectronicAddress { ElectronicAddress_Ou = "ali@org.ir", ElectronicAddress_Prs = "ali@mail.ir" } }
            };

            // The returned path is checked below to be the file of the second role, the one that
            // has a JobTitle.
            string file = new StandardXmlFile { MainOrgan = organ }.CreatePersonXml(person, folder);

            // One file is written per role. Directory.GetFiles has no defined order, so each
            // file's first roleTitle is sorted ordinally before it is compared with both role
            // titles.
            Assert.Equal(new[] { "داراي سمت اجرايي", "هيات علمي پژوهشي" }, Directory.GetFiles(folder).Select(f => Load(f)
                .GetElementsByTagName("roleTitle", "http://ir.bp/norrelin/server/common/model/personType")[0].InnerText).OrderBy(r => r, System.StringComparer.Ordinal));
            XmlDocument xml = Load(file);
            Assert.Equal("مدیر", xml.GetElementsByTagName("jobTitle", "http://ir.bp/norrelin/server/common/model/personType")[0].InnerText);
            // electronicaddress elements without an addressTypeName child are left out, so only
            // the typed email blocks are counted.
            XmlElement[] emails = xml.GetElementsByTagName("electronicaddress", "http://ir.bp/norrelin/server/common/model/personType")
                .Cast<XmlElement>().Where(e => e["addressTypeName", "http://ir.bp/norrelin/server/common/model/personType"] != null).ToArray();
            // The organization address comes before the personal one, each in a block of its own,
            // with the address in the block's first child.
            Assert.Equal(new[] { "ali@org.ir", "ali@mail.ir" }, emails.Select(e => e.FirstChild.InnerText));
            Assert.Equal(new[] { "سازمانی", "شخصي" }, emails.Select(e => e["addressTypeName", "http://ir.bp/norrelin/server/common/model/personType"].InnerText));
            // No end date was given, so each block must still hold an endDate element, and it must
            // be empty. If the element were missing, the indexer would give null and the assertion
            // would throw.
            Assert.All(emails, e => Assert.False(e["endDate", "http://ir.bp/norrelin/server/common/model/personType"].HasChildNodes));
        }

        /// <summary>
        /// XmlDocument.Load throws on a file that is not well formed, so the tests check that the
        /// XML parses just by loading it.
        /// </summary>
        static XmlDocument Load(string file)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(file);
            return xml;
        }

        /// <summary>Converts the workbook as the main form does once it is accepted; gives the XML files by name.</summary>
        static Dictionary<string, XmlDocument> Convert(TestBook book)
        {
            // The workbook's name matters: the converter writes into a folder named after the
            // file, without its extension.
            string folder = TestFolder.Make();
            string file = book.Save(folder, "report.xlsx");
            string xmlFolder = new StandardExcel().ExcelFileToXml(file, folder, folder);
            // Backslashes are turned into forward slashes, so a returned path that uses either
            // separator compares equal to the Path.Combine result.
            Assert.Equal(Path.Combine(folder, "report"), xmlFolder.Replace('\\', '/'));
            // File names in one folder are unique, so ToDictionary cannot meet a duplicate key.
            return Directory.GetFiles(Path.Combine(folder, "report")).ToDictionary(Path.GetFileName, Load);
        }

        /// <summary>
        /// These are the column headings the converter expects on each sheet, looked up by that
        /// name in TestBook.
        /// </summary>
        static readonly string[] ResearchHeadings = TestBook.Headings("setResearchValues");
        static readonly string[] PatentHeadings = TestBook.Headings("setPatentValues");

        /// <summary>
        /// The row is ResearchHeadings.Length cells wide, with only the listed positions filled.
        /// When organ is null, column 28 stays null as well, so an organization and its code appear
        /// together or not at all. The title is a fixed prefix plus the uri, and the tests search
        /// for it.
        /// </summary>
        static string[] Research(string uri, string person, string personRole, string organ = null, string organRole = null)
        {
            return TestBook.Row(ResearchHeadings.Length, new Dictionary<int, string> {
                { 2, uri }, { 3, "1391/02/03" }, { 5, "بنيادي" }, { 6, "خاتمه يافته" }, { 7, "1000" }, { 8, "1391/01/01" },
                { 9, "1392/01/01" }, { 10, "فارسي" }, { 11, "طرح " + uri }, { 20, person }, { 24, personRole }, { 25, organ }, { 27, organRole }, { 28, organ == null ? null : "100" } });
        }

        [Fact]
        public void AcceptedWorkbookGivesOneXmlFilePerRecord()
        {
            Dictionary<string, XmlDocument> files = Convert(ValidateTests.Book(ValidateTests.Person("P1"), ValidateTests.Person("P2"))
                .Sheet("RESEARCH", ResearchHeadings, Research("PRJ1", "P1", "مجري", "ORG100"))
                .Sheet("PATENT", PatentHeadings, TestBook.Row(PatentHeadings.Length, new Dictionary<int, string> {
                    { 2, "PAT1" }, { 4, "فارسي" }, { 5, "اختراع نمونه" }, { 14, "P1" }, { 18, "مخترع" }, { 19, "ORG100" }, { 21, "متولي" } })));

            // Five files: one organization, two persons (P2 has no research or patent rows but
            // still gets one), one research and one patent.
            Assert.Equal(5, files.Count);
            Assert.Contains("ORG100", files.Single(f => f.Key.StartsWith("ORGANIZATION-")).Value.InnerText);
            // Dictionary order is not defined, so the person uris are sorted before they are
            // compared.
            Assert.Equal(new[] { "P1", "P2" }, files.Where(f => f.Key.StartsWith("PERSON-"))
                .Select(f => f.Value.GetElementsByTagName("uri", "http://ir.bp/norrelin/server/common/entity/person")[0].InnerText).OrderBy(u => u));
            Assert.Contains("طرح PRJ1", files.Single(f => f.Key.StartsWith("RESEARCH-")).Value.InnerText);
            // The patent file's prefix is mixed case, unlike the other sheets' prefixes.
            Assert.Equal("مخترع", files.Single(f => f.Key.StartsWith("Patent-")).Value
                .GetElementsByTagName("resultpatentPersonModel", "http://ir.bp/norrelin/server/common/model/personType")[0].InnerText);
        }

        [Fact]
        public void TheLastSheetIsConvertedEvenWithAPersonMissingAndAProductUriIsAResultEntity()
        {
            string[] productHeadings = TestBook.Headings("setProductValues");
            // A PRODUCT sheet comes first and RESEARCH comes last, after Constant_Value. The
            // research row names P9, who is not on the person sheet, yet the research must still
            // be converted.
            Dictionary<string, XmlDocument> files = Convert(ValidateTests.Book(ValidateTests.Person("P1"))
                .Sheet("PRODUCT", productHeadings, TestBook.Row(productHeadings.Length, new Dictionary<int, string> {
                    { 2, "PRD1" }, { 5, "فارسي" }, { 6, "محصول نمونه" } }))
                .Sheet("Constant_Value", new string[0])
                .Sheet("RESEARCH", ResearchHeadings, Research("PRJ1", "P9", "مجري")));

            Assert.Contains("طرح PRJ1", files.Single(f => f.Key.StartsWith("RESEARCH-")).Value.InnerText);
            // The product's uri must sit in the result entity namespace.
            Assert.Equal("PRD1", files.Single(f => f.Key.StartsWith("PRODUCT-")).Value
                .GetElementsByTagName("uri", "http://ir.bp/norrelin/server/common/entity/result")[0].InnerText);
        }

        [Fact]
        public void ResearchOverSeveralRowsIsOneFileWithARolePerRowAndItsPeopleFromThePersonSheet()
        {
            // Both rows share the uri PRJ1, so they must merge into one research file.
            Dictionary<string, XmlDocument> files = Convert(ValidateTests.Book(ValidateTests.Person("P1"))
                .Sheet("RESEARCH", ResearchHeadings, Research("PRJ1", "P1", "مجري", "ORG100", "كارفرما"), Research("PRJ1", "P1", "همکار")));

            XmlDocument research = files.Single(f => f.Key.StartsWith("RESEARCH-")).Value;
            XmlNodeList roles = research.GetElementsByTagName("roleTitle", "http://ir.bp/norrelin/server/common/model/projectType");
            // The organization role from the first row comes first, then each row's person role in
            // row order, with no duplicate for the repeated person.
            Assert.Equal(new[] { "كارفرما", "مجري", "همکار" }, roles.Cast<XmlNode>().Select(n => n.InnerText));
            // The national code and the organization name are not on the research sheet, so the
            // converter has to look up the person and organization records to fill them.
            Assert.Equal("0012345678", research.GetElementsByTagName("nationalCode", "http://ir.bp/norrelin/server/common/entity/person")[0].InnerText);
            Assert.Equal("پژوهشگاه نمونه", research.GetElementsByTagName("name", "http://ir.bp/norrelin/server/common/model/ouType")[0].InnerText);
        }

        /// <summary>
        /// Every row belongs to event EVT1. The centre name is a fixed prefix plus the instance
        /// number, so an instance's file can be found by its text.
        /// </summary>
        static string[] Instance(string instance, string period, string person, string role)
        {
            return TestBook.Row(ValidateTests.InstanceHeadings.Length, new Dictionary<int, string> {
                { 2, "EVT1" }, { 3, "کنگره نمونه" }, { 4, instance }, { 5, period }, { 8, "فارسي" }, { 9, "مرکز " + instance }, { 15, person }, { 19, role } });
        }

        [Fact]
        public void EachEventInstanceHoldsItsOwnPeopleAndAPaperFindsItsInstanceByPeriod()
        {
            // Instance 1 has P1 and P2 and instance 2 has P3. The paper row names event EVT1 and
            // period 2 in column 34.
            Dictionary<string, XmlDocument> files = Convert(ValidateTests.Book(ValidateTests.Person("P1"), ValidateTests.Person("P2"), ValidateTests.Person("P3"))
                .Sheet("EVENT", ValidateTests.EventHeadings, ValidateTests.Event())
                .Sheet("EVENT_INSTANCE", ValidateTests.InstanceHeadings, Instance("1", "1", "P1", "دبير علمي"), Instance("1", "1", "P2", "سخنران"), Instance("2", "2", "P3", "سخنران"))
                .Sheet("PAPER", ValidateTests.PaperHeadings, TestBook.Row(ValidateTests.PaperHeadings.Length, new Dictionary<int, string> {
                    { 2, "PAP1" }, { 11, "فارسي" }, { 12, "مقاله نمونه" }, { 21, "P1" }, { 25, "پديدآور" }, { 32, "EVT1" }, { 34, "2" } })));

            // The file names do not show which instance a file holds, so the first instance is
            // picked by its centre text.
            XmlDocument first = files.Single(f => f.Key.StartsWith("EventInstance-") && f.Value.InnerText.Contains("مرکز 1")).Value;
            Assert.Equal(new[] { "دبير علمي", "سخنران" }, first.GetElementsByTagName("eventinstancePerson", "http://ir.bp/norrelin/server/common/model/eventType")
                .Cast<XmlNode>().Select(n => n.InnerText));
            // Exactly two people: P3, who belongs to instance 2, must not be added to instance 1.
            Assert.Equal(2, first.GetElementsByTagName("personPartEventinstanceModel", "http://ir.bp/norrelin/server/app/model/eventProcessType").Count);
            XmlDocument paper = files.Single(f => f.Key.StartsWith("PaperEvent-")).Value;
            // The paper's eventinstance carries periodNumber 2, the period given on the paper row.
            Assert.Equal("2", ((XmlElement)paper.GetElementsByTagName("eventinstance", "http://ir.bp/norrelin/server/common/model/eventType")[0]).GetAttribute("periodNumber"));
        }
    }
}
