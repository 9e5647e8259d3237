/*
 * Builds XML message files for persons, organizational units, research projects, theses, journals,
 * papers, books, patents, products, MOU records and event instances. Each public Create…Xml method
 * starts an XmlDocument with a declaration, a root element carrying the ns0–ns23 prefix
 * declarations and a messageModel with the message code. It then appends sections from private
 * helpers that take a ref XmlElement and either replace it with a new section or add children
 * under it. Values pass through CreateNode, which escapes them with SanitizeXml before parsing
 * them as InnerXml. The result is written to a GUID-named file under outputPath whose name
 * includes the shared subType field, and that path is returned.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;

namespace CreateXmlFile
{
    /// <summary>
    /// One instance can export many documents, but the fields below persist between calls.
    /// CreateDate never changes after construction. subType is overwritten by some exports and only
    /// read by others. mainOrgan stays whatever was last assigned. Calls on one instance therefore
    /// affect the file names and correlation output of later calls.
    /// </summary>
    public class StandardXmlFile
    {
        /// <summary>
        /// Persian-calendar date in year/month/day form with two-digit month and day, computed once
        /// by the constructor. Every createDate element in every document this instance writes uses
        /// it, so an instance kept past midnight keeps stamping the day it was built.
        /// </summary>
        private string CreateDate;
        private Organization mainOrgan;
        /// <summary>
        /// Reference organization for organization exports. CreateOrganXml reads its
        /// OrganizationunitUri on every call and CreateCorrelateNodes writes its full ouModel, so
        /// it must be assigned before CreateOrganXml runs or a NullReferenceException follows. No
        /// other method reads it.
        /// </summary>
        public Organization MainOrgan
        {
            set { mainOrgan = value; }
            get { return mainOrgan; }
        }
        /// <summary>
        /// Fallback written where an organization's establish date is missing, with each call site
        /// checking null, empty or both in its own way. It is also the startDate of every person
        /// electronic address.
        /// </summary>
        private string DefultDate = "1300/01/01";
        private string PublishedDate = "";
        /// <summary>
        /// Written verbatim into every createBy element, under whichever entity prefix the
        /// surrounding section uses.
        /// </summary>
        private string CreateBy = "Sample_User";
        /// <summary>
        /// Calendar used only by the constructor to split the current local time into Persian year,
        /// month and day.
        /// </summary>
        private PersianCalendar s = new PersianCalendar();
        /// <summary>
        /// Written as the typeTitle child of resultPatentModel in every patent document.
        /// </summary>
        private string PatentTypetitle = "IPC-2009";
        /// <summary>
        /// Fixed Persian title reused in three places: the rltnTitle after a book's projectModel,
        /// and the roleTitle that follows the projectModel in patent and product documents.
        /// </summary>
        private string BookrltnTitle = "توليدکننده";
        /// <summary>
        /// File-name segment placed between the message code and the GUID. CreatePersonXml, the
        /// journal branch of CreatePaperXml, CreateReaserchXml, CreateThesisXml and
        /// CreateEventInstanceXml (for recognised event types) assign it. CreateMOUXml,
        /// CreateBookXml, CreatePatentXml, CreateProductXml, CreateJournalXml and CreateOrganXml
        /// only read it, so they inherit the last assigned value: after CreateThesisXml sets "2-",
        /// a following CreateBookXml writes BOOK-M502-2-&lt;guid&gt;.xml.
        /// </summary>
        private string subType = "1-";

        /// <summary>
        /// Formats the current Persian-calendar date into CreateDate as year/MM/dd. The year is
        /// written as the calendar returns it, while month and day are padded to two digits below.
        /// </summary>
        public StandardXmlFile()
        {
            CreateDate = s.GetYear(DateTime.Now).ToString() + "/";
            // Pads a single-digit month with a leading zero so this segment is always two
            // characters: month 3 becomes "03/", month 11 stays "11/".
            if (s.GetMonth(DateTime.Now).ToString().Length < 2)
                CreateDate = CreateDate + "0" + s.GetMonth(DateTime.Now).ToString() + "/";
            else
                CreateDate = CreateDate + s.GetMonth(DateTime.Now).ToString() + "/";

            // Same padding for the day of month, without a trailing slash: day 7 becomes "07", day
            // 25 stays "25".
            if (s.GetDayOfMonth(DateTime.Now).ToString().Length < 2)
                CreateDate = CreateDate + "0" + s.GetDayOfMonth(DateTime.Now).ToString();
            else
                CreateDate += s.GetDayOfMonth(DateTime.Now).ToString();
        }

        /// <summary>
        /// Writes an M801 document for one MOU: the message header, a mouSignatureModel built from
        /// the MOU's fields and name entries, then one ouPartMouModel per organization with its
        /// ouModel and role links. Organizations and NameData must be non-null because their Length
        /// is read. outputPath must name an existing directory, or StreamWriter throws. Returns the
        /// full path of the file written.
        /// </summary>
        public string CreateMOUXml(MOU __MOU, string outputPath)
        {
            XmlDocument xmldoc;
            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            string newFileName = "";
            xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            // The document is still empty, so DocumentElement is null and InsertBefore with a null
            // reference node appends. The declaration becomes the first node, and the root added
            // later by AppendChild follows it. The same pattern opens every export except
            // CreatePersonXml.
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

            modelXml = xmldoc.CreateElement("tns", "mouSignatureRegistrationModel", "http://ir.bp/norrelin/server/app/model/MouProcessType");
            // Declares prefixes ns0 to ns23 on the root, so nested elements created with those
            // prefixes find their namespaces already in scope and are serialised without repeating
            // the declaration.
            CreateXmlHeader(modelXml);


            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/MouProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;

            // Fills the existing messageModel in place with messageInfo (code M801) and empty
            // user, organ and other info elements. messageXml is passed by ref but not reassigned
            // there, and the childXml argument is overwritten inside before use.
            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M801");
            modelXml.AppendChild(messageXml);

            // CreateMOUModel replaces messageXml with a new mouSignatureModel. The messageModel
            // already attached to the root stays there, and the new element is appended after it.
            CreateMOUModel(xmldoc, ref messageXml, ref __MOU);
            modelXml.AppendChild(messageXml);

            for (int i = 0; i < __MOU.Organizations.Length; i++)
            {
                // CreateNode attaches the new ouPartMouModel to the root at once. The helper then
                // fills it with the organization's ouModel and mouOuModel entries, and the
                // AppendChild below keeps it in last place.
                messageXml = CreateNode(xmldoc, modelXml, messageXml, "ouPartMouModel", "tns", "http://ir.bp/norrelin/server/app/model/MouProcessType");
                CreateOuModelForMOU(xmldoc, ref messageXml, __MOU, __MOU.Organizations[i]);
                modelXml.AppendChild(messageXml);
            }

            xmldoc.AppendChild(modelXml);

            // File names follow <prefix>-<message code>-<subType><guid>.xml: with subType "1-"
            // this gives MOU-M801-1-<guid>.xml. The directory and name are joined with a
            // backslash, and the GUID gives each call a distinct name.
            newFileName = "MOU-M801-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            // StreamWriter(path) creates or overwrites the file and writes UTF-8 without a byte
            // order mark, matching the declared encoding. InnerXml serialises the whole document,
            // declaration included, on a single line without indentation.
            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        /// <summary>
        /// Replaces ParentNode with a mouSignatureModel holding one mou element (type, start and
        /// end dates, optional amount), followed by one mouInfo per NameData entry. The MOU passed
        /// by ref is only read, never modified.
        /// </summary>
        private void CreateMOUModel(XmlDocument xmldoc, ref XmlElement ParentNode, ref MOU __MOU)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;

            ParentNode = xmldoc.CreateElement("tns", "mouSignatureModel", "http://ir.bp/norrelin/server/app/model/MouProcessType");

            childNode = CreateNode(xmldoc, ParentNode, childNode, "mou", "ns9", "http://ir.bp/norrelin/server/common/model/mouType");
            // The amount attribute is written only when Amount differs from the empty string, so
            // an empty amount leaves the attribute out instead of writing amount="".
            if (__MOU.Amount != "")
                childNode.SetAttribute("amount", __MOU.Amount);

            // TypeName is converted with ToString, so its string form is written whatever its
            // type. The three children use the ns19 entity prefix, while the mou wrapper uses ns9.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "mouType", __MOU.TypeName.ToString(), "ns19", "http://ir.bp/norrelin/server/common/entity/mou");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", __MOU.StartDate, "ns19", "http://ir.bp/norrelin/server/common/entity/mou");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", __MOU.EndDate, "ns19", "http://ir.bp/norrelin/server/common/entity/mou");
            childNode.AppendChild(staticNode);

            for (int i = 0; i < __MOU.NameData.Length; i++)
            {
                childNode = CreateNode(xmldoc, ParentNode, childNode, "mouInfo", "ns9", "http://ir.bp/norrelin/server/common/model/mouType");
                // translation is "2" when this entry's PLangName equals the MOU's LangName and "1"
                // otherwise. With LangName "A" and entries whose PLangName are "A" and "B", the
                // first mouInfo gets 2 and the second gets 1. The same rule recurs in the
                // name-data loops below, each comparing against its own object's LangName.
                childNode.SetAttribute("translation", __MOU.LangName == __MOU.NameData[i].PLangName ? "2" : "1");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "langName", __MOU.NameData[i].LangName, "ns9", "http://ir.bp/norrelin/server/common/model/mouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "title", __MOU.NameData[i].Title, "ns9", "http://ir.bp/norrelin/server/common/model/mouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "center", __MOU.NameData[i].Center, "ns9", "http://ir.bp/norrelin/server/common/model/mouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "description", __MOU.NameData[i].Description, "ns9", "http://ir.bp/norrelin/server/common/model/mouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "keywords", __MOU.NameData[i].Keyword, "ns9", "http://ir.bp/norrelin/server/common/model/mouType");

                ParentNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Adds an ouModel under ParentXml with the same parts CreateOuModel builds, but with the
        /// fixed tns prefix of the MOU namespace. It then adds one mouOuModel per organization role
        /// as a sibling of that ouModel. ParentXml itself is not replaced.
        /// </summary>
        private void CreateOuModelForMOU(XmlDocument xmldoc, ref XmlElement ParentXml, MOU _MOU, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;
            childNode = CreateNode(xmldoc, ParentXml, childNode, "ouModel", "tns", "http://ir.bp/norrelin/server/app/model/MouProcessType");

            // These calls produce, in this order, organizationunit, the ouInfoModel entries and
            // ouType, each appended under the new ouModel. The organizationunitUri block follows
            // below.
            CreateOrganizationUnit(xmldoc, ref childNode, _Organization);
            CreateOuInfoModel(xmldoc, ref childNode, _Organization);
            CreateOuType(xmldoc, ref childNode, _Organization);

            // The URI wrapper uses the ns4 model prefix, while uri, createBy and createDate use
            // ns15.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "organizationunitUri", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "uri", _Organization.OrganizationunitUri, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createBy", CreateBy, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createDate", CreateDate, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            childNode.AppendChild(staticNode);

            ParentXml.AppendChild(childNode);
            // Each role becomes a mouOuModel carrying its roleTitle and the MOU's StartDate, not a
            // date of the role. An organization with no roles yields the ouModel alone.
            for (int j = 0; j < _Organization.OrganRole.Length; j++)
            {
                childNode = CreateNode(xmldoc, ParentXml, childNode, "mouOuModel", "tns", "http://ir.bp/norrelin/server/app/model/MouProcessType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Organization.OrganRole[j].RoleTitle, "tns", "http://ir.bp/norrelin/server/app/model/MouProcessType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _MOU.StartDate, "tns", "http://ir.bp/norrelin/server/app/model/MouProcessType");
                ParentXml.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Writes an M501 paper document in one of two layouts. Papers with at least one event
        /// instance list eventModel/eventinstanceModel pairs and are named
        /// PaperEvent-M501-2-&lt;guid&gt;. All others list journalModel entries and a
        /// journalVolumeModel and are named PaperJurnal-M501-1-&lt;guid&gt;. Journal,
        /// Organizations, Persons and NameData must be non-null in both layouts, since
        /// CreateResultPubInfoModel reads Journal.Length even for event papers.
        /// </summary>
        public string CreatePaperXml(Paper __Paper, string outputPath)
        {
            XmlDocument xmldoc;
            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            string newFileName = "";

            // A null or empty EventInstance array selects the journal layout in the else branch.
            if (__Paper.EventInstance != null && __Paper.EventInstance.Length > 0)
            {

                xmldoc = new XmlDocument();

                XmlDeclaration xmldecl;
                xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);


                modelXml = xmldoc.CreateElement("tns", "resultpubPaperPromulgateModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                CreateXmlHeader(modelXml);

                messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                staticXml = messageXml; childXml = messageXml; parentXml = messageXml;


                // Same identification block as every export, here with message code M501.
                CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M501");
                modelXml.AppendChild(messageXml);

                // Replaces messageXml with a new resultpubInfoModel, which is appended after the
                // messageModel.
                CreateResultPubInfoModel(xmldoc, ref messageXml, ref __Paper);
                modelXml.AppendChild(messageXml);

                for (int i = 0; i < __Paper.Organizations.Length; i++)
                {
                    // Each call replaces messageXml with a new ouPartResultpubPaperModel wrapper,
                    // so every organization gets its own section on the root in array order.
                    CreateOuPartResultpubPaperModel(xmldoc, ref messageXml, __Paper.Organizations[i]);
                    modelXml.AppendChild(messageXml);
                }

                for (int i = 0; i < __Paper.Persons.Length; i++)
                {
                    // Each call returns a new personPartResultpublicationModel through messageXml:
                    // the person's personModel followed by one resultpublicationPersonModel per
                    // role.
                    CreatePersonPartResultpubPaperModel(xmldoc, ref messageXml, __Paper.Persons[i]);
                    modelXml.AppendChild(messageXml);
                }

                for (int i = 0; i < __Paper.EventInstance.Length; i++)
                {

                    // Each event instance contributes two sections in a fixed order: its Event as
                    // an eventModel, then the instance itself as an eventinstanceModel.
                    CreateEventModel(xmldoc, ref messageXml, __Paper.EventInstance[i].Event, "tns", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                    modelXml.AppendChild(messageXml);

                    // CreateEventInstanceModel builds eventinstanceModel under the eventModel just
                    // appended and hands it back through messageXml. The AppendChild below
                    // detaches it from there and places it on the root, because
                    // XmlNode.AppendChild removes a node from its current parent before appending
                    // it.
                    CreateEventInstanceModel(xmldoc, ref messageXml, __Paper.EventInstance[i], "tns", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                    modelXml.AppendChild(messageXml);
                    
                }

                xmldoc.AppendChild(modelXml);

                // The "2-" segment is a literal here. This branch neither reads nor changes the
                // subType field.
                newFileName = "PaperEvent-M501-" + "2-" + Guid.NewGuid();
                newFileName = outputPath + "\\" + newFileName + ".xml";

                using (StreamWriter sw = new StreamWriter(newFileName))
                {
                    sw.Write(xmldoc.InnerXml);
                }
            }
            else
            {
                xmldoc = new XmlDocument();

                XmlDeclaration xmldecl;
                xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

                modelXml = xmldoc.CreateElement("tns", "resultpubPaperPromulgateModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                CreateXmlHeader(modelXml);

                messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                staticXml = messageXml; childXml = messageXml; parentXml = messageXml;


                CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M501");
                modelXml.AppendChild(messageXml);

                CreateResultPubInfoModel(xmldoc, ref messageXml, ref __Paper);
                modelXml.AppendChild(messageXml);

                for (int i = 0; i < __Paper.Organizations.Length; i++)
                {
                    CreateOuPartResultpubPaperModel(xmldoc, ref messageXml, __Paper.Organizations[i]);
                    modelXml.AppendChild(messageXml);
                }

                for (int i = 0; i < __Paper.Persons.Length; i++)
                {
                    XmlElement MessageXml = xmldoc.CreateElement("tns", "personPartResultpublicationModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                    CreatePersonPartResultpubPaperModel(xmldoc, ref MessageXml, __Paper.Persons[i]);
                    modelXml.AppendChild(MessageXml);
                }

                // journalModel sections go straight onto the root. CreateJournalModel appends
                // under the ref parameter without reassigning it, so modelXml is still the root
                // afterwards.
                for (int i = 0; i < __Paper.Journal.Length; i++)
                {
                    CreateJournalModel(xmldoc, ref modelXml, __Paper.Journal[i], "http://ir.bp/norrelin/server/app/model/resultProcessType");
                }

                // A single journalVolumeModel collects one resultpub block per journal. Appending
                // the same node on every pass leaves one copy at the end of the root. With an
                // empty Journal array it is never attached and does not appear.
                XmlElement JournalVolumeNode = xmldoc.CreateElement("tns", "journalVolumeModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

                for (int i = 0; i < __Paper.Journal.Length; i++)
                {
                    CreatejournalVolumeModelForPaper(xmldoc, ref JournalVolumeNode, __Paper.Journal[i], __Paper);
                    modelXml.AppendChild(JournalVolumeNode);
                }


                xmldoc.AppendChild(modelXml);

                // Sets the shared field, so a later export that only reads subType also uses "1-".
                subType = "1-";
                newFileName = "PaperJurnal-M501-" + subType + Guid.NewGuid();
                newFileName = outputPath + "\\" + newFileName + ".xml";

                using (StreamWriter sw = new StreamWriter(newFileName))
                {
                    sw.Write(xmldoc.InnerXml);
                }
            }

            return newFileName;
        }

        /// <summary>
        /// Writes an M502 book document: header, resultpubInfoModel from the book's fields, one
        /// ouPartResultpubPaperModel per organization, one personPartResultpublicationModel per
        /// person, and a projectResultpubModel when the book is linked to a Research.
        /// Organizations, Persons and NameData must be non-null. The file name uses the current
        /// subType without setting it.
        /// </summary>
        public string CreateBookXml(Book __Book, string outputPath)
        {
            XmlDocument xmldoc;
            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            string newFileName = "";
            xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

            modelXml = xmldoc.CreateElement("tns", "resultpubBookConflationPromuModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
            CreateXmlHeader(modelXml);

            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;

            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M502");
            modelXml.AppendChild(messageXml);

            // Book counterpart of the paper's info section, built by
            // CreateResultPubInfoModelForBook and appended after the header.
            CreateResultPubInfoModelForBook(xmldoc, ref messageXml, ref __Book);
            modelXml.AppendChild(messageXml);

            for (int i = 0; i < __Book.Organizations.Length; i++)
            {
                CreateOuPartResultpubPaperModel(xmldoc, ref messageXml, __Book.Organizations[i]);
                modelXml.AppendChild(messageXml);
            }

            for (int i = 0; i < __Book.Persons.Length; i++)
            {
                CreatePersonPartResultpubPaperModel(xmldoc, ref messageXml, __Book.Persons[i]);
                modelXml.AppendChild(messageXml);
            }

            if (__Book.Research != null)
            {
                messageXml = xmldoc.CreateElement("tns", "projectResultpubModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                // CreateProjectModel replaces childXml with a projectModel using the ns7 prefix.
                // It is wrapped in projectResultpubModel and followed by rltnTitle holding
                // BookrltnTitle. Without a Research the wrapper is omitted entirely.
                CreateProjectModel(xmldoc, ref childXml, __Book.Research, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                messageXml.AppendChild(childXml);
                parentXml = CreateNode(xmldoc, messageXml, parentXml, "rltnTitle", BookrltnTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                modelXml.AppendChild(messageXml);
            }

            xmldoc.AppendChild(modelXml);

            newFileName = "BOOK-M502-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        /// <summary>
        /// Writes an M509 patent document: header, resultPatentModel, one
        /// ouParticipateResultPatentModel per organization, one personPartResultpatentModel per
        /// person and, when a Research is attached, a projectModel wrapper. The file name uses the
        /// current subType without setting it.
        /// </summary>
        public string CreatePatentXml(Patent __Patent, string outputPath)
        {
            XmlDocument xmldoc;
            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            string newFileName = "";
            xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

            modelXml = xmldoc.CreateElement("tns", "resultpatentCreateModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
            CreateXmlHeader(modelXml);

            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;

            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M509");
            modelXml.AppendChild(messageXml);

            // CreateresultPatentModel replaces messageXml with the patent's resultPatentModel,
            // appended after the header.
            CreateresultPatentModel(xmldoc, ref messageXml, ref __Patent);
            modelXml.AppendChild(messageXml);

            for (int i = 0; i < __Patent.Organizations.Length; i++)
            {
                // Each organization gets an ouParticipateResultPatentModel wrapper holding its
                // ouModel and one resultpatentOu per role with registration number and dates.
                CreateouParticipateResultPatentModel(xmldoc, ref messageXml, __Patent.Organizations[i]);
                modelXml.AppendChild(messageXml);
            }

            for (int i = 0; i < __Patent.Persons.Length; i++)
            {
                // Each person gets a personPartResultpatentModel wrapper holding the personModel
                // and one resultpatentPersonModel per role.
                CreatepersonPartResultPatentModel(xmldoc, ref messageXml, __Patent.Persons[i]);
                modelXml.AppendChild(messageXml);
            }

            if (__Patent.Research != null)
            {
                messageXml = xmldoc.CreateElement("tns", "projectModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                // Inside the outer projectModel, the research's own projectModel is created with
                // the same tns prefix and namespace. The output therefore nests projectModel
                // within projectModel, followed by resultpatentProject holding roleTitle.
                CreateProjectModel(xmldoc, ref childXml, __Patent.Research, "tns", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                messageXml.AppendChild(childXml);
                parentXml = CreateNode(xmldoc, messageXml, parentXml, "resultpatentProject", "tns", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                staticXml = CreateNode(xmldoc, parentXml, staticXml, "roleTitle", BookrltnTitle, "tns", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                modelXml.AppendChild(messageXml);
            }

            xmldoc.AppendChild(modelXml);

            newFileName = "Patent-M509-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        /// <summary>
        /// Writes an M508 product document with the same outline as the patent export:
        /// resultproductModel, organization and person parts, and an optional projectModel wrapper
        /// whose inner projectModel and roleTitle use ns7. The file name uses the current subType
        /// without setting it.
        /// </summary>
        public string CreateProductXml(Product __Product, string outputPath)
        {
            XmlDocument xmldoc;
            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            string newFileName = "";
            xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

            modelXml = xmldoc.CreateElement("tns", "resultproductGenerationModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
            CreateXmlHeader(modelXml);

            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;

            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M508");
            modelXml.AppendChild(messageXml);

            // CreateresultProductModel replaces messageXml with the product's resultproductModel.
            CreateresultProductModel(xmldoc, ref messageXml, ref __Product);
            modelXml.AppendChild(messageXml);

            for (int i = 0; i < __Product.Organizations.Length; i++)
            {
                // Each organization becomes an ouPartResultproductModel with its ouModel and one
                // resultpatentOu per role.
                CreateouPartResultproductModel(xmldoc, ref messageXml, __Product.Organizations[i]);
                modelXml.AppendChild(messageXml);
            }

            for (int i = 0; i < __Product.Persons.Length; i++)
            {
                // Each person becomes a personPartResultproductModel, whose role entries come
                // before the personModel.
                CreatepersonPartResultproductModel(xmldoc, ref messageXml, __Product.Persons[i]);
                modelXml.AppendChild(messageXml);
            }

            if (__Product.Research != null)
            {
                messageXml = xmldoc.CreateElement("tns", "projectModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
                CreateProjectModel(xmldoc, ref childXml, __Product.Research, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                messageXml.AppendChild(childXml);
                staticXml = CreateNode(xmldoc, messageXml, staticXml, "roleTitle", BookrltnTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                modelXml.AppendChild(messageXml);
            }

            xmldoc.AppendChild(modelXml);

            newFileName = "PRODUCT-M508-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        private void CreatejournalVolumeModel(XmlDocument xmldoc, ref XmlElement ParentNode, Journal _Journal)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            childNode = CreateNode(xmldoc, ParentNode, childNode, "resultpub", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            childNode.SetAttribute("pubNum", _Journal.PubNum);
            childNode.SetAttribute("pubSubNum", _Journal.PubSubNum);
            childNode.AppendChild(staticNode);

            ParentNode.AppendChild(childNode);

            for (int j = 0; j < _Journal.NameData.Length; j++)
            {
                staticNode = CreateNode(xmldoc, childNode, staticNode, "resultInfoModel", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode.SetAttribute("translation", j == 0 ? "2" : "1");

                messageNode = CreateNode(xmldoc, staticNode, messageNode, "langDesc", _Journal.NameData[j].LangName, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "title", _Journal.NameData[j].Title, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "subtitle", _Journal.NameData[j].SubTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "keywords", _Journal.NameData[j].Keyword, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "abst", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

                ParentNode.AppendChild(staticNode);
            }
        }

        /// <summary>
        /// Adds one resultpub block for the paper's journal volume under ParentNode, then a
        /// publishFormatTitle element and the volume's resultInfoModel entries. It is called once
        /// per journal on the same journalVolumeModel, so the volume attributes repeat for every
        /// journal and only the issn changes.
        /// </summary>
        private void CreatejournalVolumeModelForPaper(XmlDocument xmldoc, ref XmlElement ParentNode, Journal _Journal, Paper _Paper)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            childNode = CreateNode(xmldoc, ParentNode, childNode, "resultpub", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            // All four attributes come from the paper's JournalVol, not from _Journal, so every
            // pass writes the same pubNum, pubSubNum, pubSubSeqNum and cost.
            childNode.SetAttribute("pubNum", _Paper.JournalVol.PubNum);
            childNode.SetAttribute("pubSubNum", _Paper.JournalVol.PubSubNum);
            childNode.SetAttribute("pubSubSeqNum", _Paper.JournalVol.PubSubSeqNum);
            childNode.SetAttribute("cost", _Paper.JournalVol.Cost);

            // publishDate and issn, then createBy and createDate, are added under resultpub with
            // the ns22 entity prefix. The messageNode argument is only a placeholder that
            // CreateNode overwrites.
            staticNode = CreateNode(xmldoc, childNode, messageNode, "publishDate", _Paper.JournalVol.PublishDate, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            staticNode = CreateNode(xmldoc, childNode, messageNode, "issn", _Journal.Issn, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            childNode.AppendChild(staticNode);

            staticNode = CreateNode(xmldoc, childNode, messageNode, "createBy", CreateBy, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            childNode.AppendChild(staticNode);
            staticNode = CreateNode(xmldoc, childNode, messageNode, "createDate", CreateDate, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            childNode.AppendChild(staticNode);

            ParentNode.AppendChild(childNode);

            // Empty publishFormatTitle element. The resultInfoModel entries below are first
            // created under it, but ParentNode.AppendChild moves each one out, so in the output
            // they are siblings that follow this empty element.
            childNode = CreateNode(xmldoc, ParentNode, childNode, "publishFormatTitle", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

            for (int j = 0; j < _Paper.JournalVol.NameData.Length; j++)
            {
                staticNode = CreateNode(xmldoc, childNode, staticNode, "resultInfoModel", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                // translation compares each volume entry's PLangName with the journal's LangName,
                // not with a language of the paper.
                staticNode.SetAttribute("translation", _Paper.JournalVol.NameData[j].PLangName == _Journal.LangName ? "2" : "1");

                messageNode = CreateNode(xmldoc, staticNode, messageNode, "langDesc", _Paper.JournalVol.NameData[j].LangName, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "title", _Paper.JournalVol.NameData[j].Title, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "subtitle", _Paper.JournalVol.NameData[j].SubTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "keywords", _Paper.JournalVol.NameData[j].Keyword, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

                ParentNode.AppendChild(staticNode);
            }
        }

        /// <summary>
        /// Appends a journalModel under ParentNode in the tns prefix of the given namespace Uri. It
        /// holds the journal entity block, the group title, the publish period, one journalInfo per
        /// name entry, one journalIndexe per index string and the journalUri. ParentNode is not
        /// reassigned, so callers passing the root by ref keep the root. NameData and Indexe must
        /// be non-null.
        /// </summary>
        private void CreateJournalModel(XmlDocument xmldoc, ref XmlElement ParentNode, Journal _Journal, string Uri)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            childNode = CreateNode(xmldoc, ParentNode, childNode, "journalModel", "tns", Uri);

            // The journal wrapper uses ns10, while its fields use the ns18 entity prefix.
            // publishFormat is converted with ToString.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "journal", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "issn", _Journal.Issn, "ns18", "http://ir.bp/norrelin/server/common/entity/journal");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "journalType", _Journal.JournalType, "ns18", "http://ir.bp/norrelin/server/common/entity/journal");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "publishFormat", _Journal.PublishFormat.ToString(), "ns18", "http://ir.bp/norrelin/server/common/entity/journal");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "validationDate", _Journal.ValidationDate, "ns18", "http://ir.bp/norrelin/server/common/entity/journal");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createBy", CreateBy, "ns18", "http://ir.bp/norrelin/server/common/entity/journal");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createDate", CreateDate, "ns18", "http://ir.bp/norrelin/server/common/entity/journal");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "journalGrupTitle", _Journal.GrupTitle, "ns10", "http://ir.bp/norrelin/server/common/model/journalType");

            // Publish period block: pbprTitle from PublishPeriod, then empty startDate and endDate
            // elements.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "journalPublishPeriod", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "pbprTitle", _Journal.PublishPeriod, "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "startDate", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "endDate", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
            childNode.AppendChild(staticNode);

            for (int j = 0; j < _Journal.NameData.Length; j++)
            {
                staticNode = CreateNode(xmldoc, childNode, staticNode, "journalInfo", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
                // translation is "2" for an entry whose PLangName equals the journal's LangName
                // and "1" for the rest. Each journalInfo carries langDesc, title, center and
                // keywords.
                staticNode.SetAttribute("translation", _Journal.NameData[j].PLangName == _Journal.LangName ? "2" : "1");

                messageNode = CreateNode(xmldoc, staticNode, messageNode, "langDesc", _Journal.NameData[j].LangName, "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "title", _Journal.NameData[j].Title, "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "center", _Journal.NameData[j].Center, "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "keywords", _Journal.NameData[j].Keyword, "ns10", "http://ir.bp/norrelin/server/common/model/journalType");

                childNode.AppendChild(staticNode);
            }

            for (int j = 0; j < _Journal.Indexe.Length; j++)
            {
                // One journalIndexe per string in Indexe, each holding a single indxTitle. An
                // empty array adds none.
                staticNode = CreateNode(xmldoc, childNode, staticNode, "journalIndexe", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "indxTitle", _Journal.Indexe[j], "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
            }

            // journalUri wraps only uri in ns18, without a creation stamp.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "journalUri", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "uri", _Journal.JournalUri, "ns18", "http://ir.bp/norrelin/server/common/entity/journal");

            ParentNode.AppendChild(childNode);
        }

        /// <summary>
        /// Builds an eventinstanceModel under ParentNode and, at the end, hands it back through
        /// ParentNode. It holds an eventinstance element with its attributes, one
        /// eventinstanceInfoModel per name entry and the eventinstanceUri block. The element stays
        /// attached to the original parent until the caller appends it elsewhere.
        /// </summary>
        private void CreateEventInstanceModel(XmlDocument xmldoc, ref XmlElement ParentNode, EventInstance _EventInstance, string Prefix, string Uri)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            childNode = CreateNode(xmldoc, ParentNode, childNode, "eventinstanceModel", Prefix, Uri);

            staticNode = CreateNode(xmldoc, childNode, staticNode, "eventinstance", "ns6", "http://ir.bp/norrelin/server/common/model/eventType");

            // periodNumber is always written. cost and income are written only when they are not
            // the empty string.
            staticNode.SetAttribute("periodNumber", _EventInstance.PeriodNumber);
            if (_EventInstance.Cost != "")
                staticNode.SetAttribute("cost", _EventInstance.Cost);
            if (_EventInstance.Income != "")
                staticNode.SetAttribute("income", _EventInstance.Income);

            // Empty evntIdEvent child in the ns8 entity namespace, present in every instance.
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "evntIdEvent", "ns8", "http://ir.bp/norrelin/server/common/entity/event");

            childNode.AppendChild(staticNode);

            for (int j = 0; j < _EventInstance.NameData.Length; j++)
            {
                staticNode = CreateNode(xmldoc, childNode, staticNode, "eventinstanceInfoModel", "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                // translation is "2" where PLangName equals the instance's LangName. Each entry
                // carries only langName, center and keyword.
                staticNode.SetAttribute("translation", _EventInstance.NameData[j].PLangName == _EventInstance.LangName ? "2" : "1");

                messageNode = CreateNode(xmldoc, staticNode, messageNode, "langName", _EventInstance.NameData[j].LangName, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "center", _EventInstance.NameData[j].Center, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                messageNode = CreateNode(xmldoc, staticNode, messageNode, "keyword", _EventInstance.NameData[j].Keyword, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");

                childNode.AppendChild(staticNode);
            }

            // The URI wrapper uses the ns6 model prefix, while uri, createBy and createDate use
            // ns8.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "eventinstanceUri", "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "uri", _EventInstance.EventinstanceUri, "ns8", "http://ir.bp/norrelin/server/common/entity/event");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createBy", CreateBy, "ns8", "http://ir.bp/norrelin/server/common/entity/event");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createDate", CreateDate, "ns8", "http://ir.bp/norrelin/server/common/entity/event");

            childNode.AppendChild(staticNode);

            // Callers continue with the new eventinstanceModel. The original parent is no longer
            // reachable through this variable.
            ParentNode = childNode;
        }

        /// <summary>
        /// Replaces ParentNode with an eventModel in the caller's prefix and namespace. It holds an
        /// empty event element with typeTitle, grupTitle and fildTitle as siblings, one
        /// eventInfoModel per name entry and the eventUri block. Event.NameData must be non-null.
        /// </summary>
        private void CreateEventModel(XmlDocument xmldoc, ref XmlElement ParentNode, Event _Event, string Prefix, string uri)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            ParentNode = xmldoc.CreateElement(Prefix, "eventModel", uri);

            // event is written empty. typeTitle, grupTitle and fildTitle follow it directly under
            // eventModel rather than inside it.
            childNode = CreateNode(xmldoc, ParentNode, childNode, "event", "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "typeTitle", _Event.TypeTitle, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "grupTitle", _Event.GrupTitle, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "fildTitle", _Event.FildTitle, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");

            for (int j = 0; j < _Event.NameData.Length; j++)
            {
                childNode = CreateNode(xmldoc, ParentNode, childNode, "eventInfoModel", "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                // translation is "2" where the entry's PLangName equals the event's LangName. Each
                // eventInfoModel carries langName, name, center and description.
                childNode.SetAttribute("translation", _Event.NameData[j].PLangName == _Event.LangName ? "2" : "1");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "langName", _Event.NameData[j].LangName, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "name", _Event.NameData[j].Name, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "center", _Event.NameData[j].Center, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "description", _Event.NameData[j].Description, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
            }

            // eventUri holds uri, createBy and createDate in the ns8 entity prefix.
            childNode = CreateNode(xmldoc, ParentNode, childNode, "eventUri", "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "uri", _Event.EventUri, "ns8", "http://ir.bp/norrelin/server/common/entity/event");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createBy", CreateBy, "ns8", "http://ir.bp/norrelin/server/common/entity/event");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createDate", CreateDate, "ns8", "http://ir.bp/norrelin/server/common/entity/event");
        }

        /// <summary>
        /// Replaces ParentNode with a personPartResultpublicationModel: the person's personModel
        /// first, then one resultpublicationPersonModel per role. The incoming ParentNode only
        /// seeds childNode, which CreatePersonNodesForOtherObject replaces at once. PersonRoles
        /// must be non-null.
        /// </summary>
        private void CreatePersonPartResultpubPaperModel(XmlDocument xmldoc, ref XmlElement ParentNode, Person _Person)
        {
            XmlElement childNode = ParentNode;
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            ParentNode = xmldoc.CreateElement("tns", "personPartResultpublicationModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            CreatePersonNodesForOtherObject(xmldoc, ref childNode, _Person, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            ParentNode.AppendChild(childNode);

            for (int j = 0; j < _Person.PersonRoles.Length; j++)
            {
                childNode = CreateNode(xmldoc, ParentNode, childNode, "resultpublicationPersonModel", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                // correspondence is "true" only when the role's Correspondence equals this fixed
                // Persian value exactly. Any other value, including null or one with extra spaces,
                // gives "false".
                if (_Person.PersonRoles[j].Correspondence == "بلي")
                    childNode.SetAttribute("correspondence", "true");
                else
                    childNode.SetAttribute("correspondence", "false");
                // roleTitle and authorSequence use the ns5 result prefix, although their wrapper
                // uses ns3.
                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Person.PersonRoles[j].RoleTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "authorSequence", _Person.PersonRoles[j].AuthorSequence, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                ParentNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Same shape as the paper variant, with a personPartResultpatentModel wrapper: personModel
        /// first, then one resultpatentPersonModel per role carrying roleTitle only.
        /// </summary>
        private void CreatepersonPartResultPatentModel(XmlDocument xmldoc, ref XmlElement ParentNode, Person _Person)
        {
            XmlElement childNode = ParentNode;
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            ParentNode = xmldoc.CreateElement("tns", "personPartResultpatentModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            CreatePersonNodesForOtherObject(xmldoc, ref childNode, _Person, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            ParentNode.AppendChild(childNode);

            for (int j = 0; j < _Person.PersonRoles.Length; j++)
            {
                childNode = CreateNode(xmldoc, ParentNode, childNode, "resultpatentPersonModel", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Person.PersonRoles[j].RoleTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

                ParentNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Product variant with the opposite order: one resultproductPersonModel per role first,
        /// then the person's personModel last. childNode is replaced by
        /// CreatePersonNodesForOtherObject before it is appended.
        /// </summary>
        private void CreatepersonPartResultproductModel(XmlDocument xmldoc, ref XmlElement ParentNode, Person _Person)
        {
            XmlElement childNode = ParentNode;
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            ParentNode = xmldoc.CreateElement("tns", "personPartResultproductModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            for (int j = 0; j < _Person.PersonRoles.Length; j++)
            {
                childNode = CreateNode(xmldoc, ParentNode, childNode, "resultproductPersonModel", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Person.PersonRoles[j].RoleTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                ParentNode.AppendChild(childNode);
            }

            CreatePersonNodesForOtherObject(xmldoc, ref childNode, _Person, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            ParentNode.AppendChild(childNode);

        }

        /// <summary>
        /// Replaces ParentNode with an ouPartResultpubPaperModel holding the organization's
        /// ouModel, then one resultpatentOu per role with its roleTitle. Both the paper and the
        /// book exports use it.
        /// </summary>
        private void CreateOuPartResultpubPaperModel(XmlDocument xmldoc, ref XmlElement ParentNode, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            ParentNode = xmldoc.CreateElement("tns", "ouPartResultpubPaperModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            CreateOuModel(xmldoc, ref ParentNode, _Organization, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            for (int j = 0; j < _Organization.OrganRole.Length; j++)
            {
                childNode = xmldoc.CreateElement("ns4", "resultpatentOu", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Organization.OrganRole[j].RoleTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                ParentNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Patent variant: the same wrapper pattern under ouParticipateResultPatentModel. Each
        /// resultpatentOu also carries the role's registerationNumber, startDate and endDate.
        /// </summary>
        private void CreateouParticipateResultPatentModel(XmlDocument xmldoc, ref XmlElement ParentNode, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            ParentNode = xmldoc.CreateElement("tns", "ouParticipateResultPatentModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            CreateOuModel(xmldoc, ref ParentNode, _Organization, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            for (int j = 0; j < _Organization.OrganRole.Length; j++)
            {
                childNode = xmldoc.CreateElement("ns4", "resultpatentOu", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Organization.OrganRole[j].RoleTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "registerationNumber", _Organization.OrganRole[j].RegisterationNumber, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Organization.OrganRole[j].StartDate, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", _Organization.OrganRole[j].EndDate, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                ParentNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Product variant: an ouPartResultproductModel wrapper with the ouModel and one
        /// resultpatentOu per role holding roleTitle only.
        /// </summary>
        private void CreateouPartResultproductModel(XmlDocument xmldoc, ref XmlElement ParentNode, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;


            ParentNode = xmldoc.CreateElement("tns", "ouPartResultproductModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            CreateOuModel(xmldoc, ref ParentNode, _Organization, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            for (int j = 0; j < _Organization.OrganRole.Length; j++)
            {
                childNode = xmldoc.CreateElement("ns4", "resultpatentOu", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Organization.OrganRole[j].RoleTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                ParentNode.AppendChild(childNode);
            }

        }

        /// <summary>
        /// Replaces ParentNode with resultpubInfoModel for a paper. It holds a resultpub element
        /// with page attributes and publishDate, the type and classification titles, then one
        /// resultInfoModel per name entry.
        /// </summary>
        private void CreateResultPubInfoModel(XmlDocument xmldoc, ref XmlElement ParentNode, ref Paper __Paper)
        {

            ParentNode = xmldoc.CreateElement("tns", "resultpubInfoModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            XmlElement childNode = xmldoc.CreateElement("ns5", "resultpub", "http://ir.bp/norrelin/server/common/model/resultType");

            // PubNum is written only when the paper has at least one journal. The loop rewrites
            // the same attribute once per journal, so three journals still leave a single PubNum
            // and zero journals leave it out.
            for (int j = 0; j < __Paper.Journal.Length; j++)
                childNode.SetAttribute("PubNum", __Paper.PubNum);
            childNode.SetAttribute("PageFirst", __Paper.PageFirst);
            childNode.SetAttribute("PageEnd", __Paper.PageEnd);

            XmlElement staticNode = childNode;
            staticNode = CreateNode(xmldoc, childNode, staticNode, "publishDate", __Paper.PublishDate, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            ParentNode.AppendChild(childNode);

            // The resultpub type title is a fixed Persian literal for papers. The other titles
            // come from the paper.
            childNode = CreateNode(xmldoc, ParentNode, childNode, "resultpubTypeTitle", "مقاله", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "resultpubstypTitle", __Paper.ResultpubstypTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "publishFormatTitle", __Paper.PublishFormat, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "clasIdGrupTitle", __Paper.ClasIdGrupTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            // clasIdProdTitle takes the paper's ProductionType.
            childNode = CreateNode(xmldoc, ParentNode, childNode, "clasIdProdTitle", __Paper.ProductionType, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

            for (int j = 0; j < __Paper.NameData.Length; j++)
            {
                childNode = xmldoc.CreateElement("ns5", "resultInfoModel", "http://ir.bp/norrelin/server/common/model/resultType");
                childNode.SetAttribute("translation", __Paper.LangName == __Paper.NameData[j].PLangName ? "2" : "1");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "langDesc", __Paper.NameData[j].LangName, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "title", __Paper.NameData[j].Title, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "keywords", __Paper.NameData[j].Keyword, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                // abst takes the entry's SubTitle. Each resultInfoModel is a new element, so
                // entries appear in NameData order after the title elements.
                staticNode = CreateNode(xmldoc, childNode, staticNode, "abst", __Paper.NameData[j].SubTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

                ParentNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Book counterpart of CreateResultPubInfoModel. Here resultpub carries editionNum and
        /// holds publishDate, isbn and uri. There is no page range and no resultpubstypTitle, and
        /// abst takes each entry's Abstract.
        /// </summary>
        private void CreateResultPubInfoModelForBook(XmlDocument xmldoc, ref XmlElement ParentNode, ref Book __Book)
        {

            ParentNode = xmldoc.CreateElement("tns", "resultpubInfoModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            XmlElement childNode = xmldoc.CreateElement("ns5", "resultpub", "http://ir.bp/norrelin/server/common/model/resultType");
            childNode.SetAttribute("editionNum", __Book.EditionNum);
            XmlElement staticNode = childNode;

            staticNode = CreateNode(xmldoc, childNode, staticNode, "publishDate", __Book.PublishDate, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            // isbn is filled from the book's PubNum.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "isbn", __Book.PubNum, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "uri", __Book.Uri, "ns22", "http://ir.bp/norrelin/server/common/entity/result");

            ParentNode.AppendChild(childNode);

            // Fixed Persian literal used as the resultpub type title for books.
            childNode = CreateNode(xmldoc, ParentNode, childNode, "resultpubTypeTitle", "كتاب", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "publishFormatTitle", __Book.PublishFormat, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "clasIdGrupTitle", __Book.ClasIdGrupTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            childNode = CreateNode(xmldoc, ParentNode, childNode, "clasIdProdTitle", __Book.ProductionType, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

            for (int j = 0; j < __Book.NameData.Length; j++)
            {
                childNode = xmldoc.CreateElement("ns5", "resultInfoModel", "http://ir.bp/norrelin/server/common/model/resultType");
                childNode.SetAttribute("translation", __Book.LangName == __Book.NameData[j].PLangName ? "2" : "1");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "langDesc", __Book.NameData[j].LangName, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "title", __Book.NameData[j].Title, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "keywords", __Book.NameData[j].Keyword, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "abst", __Book.NameData[j].Abstract, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

                ParentNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Replaces ParentNode with resultPatentModel, holding in order: an empty resultpatent,
        /// typeTitle from PatentTypetitle, majorGroupTitle from the patent's group, one
        /// resultpubInfo per name entry, and finally the resultpatentUri block.
        /// </summary>
        private void CreateresultPatentModel(XmlDocument xmldoc, ref XmlElement ParentNode, ref Patent __Patent)
        {
            XmlElement childNode;
            XmlElement staticNode = ParentNode;
            ParentNode = xmldoc.CreateElement("tns", "resultPatentModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");

            staticNode = CreateNode(xmldoc, ParentNode, staticNode, "resultpatent", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            staticNode = CreateNode(xmldoc, ParentNode, staticNode, "typeTitle", PatentTypetitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            staticNode = CreateNode(xmldoc, ParentNode, staticNode, "majorGroupTitle", __Patent.ClasIdGrupTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

            for (int j = 0; j < __Patent.NameData.Length; j++)
            {
                childNode = xmldoc.CreateElement("ns5", "resultpubInfo", "http://ir.bp/norrelin/server/common/model/resultType");
                // translation is "2" where the entry's PLangName equals the patent's LangName.
                // abst takes the entry's Abstract.
                childNode.SetAttribute("translation", __Patent.LangName == __Patent.NameData[j].PLangName ? "2" : "1");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "langDesc", __Patent.NameData[j].LangName, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "title", __Patent.NameData[j].Title, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "keywords", __Patent.NameData[j].Keyword, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "abst", __Patent.NameData[j].Abstract, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                ParentNode.AppendChild(childNode);
            }

            childNode = xmldoc.CreateElement("ns5", "resultpatentUri", "http://ir.bp/norrelin/server/common/model/resultType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "uri", __Patent.Uri, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createBy", CreateBy, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createDate", CreateDate, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            ParentNode.AppendChild(childNode);
        }

        /// <summary>
        /// Replaces ParentNode with resultproductModel. Unlike the patent model, the
        /// resultproductUri block comes before the resultInfoModel entries.
        /// </summary>
        private void CreateresultProductModel(XmlDocument xmldoc, ref XmlElement ParentNode, ref Product __Product)
        {
            XmlElement childNode;
            XmlElement staticNode = ParentNode;

            ParentNode = xmldoc.CreateElement("tns", "resultproductModel", "http://ir.bp/norrelin/server/app/model/resultProcessType");
            staticNode = CreateNode(xmldoc, ParentNode, staticNode, "resultproduct", "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            staticNode = CreateNode(xmldoc, ParentNode, staticNode, "productType", __Product.TypeName, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            staticNode = CreateNode(xmldoc, ParentNode, staticNode, "productGroup", __Product.ClasIdGrupTitle, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");

            childNode = xmldoc.CreateElement("ns5", "resultproductUri", "http://ir.bp/norrelin/server/common/model/resultType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "uri", __Product.Uri, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createBy", CreateBy, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createDate", CreateDate, "ns22", "http://ir.bp/norrelin/server/common/entity/result");
            ParentNode.AppendChild(childNode);

            for (int j = 0; j < __Product.NameData.Length; j++)
            {
                childNode = xmldoc.CreateElement("ns5", "resultInfoModel", "http://ir.bp/norrelin/server/common/model/resultType");
                // translation is "2" where PLangName equals the product's LangName. The last child
                // is description rather than abst.
                childNode.SetAttribute("translation", __Product.LangName == __Product.NameData[j].PLangName ? "2" : "1");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "langDesc", __Product.NameData[j].LangName, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "title", __Product.NameData[j].Title, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "keywords", __Product.NameData[j].Keyword, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "description", __Product.NameData[j].Description, "ns5", "http://ir.bp/norrelin/server/common/model/resultType");
                ParentNode.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Writes an M101 document for a research project: header, projectModel, research, then one
        /// ouPartPrjModel per organization and one personPartPrjModel per person. Organizations,
        /// Persons, NameData and each role array must be non-null. Sets subType to "1-" before
        /// naming the file RESEARCH-M101-1-&lt;guid&gt;.xml.
        /// </summary>
        public string CreateReaserchXml(Research __Research, string outputPath)
        {
            XmlDocument xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            modelXml = xmldoc.CreateElement("tns", "projectApprovalModel", "http://ir.bp/norrelin/server/app/model/projectProcessType");
            CreateXmlHeader(modelXml);

            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/projectProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;

            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M101");
            modelXml.AppendChild(messageXml);

            // CreateProjectModel and then CreateResearchModel each replace messageXml with a new
            // section, which is appended to the root after the previous one.
            CreateProjectModel(xmldoc, ref messageXml, __Research, "tns", "http://ir.bp/norrelin/server/app/model/projectProcessType");
            modelXml.AppendChild(messageXml);

            CreateResearchModel(xmldoc, ref messageXml, __Research);
            modelXml.AppendChild(messageXml);

            for (int i = 0; i < __Research.Organizations.Length; i++)
            {
                // Each organization section is attached by CreateNode. CreateOuModel then adds its
                // ouModel inside it, and CreateProjectOu adds its projectOu entries.
                messageXml = CreateNode(xmldoc, modelXml, messageXml, "ouPartPrjModel", "tns", "http://ir.bp/norrelin/server/app/model/projectProcessType");
                CreateOuModel(xmldoc, ref messageXml, __Research.Organizations[i], "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                // The Research is passed as object, and CreateProjectOu uses its type to take
                // StartDate and EndDate as the role dates.
                CreateProjectOu(xmldoc, ref messageXml, __Research, __Research.Organizations[i]);
                modelXml.AppendChild(messageXml);
            }

            for (int i = 0; i < __Research.Persons.Length; i++)
            {
                messageXml = CreateNode(xmldoc, modelXml, messageXml, "personPartPrjModel", "tns", "http://ir.bp/norrelin/server/app/model/projectProcessType");
                // This order is required: the personModel must be attached to personPartPrjModel
                // before CreateProjectPerson runs, because that method adds projectPersonModel
                // elements to ParentXml.ParentNode. The last projectPersonModel comes back in
                // parentXml, and appending it again keeps it last.
                CreatePersonNodesForOtherObject(xmldoc, ref parentXml, __Research.Persons[i], "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                messageXml.AppendChild(parentXml);
                CreateProjectPerson(xmldoc, ref parentXml, __Research, __Research.Persons[i]);
                messageXml.AppendChild(parentXml);
                modelXml.AppendChild(messageXml);
            }
            xmldoc.AppendChild(modelXml);

            subType = "1-";
            string newFileName = "RESEARCH-M101-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        /// <summary>
        /// Writes the thesis form of the M101 message. It uses the same projectApprovalModel root
        /// as the research export, with the thesis overloads of CreateProjectModel and
        /// CreateProjectPerson and a thesis section instead of research. Sets subType to "2-" and
        /// names the file THESIS-M101-2-&lt;guid&gt;.xml.
        /// </summary>
        public string CreateThesisXml(Thesis __Thesis, string outputPath)
        {
            XmlDocument xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            modelXml = xmldoc.CreateElement("tns", "projectApprovalModel", "http://ir.bp/norrelin/server/app/model/projectProcessType");
            CreateXmlHeader(modelXml);

            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/projectProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;

            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M101");
            modelXml.AppendChild(messageXml);

            // Thesis overload: builds the projectModel with the thesis StartDate and DefenceDate
            // as its date range.
            CreateProjectModel(xmldoc, ref messageXml, ref __Thesis);
            modelXml.AppendChild(messageXml);

            CreateThesisModel(xmldoc, ref messageXml, ref __Thesis);
            modelXml.AppendChild(messageXml);

            for (int i = 0; i < __Thesis.Organizations.Length; i++)
            {
                // CreateNode attaches each ouPartPrjModel to the root immediately. The ouModel and
                // projectOu entries are then filled into it.
                messageXml = CreateNode(xmldoc, modelXml, messageXml, "ouPartPrjModel", "tns", "http://ir.bp/norrelin/server/app/model/projectProcessType");
                CreateOuModel(xmldoc, ref messageXml, __Thesis.Organizations[i], "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                CreateProjectOu(xmldoc, ref messageXml, __Thesis, __Thesis.Organizations[i]);
                xmldoc.AppendChild(modelXml);
            }

            for (int i = 0; i < __Thesis.Persons.Length; i++)
            {
                messageXml = CreateNode(xmldoc, modelXml, messageXml, "personPartPrjModel", "tns", "http://ir.bp/norrelin/server/app/model/projectProcessType");
                CreatePersonNodesForOtherObject(xmldoc, ref parentXml, __Thesis.Persons[i], "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                messageXml.AppendChild(parentXml);
                // Thesis overload of CreateProjectPerson, which writes DefenceDate as each role's
                // endDate. As in the research export, the personModel must be attached first.
                CreateProjectPerson(xmldoc, ref parentXml, __Thesis, __Thesis.Persons[i]);
                messageXml.AppendChild(parentXml);
                modelXml.AppendChild(messageXml);
            }
            xmldoc.AppendChild(modelXml);

            // Overwrites the shared field, so later read-only exports also use "2-" until
            // something resets it.
            subType = "2-";
            string newFileName = "THESIS-M101-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        /// <summary>
        /// Writes an M701 journal document: header, the journalModel added straight onto the root,
        /// then one ouPartJournal per organization and one personPartJournal per person.
        /// Organizations, Persons and their role arrays must be non-null. The file name uses the
        /// current subType without setting it.
        /// </summary>
        public string CreateJournalXml(Journal __Journal, string outputPath)
        {
            XmlDocument xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);
            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            modelXml = xmldoc.CreateElement("tns", "journalCreateModel", "http://ir.bp/norrelin/server/app/model/journalProcessType");
            CreateXmlHeader(modelXml);

            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/journalProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;

            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M701");
            modelXml.AppendChild(messageXml);

            // CreateJournalModel appends under modelXml without replacing it, so the journal
            // section needs no separate AppendChild.
            CreateJournalModel(xmldoc, ref modelXml, __Journal, "http://ir.bp/norrelin/server/app/model/journalProcessType");

            for (int i = 0; i < __Journal.Organizations.Length; i++)
            {
                // Each ouPartJournal gets the organization's ouModel, then one journalOuModel per
                // role.
                messageXml = CreateNode(xmldoc, modelXml, messageXml, "ouPartJournal", "tns", "http://ir.bp/norrelin/server/app/model/journalProcessType");
                CreateOuModel(xmldoc, ref messageXml, __Journal.Organizations[i], "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                CreateJournalOu(xmldoc, ref messageXml, __Journal.Organizations[i]);
                modelXml.AppendChild(messageXml);
            }

            for (int i = 0; i < __Journal.Persons.Length; i++)
            {
                messageXml = CreateNode(xmldoc, modelXml, messageXml, "personPartJournal", "tns", "http://ir.bp/norrelin/server/app/model/journalProcessType");
                CreatePersonNodesForOtherObject(xmldoc, ref parentXml, __Journal.Persons[i], "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                messageXml.AppendChild(parentXml);
                // As with projects, the personModel is attached first, because CreateJournalPerson
                // adds its journalPersonModel elements to the parent of parentXml.
                CreateJournalPerson(xmldoc, ref parentXml, __Journal.Persons[i]);
                messageXml.AppendChild(parentXml);
                modelXml.AppendChild(messageXml);
            }
            xmldoc.AppendChild(modelXml);

            string newFileName = "JOURNAL-M701-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        /// <summary>
        /// Appends an ouModel, in the caller's prefix and namespace, under ParentXml without
        /// replacing it. It holds organizationunit, the ouInfoModel entries, ouType and the
        /// organizationunitUri block. The research, thesis, journal, person, paper, book, patent,
        /// product, event and correlation outputs all use it.
        /// </summary>
        private void CreateOuModel(XmlDocument xmldoc, ref XmlElement ParentXml, Organization _Organization, string Prefix, string Uri)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement parentNode = childNode;
            XmlElement staticNode = childNode;

            childNode = CreateNode(xmldoc, ParentXml, childNode, "ouModel", Prefix, Uri);

            // These helpers append inside childNode. None of them reassigns it, even though it is
            // passed by ref.
            CreateOrganizationUnit(xmldoc, ref childNode, _Organization);
            CreateOuInfoModel(xmldoc, ref childNode, _Organization);
            CreateOuType(xmldoc, ref childNode, _Organization);

            // The URI wrapper uses the ns4 model prefix, while uri, createBy and createDate use
            // ns15.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "organizationunitUri", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            parentNode = CreateNode(xmldoc, staticNode, parentNode, "uri", _Organization.OrganizationunitUri, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            parentNode = CreateNode(xmldoc, staticNode, parentNode, "createBy", CreateBy, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            parentNode = CreateNode(xmldoc, staticNode, parentNode, "createDate", CreateDate, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            childNode.AppendChild(staticNode);

            ParentXml.AppendChild(childNode);
        }

        /// <summary>
        /// Appends an organizationunit block with budget code, permission, establish date and the
        /// creation stamp.
        /// </summary>
        private void CreateOrganizationUnit(XmlDocument xmldoc, ref XmlElement ParentXml, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;

            childNode = CreateNode(xmldoc, ParentXml, childNode, "organizationunit", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "budgetCode", _Organization.BudgetCode, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "permission", _Organization.Permission, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            // Only a null EstablishDate falls back to DefultDate here. An empty string is written
            // as an empty establishDate, whereas CreateOuType also replaces empty values.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "establishDate", !(_Organization.EstablishDate == null) ? _Organization.EstablishDate : DefultDate, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createBy", CreateBy, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createDate", CreateDate, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");

            ParentXml.AppendChild(childNode);
        }

        /// <summary>
        /// Adds up to three ouInfoModel entries, for the Persian, English and Arabic names, each
        /// only when that name is neither null nor empty. With a Persian name set, an empty English
        /// name and a null Arabic name, exactly one entry is written.
        /// </summary>
        private void CreateOuInfoModel(XmlDocument xmldoc, ref XmlElement ParentXml, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            if (_Organization.Name_persian != "" && _Organization.Name_persian != null)
            {
                childNode = CreateNode(xmldoc, ParentXml, childNode, "ouInfoModel", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                // translation is "2" when the organization's LangName equals this fixed Persian
                // literal and "1" otherwise. The English and Arabic blocks compare against their
                // own distinct literals, so at most one entry gets 2.
                childNode.SetAttribute("translation", _Organization.LangName == "فارسي" ? "2" : "1");

                // langName is written as the English word Persian, English or Arabic, whatever
                // LangName holds.
                staticNode = CreateNode(xmldoc, childNode, staticNode, "langName", "Persian", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "name", _Organization.Name_persian, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "nameAbbreviation", _Organization.NameAbbreviation_persian, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "nameTransliteration", _Organization.NameTransliteration_persian, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                // startDate falls back to DefultDate only for an empty EstablishDate. A null one
                // reaches SanitizeXml and becomes an empty element.
                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Organization.EstablishDate != "" ? _Organization.EstablishDate : DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                ParentXml.AppendChild(childNode);
            }

            if (_Organization.Name_english != "" && _Organization.Name_english != null)
            {
                childNode = CreateNode(xmldoc, ParentXml, childNode, "ouInfoModel", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                childNode.SetAttribute("translation", _Organization.LangName == "انگليسي" ? "2" : "1");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "langName", "English", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "name", _Organization.Name_english, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "nameAbbreviation", _Organization.NameAbbreviation_english, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "nameTransliteration", _Organization.NameTransliteration_english, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Organization.EstablishDate != "" ? _Organization.EstablishDate : DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                ParentXml.AppendChild(childNode);
            }

            if (_Organization.Name_arabic != "" && _Organization.Name_arabic != null)
            {
                childNode = CreateNode(xmldoc, ParentXml, childNode, "ouInfoModel", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                childNode.SetAttribute("translation", _Organization.LangName == "عربي" ? "2" : "1");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "langName", "Arabic", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "name", _Organization.Name_arabic, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "nameAbbreviation", _Organization.NameAbbreviation_arabic, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "nameTransliteration", _Organization.NameTransliteration_arabic, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Organization.EstablishDate != "" ? _Organization.EstablishDate : DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                ParentXml.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Appends an ouType block with the classification type name, a start date and an empty
        /// endDate.
        /// </summary>
        private void CreateOuType(XmlDocument xmldoc, ref XmlElement ParentXml, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            childNode = CreateNode(xmldoc, ParentXml, childNode, "ouType", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "clasTypeName", _Organization.ClasTypeName, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            // Both null and empty EstablishDate fall back to DefultDate. An organization with
            // EstablishDate "" therefore gets DefultDate here but an empty establishDate in
            // CreateOrganizationUnit.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", (_Organization.EstablishDate != null && _Organization.EstablishDate != "") ? _Organization.EstablishDate : DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

            ParentXml.AppendChild(childNode);
        }

        private void CreateOuElectronicAddress(XmlDocument xmldoc, ref XmlElement ParentXml, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            childNode = CreateNode(xmldoc, ParentXml, childNode, "ouElectronicAddress");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "electronicAddress");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "electronicAddress", _Organization.ElectronicAddress_email);

            staticNode = CreateNode(xmldoc, childNode, staticNode, "addressTypeName", "پست الکترونيکي");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Organization.EstablishDate);
            staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate");
            ParentXml.AppendChild(childNode);


            childNode = CreateNode(xmldoc, ParentXml, childNode, "ouElectronicAddress");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "electronicAddress");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "electronicAddress", _Organization.ElectronicAddress_site);

            staticNode = CreateNode(xmldoc, childNode, staticNode, "addressTypeName", "وب سايت");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Organization.EstablishDate);
            staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate");

            ParentXml.AppendChild(childNode);
        }

        /// <summary>
        /// Adds one projectOu under ParentXml per organization role. Each has optional percent and
        /// amount attributes, a roleTitle and the project's start and end dates. ox must be a
        /// Research or a Thesis.
        /// </summary>
        private void CreateProjectOu(XmlDocument xmldoc, ref XmlElement ParentXml, object ox, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            for (int i = 0; i < _Organization.OrganRole.Length; i++)
            {
                // Each role becomes its own projectOu appended under ParentXml, so several roles
                // give several siblings and no roles give none.
                childNode = CreateNode(xmldoc, ParentXml, childNode, "projectOu", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                // percent and amount are each written only when they are not the empty string, so
                // a role may carry either, both or neither.
                if (_Organization.OrganRole[i].Percent != "")
                {
                    childNode.SetAttribute("percent", _Organization.OrganRole[i].Percent);
                }
                if (_Organization.OrganRole[i].Amount != "")
                {
                    childNode.SetAttribute("amount", _Organization.OrganRole[i].Amount);
                }
                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Organization.OrganRole[i].RoleTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                // A Research supplies StartDate and EndDate. Anything else is cast to Thesis,
                // which supplies StartDate and DefenceDate. An object of another type makes the
                // cast throw InvalidCastException.
                if (ox is Research)
                {
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", ((Research)ox).StartDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", ((Research)ox).EndDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                }
                else
                {
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", ((Thesis)ox).StartDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", ((Thesis)ox).DefenceDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                }

                ParentXml.AppendChild(childNode);
            }
        }

        /// <summary>
        /// Adds one journalOuModel per organization role under ParentXml, each with roleTitle and
        /// empty startDate and endDate. An organization with no roles adds nothing.
        /// </summary>
        private void CreateJournalOu(XmlDocument xmldoc, ref XmlElement ParentXml, Organization _Organization)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            for (int i = 0; i < _Organization.OrganRole.Length; i++)
            {
                childNode = CreateNode(xmldoc, ParentXml, childNode, "journalOuModel", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "roleTitle", _Organization.OrganRole[i].RoleTitle, "ns10", "http://ir.bp/norrelin/server/common/model/journalType");

                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");

                ParentXml.AppendChild(childNode);
            }
        }

        /// <summary>
        /// ParentXml must already have a parent when the person has roles, since the new
        /// journalPersonModel elements are appended to ParentXml.ParentNode. With no roles,
        /// ParentXml is returned unchanged.
        /// </summary>
        private void CreateJournalPerson(XmlDocument xmldoc, ref XmlElement ParentXml, Person _Person)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            // Each role gets a new journalPersonModel beside the person's model; the last one is
            // also returned through ParentXml.
            XmlNode part = ParentXml.ParentNode;
            for (int i = 0; i < _Person.PersonRoles.Length; i++)
            {
                ParentXml = xmldoc.CreateElement("ns3", "journalPersonModel", "http://ir.bp/norrelin/server/common/model/personType");

                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "roleTitle", _Person.PersonRoles[i].RoleTitle, "ns10", "http://ir.bp/norrelin/server/common/model/journalType");

                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "startDate", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "endDate", "ns10", "http://ir.bp/norrelin/server/common/model/journalType");
                part.AppendChild(ParentXml);
            }
        }

        /// <summary>
        /// Like CreateJournalPerson, it needs ParentXml attached to a parent when roles exist;
        /// otherwise ParentXml.ParentNode is null and the first append throws. Role dates come from
        /// the research's StartDate and EndDate.
        /// </summary>
        private void CreateProjectPerson(XmlDocument xmldoc, ref XmlElement ParentXml, Research xResearch, Person _Person)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            // Each role gets a new projectPersonModel beside the person's model; the last one is
            // also returned through ParentXml. A person with no roles leaves ParentXml unchanged.
            XmlNode part = ParentXml.ParentNode;
            for (int i = 0; i < _Person.PersonRoles.Length; i++)
            {
                ParentXml = xmldoc.CreateElement("ns3", "projectPersonModel", "http://ir.bp/norrelin/server/common/model/personType");

                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "roleTitle", _Person.PersonRoles[i].RoleTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "startDate", xResearch.StartDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "endDate", xResearch.EndDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                part.AppendChild(ParentXml);
            }
        }

        /// <summary>
        /// Thesis overload. Like the research overload, it adds one projectPersonModel per role
        /// beside the person's model and returns the last one through ParentXml, but it writes
        /// DefenceDate as endDate. ParentXml must be attached when roles exist; with none it is
        /// returned unchanged.
        /// </summary>
        private void CreateProjectPerson(XmlDocument xmldoc, ref XmlElement ParentXml, Thesis xThesis, Person _Person)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;

            XmlNode part = ParentXml.ParentNode;
            for (int i = 0; i < _Person.PersonRoles.Length; i++)
            {
                ParentXml = xmldoc.CreateElement("ns3", "projectPersonModel", "http://ir.bp/norrelin/server/common/model/personType");

                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "roleTitle", _Person.PersonRoles[i].RoleTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "startDate", xThesis.StartDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, ParentXml, staticNode, "endDate", xThesis.DefenceDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                part.AppendChild(ParentXml);
            }
        }

        /// <summary>
        /// Replaces ParentXml with a research element whose cost attribute is the integer part of
        /// Cost without commas, followed by typeTitle and stusTitle. Cost must be non-null.
        /// </summary>
        private void CreateResearchModel(XmlDocument xmldoc, ref XmlElement ParentXml, Research _Research)
        {
            String cost = "";
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            ParentXml = xmldoc.CreateElement("tns", "research", "http://ir.bp/norrelin/server/app/model/projectProcessType");

            // Everything after the first '.' is dropped. If the integer part contains commas, it
            // is trimmed and rebuilt character by character without commas or whitespace:
            // "1,250,000.75" gives "1250000". Without commas the part is kept as is: "3000" stays
            // "3000", and " 3000.5" gives " 3000".
            var costString = _Research.Cost.Split('.');
            if (costString[0].Contains(","))
            {
                for (int i = 0; i < costString[0].ToString().Trim().Length; i++)
                {
                    if (costString[0].ToString().Trim().Substring(i, 1).Trim() != ",")
                        cost += costString[0].ToString().Trim().Substring(i, 1).Trim();
                }
            }
            else
                cost = costString[0];

            ParentXml.SetAttribute("cost", cost);

            // typeTitle and stusTitle follow as children of research, in the ns7 prefix.
            childNode = CreateNode(xmldoc, ParentXml, childNode, "typeTitle", _Research.TypeTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            childNode = CreateNode(xmldoc, ParentXml, childNode, "stusTitle", _Research.StusTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
        }

        /// <summary>
        /// Replaces ParentXml with a thesis element, followed by typeTitle, stusTitle and
        /// defenceDate. Its unitQty and score attributes appear only when they are non-null and
        /// non-empty.
        /// </summary>
        private void CreateThesisModel(XmlDocument xmldoc, ref XmlElement ParentXml, ref Thesis __Thesis)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;

            ParentXml = xmldoc.CreateElement("tns", "thesis", "http://ir.bp/norrelin/server/app/model/projectProcessType");

            if (__Thesis.UnitQty != "" && __Thesis.UnitQty != null)
                ParentXml.SetAttribute("unitQty", __Thesis.UnitQty);
            if (__Thesis.Score != "" && __Thesis.Score != null)
                ParentXml.SetAttribute("score", __Thesis.Score);

            childNode = CreateNode(xmldoc, ParentXml, childNode, "typeTitle", __Thesis.TypeTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            childNode = CreateNode(xmldoc, ParentXml, childNode, "stusTitle", __Thesis.StusTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            childNode = CreateNode(xmldoc, ParentXml, childNode, "defenceDate", __Thesis.DefenceDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
        }

        /// <summary>
        /// Replaces ParentXml with a projectModel in the caller's prefix and namespace. It holds
        /// the project entity block, grupTitle, empty cityCode and projectProvinceName, a
        /// projectDate range, one projectInfoModel per name entry and the projectUri block. The
        /// research, book, patent and product exports all use it.
        /// </summary>
        private void CreateProjectModel(XmlDocument xmldoc, ref XmlElement ParentXml, Research _Research, string Prefix, string Uri)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;

            ParentXml = xmldoc.CreateElement(Prefix, "projectModel", Uri);
            // The project entity block holds proposalApprovalDate and the creation stamp in the
            // ns21 prefix.
            childNode = CreateNode(xmldoc, ParentXml, childNode, "project", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "proposalApprovalDate", _Research.ProposalApprovalDate, "ns21", "http://ir.bp/norrelin/server/common/entity/project");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createBy", CreateBy, "ns21", "http://ir.bp/norrelin/server/common/entity/project");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createDate", CreateDate, "ns21", "http://ir.bp/norrelin/server/common/entity/project");

            childNode = CreateNode(xmldoc, ParentXml, childNode, "grupTitle", _Research.GrupTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            childNode = CreateNode(xmldoc, ParentXml, childNode, "cityCode", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            childNode = CreateNode(xmldoc, ParentXml, childNode, "projectProvinceName", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            // projectDate wraps the research's startDate and endDate.
            childNode = CreateNode(xmldoc, ParentXml, childNode, "projectDate", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Research.StartDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", _Research.EndDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");

            for (int i = 0; i < _Research.NameData.Length; i++)
            {
                childNode = CreateNode(xmldoc, ParentXml, childNode, "projectInfoModel", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                // translation is "2" where the entry's PLangName equals the research's LangName.
                // Each entry carries langName, projectTitle, prjAbstract from Abstract, and
                // keywords.
                childNode.SetAttribute("translation", _Research.NameData[i].PLangName == _Research.LangName ? "2" : "1");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "langName", _Research.NameData[i].LangName, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "projectTitle", _Research.NameData[i].Title, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "prjAbstract", _Research.NameData[i].Abstract, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "keywords", _Research.NameData[i].Keyword, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            }

            // projectUri carries the research's ProjectUri and the creation stamp.
            childNode = CreateNode(xmldoc, ParentXml, childNode, "projectUri", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "uri", _Research.ProjectUri, "ns21", "http://ir.bp/norrelin/server/common/entity/project");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createBy", CreateBy, "ns21", "http://ir.bp/norrelin/server/common/entity/project");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createDate", CreateDate, "ns21", "http://ir.bp/norrelin/server/common/entity/project");

        }

        /// <summary>
        /// Thesis variant of the project model, always in the tns prefix of the project-process
        /// namespace. Unlike the research overload, the project element has no createBy or
        /// createDate, cityCode and projectProvinceName are absent, and the date range ends at
        /// DefenceDate.
        /// </summary>
        private void CreateProjectModel(XmlDocument xmldoc, ref XmlElement ParentXml, ref Thesis __Thesis)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;

            ParentXml = xmldoc.CreateElement("tns", "projectModel", "http://ir.bp/norrelin/server/app/model/projectProcessType");

            // For theses the project block holds only proposalApprovalDate.
            childNode = CreateNode(xmldoc, ParentXml, childNode, "project", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "proposalApprovalDate", __Thesis.ProposalApprovalDate, "ns21", "http://ir.bp/norrelin/server/common/entity/project");

            childNode = CreateNode(xmldoc, ParentXml, childNode, "grupTitle", __Thesis.GrupTitle, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");

            childNode = CreateNode(xmldoc, ParentXml, childNode, "projectDate", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", __Thesis.StartDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", __Thesis.DefenceDate, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");

            for (int i = 0; i < __Thesis.NameData.Length; i++)
            {
                childNode = CreateNode(xmldoc, ParentXml, childNode, "projectInfoModel", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                childNode.SetAttribute("translation", __Thesis.NameData[i].PLangName == __Thesis.LangName ? "2" : "1");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "langName", __Thesis.NameData[i].LangName, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "projectTitle", __Thesis.NameData[i].Title, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "prjAbstract", __Thesis.NameData[i].Abstract, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "keywords", __Thesis.NameData[i].Keyword, "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            }

            childNode = CreateNode(xmldoc, ParentXml, childNode, "projectUri", "ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "uri", __Thesis.ProjectUri, "ns21", "http://ir.bp/norrelin/server/common/entity/project");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createBy", CreateBy, "ns21", "http://ir.bp/norrelin/server/common/entity/project");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createDate", CreateDate, "ns21", "http://ir.bp/norrelin/server/common/entity/project");
        }

        /// <summary>
        /// Writes M001 person documents, one per role, each holding the person's personModel, the
        /// role's organization as an ouModel and a personOuModel for the role. PersonOrganization
        /// must have at least as many entries as PersonRoles, since both are indexed by the role
        /// number. Some roles make the same document be written twice under different suffixes, and
        /// only the last path is returned. With no roles an empty document is written as
        /// PERSON-M001-1-&lt;guid&gt;.xml.
        /// </summary>
        public string CreatePersonXml(Person __Person, string outputPath)
        {
            // Resets the shared suffix so the first document starts from "1-", whatever earlier
            // exports left.
            subType = "1-";
            string newFileName = "";
            XmlDocument xmldoc = new XmlDocument();
            XmlElement modelXml, messageXml, civilXml, ouXml, personXml;
            for (int i = 0; i < __Person.PersonRoles.Length; i++)
            {
                #region Person M001
                // Each role is a message of its own: the previous role's document is written with
                // the suffix it reached before this role starts a new one.
                if (i > 0)
                    CreateXml("PERSON-M001-" + subType + Guid.NewGuid(), outputPath, xmldoc);
                xmldoc = new XmlDocument();

                XmlDeclaration xmldecl;
                xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                // InsertAfter with a null reference node inserts at the start, so the declaration
                // precedes the root even though the root is appended next.
                xmldoc.InsertAfter(xmldecl, xmldoc.DocumentElement);

                modelXml = xmldoc.CreateElement("tns", "personMembershipModel", "http://ir.bp/norrelin/server/app/model/personProcessType");
                xmldoc.AppendChild(modelXml);
                CreateXmlHeader(modelXml);

                messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/personProcessType");
                XmlElement staticXml = messageXml; civilXml = messageXml; ouXml = messageXml;

                CreateMessageModelNode(xmldoc, ref messageXml, civilXml, "M001");
                modelXml.AppendChild(messageXml);

                // CreatePersonNodes replaces messageXml with the full personModel, including
                // addresses, name variants and the URI block.
                CreatePersonNodes(xmldoc, ref messageXml, __Person);
                modelXml.AppendChild(messageXml);

                // The role's organization is added as an ouModel directly under the root, in the
                // tns prefix of the person-process namespace.
                CreateOuModel(xmldoc, ref modelXml, __Person.PersonOrganization[i], "tns", "http://ir.bp/norrelin/server/app/model/personProcessType");

                messageXml = xmldoc.CreateElement("tns", "personOuModel", "http://ir.bp/norrelin/server/app/model/personProcessType");
                // grade is set on every personOuModel from the role's Grade.
                messageXml.SetAttribute("grade", __Person.PersonRoles[i].Grade);

                // A non-empty Edufname selects the first field set: edufName, edulName, scstTitle
                // and stusTitle. Otherwise the role gets roleTitle, empsTitle, slvlTitle,
                // copsTitle, startDate, endDate and jobTitle.
                if (__Person.PersonRoles[i].Edufname != "")
                {
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "edufName", __Person.PersonRoles[i].Edufname, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "edulName", __Person.PersonRoles[i].Edulname, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "scstTitle", __Person.PersonRoles[i].ScstTitle, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "stusTitle", __Person.PersonRoles[i].StusTitle, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                }
                else
                {
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "roleTitle", __Person.PersonRoles[i].RoleTitle, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "empsTitle", __Person.PersonRoles[i].EmpsTitle, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "slvlTitle", __Person.PersonRoles[i].SlvlTitle, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "copsTitle", __Person.PersonRoles[i].CopsTitle, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "startDate", __Person.PersonRoles[i].StartDate, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "endDate", __Person.PersonRoles[i].EndDate, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    civilXml = CreateNode(xmldoc, messageXml, civilXml, "jobTitle", __Person.PersonRoles[i].JobTitle, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                }

                messageXml.AppendChild(civilXml);
                modelXml.AppendChild(messageXml);
                xmldoc.AppendChild(modelXml);

                // Picks the suffix for this document by comparing RoleTitle with fixed Persian
                // literals. The first literal writes the document now as 12 and sets 13 when
                // EndDate is set, or sets 12 when it is not. Either of the next two literals sets
                // 7. Either of the last two leads to the StusTitle switch. Any other title leaves
                // subType as it is, so the document inherits the previous suffix.
                if (__Person.PersonRoles[i].RoleTitle == "داراي سمت اجرايي")
                    if (__Person.PersonRoles[i].EndDate != "")
                    {
                        // Example: one role of this kind with EndDate set writes
                        // PERSON-M001-12-<guid>.xml here. The final CreateXml after the loop then
                        // writes the same document as PERSON-M001-13-<guid>.xml.
                        CreateXml("PERSON-M001-12-" + Guid.NewGuid(), outputPath, xmldoc);
                        subType = "13-";
                    }
                    else
                        subType = "12-";
                else
                    if (__Person.PersonRoles[i].RoleTitle == "هيات علمي آموزشي" || __Person.PersonRoles[i].RoleTitle == "هيات علمي پژوهشي")
                    subType = "7-";
                else
                    if (__Person.PersonRoles[i].RoleTitle == "دانشجوي آموزشي" || __Person.PersonRoles[i].RoleTitle == "دانشجوي پژوهشي")
                {
                    // Five StusTitle values each write the current document under the suffix in
                    // force, then switch to 4, 6, 5, 3 or 2. The document is written again with
                    // the new suffix at the next role or after the loop. Starting from "1-", a
                    // match on the first case writes …-1-<guid>.xml and later …-4-<guid>.xml.
                    // Other values write nothing here and keep the suffix.
                    switch (__Person.PersonRoles[i].StusTitle)
                    {
                        case "اخراجي":
                            CreateXml("PERSON-M001-" + subType + Guid.NewGuid(), outputPath, xmldoc);
                            subType = "4-";
                            break;

                        case "انصرافي":
                            CreateXml("PERSON-M001-" + subType + Guid.NewGuid(), outputPath, xmldoc);
                            subType = "6-";
                            break;

                        case "تعليق":
                            CreateXml("PERSON-M001-" + subType + Guid.NewGuid(), outputPath, xmldoc);
                            subType = "5-";
                            break;

                        case "انتقالي":
                            CreateXml("PERSON-M001-" + subType + Guid.NewGuid(), outputPath, xmldoc);
                            subType = "3-";
                            break;

                        case "فارغ التحصيل":
                            CreateXml("PERSON-M001-" + subType + Guid.NewGuid(), outputPath, xmldoc);
                            subType = "2-";
                            break;
                    }
                }
                #endregion
            }

            // Writes the last role's document, or the empty document when there are no roles, with
            // the current suffix and returns that path. Paths of earlier files are not returned.
            return CreateXml("PERSON-M001-" + subType + Guid.NewGuid(), outputPath, xmldoc);
        }

        /// <summary>
        /// Joins outputPath and the name with a backslash and adds .xml. It writes the document's
        /// InnerXml through a UTF-8 StreamWriter, replacing any file of that name, and returns the
        /// full path.
        /// </summary>
        private string CreateXml(string newFileName, string outputPath, XmlDocument xmldoc)
        {
            newFileName = outputPath + "\\" + newFileName + ".xml";
            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        /// <summary>
        /// Appends the identification block to parentNode in place: messageInfo with messageSeq "1"
        /// holding messageCode and messageName, then empty userInfo, organInfo and otherInfo
        /// elements. The childNode argument is only a placeholder, overwritten at once.
        /// </summary>
        private void CreateMessageModelNode(XmlDocument xmldoc, ref XmlElement parentNode, XmlElement childNode, string messageCode)
        {
            // messageName is always the literal "1", whatever the message code.
            string messageName = "1";
            XmlElement staticNode = xmldoc.CreateElement("test");

            childNode = CreateNode(xmldoc, parentNode, childNode, "messageInfo", "ns0", "http://ir.bp/norrelin/server/app/model/messageIdentificationType");
            childNode.SetAttribute("messageSeq", "1");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "messageCode", messageCode, "ns11", "http://ir.bp/norrelin/server/common/model/messageIdentification");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "messageName", messageName, "ns11", "http://ir.bp/norrelin/server/common/model/messageIdentification");

            childNode = CreateNode(xmldoc, parentNode, childNode, "userInfo", "ns0", "http://ir.bp/norrelin/server/app/model/messageIdentificationType");
            childNode = CreateNode(xmldoc, parentNode, childNode, "organInfo", "ns0", "http://ir.bp/norrelin/server/app/model/messageIdentificationType");
            childNode = CreateNode(xmldoc, parentNode, childNode, "otherInfo", "ns0", "http://ir.bp/norrelin/server/app/model/messageIdentificationType");
        }

        /// <summary>
        /// Adds xmlns:ns0 through xmlns:ns23 attributes to the root, so each of these prefixes is
        /// declared once there. tns is not among them; the root element itself is created in a tns
        /// namespace, so serialisation declares that prefix on the root.
        /// </summary>
        private static void CreateXmlHeader(XmlElement xmlelem)
        {
            xmlelem.SetAttribute("xmlns:ns0", "http://ir.bp/norrelin/server/app/model/messageIdentificationType");
            xmlelem.SetAttribute("xmlns:ns1", "http://ir.bp/norrelin/server/common/model/equipmentType");
            xmlelem.SetAttribute("xmlns:ns2", "http://ir.bp/norrelin/server/common/model/facilityType");
            xmlelem.SetAttribute("xmlns:ns3", "http://ir.bp/norrelin/server/common/model/personType");
            xmlelem.SetAttribute("xmlns:ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            xmlelem.SetAttribute("xmlns:ns5", "http://ir.bp/norrelin/server/common/model/resultType");
            xmlelem.SetAttribute("xmlns:ns6", "http://ir.bp/norrelin/server/common/model/eventType");
            xmlelem.SetAttribute("xmlns:ns7", "http://ir.bp/norrelin/server/common/model/projectType");
            xmlelem.SetAttribute("xmlns:ns8", "http://ir.bp/norrelin/server/common/entity/event");
            xmlelem.SetAttribute("xmlns:ns9", "http://ir.bp/norrelin/server/common/model/mouType");
            xmlelem.SetAttribute("xmlns:ns10", "http://ir.bp/norrelin/server/common/model/journalType");
            xmlelem.SetAttribute("xmlns:ns11", "http://ir.bp/norrelin/server/common/model/messageIdentification");
            xmlelem.SetAttribute("xmlns:ns12", "http://ir.bp/norrelin/server/common/model/subbaticalType");
            xmlelem.SetAttribute("xmlns:ns13", "http://ir.bp/norrelin/server/common/entity/address");
            xmlelem.SetAttribute("xmlns:ns14", "http://ir.bp/norrelin/server/common/entity/equipment");
            xmlelem.SetAttribute("xmlns:ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            xmlelem.SetAttribute("xmlns:ns16", "http://ir.bp/norrelin/server/common/entity/base");
            xmlelem.SetAttribute("xmlns:ns17", "http://ir.bp/norrelin/server/common/entity/facility");
            xmlelem.SetAttribute("xmlns:ns18", "http://ir.bp/norrelin/server/common/entity/journal");
            xmlelem.SetAttribute("xmlns:ns19", "http://ir.bp/norrelin/server/common/entity/mou");
            xmlelem.SetAttribute("xmlns:ns20", "http://ir.bp/norrelin/server/common/entity/person");
            xmlelem.SetAttribute("xmlns:ns21", "http://ir.bp/norrelin/server/common/entity/project");
            xmlelem.SetAttribute("xmlns:ns22", "http://ir.bp/norrelin/server/common/entity/result");
            xmlelem.SetAttribute("xmlns:ns23", "http://ir.bp/norrelin/server/common/entity/sabbatical");
        }

        /// <summary>
        /// Replaces ParentXml with the full personModel used by person exports. Compared with
        /// CreatePersonNodesForOtherObject it also writes deathDate, birth city and province,
        /// postal and electronic addresses, name variants and personUri.
        /// </summary>
        private void CreatePersonNodes(XmlDocument xmldoc, ref XmlElement ParentXml, Person _Person)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;
            // The personModel is created in the tns prefix of the person-process namespace.
            ParentXml = xmldoc.CreateElement("tns", "personModel", "http://ir.bp/norrelin/server/app/model/personProcessType");


            childNode = xmldoc.CreateElement("ns3", "personDescModel", "http://ir.bp/norrelin/server/common/model/personType");

            staticNode = xmldoc.CreateElement("ns3", "person", "http://ir.bp/norrelin/server/common/model/personType");
            // cntrId is a fixed attribute value on the person element. The same value is set on
            // each postal address below.
            staticNode.SetAttribute("cntrId", "364");
            messageNode = staticNode;

            // Person fields use the ns20 entity prefix, and sex is written with ToString.
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "nationalCode", _Person.NationalCode, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "sex", _Person.Sex.ToString(), "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "birthDate", _Person.BirthDate, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "deathDate", _Person.DeathDate, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createBy", CreateBy, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createDate", CreateDate, "ns20", "http://ir.bp/norrelin/server/common/entity/person");

            childNode.AppendChild(staticNode);
            XmlElement citynode = xmldoc.CreateElement("ns3", "cityName", "http://ir.bp/norrelin/server/common/model/personType");
            XmlElement province = xmldoc.CreateElement("ns3", "provinceOfBirthName", "http://ir.bp/norrelin/server/common/model/personType");

            // cityName and provinceOfBirthName are appended inside personDescModel after the
            // person element.
            citynode = CreateNode(xmldoc, childNode, citynode, "cityName", _Person.CityName, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            province = CreateNode(xmldoc, childNode, province, "provinceOfBirthName", _Person.ProvinceOfBirthName, "ns3", "http://ir.bp/norrelin/server/common/model/personType");

            ParentXml.AppendChild(childNode);

            childNode = xmldoc.CreateElement("ns3", "name", "http://ir.bp/norrelin/server/common/model/personType");

            // The name block's startDate takes BirthDate.
            staticNode = CreateNode(xmldoc, childNode, staticNode, "firstName", _Person.FirstName, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "familyName", _Person.FamilyName, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Person.BirthDate, "ns3", "http://ir.bp/norrelin/server/common/model/personType");

            ParentXml.AppendChild(childNode);

            // A null PersonPostalAddresses adds no address at all. Otherwise each entry becomes an
            // outer postaddress with an inner postaddress (address, postalCode, tel, empty fax).
            // These are followed by country, province, city, a fixed address-type literal,
            // BirthDate as startDate and an empty endDate.
            if (_Person.PersonPostalAddresses != null)
            {
                for (int i = 0; i < _Person.PersonPostalAddresses.Length; i++)
                {
                    childNode = xmldoc.CreateElement("ns3", "postaddress", "http://ir.bp/norrelin/server/common/model/personType");

                    staticNode = xmldoc.CreateElement("ns3", "postaddress", "http://ir.bp/norrelin/server/common/model/personType");
                    staticNode.SetAttribute("cntrId", "364");
                    messageNode = staticNode;

                    // Inner postaddress fields use the ns13 address prefix.
                    messageNode = CreateNode(xmldoc, staticNode, messageNode, "address", _Person.PersonPostalAddresses[i].Address, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                    messageNode = CreateNode(xmldoc, staticNode, messageNode, "postalCode", _Person.PersonPostalAddresses[i].PostalCode, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                    messageNode = CreateNode(xmldoc, staticNode, messageNode, "tel", _Person.PersonPostalAddresses[i].Tel, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                    messageNode = CreateNode(xmldoc, staticNode, messageNode, "fax", "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                    childNode.AppendChild(staticNode);

                    staticNode = CreateNode(xmldoc, childNode, staticNode, "countryCode", "ايران", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "provinceName", _Person.PersonPostalAddresses[i].ProvinceName, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "cityName", _Person.PersonPostalAddresses[i].CityName_add, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "addressTypeName", "منزل", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Person.BirthDate, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                    staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", "ns3", "http://ir.bp/norrelin/server/common/model/personType");

                    ParentXml.AppendChild(childNode);
                }
            }

            // Each entry can add two electronicaddress blocks, one for ElectronicAddress_Ou and
            // one for ElectronicAddress_Prs, each written when its value is not the empty string.
            // A null value passes that test and gives a block with an empty address. An entry with
            // both values empty adds nothing.
            if (_Person.PersonElectronicAddresses != null && _Person.PersonElectronicAddresses.Length > 0)
            {
                for (int i = 0; i < _Person.PersonElectronicAddresses.Length; i++)
                {
                    childNode = xmldoc.CreateElement("ns3", "electronicaddress", "http://ir.bp/norrelin/server/common/model/personType");
                    staticNode = xmldoc.CreateElement("ns3", "electronicaddress", "http://ir.bp/norrelin/server/common/model/personType");
                    if (_Person.PersonElectronicAddresses[i].ElectronicAddress_Ou != "")
                    {
                        childNode = xmldoc.CreateElement("ns3", "electronicaddress", "http://ir.bp/norrelin/server/common/model/personType");
                        staticNode = xmldoc.CreateElement("ns3", "electronicaddress", "http://ir.bp/norrelin/server/common/model/personType");
                        messageNode = CreateNode(xmldoc, staticNode, messageNode, "electronicAddress", _Person.PersonElectronicAddresses[i].ElectronicAddress_Ou, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                        childNode.AppendChild(staticNode);

                        // Type name and type are fixed Persian literals, and startDate is always
                        // DefultDate.
                        staticNode = CreateNode(xmldoc, childNode, staticNode, "addressTypeName", "سازمانی", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                        staticNode = CreateNode(xmldoc, childNode, staticNode, "addressType", "ایمیل", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                        staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", DefultDate, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                        staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", "ns3", "http://ir.bp/norrelin/server/common/model/personType");

                        ParentXml.AppendChild(childNode);

                    }

                    if (_Person.PersonElectronicAddresses[i].ElectronicAddress_Prs != "")
                    {
                        childNode = xmldoc.CreateElement("ns3", "electronicaddress", "http://ir.bp/norrelin/server/common/model/personType");
                        staticNode = xmldoc.CreateElement("ns3", "electronicaddress", "http://ir.bp/norrelin/server/common/model/personType");
                        messageNode = CreateNode(xmldoc, staticNode, messageNode, "electronicAddress", _Person.PersonElectronicAddresses[i].ElectronicAddress_Prs, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                        childNode.AppendChild(staticNode);

                        staticNode = CreateNode(xmldoc, childNode, staticNode, "addressTypeName", "شخصي", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                        staticNode = CreateNode(xmldoc, childNode, staticNode, "addressType", "ایمیل", "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                        staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", DefultDate, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                        staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", "ns3", "http://ir.bp/norrelin/server/common/model/personType");

                        ParentXml.AppendChild(childNode);
                    }

                }
            }
            else
            {
                // With a null or empty array, a single empty electronicaddress element is written
                // instead.
                childNode = xmldoc.CreateElement("ns3", "electronicaddress", "http://ir.bp/norrelin/server/common/model/personType");
                ParentXml.AppendChild(childNode);
            }

            childNode = xmldoc.CreateElement("ns3", "personNameVariants", "http://ir.bp/norrelin/server/common/model/personType");

            // nameVariant and its startDate are added only for a non-empty NameVariant;
            // personNameVariants itself is always written, empty otherwise. A missing BirthDate
            // becomes null, which SanitizeXml turns into an empty startDate.
            if (_Person.NameVariant != "")
            {
                staticNode = CreateNode(xmldoc, childNode, staticNode, "nameVariant", _Person.NameVariant, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", ((_Person.BirthDate != null && _Person.BirthDate != "") ? _Person.BirthDate : null), "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            }
            ParentXml.AppendChild(childNode);

            // personUri always ends with empty modifiedBy and modefiedDate elements after the
            // creation stamp.
            childNode = xmldoc.CreateElement("ns3", "personUri", "http://ir.bp/norrelin/server/common/model/personType");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "uri", _Person.PersonUri, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createBy", CreateBy, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "createDate", CreateDate, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "modifiedBy", "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "modefiedDate", "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            ParentXml.AppendChild(childNode);
        }

        /// <summary>
        /// Replaces ParentXml with a short personModel in the caller's prefix and namespace. It
        /// holds personDescModel, containing the person element (nationalCode, sex, birthDate and
        /// the creation stamp), and the name block. Used where a person is listed inside another
        /// record.
        /// </summary>
        private void CreatePersonNodesForOtherObject(XmlDocument xmldoc, ref XmlElement ParentXml, Person _Person, string Prefix, string Uri)
        {
            XmlElement childNode = xmldoc.CreateElement("test");
            XmlElement staticNode = childNode;
            XmlElement messageNode = childNode;

            ParentXml = xmldoc.CreateElement(Prefix, "personModel", Uri);

            childNode = xmldoc.CreateElement("ns3", "personDescModel", "http://ir.bp/norrelin/server/common/model/personType");

            staticNode = xmldoc.CreateElement("ns3", "person", "http://ir.bp/norrelin/server/common/model/personType");
            staticNode.SetAttribute("cntrId", "364");
            messageNode = staticNode;

            messageNode = CreateNode(xmldoc, staticNode, messageNode, "nationalCode", _Person.NationalCode, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "sex", _Person.Sex.ToString(), "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "birthDate", _Person.BirthDate, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createBy", CreateBy, "ns20", "http://ir.bp/norrelin/server/common/entity/person");
            messageNode = CreateNode(xmldoc, staticNode, messageNode, "createDate", CreateDate, "ns20", "http://ir.bp/norrelin/server/common/entity/person");

            childNode.AppendChild(staticNode);
            ParentXml.AppendChild(childNode);

            childNode = xmldoc.CreateElement("ns3", "name", "http://ir.bp/norrelin/server/common/model/personType");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "firstName", _Person.FirstName, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "familyName", _Person.FamilyName, "ns3", "http://ir.bp/norrelin/server/common/model/personType");
            staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Person.BirthDate, "ns3", "http://ir.bp/norrelin/server/common/model/personType");

            ParentXml.AppendChild(childNode);
        }

        /// <summary>
        /// Writes an M402 document updating one organization. Its ouModel is built inline with
        /// group title, name entries, type, postal and electronic addresses and URI. When it is not
        /// the main organization, an ouCorrelateOuModel linking it to mainOrgan follows. mainOrgan
        /// must be set first. The file name uses the current subType without setting it.
        /// </summary>
        public string CreateOrganXml(Organization __Organ, string outputPath)
        {

            XmlDocument xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            modelXml = xmldoc.CreateElement("tns", "ouUpdateModel", "http://ir.bp/norrelin/server/app/model/OuProcessType");
            xmldoc.AppendChild(modelXml);
            CreateXmlHeader(modelXml);

            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/OuProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;
            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M402");

            modelXml.AppendChild(messageXml);

            // Assembled inline. Unlike CreateOuModel's output, it carries clasIdGrupTitle and
            // address blocks, and its organizationunit has no createBy or createDate.
            messageXml = xmldoc.CreateElement("tns", "ouModel", "http://ir.bp/norrelin/server/app/model/OuProcessType");

            childXml = CreateNode(xmldoc, messageXml, childXml, "organizationunit", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            staticXml = CreateNode(xmldoc, childXml, staticXml, "budgetCode", __Organ.BudgetCode, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            staticXml = CreateNode(xmldoc, childXml, staticXml, "permission", __Organ.Permission, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");

            // Only an empty EstablishDate falls back to DefultDate here; null is written as an
            // empty establishDate.
            if (__Organ.EstablishDate != "")
                staticXml = CreateNode(xmldoc, childXml, staticXml, "establishDate", __Organ.EstablishDate, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            else
                staticXml = CreateNode(xmldoc, childXml, staticXml, "establishDate", DefultDate, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");

            messageXml.AppendChild(childXml);
            // clasIdGrupTitle follows the organizationunit block directly under ouModel.
            childXml = CreateNode(xmldoc, messageXml, childXml, "clasIdGrupTitle", __Organ.ClasIdGrupTitle, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

            // CreateOuInfoModel appends its entries under messageXml without replacing it.
            CreateOuInfoModel(xmldoc, ref messageXml, __Organ);

            childXml = CreateNode(xmldoc, messageXml, childXml, "ouType", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            staticXml = CreateNode(xmldoc, childXml, staticXml, "clasTypeName", __Organ.ClasTypeName, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            // startDate falls back to DefultDate when this organization's EstablishDate is empty.
            if (__Organ.EstablishDate != "")
                staticXml = CreateNode(xmldoc, childXml, staticXml, "startDate", mainOrgan.EstablishDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            else
                staticXml = CreateNode(xmldoc, childXml, staticXml, "startDate", DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

            messageXml.AppendChild(childXml);

            // The postal block is written only when Address is not null; an empty Address still
            // produces it.
            if (__Organ.Address != null)
            {
                childXml = xmldoc.CreateElement("ns4", "ouPostaddress", "http://ir.bp/norrelin/server/common/model/ouType");

                staticXml = xmldoc.CreateElement("ns4", "postaddress", "http://ir.bp/norrelin/server/common/model/ouType");
                staticXml.SetAttribute("cntrId", "364");
                parentXml = staticXml;

                parentXml = CreateNode(xmldoc, staticXml, parentXml, "address", __Organ.Address, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                parentXml = CreateNode(xmldoc, staticXml, parentXml, "postalCode", __Organ.PostalCode, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                parentXml = CreateNode(xmldoc, staticXml, parentXml, "tel", __Organ.Tel, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                parentXml = CreateNode(xmldoc, staticXml, parentXml, "fax", __Organ.Fax, "ns13", "http://ir.bp/norrelin/server/common/entity/address");
                childXml.AppendChild(staticXml);

                staticXml = CreateNode(xmldoc, childXml, staticXml, "countryCode", "ايران", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticXml = CreateNode(xmldoc, childXml, staticXml, "provinceName", __Organ.ProvinceName, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticXml = CreateNode(xmldoc, childXml, staticXml, "cityName", __Organ.CityName, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticXml = CreateNode(xmldoc, childXml, staticXml, "startDate", __Organ.EstablishDate != "" ? __Organ.EstablishDate : DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticXml = CreateNode(xmldoc, childXml, staticXml, "endDate", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                messageXml.AppendChild(childXml);
            }

            bool aded = false;
            // Email and web site each get an ouElectronicaddress block when non-empty, attached by
            // CreateNode as they are created. Their startDate falls back to DefultDate only when
            // EstablishDate is null, so an empty date stays empty.
            if (__Organ.ElectronicAddress_email != "")
            {
                childXml = CreateNode(xmldoc, messageXml, childXml, "ouElectronicaddress", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticXml = CreateNode(xmldoc, childXml, staticXml, "electronicaddress", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                parentXml = CreateNode(xmldoc, staticXml, parentXml, "electronicAddress", __Organ.ElectronicAddress_email, "ns13", "http://ir.bp/norrelin/server/common/entity/address");

                staticXml = CreateNode(xmldoc, childXml, staticXml, "addressTypeName", "ایمیل", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                if (__Organ.EstablishDate != null)
                    staticXml = CreateNode(xmldoc, childXml, staticXml, "startDate", __Organ.EstablishDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                else
                    staticXml = CreateNode(xmldoc, childXml, staticXml, "startDate", DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticXml = CreateNode(xmldoc, childXml, staticXml, "endDate", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                aded = true;
            }

            if (__Organ.ElectronicAddress_site != "")
            {
                childXml = CreateNode(xmldoc, messageXml, childXml, "ouElectronicaddress", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                staticXml = CreateNode(xmldoc, childXml, staticXml, "electronicaddress", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                parentXml = CreateNode(xmldoc, staticXml, parentXml, "electronicAddress", __Organ.ElectronicAddress_site, "ns13", "http://ir.bp/norrelin/server/common/entity/address");

                staticXml = CreateNode(xmldoc, childXml, staticXml, "addressTypeName", "وب سايت", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                if (__Organ.EstablishDate != null)
                    staticXml = CreateNode(xmldoc, childXml, staticXml, "startDate", __Organ.EstablishDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                else
                    staticXml = CreateNode(xmldoc, childXml, staticXml, "startDate", DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

                staticXml = CreateNode(xmldoc, childXml, staticXml, "endDate", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
                aded = true;
            }

            if (aded)
                messageXml.AppendChild(childXml);

            // This URI block holds only uri, with no createBy or createDate.
            childXml = CreateNode(xmldoc, messageXml, childXml, "organizationunitUri", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            staticXml = CreateNode(xmldoc, childXml, staticXml, "uri", __Organ.OrganizationunitUri, "ns15", "http://ir.bp/norrelin/server/common/entity/ou");
            messageXml.AppendChild(childXml);

            modelXml.AppendChild(messageXml);

            // correlateNode

            if (__Organ.OrganizationunitUri != mainOrgan.OrganizationunitUri && __Organ.RltnTitle.ToString().Trim() != "سازمان اصلی")
            {
                CreateCorrelateNodes(xmldoc, ref messageXml, __Organ);
                modelXml.AppendChild(messageXml);

            }
            modelXml.AppendChild(messageXml);

            xmldoc.AppendChild(modelXml);

            string newFileName = "ORGANIZATION-M402-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        /// <summary>
        /// Replaces ParentXml with ouCorrelateOuModel. It holds mainOrgan's ouModel followed by
        /// correlatedOu, which carries this organisation's relation title, its start date and an
        /// empty end date.
        /// </summary>
        private void CreateCorrelateNodes(XmlDocument xmldoc, ref XmlElement ParentXml, Organization _Organ)
        {
            ParentXml = xmldoc.CreateElement("tns", "ouCorrelateOuModel", "http://ir.bp/norrelin/server/app/model/OuProcessType");

            // Needs mainOrgan set. CreateOuModel reads all of mainOrgan's fields used for an
            // ouModel, including its name entries and URI.
            CreateOuModel(xmldoc, ref ParentXml, mainOrgan, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

            XmlElement childNode;
            XmlElement staticNode = childNode = ParentXml;


            childNode = xmldoc.CreateElement("ns4", "correlatedOu", "http://ir.bp/norrelin/server/common/model/ouType");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "rltnTitle", _Organ.RltnTitle, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            // An empty EstablishDate falls back to DefultDate; a null one is passed on and written
            // as an empty startDate.
            if (_Organ.EstablishDate != "")
                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", _Organ.EstablishDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");
            else
                staticNode = CreateNode(xmldoc, childNode, staticNode, "startDate", DefultDate, "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

            staticNode = CreateNode(xmldoc, childNode, staticNode, "endDate", "ns4", "http://ir.bp/norrelin/server/common/model/ouType");

            ParentXml.AppendChild(childNode);
        }

        /// <summary>
        /// Writes an M301 document for one event instance. It holds the Event as eventModel, the
        /// instance as eventinstanceModel, empty mouModel and lateralEventInstanceModel elements,
        /// then one section per organization and per person. Event, Organizations, Persons and all
        /// role arrays must be non-null. The file-name suffix comes from the event's TypeTitle.
        /// </summary>
        public string CreateEventInstanceXml(EventInstance __EventInstance, string outputPath)
        {
            XmlDocument xmldoc;
            XmlElement modelXml, messageXml, childXml, parentXml, staticXml;
            string newFileName = "";

            xmldoc = new XmlDocument();

            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
            xmldoc.InsertBefore(xmldecl, xmldoc.DocumentElement);

            modelXml = xmldoc.CreateElement("tns", "eventRegistrationModel", "http://ir.bp/norrelin/server/app/model/eventProcessType");
            CreateXmlHeader(modelXml);


            messageXml = xmldoc.CreateElement("tns", "messageModel", "http://ir.bp/norrelin/server/app/model/eventProcessType");
            staticXml = messageXml; childXml = messageXml; parentXml = messageXml;


            CreateMessageModelNode(xmldoc, ref messageXml, childXml, "M301");
            modelXml.AppendChild(messageXml);

            // CreateEventModel replaces messageXml with an eventModel in the tns prefix of the
            // event-process namespace.
            CreateEventModel(xmldoc, ref messageXml, __EventInstance.Event, "tns", "http://ir.bp/norrelin/server/app/model/eventProcessType");
            modelXml.AppendChild(messageXml);

            messageXml = CreateNode(xmldoc, modelXml, messageXml, "lEventModel", "tns", "http://ir.bp/norrelin/server/app/model/eventProcessType");

            // CreateEventInstanceModel builds eventinstanceModel inside the lEventModel just
            // attached and returns it. The AppendChild below moves it from there to the end of the
            // root.
            CreateEventInstanceModel(xmldoc, ref messageXml, __EventInstance, "tns", "http://ir.bp/norrelin/server/app/model/eventProcessType");
            modelXml.AppendChild(messageXml);

            // mouModel and lateralEventInstanceModel are written as empty elements on the root.
            messageXml = CreateNode(xmldoc, modelXml, messageXml, "mouModel", "tns", "http://ir.bp/norrelin/server/app/model/eventProcessType");

            messageXml = CreateNode(xmldoc, modelXml, messageXml, "lateralEventInstanceModel", "tns", "http://ir.bp/norrelin/server/app/model/eventProcessType");

            for (int i = 0; i < __EventInstance.Organizations.Length; i++)
            {
                messageXml = xmldoc.CreateElement("tns", "ouPartEventinstanceModel", "http://ir.bp/norrelin/server/app/model/eventProcessType");
                // The organization's ouModel uses the ns6 prefix of the event model namespace
                // rather than ns4.
                CreateOuModel(xmldoc, ref messageXml, __EventInstance.Organizations[i], "ns6", "http://ir.bp/norrelin/server/common/model/eventType");

                for (int j = 0; j < __EventInstance.Organizations[i].OrganRole.Length; j++)
                {
                    // Each role adds an eventinstanceOu holding roleTitle, with an empty
                    // eventinstanceDeadlineModel nested inside it.
                    childXml = CreateNode(xmldoc, messageXml, childXml, "eventinstanceOu", "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                    staticXml = CreateNode(xmldoc, childXml, staticXml, "roleTitle", __EventInstance.Organizations[i].OrganRole[j].RoleTitle, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                    childXml = CreateNode(xmldoc, childXml, staticXml, "eventinstanceDeadlineModel", "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                }
                modelXml.AppendChild(messageXml);
            }

            for (int i = 0; i < __EventInstance.Persons.Length; i++)
            {
                messageXml = xmldoc.CreateElement("tns", "personPartEventinstanceModel", "http://ir.bp/norrelin/server/app/model/eventProcessType");
                CreatePersonNodesForOtherObject(xmldoc, ref childXml, __EventInstance.Persons[i], "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                messageXml.AppendChild(childXml);

                // Each role adds an eventinstancePerson holding roletitle, placed after the
                // person's personModel.
                for (int j = 0; j < __EventInstance.Persons[i].PersonRoles.Length; j++)
                {
                    childXml = xmldoc.CreateElement("ns6", "eventinstancePerson", "http://ir.bp/norrelin/server/common/model/eventType");
                    staticXml = CreateNode(xmldoc, childXml, staticXml, "roletitle", __EventInstance.Persons[i].PersonRoles[j].RoleTitle, "ns6", "http://ir.bp/norrelin/server/common/model/eventType");
                    messageXml.AppendChild(childXml);
                }
                modelXml.AppendChild(messageXml);
            }

            modelXml.AppendChild(messageXml);
            xmldoc.AppendChild(modelXml);

            // Nine fixed Persian type titles map to suffixes "70-" through "78-" in the order
            // listed. A title matching none leaves subType at whatever the previous export set,
            // for example "1-" directly after CreateReaserchXml.
            switch (__EventInstance.Event.TypeTitle)
            {
                case "همايش (كنگره)":
                    subType = "70-";
                    break;
                case "هم انديشي (سمينار)":
                    subType = "71-";
                    break;
                case "فرآهم آيي (كنفرانس)":
                    subType = "72-";
                    break;
                case "كارگاه پژوهشي":
                    subType = "73-";
                    break;
                case "هم نشست (سمپوزيوم)":
                    subType = "74-";
                    break;
                case "نمايشگاه":
                    subType = "75-";
                    break;
                case "مسابقه":
                    subType = "76-";
                    break;
                case "جشنواره":
                    subType = "77-";
                    break;
                case "گردهمايي (ميتينگ)":
                    subType = "78-";
                    break;


            }

            // File name EventInstance-M301-<subType><guid>.xml under outputPath.
            newFileName = "EventInstance-M301-" + subType + Guid.NewGuid();
            newFileName = outputPath + "\\" + newFileName + ".xml";

            using (StreamWriter sw = new StreamWriter(newFileName))
            {
                sw.Write(xmldoc.InnerXml);
            }

            return newFileName;
        }

        private XmlElement CreateNode(XmlDocument xmlDocument, XmlElement ParentElement, XmlElement ChildElement, string ElementName, string ElementValue)
        {
            ChildElement = xmlDocument.CreateElement(ElementName);
            ChildElement.InnerXml = SanitizeXml(ElementValue);
            ParentElement.AppendChild(ChildElement);
            return ChildElement;
        }

        private XmlElement CreateNode(XmlDocument xmlDocument, XmlElement ParentElement, XmlElement ChildElement, string ElementName)
        {
            ChildElement = xmlDocument.CreateElement(ElementName);
            ParentElement.AppendChild(ChildElement);
            return ChildElement;
        }

        /// <summary>
        /// Creates a prefixed element, fills it with the escaped value, appends it to ParentElement
        /// and returns it. The ChildElement argument is never read, so callers pass any placeholder
        /// and take the return value. Setting InnerXml parses markup, which is why the value is
        /// escaped first: "R&amp;D" becomes R&amp;amp;D and reads back as R&amp;D. A null or empty
        /// value leaves the element without content.
        /// </summary>
        private XmlElement CreateNode(XmlDocument xmlDocument, XmlElement ParentElement, XmlElement ChildElement, string ElementName, string ElementValue, string prefix, string uri)
        {
            ChildElement = xmlDocument.CreateElement(prefix, ElementName, uri);
            ChildElement.InnerXml = SanitizeXml(ElementValue);
            ParentElement.AppendChild(ChildElement);
            return ChildElement;
        }

        /// <summary>
        /// Same as above without a value: the new prefixed element is appended empty and returned,
        /// and the ChildElement argument is ignored.
        /// </summary>
        private XmlElement CreateNode(XmlDocument xmlDocument, XmlElement ParentElement, XmlElement ChildElement, string ElementName, string prefix, string uri)
        {
            ChildElement = xmlDocument.CreateElement(prefix, ElementName, uri);
            ParentElement.AppendChild(ChildElement);
            return ChildElement;
        }

        /// <summary>
        /// Escapes text so that InnerXml parses it back as the same characters. Null and empty
        /// input both give the empty string.
        /// </summary>
        private string SanitizeXml(string source)
        {
            if (string.IsNullOrEmpty(source))
            {
                return string.Empty;
            }
            // Text with no '&', '<' or '>' is returned unchanged. Quotes are left as they are, as
            // element content allows.
            if ((source.IndexOf('&') < 0) && (source.IndexOf('>') < 0) && (source.IndexOf('<') < 0))
            {
                return source;
            }

            var sb = new StringBuilder(source);
            // '&' is replaced first, so the entities produced afterwards are not escaped a second
            // time. Trace: "a<b & c" becomes "a<b &amp; c" and then "a&lt;b &amp; c".
            sb = sb.Replace("&", "&amp;").Replace("&lt;", "<>lt;").Replace("&gt;", "<>gt;").Replace("&apos;", "<>apos;").Replace("&quot;", "<>quot;").Replace("<", "&lt;").Replace(">", "&gt;");
            return sb.ToString();
        }
    }
}
