using System.IO;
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
                Name_persian = "پژوهشگاه نمونه", EstablishDate = "1390/01/01",
                Address = "تهران", ElectronicAddress_email = "", ElectronicAddress_site = ""
            };
            StandardXmlFile writer = new StandardXmlFile { MainOrgan = organ };

            string file = writer.CreateOrganXml(organ, folder);

            Assert.Single(Directory.GetFiles(folder));
            XmlDocument xml = new XmlDocument();
            xml.Load(Directory.GetFiles(folder)[0]);
            Assert.Contains("پژوهشگاه نمونه", xml.InnerText);
        }
    }
}
