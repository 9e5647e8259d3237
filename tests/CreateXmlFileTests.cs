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
            string folder = TestFolder.Make();
            Organization organ = new Organization
            {
                OrganizationunitUri = "100", RltnTitle = "سازمان اصلی", ClasTypeName = "موسسه پژوهشي",
                LangName = "فارسي", Name_persian = "پژوهشگاه نمونه", Name_english = "Sample Institute", EstablishDate = "1390/01/01",
                Address = "تهران", ElectronicAddress_email = "", ElectronicAddress_site = ""
            };
            StandardXmlFile writer = new StandardXmlFile { MainOrgan = organ };

            writer.CreateOrganXml(organ, folder);

            Assert.Single(Directory.GetFiles(folder));
            XmlDocument xml = Load(Directory.GetFiles(folder)[0]);
            Assert.Contains("پژوهشگاه نمونه", xml.InnerText);
            Assert.Equal(new[] { "2", "1" }, xml.GetElementsByTagName("ouInfoModel", "http://ir.bp/norrelin/server/common/model/ouType")
                .Cast<XmlElement>().Select(e => e.GetAttribute("translation")));
        }

        static XmlDocument Load(string file)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(file);
            return xml;
        }

        /// <summary>Converts the workbook as the main form does once it is accepted; gives the XML files by name.</summary>
        static Dictionary<string, XmlDocument> Convert(TestBook book)
        {
            string folder = TestFolder.Make();
            string file = book.Save(folder, "report.xlsx");
            string xmlFolder = new StandardExcel().ExcelFileToXml(file, folder, folder);
            Assert.Equal(Path.Combine(folder, "report"), xmlFolder.Replace('\\', '/'));
            return Directory.GetFiles(Path.Combine(folder, "report")).ToDictionary(Path.GetFileName, Load);
        }

        static readonly string[] ResearchHeadings = TestBook.Headings("setResearchValues");
        static readonly string[] PatentHeadings = TestBook.Headings("setPatentValues");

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

            Assert.Equal(5, files.Count);
            Assert.Contains("ORG100", files.Single(f => f.Key.StartsWith("ORGANIZATION-")).Value.InnerText);
            Assert.Equal(new[] { "P1", "P2" }, files.Where(f => f.Key.StartsWith("PERSON-"))
                .Select(f => f.Value.GetElementsByTagName("uri", "http://ir.bp/norrelin/server/common/entity/person")[0].InnerText).OrderBy(u => u));
            Assert.Contains("طرح PRJ1", files.Single(f => f.Key.StartsWith("RESEARCH-")).Value.InnerText);
            Assert.Equal("مخترع", files.Single(f => f.Key.StartsWith("Patent-")).Value
                .GetElementsByTagName("resultpatentPersonModel", "http://ir.bp/norrelin/server/common/model/personType")[0].InnerText);
        }

        [Fact]
        public void ResearchOverSeveralRowsIsOneFileWithARolePerRowAndItsPeopleFromThePersonSheet()
        {
            Dictionary<string, XmlDocument> files = Convert(ValidateTests.Book(ValidateTests.Person("P1"))
                .Sheet("RESEARCH", ResearchHeadings, Research("PRJ1", "P1", "مجري", "ORG100", "كارفرما"), Research("PRJ1", "P1", "همکار")));

            XmlDocument research = files.Single(f => f.Key.StartsWith("RESEARCH-")).Value;
            XmlNodeList roles = research.GetElementsByTagName("roleTitle", "http://ir.bp/norrelin/server/common/model/projectType");
            Assert.Equal(new[] { "كارفرما", "مجري", "همکار" }, roles.Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("0012345678", research.GetElementsByTagName("nationalCode", "http://ir.bp/norrelin/server/common/entity/person")[0].InnerText);
            Assert.Equal("پژوهشگاه نمونه", research.GetElementsByTagName("name", "http://ir.bp/norrelin/server/common/model/ouType")[0].InnerText);
        }
    }
}
