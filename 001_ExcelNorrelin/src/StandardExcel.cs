/*
 * Converts one Excel workbook into XML files, one per record, using CreateXmlFile.StandardXmlFile,
 * and writes them to a folder named after the workbook. ExcelFileToXml opens the workbook
 * read-only and records the position of each known sheet. It then reads the main organization and
 * walks every sheet from row 9, where consecutive rows with the same column-2 URI form one record.
 * On the first row of a record, a Set*Values builder reads the record's own columns and walks down
 * its rows to gather related people, organizations and roles. The Find* helpers resolve references
 * into other sheets through the shared workbook field. Excel COM objects are closed and released
 * on both the normal and the error path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using CreateXmlFile;
using System.IO;

namespace Excel_Norrelin
{
    /// <summary>
    /// An instance keeps state between calls. The workbook field, the sheet positions and the
    /// last-built record of each kind stay set after ExcelFileToXml returns, and every builder and
    /// lookup reads other sheets through that shared state.
    /// </summary>
    public class StandardExcel
    {
        #region Fields
        /// <summary>
        /// Every builder and Find helper reaches the other sheets through this field.
        /// ExcelFileToXml must assign it before any of them runs.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook xlWorkBook;
        /// <summary>
        /// Built by ReadMainOrgan from the ORGANIZATION sheet and handed to the XML writer before
        /// any record is written.
        /// </summary>
        private CreateXmlFile.Organization MainOrgan;

        /// <summary>
        /// These hold the 1-based Worksheets positions set in the first pass of ExcelFileToXml; 0
        /// means no sheet with that name was seen. The PATENT and PRODUCT sheets have no position
        /// field, so they are reached only by name in the main loop.
        /// </summary>
        private int personSheetID = 0;
        private int researchSheetID = 0;
        private int organizationSheetID = 0;
        private int thesisSheetID = 0;
        private int paperSheetID = 0;
        private int journalSheetID = 0;
        private int eventSheetID = 0;
        private int eventInstanceSheetID = 0;
        private int MOUSheetID = 0;
        private int journalVolumeSheetID = 0;
        private int BookSheetID = 0;

        /// <summary>
        /// Each of these holds the last record built for its sheet. The main loop compares the next
        /// row's column-2 URI against it to skip the continuation rows of that record. On a new
        /// instance they are empty objects whose URI properties are null, which nvl turns into "".
        /// </summary>
        private CreateXmlFile.Person __Person = new CreateXmlFile.Person();
        private CreateXmlFile.Organization __Organization = new CreateXmlFile.Organization();
        private CreateXmlFile.Research __Research = new CreateXmlFile.Research();
        private CreateXmlFile.Thesis __Thesis = new CreateXmlFile.Thesis();
        private CreateXmlFile.MOU __MOU = new CreateXmlFile.MOU();
        private CreateXmlFile.Paper __Paper = new CreateXmlFile.Paper();
        private CreateXmlFile.Event __Event = new CreateXmlFile.Event();
        private CreateXmlFile.EventInstance __EventInstance = new CreateXmlFile.EventInstance();
        private CreateXmlFile.Book __Book = new CreateXmlFile.Book();
        private CreateXmlFile.Patent __Patent = new CreateXmlFile.Patent();
        private CreateXmlFile.Product __Product = new CreateXmlFile.Product();
        private CreateXmlFile.Journal __Journal = new CreateXmlFile.Journal();
        #endregion

        #region Properties
        /// <summary>
        /// ExcelFileToXml replaces the workbook on each call and closes and releases it before
        /// returning. After a call, this property refers to a workbook that is no longer open.
        /// </summary>
        public Microsoft.Office.Interop.Excel.Workbook XlWorkBook
        {
            get { return xlWorkBook; }
            set { xlWorkBook = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// تبدیل فایل اکسل به فایل های
        /// تولید شده توسط ایکسمل
        /// </summary>
        public string ExcelFileToXml(string fileName, string path, string outputPath)
        {
            // Returns the folder of the last XML file that was written successfully, or "" when no
            // record produced a result. fileName must be a path Excel can open. Any exception
            // raised while a sheet is processed closes Excel and is rethrown to the caller.
            Excel.Application xlApp;
            // Reassigned for each sheet in both passes. Only the last sheet assigned is released
            // at the end.
            Excel.Worksheet xlWorkSheet = new Excel.Worksheet();

            // Passed for the optional arguments of Workbook.Close.
            object misValue = System.Reflection.Missing.Value;

            // Starts an Excel instance through COM. Both the normal path and the catch below call
            // Quit and release it, because an unreleased instance would stay open.
            xlApp = new Excel.Application();

            // Holds the value returned by the most recent Create*Xml call. That value is finally
            // passed to Path.GetDirectoryName, so it is treated as a file path.
            string ResultStr = "";
            // The output folder is the given outputPath plus the workbook file name, without
            // folder and extension. For example, fileName "C:\in\data.xlsx" with outputPath
            // "C:\out" gives "C:\out\data".
            outputPath = outputPath + @"\" + Path.GetFileNameWithoutExtension(fileName);

            #region XML FILE
            // Only files directly inside the folder are deleted; subfolders and their files stay.
            // GetFiles runs again on every pass, so the loop ends once the folder holds no files.
            if (Directory.Exists(outputPath))
            {
                while (Directory.GetFiles(outputPath).Length > 0)
                {
                    File.Delete(Directory.GetFiles(outputPath)[0]);
                }
            }
            // CreateDirectory does nothing when the folder already exists. From here on, the
            // folder exists and holds no files at its top level.
            Directory.CreateDirectory(outputPath);
            #endregion
            // The workbook is opened read-only, without updating links. Storing it in the field is
            // what lets the builders and Find helpers read this workbook.
            xlWorkBook = xlApp.Workbooks.Open(fileName, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);

            // First pass: this records the 1-based Worksheets index of each known sheet by name,
            // matched case-insensitively. The lookups below depend on these IDs, and an ID left
            // at 0 makes Worksheets[0] fail when that sheet is needed.
            for (int sn1 = 0; sn1 < xlWorkBook.Sheets.Count; sn1++)
            {
                // Worksheets is indexed from 1, so position sn1 + 1 is stored for the sheet found
                // at loop index sn1.
                xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets[sn1 + 1];

                #region MyRegion
                // Sheet names must equal these literals after upper-casing, including the
                // spellings JURNAL and JURNAL_VOLUME. Any other sheet is ignored in this pass.
                switch (xlWorkSheet.Name.ToUpper())
                {
                    case "PERSON":
                        personSheetID = sn1 + 1;
                        break;
                    case "ORGANIZATION":
                        organizationSheetID = sn1 + 1;
                        break;
                    case "RESEARCH":
                        researchSheetID = sn1 + 1;
                        break;
                    case "THESIS":
                        thesisSheetID = sn1 + 1;
                        break;
                    case "PAPER":
                        paperSheetID = sn1 + 1;
                        break;
                    case "JURNAL":
                        journalSheetID = sn1 + 1;
                        break;
                    case "EVENT":
                        eventSheetID = sn1 + 1;
                        break;
                    case "JURNAL_VOLUME":
                        journalVolumeSheetID = sn1 + 1;
                        break;
                    case "EVENT_INSTANCE":
                        eventInstanceSheetID = sn1 + 1;
                        break;
                    case "MOU":
                        MOUSheetID = sn1 + 1;
                        break;
                    case "BOOK":
                        BookSheetID = sn1 + 1;
                        break;
                    default:
                        break;
                }
                #endregion
            }

            // Keeps the last good result so that ResultStr can be set back to it when a later call
            // returns nothing usable.
            string LastCheckUri = "";
            // The key of the current row: column 2 on most sheets, and column 2 joined to column 4
            // on EVENT_INSTANCE.
            string CurrentCheckUri = "";

            // One writer serves the whole run, so every Create*Xml call sees the same MainOrgan.
            CreateXmlFile.StandardXmlFile s = new CreateXmlFile.StandardXmlFile();

            // This must run after the workbook is open and before the first Create*Xml call.
            // ReadMainOrgan finds the ORGANIZATION sheet by name itself and does not use
            // organizationSheetID.
            MainOrgan = ReadMainOrgan(xlWorkBook);
            s.MainOrgan = MainOrgan;

            // Set when a row's column 2 is blank. That row ends the current sheet.
            bool isEmptyRecord = false;

            // The second pass visits every sheet in workbook order. The try covers one sheet, and
            // any exception from a builder or lookup ends the whole conversion through the catch
            // below.
            for (int sn1 = 0; sn1 < xlWorkBook.Sheets.Count; sn1++)
            {
                // Reset for each sheet so that a blank row on the previous sheet does not stop
                // this one.
                isEmptyRecord = false;
                try
                {

                    xlWorkSheet = (Microsoft.Office.Interop.Excel.Worksheet)xlWorkBook.Worksheets[sn1 + 1];

                    // Data rows start at row 9 on every sheet. The bound is UsedRange.Rows.Count +
                    // 1, but the loop usually ends earlier at the first row whose column 2 is
                    // blank.
                    for (int row1 = 9; row1 <= xlWorkSheet.UsedRange.Rows.Count + 1; row1++)
                    {
                        // The sheet name is tested again on every row. EVENT, JURNAL_VOLUME and
                        // any unlisted sheet fall to default; the first two are read only through
                        // lookups from other sheets.
                        switch (xlWorkSheet.Name.ToUpper())
                        {
                            // One person XML is written per run of identical URIs. For example,
                            // rows 9 and 10 both holding p1 and row 11 holding p2 give two files,
                            // written at rows 9 and 11.
                            case "PERSON":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    // In the example, at row 10 the URI p1 equals
                                    // __Person.PersonUri, so nothing is built and ResultStr keeps
                                    // the row-9 value.
                                    if (CurrentCheckUri != nvl(__Person.PersonUri))
                                    {
                                        // Replacing __Person also makes this record the reference
                                        // for the next row's comparison.
                                        __Person = SetPersonValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreatePersonXml(__Person, outputPath);
                                    }
                                }
                                else
                                {
                                    // The blank row is not written. The loop stops at the
                                    // isEmptyRecord check after the result check.
                                    isEmptyRecord = true;
                                }
                                break;
                            case "ORGANIZATION":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    //رکورد های خالی مورد بررسی قرار نمی گیرد
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    // Organizations are built from a single row, so a run of
                                    // repeated URIs writes only the first row's data.
                                    if (CurrentCheckUri != nvl(__Organization.OrganizationunitUri))
                                    {
                                        __Organization = SetOrganValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreateOrganXml(__Organization, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "RESEARCH":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    //رکورد های خالی مورد بررسی قرار نمی گیرد
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    // SetReaserchValues itself gathers every row of this project,
                                    // so skipping the following rows with the same URI loses
                                    // nothing.
                                    if (CurrentCheckUri != nvl(__Research.ProjectUri))
                                    {
                                        __Research = SetReaserchValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreateReaserchXml(__Research, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "THESIS":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    //رکورد های خالی مورد بررسی قرار نمی گیرد
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    // Thesis records work like research: the builder walks all
                                    // rows of the project starting from this one.
                                    if (CurrentCheckUri != nvl(__Thesis.ProjectUri))
                                    {
                                        __Thesis = SetThesisValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreateThesisXml(__Thesis, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "PAPER":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();



                                    // Only adjacent repeats are skipped. A URI that comes back
                                    // after a different URI is built and written again.
                                    if (CurrentCheckUri != nvl(__Paper.Uri))
                                    {
                                        __Paper = SetPaperValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreatePaperXml(__Paper, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "MOU":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    // The MOU builder collects the organizations from all rows of
                                    // this URI.
                                    if (CurrentCheckUri != nvl(__MOU.Uri))
                                    {
                                        __MOU = SetMOUValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreateMOUXml(__MOU, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "EVENT_INSTANCE":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    // An event instance is keyed by the event URI in column 2 plus
                                    // the instance URI in column 4. Rows of the same event with
                                    // different instances are therefore separate records.
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() + ((Excel.Range)xlWorkSheet.Cells[row1, 4]).Text.ToString();

                                    // Concatenating two null strings in C# gives "". Before any
                                    // instance is built, the comparison value is therefore "".
                                    if (CurrentCheckUri != nvl(__EventInstance.EventUri + __EventInstance.EventinstanceUri))
                                    {
                                        __EventInstance = SetEventInstanceValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreateEventInstanceXml(__EventInstance, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "BOOK":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    if (CurrentCheckUri != nvl(__Book.Uri))
                                    {
                                        // The book builder also resolves a research project, which
                                        // can raise an exception if that project URI is missing
                                        // from the RESEARCH sheet.
                                        __Book = SetBookValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreateBookXml(__Book, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "PATENT":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    if (CurrentCheckUri != nvl(__Patent.Uri))
                                    {
                                        // PATENT has no recorded sheet position. It is processed
                                        // only because its name matches here.
                                        __Patent = SetPatentValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreatePatentXml(__Patent, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "PRODUCT":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    if (CurrentCheckUri != nvl(__Product.Uri))
                                    {
                                        // PRODUCT, like PATENT, is reached only by this name
                                        // match.
                                        __Product = SetProductValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreateProductXml(__Product, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            case "JURNAL":
                                if (((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString() != "")
                                {
                                    CurrentCheckUri = ((Excel.Range)xlWorkSheet.Cells[row1, 2]).Text.ToString();

                                    if (CurrentCheckUri != nvl(__Journal.JournalUri))
                                    {
                                        // SetJournalValues also collects the index values from
                                        // column 27 of every row of this journal.
                                        __Journal = SetJournalValues(xlWorkSheet, row1, false);
                                        ResultStr = s.CreateJournalXml(__Journal, outputPath);
                                    }
                                }
                                else
                                {
                                    isEmptyRecord = true;
                                }
                                break;
                            // Sheets without a case leave ResultStr unchanged, so the check below
                            // judges whatever the previous sheet left behind.
                            default:
                                break;
                        }
                        // The sheet is abandoned when there is no result yet or when the last
                        // result contains NOT FOUND in any letter case. Before any record has been
                        // written, ResultStr is "", so a sheet without a case, or a blank first
                        // row, ends at its first row.
                        if (ResultStr == "" || ResultStr.ToUpper().Contains("NOT FOUND"))
                        {
                            // Sets the result back to the last good path so that the value
                            // returned at the end is still a written file.
                            ResultStr = LastCheckUri;
                            break;
                        }
                        else
                        {
                            // On a continuation row, ResultStr is still the previous path, so this
                            // only stores the same value again.
                            LastCheckUri = ResultStr;
                        }

                        // Checked after the result check, so a blank row still passes through it
                        // first.
                        if (isEmptyRecord)
                        {
                            break;
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Excel is closed without saving and released before the exception is
                    // rethrown. Files already written in the output folder stay there.
                    xlWorkBook.Close(false, misValue, misValue);
                    xlApp.Quit();
                    releaseObject(xlWorkSheet);
                    releaseObject(xlWorkBook);
                    releaseObject(xlApp);
                    throw ex;
                }
            }



            // Close(false) discards any changes. Because the workbook was opened read-only,
            // nothing is written back.
            xlWorkBook.Close(false, misValue, misValue);
            xlApp.Quit();

            // The sheet, the workbook and then the application are released, in that order.
            releaseObject(xlWorkSheet);
            releaseObject(xlWorkBook);
            releaseObject(xlApp);

            // For a result such as C:\out\data\p1.xml, this returns C:\out\data.
            if (ResultStr != "")
                return System.IO.Path.GetDirectoryName(ResultStr);
            else
                return "";
        }

        /// <summary>
        /// Turns null into "" so that a row URI can be compared with a record that has not been
        /// filled in yet.
        /// </summary>
        private string nvl(string p)
        {
            if (p == null)
                return "";
            else
                return p;
        }
        /// <summary>
        /// For a non-empty value, each of two fixed character codes is replaced by another fixed
        /// character code. Null and "" are returned as they are.
        /// </summary>
        private string CorrectString(string Value)
        {
            if (String.IsNullOrEmpty(Value))
                return Value;
            else
                return Value.Replace(Convert.ToChar(1740), Convert.ToChar(1610)).Replace(Convert.ToChar(1705), Convert.ToChar(1603));
        }

        /// <summary>
        /// Builds a person from the given row only; it does not walk following rows. Every call in
        /// this class passes false for copyValuesFromPreviousRow.
        /// </summary>
        private Person SetPersonValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Person _Person = new Person();

            // The person's own fields come from columns 2 to 11 of this row.
            if (!copyValuesFromPreviousRow)
            {
                _Person.PersonUri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Person.FirstName = ((Excel.Range)ws.Cells[row, 3]).Text.ToString();
                _Person.FamilyName = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                _Person.NameVariant = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                _Person.NationalCode = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                // One fixed label in column 7 gives 1, a second label gives 2, and anything else,
                // including blank, gives 3.
                _Person.Sex = ((Excel.Range)ws.Cells[row, 7]).Text.ToString() == "مرد" ? 1 : ((Excel.Range)ws.Cells[row, 7]).Text.ToString() == "زن" ? 2 : 3;
                // Dates go through CorrectDate, so 1390/1/5 is stored as 1390/01/05.
                _Person.BirthDate = CorrectDate(((Excel.Range)ws.Cells[row, 8]).Text.ToString());
                _Person.DeathDate = CorrectDate(((Excel.Range)ws.Cells[row, 9]).Text.ToString());
                _Person.ProvinceOfBirthName = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                _Person.CityName = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
            }
            // i starts equal to row, so every cell below is read from the same row as the fields
            // above.
            int i = row;




            List<PersonRole> PersonRoleList = new List<PersonRole>();
            List<PersonPostalAddress> PersonPostalAddressList = new List<PersonPostalAddress>();
            List<PersonElectronicAddress> PersonElectronicAddressList = new List<PersonElectronicAddress>();
            List<Organization> OrganizationList = new List<Organization>();


            // Everything in this block depends on column 12. With a blank role title, no role,
            // organization or address is read, and all four arrays stay empty.
            if (((Excel.Range)ws.Cells[i, 12]).Text.ToString() != "")
            {
                PersonRole _PersonRole = new PersonRole();
                _PersonRole.RoleTitle = ((Excel.Range)ws.Cells[i, 12]).Text.ToString();
                _PersonRole.JobTitle = ((Excel.Range)ws.Cells[i, 13]).Text.ToString();
                _PersonRole.StartDate = CorrectDate(((Excel.Range)ws.Cells[i, 14]).Text.ToString());
                _PersonRole.EndDate = CorrectDate(((Excel.Range)ws.Cells[i, 15]).Text.ToString());
                _PersonRole.SlvlTitle = ((Excel.Range)ws.Cells[i, 16]).Text.ToString();
                _PersonRole.Grade = ((Excel.Range)ws.Cells[i, 17]).Text.ToString();
                _PersonRole.EmpsTitle = ((Excel.Range)ws.Cells[i, 18]).Text.ToString();
                _PersonRole.CopsTitle = ((Excel.Range)ws.Cells[i, 19]).Text.ToString();
                _PersonRole.StusTitle = ((Excel.Range)ws.Cells[i, 20]).Text.ToString();
                _PersonRole.ScstTitle = ((Excel.Range)ws.Cells[i, 21]).Text.ToString();
                _PersonRole.Edulname = ((Excel.Range)ws.Cells[i, 22]).Text.ToString();
                _PersonRole.Edufname = ((Excel.Range)ws.Cells[i, 23]).Text.ToString();
                PersonRoleList.Add(_PersonRole);

                // The organization URI in column 24 is resolved on the sheet named ORGANIZATION,
                // which is looked up by name. When the URI is not found, FindOrgan adds an empty
                // Organization.
                if (((Excel.Range)ws.Cells[i, 24]).Text.ToString() != "")
                {
                    Organization _Organization = new Organization();
                    _Organization = FindOrgan((Excel.Worksheet)xlWorkBook.Sheets["ORGANIZATION"], ((Excel.Range)ws.Cells[i, 24]).Text.ToString());
                    OrganizationList.Add(_Organization);
                }

                // A postal address is added only when column 28 is filled. Columns 26 to 30 then
                // become one address.
                if (((Excel.Range)ws.Cells[row, 28]).Text.ToString() != "")
                {
                    PersonPostalAddress _PersonPostalAddress = new PersonPostalAddress();
                    _PersonPostalAddress.ProvinceName = ((Excel.Range)ws.Cells[i, 26]).Text.ToString();
                    _PersonPostalAddress.CityName_add = ((Excel.Range)ws.Cells[i, 27]).Text.ToString();
                    _PersonPostalAddress.Address = ((Excel.Range)ws.Cells[i, 28]).Text.ToString();
                    _PersonPostalAddress.PostalCode = ((Excel.Range)ws.Cells[i, 29]).Text.ToString();
                    _PersonPostalAddress.Tel = ((Excel.Range)ws.Cells[i, 30]).Text.ToString();
                    PersonPostalAddressList.Add(_PersonPostalAddress);
                }


                // One electronic address holds columns 31 and 32. It is added when either of them
                // is filled.
                if (((Excel.Range)ws.Cells[row, 31]).Text.ToString() != "" || ((Excel.Range)ws.Cells[row, 32]).Text.ToString() != "")
                {
                    PersonElectronicAddress _PersonElectronicAddress = new PersonElectronicAddress();
                    _PersonElectronicAddress.ElectronicAddress_Prs = ((Excel.Range)ws.Cells[i, 31]).Text.ToString();
                    _PersonElectronicAddress.ElectronicAddress_Ou = ((Excel.Range)ws.Cells[i, 32]).Text.ToString();
                    PersonElectronicAddressList.Add(_PersonElectronicAddress);
                }

                i++;
            }

            // The arrays may be empty but are never null, because they come from lists created
            // above.
            _Person.PersonRoles = PersonRoleList.ToArray();
            _Person.PersonPostalAddresses = PersonPostalAddressList.ToArray();
            _Person.PersonElectronicAddresses = PersonElectronicAddressList.ToArray();
            _Person.PersonOrganization = OrganizationList.ToArray();

            return _Person;
        }
        /// <summary>
        /// Builds an organization from the 25 columns of one row (columns 2 to 26). No related rows
        /// are read.
        /// </summary>
        private Organization SetOrganValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Organization _Organ = new Organization();
            if (!copyValuesFromPreviousRow)
            {
                _Organ.OrganizationunitUri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Organ.BudgetCode = ((Excel.Range)ws.Cells[row, 3]).Text.ToString();
                _Organ.ClasTypeName = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                _Organ.Permission = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                _Organ.EstablishDate = CorrectDate(((Excel.Range)ws.Cells[row, 6]).Text.ToString());
                _Organ.ClasIdGrupTitle = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                _Organ.RltnTitle = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                _Organ.LangName = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();
                _Organ.Name_persian = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                _Organ.NameAbbreviation_persian = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                _Organ.NameTransliteration_persian = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                _Organ.Name_english = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                _Organ.NameAbbreviation_english = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                _Organ.NameTransliteration_english = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                _Organ.Name_arabic = ((Excel.Range)ws.Cells[row, 16]).Text.ToString();
                _Organ.NameAbbreviation_arabic = ((Excel.Range)ws.Cells[row, 17]).Text.ToString();
                _Organ.NameTransliteration_arabic = ((Excel.Range)ws.Cells[row, 18]).Text.ToString();
                _Organ.ProvinceName = ((Excel.Range)ws.Cells[row, 19]).Text.ToString();
                _Organ.CityName = ((Excel.Range)ws.Cells[row, 20]).Text.ToString();
                _Organ.Address = ((Excel.Range)ws.Cells[row, 21]).Text.ToString();
                _Organ.PostalCode = ((Excel.Range)ws.Cells[row, 22]).Text.ToString();
                _Organ.Tel = ((Excel.Range)ws.Cells[row, 23]).Text.ToString();
                _Organ.Fax = ((Excel.Range)ws.Cells[row, 24]).Text.ToString();
                _Organ.ElectronicAddress_site = ((Excel.Range)ws.Cells[row, 25]).Text.ToString();
                _Organ.ElectronicAddress_email = ((Excel.Range)ws.Cells[row, 26]).Text.ToString();

            }

            return _Organ;
        }
        /// <summary>
        /// Builds a research project. The project's own fields and names come from the given row,
        /// and people and organizations come from every following row that has the same ProjectUri
        /// in column 2.
        /// </summary>
        private Research SetReaserchValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Research _Reaserch = new Research();
            List<ResearchNameData> ResearchNameDataList = new List<ResearchNameData>();
            List<OrganRole> OrganRoleList = new List<OrganRole>();
            List<PersonRole> PersonRoleList = new List<PersonRole>();
            List<Person> PersonList = new List<Person>();
            List<Organization> OrganizationList = new List<Organization>();

            if (!copyValuesFromPreviousRow)
            {
                // ProjectUri is set only in this block, and the row walk below compares column 2
                // against it.
                _Reaserch.ProjectUri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Reaserch.ProposalApprovalDate = CorrectDate(((Excel.Range)ws.Cells[row, 3]).Text.ToString());
                _Reaserch.GrupTitle = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                _Reaserch.TypeTitle = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                _Reaserch.StusTitle = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                _Reaserch.Cost = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                _Reaserch.StartDate = CorrectDate(((Excel.Range)ws.Cells[row, 8]).Text.ToString());
                _Reaserch.EndDate = CorrectDate(((Excel.Range)ws.Cells[row, 9]).Text.ToString());
                _Reaserch.LangName = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();

                // One name entry is added per language whose title column is filled: columns 11 to
                // 13, 14 to 16 and 17 to 19. Each entry carries an English language name and a
                // fixed Persian label.
                ResearchNameData _ResearchNameData;
                if (((Excel.Range)ws.Cells[row, 11]).Text.ToString() != "")
                {
                    _ResearchNameData = new ResearchNameData();
                    _ResearchNameData.LangName = "Persian";
                    _ResearchNameData.PLangName = "فارسي";
                    _ResearchNameData.Title = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                    _ResearchNameData.Abstract = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    _ResearchNameData.Keyword = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    ResearchNameDataList.Add(_ResearchNameData);
                }
                if (((Excel.Range)ws.Cells[row, 14]).Text.ToString() != "")
                {
                    _ResearchNameData = new ResearchNameData();
                    _ResearchNameData.LangName = "English";
                    _ResearchNameData.PLangName = "انگليسي";
                    _ResearchNameData.Title = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    _ResearchNameData.Abstract = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                    _ResearchNameData.Keyword = ((Excel.Range)ws.Cells[row, 16]).Text.ToString();
                    ResearchNameDataList.Add(_ResearchNameData);
                }
                if (((Excel.Range)ws.Cells[row, 17]).Text.ToString() != "")
                {
                    _ResearchNameData = new ResearchNameData();
                    _ResearchNameData.LangName = "Arabic";
                    _ResearchNameData.PLangName = "عربي";
                    _ResearchNameData.Title = ((Excel.Range)ws.Cells[row, 17]).Text.ToString();
                    _ResearchNameData.Abstract = ((Excel.Range)ws.Cells[row, 18]).Text.ToString();
                    _ResearchNameData.Keyword = ((Excel.Range)ws.Cells[row, 19]).Text.ToString();
                    ResearchNameDataList.Add(_ResearchNameData);
                }

                _Reaserch.NameData = ResearchNameDataList.ToArray();


            }
            // The walk starts at the given row and ends at the first row whose column 2 differs
            // from ProjectUri.
            int i = row;
            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == _Reaserch.ProjectUri)
            {
                // New objects are made for each row, so nothing from a previous row leaks into
                // this one.
                Person _PersonProject = new Person();
                Organization _OrganizationProject = new Organization();
                if (((Excel.Range)ws.Cells[i, 20]).Text.ToString() != "")
                {

                    // FindPerson rebuilds the full person from the PERSON sheet, including the
                    // roles listed there. Those roles are replaced below by the roles this person
                    // has in the project.
                    _PersonProject = FindPerson((Excel.Worksheet)xlWorkBook.Worksheets[personSheetID], ((Excel.Range)ws.Cells[i, 20]).Text.ToString());
                    // A person already added on an earlier row is not added again. Their roles
                    // were collected when they first appeared.
                    Person _Person = PersonList.Find(per => { if (per.PersonUri == _PersonProject.PersonUri) { return true; } else return false; });

                    if (_Person == null)
                    {
                        // Scans from the current row to the end of the project. A person listed on
                        // rows 9 and 11 is added once, with the column-24 role titles of both
                        // rows.
                        int j = i;
                        // The list is reused for each new person. Clearing it is harmless because
                        // ToArray copied the previous person's roles.
                        PersonRoleList.Clear();
                        while (((Excel.Range)ws.Cells[j, 2]).Text.ToString() == _Reaserch.ProjectUri)
                        {
                            if (_PersonProject.PersonUri == ((Excel.Range)ws.Cells[j, 20]).Text.ToString())
                            {
                                PersonRole _PersonRole = new PersonRole();
                                _PersonRole.RoleTitle = ((Excel.Range)ws.Cells[j, 24]).Text.ToString();
                                PersonRoleList.Add(_PersonRole);
                            }
                            j++;
                        }

                        // Overwrites the roles that FindPerson read from the PERSON sheet.
                        _PersonProject.PersonRoles = PersonRoleList.ToArray();
                        PersonList.Add(_PersonProject);
                    }
                }

                if (((Excel.Range)ws.Cells[i, 25]).Text.ToString() != "")
                {

                    // The organization in column 25 is resolved on the sheet at
                    // organizationSheetID. If it is not found there, an empty Organization comes
                    // back.
                    _OrganizationProject = FindOrgan((Excel.Worksheet)xlWorkBook.Worksheets[organizationSheetID], ((Excel.Range)ws.Cells[i, 25]).Text.ToString());
                    Organization _Organ = OrganizationList.Find(org => { if (org.OrganizationunitUri == _OrganizationProject.OrganizationunitUri) { return true; } else return false; });

                    if (_Organ == null)
                    {
                        int j = i;
                        OrganRoleList.Clear();
                        while (((Excel.Range)ws.Cells[j, 2]).Text.ToString() == _Reaserch.ProjectUri)
                        {
                            // Every project row that names this organization adds one role from
                            // column 27 and a percent from column 28.
                            if (_OrganizationProject.OrganizationunitUri == ((Excel.Range)ws.Cells[j, 25]).Text.ToString())
                            {
                                OrganRole _OrgRole = new OrganRole();
                                _OrgRole.RoleTitle = ((Excel.Range)ws.Cells[j, 27]).Text.ToString();
                                _OrgRole.Percent = ((Excel.Range)ws.Cells[j, 28]).Text.ToString();
                                OrganRoleList.Add(_OrgRole);

                            }
                            j++;
                        }
                        // The organization's roles are the project roles gathered from column 27
                        // and column 28.
                        _OrganizationProject.OrganRole = OrganRoleList.ToArray();

                        OrganizationList.Add(_OrganizationProject);
                    }
                }

                i = i + 1;
            }

            // Both arrays list each person and organization once, in order of first appearance.
            _Reaserch.Persons = PersonList.ToArray();
            _Reaserch.Organizations = OrganizationList.ToArray();

            return _Reaserch;
        }

        /// <summary>
        /// Adds the person named in column col of row to PersonList, unless a person with the same
        /// PersonUri is already there. The person gets one role for each row of the record, from
        /// row downward, that names them; the role title comes from ColRole. For example, paper P1
        /// in rows 9 to 11 with authors A, B, A gives the list [A with roles from rows 9 and 11, B
        /// with the role from row 10].
        /// </summary>
        private void SetPersonWithRole(Excel.Worksheet ws, int col, ref List<Person> PersonList, int row, string UriObject, int ColRole, int? ColSeq, int? ColCorrespondes, string childUri, int? childCol)
        {
            Person _Person = new Person();
            List<PersonRole> PersonRoleList = new List<PersonRole>();

            // A blank person cell adds nothing.
            if (((Excel.Range)ws.Cells[row, col]).Text.ToString() != "")
            {
                // The person is read from the sheet at personSheetID. When the URI is not found,
                // the Person stays empty with a null PersonUri, and no row matches it in the scan
                // below.
                _Person = FindPerson((Excel.Worksheet)xlWorkBook.Worksheets[personSheetID], ((Excel.Range)ws.Cells[row, col]).Text.ToString());
                // An empty Person from a failed lookup also has a null PersonUri. It therefore
                // matches an earlier failed lookup and is added only once.
                Person _Prs = PersonList.Find(per => { if (per.PersonUri == _Person.PersonUri) { return true; } else return false; });

                if (_Prs == null)
                {
                    int i = row;
                    PersonRoleList.Clear();
                    string ch_Uri;
                    // childUri is only tested for null. When it is not null, the record key is
                    // column 2 joined to column childCol, as on EVENT_INSTANCE rows.
                    if (childUri != null)
                        ch_Uri = ((Excel.Range)ws.Cells[i, 2]).Text.ToString() + ((Excel.Range)ws.Cells[i, childCol]).Text.ToString();
                    else
                        ch_Uri = ((Excel.Range)ws.Cells[i, 2]).Text.ToString();

                    // UriObject must be built the same way as ch_Uri, or the loop ends at once and
                    // the person is added with no roles.
                    while (ch_Uri == UriObject)
                    {
                        if (_Person.PersonUri == ((Excel.Range)ws.Cells[i, col]).Text.ToString())
                        {
                            PersonRole _PersonRole = new PersonRole();
                            _PersonRole.RoleTitle = ((Excel.Range)ws.Cells[i, ColRole]).Text.ToString();
                            // A null column index leaves that role field unset. A column index
                            // that is set copies the cell text unchanged.
                            if (ColCorrespondes != null)
                                _PersonRole.Correspondence = ((Excel.Range)ws.Cells[i, ColCorrespondes]).Text.ToString();
                            if (ColSeq != null)
                                _PersonRole.AuthorSequence = ((Excel.Range)ws.Cells[i, ColSeq]).Text.ToString();

                            PersonRoleList.Add(_PersonRole);
                        }

                        // The key is computed again for the next row so that the loop stops at the
                        // first row of another record.
                        i++;
                        if (childUri != null)
                            ch_Uri = ((Excel.Range)ws.Cells[i, 2]).Text.ToString() + ((Excel.Range)ws.Cells[i, childCol]).Text.ToString();
                        else
                            ch_Uri = ((Excel.Range)ws.Cells[i, 2]).Text.ToString();
                    }

                    _Person.PersonRoles = PersonRoleList.ToArray();

                    PersonList.Add(_Person);
                }
            }
        }

        /// <summary>
        /// Works like SetPersonWithRole but for organizations. It adds the organization once, with
        /// its roles from the rows of the record at or below row, and each nullable column index
        /// selects an optional role field.
        /// </summary>
        private void SetOrganWithRole(Excel.Worksheet ws, int col, ref List<Organization> OrganizationList, int row, string UriObject, int ColRole, int? Colpercent, int? Colamount, int? ColregisterationNumber, int? ColregisterationAmount, int? ColstartDate, int? ColEndDate, int? ColAuthorSequence, string childUri, int? childCol)
        {
            Organization _Organ = new Organization();
            List<OrganRole> OrganRoleList = new List<OrganRole>();

            if (((Excel.Range)ws.Cells[row, col]).Text.ToString() != "")
            {
                // The organization is read from the sheet at organizationSheetID. A URI that is
                // missing there gives an empty Organization, with no exception.
                _Organ = FindOrgan((Excel.Worksheet)xlWorkBook.Worksheets[organizationSheetID], ((Excel.Range)ws.Cells[row, col]).Text.ToString());
                Organization _Org = OrganizationList.Find(org => { if (org.OrganizationunitUri == _Organ.OrganizationunitUri) { return true; } else return false; });

                if (_Org == null)
                {
                    int i = row;
                    OrganRoleList.Clear();
                    string ch_Uri;
                    if (childUri != null)
                        ch_Uri = ((Excel.Range)ws.Cells[i, 2]).Text.ToString() + ((Excel.Range)ws.Cells[i, childCol]).Text.ToString();
                    else
                        ch_Uri = ((Excel.Range)ws.Cells[i, 2]).Text.ToString();

                    while (ch_Uri == UriObject)
                    {
                        // Only rows that name this organization contribute roles.
                        if (_Organ.OrganizationunitUri == ((Excel.Range)ws.Cells[i, col]).Text.ToString())
                        {
                            OrganRole _OrgRole = new OrganRole();
                            _OrgRole.RoleTitle = ((Excel.Range)ws.Cells[i, ColRole]).Text.ToString();

                            if (Colpercent != null)
                                _OrgRole.Percent = ((Excel.Range)ws.Cells[i, Colpercent]).Text.ToString();
                            if (Colamount != null)
                                _OrgRole.Amount = ((Excel.Range)ws.Cells[i, Colamount]).Text.ToString();
                            // Start and end dates are normalized by CorrectDate. The other
                            // optional fields keep the cell text as it is.
                            if (ColEndDate != null)
                                _OrgRole.EndDate = CorrectDate(((Excel.Range)ws.Cells[i, ColEndDate]).Text.ToString());
                            if (ColregisterationAmount != null)
                                _OrgRole.RegisterationAmount = ((Excel.Range)ws.Cells[i, ColregisterationAmount]).Text.ToString();
                            if (ColregisterationNumber != null)
                                _OrgRole.RegisterationNumber = ((Excel.Range)ws.Cells[i, ColregisterationNumber]).Text.ToString();
                            if (ColstartDate != null)
                                _OrgRole.StartDate = CorrectDate(((Excel.Range)ws.Cells[i, ColstartDate]).Text.ToString());
                            if (ColAuthorSequence != null)
                                _OrgRole.AuthorSequence = ((Excel.Range)ws.Cells[i, ColAuthorSequence]).Text.ToString();

                            // One role is kept per role title. If rows 9 and 10 both give the same
                            // title with percents 40 and 60, only the row-9 role, with 40, is
                            // kept.
                            OrganRole _Org2 = OrganRoleList.Find(role => { if (role.RoleTitle == _OrgRole.RoleTitle) { return true; } else return false; });
                            if (_Org2 == null)
                            {
                                OrganRoleList.Add(_OrgRole);
                            }
                        }

                        i++;
                        if (childUri != null)
                            ch_Uri = ((Excel.Range)ws.Cells[i, 2]).Text.ToString() + ((Excel.Range)ws.Cells[i, childCol]).Text.ToString();
                        else
                            ch_Uri = ((Excel.Range)ws.Cells[i, 2]).Text.ToString();
                    }

                    // The array holds the distinct role titles in order of first appearance.
                    _Organ.OrganRole = OrganRoleList.ToArray();

                    OrganizationList.Add(_Organ);
                }
            }
        }

        /// <summary>
        /// Builds a thesis the same way as a research project, but its person columns start at 22
        /// and its organization columns at 27, because columns 6, 10 and 11 hold unit quantity,
        /// defence date and score.
        /// </summary>
        private Thesis SetThesisValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Thesis _Thesis = new Thesis();
            List<PersonRole> PersonRoleList = new List<PersonRole>();
            List<OrganRole> OrganRoleList = new List<OrganRole>();
            List<ThesisNameData> ThesisNameDataList = new List<ThesisNameData>();
            List<Person> PersonList = new List<Person>();
            List<Organization> OrganizationList = new List<Organization>();

            if (!copyValuesFromPreviousRow)
            {
                // ProjectUri bounds the row walk below, just as in SetReaserchValues.
                _Thesis.ProjectUri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Thesis.ProposalApprovalDate = CorrectDate(((Excel.Range)ws.Cells[row, 3]).Text.ToString());
                _Thesis.GrupTitle = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                _Thesis.TypeTitle = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                _Thesis.UnitQty = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                _Thesis.StusTitle = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                _Thesis.Cost = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                _Thesis.StartDate = CorrectDate(((Excel.Range)ws.Cells[row, 9]).Text.ToString());
                _Thesis.DefenceDate = CorrectDate(((Excel.Range)ws.Cells[row, 10]).Text.ToString());
                _Thesis.Score = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                _Thesis.LangName = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();

                ThesisNameData _ThesisNameData;
                // One name entry per language is added when its title is filled: columns 13 to 15,
                // 16 to 18 and 19 to 21.
                if (((Excel.Range)ws.Cells[row, 13]).Text.ToString() != "")
                {
                    _ThesisNameData = new ThesisNameData();
                    _ThesisNameData.LangName = "Persian";
                    _ThesisNameData.PLangName = "فارسي";
                    _ThesisNameData.Title = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _ThesisNameData.Abstract = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    _ThesisNameData.Keyword = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                    ThesisNameDataList.Add(_ThesisNameData);
                }
                if (((Excel.Range)ws.Cells[row, 16]).Text.ToString() != "")
                {
                    _ThesisNameData = new ThesisNameData();
                    _ThesisNameData.LangName = "English";
                    _ThesisNameData.PLangName = "انگليسي";
                    _ThesisNameData.Title = ((Excel.Range)ws.Cells[row, 16]).Text.ToString();
                    _ThesisNameData.Abstract = ((Excel.Range)ws.Cells[row, 17]).Text.ToString();
                    _ThesisNameData.Keyword = ((Excel.Range)ws.Cells[row, 18]).Text.ToString();
                    ThesisNameDataList.Add(_ThesisNameData);
                }
                if (((Excel.Range)ws.Cells[row, 19]).Text.ToString() != "")
                {
                    _ThesisNameData = new ThesisNameData();
                    _ThesisNameData.LangName = "Arabic";
                    _ThesisNameData.PLangName = "عربي";
                    _ThesisNameData.Title = ((Excel.Range)ws.Cells[row, 19]).Text.ToString();
                    _ThesisNameData.Abstract = ((Excel.Range)ws.Cells[row, 20]).Text.ToString();
                    _ThesisNameData.Keyword = ((Excel.Range)ws.Cells[row, 21]).Text.ToString();
                    ThesisNameDataList.Add(_ThesisNameData);
                }

                _Thesis.NameData = ThesisNameDataList.ToArray();

            }
            int i = row;
            // The walk stops at the first row whose column 2 differs from this thesis's URI.
            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == _Thesis.ProjectUri)
            {
                Person _PersonProject = new Person();
                Organization _OrganizationProject = new Organization();
                if (((Excel.Range)ws.Cells[i, 22]).Text.ToString() != "")
                {
                    // The full person comes from the PERSON sheet. The person's roles are then
                    // replaced by the roles from column 26 on the thesis rows.
                    _PersonProject = FindPerson((Excel.Worksheet)xlWorkBook.Worksheets[personSheetID], ((Excel.Range)ws.Cells[i, 22]).Text.ToString());
                    Person _Person = PersonList.Find(per => { if (per.PersonUri == _PersonProject.PersonUri) { return true; } else return false; });

                    if (_Person == null)
                    {
                        int j = i;
                        PersonRoleList.Clear();
                        while (((Excel.Range)ws.Cells[j, 2]).Text.ToString() == _Thesis.ProjectUri)
                        {
                            // A person named on several thesis rows gets one role per row.
                            if (_PersonProject.PersonUri == ((Excel.Range)ws.Cells[j, 22]).Text.ToString())
                            {
                                PersonRole _PersonRole = new PersonRole();
                                _PersonRole.RoleTitle = ((Excel.Range)ws.Cells[j, 26]).Text.ToString();
                                PersonRoleList.Add(_PersonRole);
                            }
                            j++;
                        }

                        _PersonProject.PersonRoles = PersonRoleList.ToArray();
                        PersonList.Add(_PersonProject);
                    }
                }

                if (((Excel.Range)ws.Cells[i, 27]).Text.ToString() != "")
                {
                    // The organization URI is in column 27. Its role title and percent come from
                    // columns 29 and 30.
                    _OrganizationProject = FindOrgan((Excel.Worksheet)xlWorkBook.Worksheets[organizationSheetID], ((Excel.Range)ws.Cells[i, 27]).Text.ToString());
                    Organization _Organ = OrganizationList.Find(org => { if (org.OrganizationunitUri == _OrganizationProject.OrganizationunitUri) { return true; } else return false; });

                    if (_Organ == null)
                    {
                        int j = i;
                        OrganRoleList.Clear();
                        while (((Excel.Range)ws.Cells[j, 2]).Text.ToString() == _Thesis.ProjectUri)
                        {
                            if (_OrganizationProject.OrganizationunitUri == ((Excel.Range)ws.Cells[j, 27]).Text.ToString())
                            {
                                OrganRole _OrgRole = new OrganRole();
                                _OrgRole.RoleTitle = ((Excel.Range)ws.Cells[j, 29]).Text.ToString();
                                _OrgRole.Percent = ((Excel.Range)ws.Cells[j, 30]).Text.ToString();
                                OrganRoleList.Add(_OrgRole);

                            }
                            j++;
                        }
                        _OrganizationProject.OrganRole = OrganRoleList.ToArray();

                        OrganizationList.Add(_OrganizationProject);
                    }
                }

                i = i + 1;
            }

            // Persons and organizations each appear once, in order of first appearance.
            _Thesis.Persons = PersonList.ToArray();
            _Thesis.Organizations = OrganizationList.ToArray();

            return _Thesis;
        }

        /// <summary>
        /// Builds a paper. Its fields and names come from the given row. Authors and organizations
        /// come from every row that has the same URI. The event instance and journal are read from
        /// the first row only.
        /// </summary>
        private Paper SetPaperValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Paper _Reaserch = new Paper();
            PaperNameData _PaperNameData = new PaperNameData();
            List<PaperNameData> PaperNameDataList = new List<PaperNameData>();
            List<Organization> OrganizationList = new List<Organization>();
            List<Person> PersonList = new List<Person>();
            List<PersonRole> PersonRoleList = new List<PersonRole>();
            List<EventInstance> EventInstanceList = new List<EventInstance>();
            List<Journal> JournalList = new List<Journal>();

            Person _Person = new Person();
            Organization _Organ = new Organization();
            EventInstance _EventInstance = new EventInstance();
            Journal _Journal = new Journal();
            JURNALVOLUME _JournalVol = new JURNALVOLUME();

            if (!copyValuesFromPreviousRow)
            {
                // Uri bounds the row walk below.
                _Reaserch.Uri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Reaserch.PubNum = ((Excel.Range)ws.Cells[row, 3]).Text.ToString();
                _Reaserch.PublishDate = CorrectDate(((Excel.Range)ws.Cells[row, 4]).Text.ToString());
                _Reaserch.ClasIdGrupTitle = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                _Reaserch.PublishFormat = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                _Reaserch.ProductionType = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                _Reaserch.ResultpubstypTitle = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                _Reaserch.PageFirst = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();
                _Reaserch.PageEnd = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                _Reaserch.LangName = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();

                // One name entry per language is added when its title is filled: columns 12 to 14,
                // 15 to 17 and 18 to 20, each with a subtitle instead of an abstract.
                if (((Excel.Range)ws.Cells[row, 12]).Text.ToString() != "")
                {
                    _PaperNameData = new PaperNameData();
                    _PaperNameData.LangName = "Persian";
                    _PaperNameData.PLangName = "فارسي";
                    _PaperNameData.Title = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    _PaperNameData.SubTitle = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _PaperNameData.Keyword = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    PaperNameDataList.Add(_PaperNameData);
                }
                if (((Excel.Range)ws.Cells[row, 15]).Text.ToString() != "")
                {
                    _PaperNameData = new PaperNameData();
                    _PaperNameData.LangName = "English";
                    _PaperNameData.PLangName = "انگليسي";
                    _PaperNameData.Title = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                    _PaperNameData.SubTitle = ((Excel.Range)ws.Cells[row, 16]).Text.ToString();
                    _PaperNameData.Keyword = ((Excel.Range)ws.Cells[row, 17]).Text.ToString();
                    PaperNameDataList.Add(_PaperNameData);
                }
                if (((Excel.Range)ws.Cells[row, 18]).Text.ToString() != "")
                {
                    _PaperNameData = new PaperNameData();
                    _PaperNameData.LangName = "Arabic";
                    _PaperNameData.PLangName = "عربي";
                    _PaperNameData.Title = ((Excel.Range)ws.Cells[row, 18]).Text.ToString();
                    _PaperNameData.SubTitle = ((Excel.Range)ws.Cells[row, 19]).Text.ToString();
                    _PaperNameData.Keyword = ((Excel.Range)ws.Cells[row, 20]).Text.ToString();
                    PaperNameDataList.Add(_PaperNameData);
                }

                _Reaserch.NameData = PaperNameDataList.ToArray();


            }
            int i = row;

            // Each row of the paper may name an author and an organization. The helpers skip
            // anyone already collected.
            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == _Reaserch.Uri)
            {
                if (((Excel.Range)ws.Cells[i, 21]).Text.ToString() != "")
                {
                    // Authors are in column 21, with the role in 25, the author sequence in 26 and
                    // correspondence in 27.
                    SetPersonWithRole(ws, 21, ref PersonList, i, _Reaserch.Uri, 25, 26, 27, null, null);
                }

                if (((Excel.Range)ws.Cells[i, 28]).Text.ToString() != "")
                {
                    // Organizations are in column 28, with the role in 30 and the author sequence
                    // in 31.
                    SetOrganWithRole(ws, 28, ref OrganizationList, i, _Reaserch.Uri, 30, null, null, null, null, null, null, 31, null, null);
                }

                i = i + 1;
            }

            // Only the first row of the paper is checked for an event instance. Column 32 holds
            // the event URI and column 34 the period number.
            if (((Excel.Range)ws.Cells[row, 32]).Text.ToString() != "")
            {
                // Both sheet positions must be set. FindEvent has no catch, so an event URI
                // missing from the EVENT sheet ends the conversion through the catch in
                // ExcelFileToXml.
                _EventInstance = FindEventInstanceWithPeriodNumber((Excel.Worksheet)xlWorkBook.Worksheets[eventInstanceSheetID], ((Excel.Range)ws.Cells[row, 32]).Text.ToString(), ((Excel.Range)ws.Cells[row, 34]).Text.ToString());
                _EventInstance.Event = FindEvent((Excel.Worksheet)xlWorkBook.Worksheets[eventSheetID], _EventInstance.EventUri);
                EventInstanceList.Add(_EventInstance);
            }
            if (((Excel.Range)ws.Cells[row, 35]).Text.ToString() != "")
            {
                // FindJournal builds the whole journal record, with its people, organizations and
                // indexes, from the JURNAL sheet.
                _Journal = FindJournal((Excel.Worksheet)xlWorkBook.Worksheets[journalSheetID], ((Excel.Range)ws.Cells[row, 35]).Text.ToString());
                // The volume is the row on the JURNAL_VOLUME sheet with this journal URI and with
                // the paper's column-37 value in column 5.
                _JournalVol = FindJurnalVolumeWithPubNum((Excel.Worksheet)xlWorkBook.Worksheets[journalVolumeSheetID], ((Excel.Range)ws.Cells[row, 35]).Text.ToString(), ((Excel.Range)ws.Cells[row, 37]).Text.ToString());
                // The journal copy stored in the paper takes its PubNum from the paper row and its
                // PubSubNum from the matched volume. The volume's PubSubNum is null when no volume
                // matched.
                _Journal.PubNum = ((Excel.Range)ws.Cells[row, 37]).Text.ToString();
                _Journal.PubSubNum = _JournalVol.PubSubNum;
                JournalList.Add(_Journal);
            }

            _Reaserch.Persons = PersonList.ToArray();
            _Reaserch.Organizations = OrganizationList.ToArray();
            // The Journal and EventInstance arrays hold at most one entry each.
            _Reaserch.Journal = JournalList.ToArray();
            if (_JournalVol != null)
                _Reaserch.JournalVol = _JournalVol;
            _Reaserch.EventInstance = EventInstanceList.ToArray();

            return _Reaserch;
        }
        /// <summary>
        /// Builds a book. Its fields and names come from the given row, and authors, organizations
        /// and the linked research come from every row with the same URI.
        /// </summary>
        private Book SetBookValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Book _Book = new Book();
            BookNameData _BookNameData = new BookNameData();
            List<BookNameData> BookNameDataList = new List<BookNameData>();
            List<Organization> OrganizationList = new List<Organization>();
            List<Person> PersonList = new List<Person>();
            Person _Person = new Person();
            Organization _Organ = new Organization();
            Research _Research = new Research();


            if (!copyValuesFromPreviousRow)
            {
                // Uri bounds the row walk below.
                _Book.Uri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Book.PubNum = ((Excel.Range)ws.Cells[row, 3]).Text.ToString();
                _Book.PublishDate = CorrectDate(((Excel.Range)ws.Cells[row, 4]).Text.ToString());
                _Book.EditionNum = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                _Book.ClasIdGrupTitle = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                _Book.PublishFormat = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                _Book.ProductionType = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                _Book.LangName = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();

                // One name entry per language is added when its title is filled: columns 10 to 12,
                // 13 to 15 and 16 to 18.
                if (((Excel.Range)ws.Cells[row, 10]).Text.ToString() != "")
                {
                    _BookNameData = new BookNameData();
                    _BookNameData.LangName = "Persian";
                    _BookNameData.PLangName = "فارسي";
                    _BookNameData.Title = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                    _BookNameData.Abstract = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                    _BookNameData.Keyword = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    BookNameDataList.Add(_BookNameData);
                }
                if (((Excel.Range)ws.Cells[row, 13]).Text.ToString() != "")
                {
                    _BookNameData = new BookNameData();
                    _BookNameData.LangName = "English";
                    _BookNameData.PLangName = "انگليسي";
                    _BookNameData.Title = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _BookNameData.Abstract = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    _BookNameData.Keyword = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                    BookNameDataList.Add(_BookNameData);
                }
                if (((Excel.Range)ws.Cells[row, 16]).Text.ToString() != "")
                {
                    _BookNameData = new BookNameData();
                    _BookNameData.LangName = "Arabic";
                    _BookNameData.PLangName = "عربي";
                    _BookNameData.Title = ((Excel.Range)ws.Cells[row, 16]).Text.ToString();
                    _BookNameData.Abstract = ((Excel.Range)ws.Cells[row, 17]).Text.ToString();
                    _BookNameData.Keyword = ((Excel.Range)ws.Cells[row, 18]).Text.ToString();
                    BookNameDataList.Add(_BookNameData);
                }

                _Book.NameData = BookNameDataList.ToArray();


            }
            int i = row;


            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == _Book.Uri)
            {
                if (((Excel.Range)ws.Cells[i, 19]).Text.ToString() != "")
                {
                    // Authors are in column 19, with the role in 23 and the author sequence in 24.
                    SetPersonWithRole(ws, 19, ref PersonList, i, _Book.Uri, 23, 24, null, null, null);
                }

                if (((Excel.Range)ws.Cells[i, 25]).Text.ToString() != "")
                {
                    // Organizations are in column 25, with the role in 27 and the author sequence
                    // in 28.
                    SetOrganWithRole(ws, 25, ref OrganizationList, i, _Book.Uri, 27, null, null, null, null, null, null, 28, null, null);
                }
                // Each row with a research URI in column 29 replaces the previous one, so the last
                // such row wins. With R1 on row 9 and R2 on row 10, the book keeps R2.
                if (((Excel.Range)ws.Cells[i, 29]).Text.ToString() != "")
                {

                    // FindResearch has no catch. A research URI missing from the RESEARCH sheet
                    // raises an exception that ends the conversion.
                    _Book.Research = FindResearch((Excel.Worksheet)xlWorkBook.Worksheets[researchSheetID], ((Excel.Range)ws.Cells[i, 29]).Text.ToString());
                }
                i = i + 1;
            }


            _Book.Persons = PersonList.ToArray();
            _Book.Organizations = OrganizationList.ToArray();

            return _Book;
        }
        /// <summary>
        /// Builds a patent in the same way as a book. Its columns are shifted, and its organization
        /// roles carry registration data and dates.
        /// </summary>
        private Patent SetPatentValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Patent _Patent = new Patent();
            PatentNameData _PatentNameData = new PatentNameData();
            List<PatentNameData> PatentNameDataList = new List<PatentNameData>();
            List<Organization> OrganizationList = new List<Organization>();
            List<Person> PersonList = new List<Person>();
            Person _Person = new Person();
            Organization _Organ = new Organization();
            Research _Research = new Research();


            if (!copyValuesFromPreviousRow)
            {
                // Uri bounds the row walk below.
                _Patent.Uri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Patent.ClasIdGrupTitle = ((Excel.Range)ws.Cells[row, 3]).Text.ToString();
                _Patent.LangName = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();

                // One name entry per language is added when its title is filled: columns 5 to 7, 8
                // to 10 and 11 to 13.
                if (((Excel.Range)ws.Cells[row, 5]).Text.ToString() != "")
                {
                    _PatentNameData = new PatentNameData();
                    _PatentNameData.LangName = "Persian";
                    _PatentNameData.PLangName = "فارسي";
                    _PatentNameData.Title = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                    _PatentNameData.Abstract = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                    _PatentNameData.Keyword = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                    PatentNameDataList.Add(_PatentNameData);
                }
                if (((Excel.Range)ws.Cells[row, 8]).Text.ToString() != "")
                {
                    _PatentNameData = new PatentNameData();
                    _PatentNameData.LangName = "English";
                    _PatentNameData.PLangName = "انگليسي";
                    _PatentNameData.Title = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                    _PatentNameData.Abstract = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();
                    _PatentNameData.Keyword = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                    PatentNameDataList.Add(_PatentNameData);
                }
                if (((Excel.Range)ws.Cells[row, 11]).Text.ToString() != "")
                {
                    _PatentNameData = new PatentNameData();
                    _PatentNameData.LangName = "Arabic";
                    _PatentNameData.PLangName = "عربي";
                    _PatentNameData.Title = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                    _PatentNameData.Abstract = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    _PatentNameData.Keyword = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    PatentNameDataList.Add(_PatentNameData);
                }

                _Patent.NameData = PatentNameDataList.ToArray();


            }
            int i = row;


            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == _Patent.Uri)
            {
                if (((Excel.Range)ws.Cells[i, 14]).Text.ToString() != "")
                {
                    // Inventors or other persons are in column 14, with the role title in column
                    // 18. No sequence or correspondence column is read.
                    SetPersonWithRole(ws, 14, ref PersonList, i, _Patent.Uri, 18, null, null, null, null);
                }

                if (((Excel.Range)ws.Cells[i, 19]).Text.ToString() != "")
                {
                    // Organizations are in column 19, with the role in 21. The registration number
                    // is in 22, the registration amount in 23, and the start and end dates in 24
                    // and 25.
                    SetOrganWithRole(ws, 19, ref OrganizationList, i, _Patent.Uri, 21, null, null, 22, 23, 24, 25, null, null, null);
                }
                if (((Excel.Range)ws.Cells[i, 26]).Text.ToString() != "")
                {

                    // The research in column 26 follows the same rule as for books: the last
                    // filled row wins.
                    _Patent.Research = FindResearch((Excel.Worksheet)xlWorkBook.Worksheets[researchSheetID], ((Excel.Range)ws.Cells[i, 26]).Text.ToString());
                }
                i = i + 1;
            }


            _Patent.Persons = PersonList.ToArray();
            _Patent.Organizations = OrganizationList.ToArray();

            return _Patent;
        }

        /// <summary>
        /// Builds a product in the same way as a patent, with a type name in column 3 and a
        /// description in place of an abstract in its name entries.
        /// </summary>
        private Product SetProductValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Product _Product = new Product();
            ProductNameData _ProductNameData = new ProductNameData();
            List<ProductNameData> ProductNameDataList = new List<ProductNameData>();
            List<Organization> OrganizationList = new List<Organization>();
            List<Person> PersonList = new List<Person>();
            Person _Person = new Person();
            Organization _Organ = new Organization();
            Research _Research = new Research();


            if (!copyValuesFromPreviousRow)
            {
                _Product.Uri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Product.TypeName = ((Excel.Range)ws.Cells[row, 3]).Text.ToString();
                _Product.ClasIdGrupTitle = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                _Product.LangName = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();

                // One name entry per language is added when its title is filled: columns 6 to 8, 9
                // to 11 and 12 to 14.
                if (((Excel.Range)ws.Cells[row, 6]).Text.ToString() != "")
                {
                    _ProductNameData = new ProductNameData();
                    _ProductNameData.LangName = "Persian";
                    _ProductNameData.PLangName = "فارسي";
                    _ProductNameData.Title = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                    _ProductNameData.Description = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                    _ProductNameData.Keyword = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                    ProductNameDataList.Add(_ProductNameData);
                }
                if (((Excel.Range)ws.Cells[row, 9]).Text.ToString() != "")
                {
                    _ProductNameData = new ProductNameData();
                    _ProductNameData.LangName = "English";
                    _ProductNameData.PLangName = "انگليسي";
                    _ProductNameData.Title = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();
                    _ProductNameData.Description = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                    _ProductNameData.Keyword = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                    ProductNameDataList.Add(_ProductNameData);
                }
                if (((Excel.Range)ws.Cells[row, 12]).Text.ToString() != "")
                {
                    _ProductNameData = new ProductNameData();
                    _ProductNameData.LangName = "Arabic";
                    _ProductNameData.PLangName = "عربي";
                    _ProductNameData.Title = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    _ProductNameData.Description = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _ProductNameData.Keyword = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    ProductNameDataList.Add(_ProductNameData);
                }

                _Product.NameData = ProductNameDataList.ToArray();


            }
            int i = row;


            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == _Product.Uri)
            {
                if (((Excel.Range)ws.Cells[i, 15]).Text.ToString() != "")
                {
                    // Persons are in column 15, with the role title in column 19.
                    SetPersonWithRole(ws, 15, ref PersonList, i, _Product.Uri, 19, null, null, null, null);
                }

                if (((Excel.Range)ws.Cells[i, 20]).Text.ToString() != "")
                {
                    // Organizations are in column 20, with the role title in column 22 and no
                    // optional role fields.
                    SetOrganWithRole(ws, 20, ref OrganizationList, i, _Product.Uri, 22, null, null, null, null, null, null, null, null, null);
                }
                if (((Excel.Range)ws.Cells[i, 23]).Text.ToString() != "")
                {

                    // The research in column 23 follows the same rule: the last filled row wins.
                    _Product.Research = FindResearch((Excel.Worksheet)xlWorkBook.Worksheets[researchSheetID], ((Excel.Range)ws.Cells[i, 23]).Text.ToString());
                }
                i = i + 1;
            }


            _Product.Persons = PersonList.ToArray();
            _Product.Organizations = OrganizationList.ToArray();

            return _Product;
        }

        /// <summary>
        /// Builds a journal from its first row. People, organizations and index values are then
        /// collected from every row with the same JournalUri.
        /// </summary>
        private Journal SetJournalValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            // Collects the index values from column 27 of the journal's rows.
            List<String> Index = new List<string>();
            Journal _Journal = new Journal();
            List<JournalNameData> JournalNameDataList = new List<JournalNameData>();
            List<Person> PersonList = new List<Person>();
            List<Organization> OrganizationList = new List<Organization>();


            if (!copyValuesFromPreviousRow)
            {
                _Journal.JournalUri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Journal.Issn = ((Excel.Range)ws.Cells[row, 3]).Text.ToString();
                _Journal.GrupTitle = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                // One fixed label in column 5 gives 1, a second label gives 2, and anything else
                // gives 3.
                _Journal.PublishFormat = ((Excel.Range)ws.Cells[row, 5]).Text.ToString() == "كاغذي و الكترونيكي" ? 1 : ((Excel.Range)ws.Cells[row, 5]).Text.ToString() == "الكترونيكي" ? 2 : 3;
                _Journal.JournalType = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                _Journal.PublishPeriod = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                _Journal.ValidationDate = CorrectDate(((Excel.Range)ws.Cells[row, 8]).Text.ToString());
                _Journal.LangName = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();


                JournalNameData _JournalNameData;
                // One name entry per language is added when its title is filled: columns 10 to 12,
                // 13 to 15 and 16 to 18, each with a center in place of an abstract.
                if (((Excel.Range)ws.Cells[row, 10]).Text.ToString() != "")
                {
                    _JournalNameData = new JournalNameData();
                    _JournalNameData.LangName = "Persian";
                    _JournalNameData.PLangName = "فارسي";
                    _JournalNameData.Title = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                    _JournalNameData.Center = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                    _JournalNameData.Keyword = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    JournalNameDataList.Add(_JournalNameData);
                }
                if (((Excel.Range)ws.Cells[row, 13]).Text.ToString() != "")
                {
                    _JournalNameData = new JournalNameData();
                    _JournalNameData.LangName = "English";
                    _JournalNameData.PLangName = "انگليسي";
                    _JournalNameData.Title = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _JournalNameData.Center = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    _JournalNameData.Keyword = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                    JournalNameDataList.Add(_JournalNameData);
                }
                if (((Excel.Range)ws.Cells[row, 16]).Text.ToString() != "")
                {
                    _JournalNameData = new JournalNameData();
                    _JournalNameData.LangName = "Arabic";
                    _JournalNameData.PLangName = "عربي";
                    _JournalNameData.Title = ((Excel.Range)ws.Cells[row, 16]).Text.ToString();
                    _JournalNameData.Center = ((Excel.Range)ws.Cells[row, 17]).Text.ToString();
                    _JournalNameData.Keyword = ((Excel.Range)ws.Cells[row, 18]).Text.ToString();
                    JournalNameDataList.Add(_JournalNameData);
                }
            }

            int i = row;
            int ccol = 0;

            // The walk ends at the first row whose column 2 is not this journal's URI.
            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == _Journal.JournalUri)
            {
                CreateXmlFile.Person _Person = new CreateXmlFile.Person();
                CreateXmlFile.Organization _Organ = new CreateXmlFile.Organization();

                if (((Excel.Range)ws.Cells[i, 19]).Text.ToString() != "")
                {
                    // Persons are in column 19, with the role title in column 23.
                    SetPersonWithRole(ws, 19, ref PersonList, i, _Journal.JournalUri, 23, null, null, null, null);
                }

                if (((Excel.Range)ws.Cells[i, 24]).Text.ToString() != "")
                {
                    // Organizations are in column 24, with the role title in column 26.
                    SetOrganWithRole(ws, 24, ref OrganizationList, i, _Journal.JournalUri, 26, null, null, null, null, null, null, null, null, null);
                }

                // Every filled index cell is kept, repeats included, in row order.
                if (((Excel.Range)ws.Cells[i, 27]).Text.ToString() != "")
                {
                    Index.Add(((Excel.Range)ws.Cells[i, 27]).Text.ToString());
                }
                i = i + 1;
            }



            // NameData is assigned outside the copyValuesFromPreviousRow block, so it is an empty
            // array when that block is skipped.
            _Journal.NameData = JournalNameDataList.ToArray();
            _Journal.Persons = PersonList.ToArray();
            _Journal.Organizations = OrganizationList.ToArray();
            _Journal.Indexe = Index.ToArray();

            return _Journal;
        }

        /// <summary>
        /// Builds a memorandum record from its first row, then collects partner organizations from
        /// every row with the same Uri.
        /// </summary>
        private MOU SetMOUValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            MOU _MOU = new MOU();
            List<MOUNameData> MOUNameDataList = new List<MOUNameData>();
            List<Organization> OrganizationList = new List<Organization>();

            if (!copyValuesFromPreviousRow)
            {
                _MOU.Uri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                // One fixed label in column 3 gives 3, a second label gives 2, and anything else
                // gives 1.
                _MOU.TypeName = ((Excel.Range)ws.Cells[row, 3]).Text.ToString() == "علمی" ? 3 : ((Excel.Range)ws.Cells[row, 3]).Text.ToString() == "مالی" ? 2 : 1;
                _MOU.StartDate = CorrectDate(((Excel.Range)ws.Cells[row, 4]).Text.ToString());
                _MOU.EndDate = CorrectDate(((Excel.Range)ws.Cells[row, 5]).Text.ToString());
                // Unlike the other cells, Amount is read from Formula. The stored text is what was
                // entered in the cell, not the display-formatted text.
                _MOU.Amount = ((Excel.Range)ws.Cells[row, 6]).Formula.ToString();
                _MOU.LangName = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();


                MOUNameData _MOUNameData;
                // One name entry per language is added when its title is filled. Within each group
                // of four columns, the keyword comes before the center, so the third column is the
                // keyword and the fourth the center.
                if (((Excel.Range)ws.Cells[row, 8]).Text.ToString() != "")
                {
                    _MOUNameData = new MOUNameData();
                    _MOUNameData.LangName = "Persian";
                    _MOUNameData.PLangName = "فارسي";
                    _MOUNameData.Title = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                    _MOUNameData.Description = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();
                    _MOUNameData.Center = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                    _MOUNameData.Keyword = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                    MOUNameDataList.Add(_MOUNameData);
                }
                if (((Excel.Range)ws.Cells[row, 12]).Text.ToString() != "")
                {
                    _MOUNameData = new MOUNameData();
                    _MOUNameData.LangName = "English";
                    _MOUNameData.PLangName = "انگليسي";
                    _MOUNameData.Title = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    _MOUNameData.Description = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _MOUNameData.Center = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                    _MOUNameData.Keyword = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    MOUNameDataList.Add(_MOUNameData);
                }
                if (((Excel.Range)ws.Cells[row, 16]).Text.ToString() != "")
                {
                    _MOUNameData = new MOUNameData();
                    _MOUNameData.LangName = "Arabic";
                    _MOUNameData.PLangName = "عربي";
                    _MOUNameData.Title = ((Excel.Range)ws.Cells[row, 16]).Text.ToString();
                    _MOUNameData.Description = ((Excel.Range)ws.Cells[row, 17]).Text.ToString();
                    _MOUNameData.Center = ((Excel.Range)ws.Cells[row, 19]).Text.ToString();
                    _MOUNameData.Keyword = ((Excel.Range)ws.Cells[row, 18]).Text.ToString();
                    MOUNameDataList.Add(_MOUNameData);
                }
            }

            int i = row;
            // Organizations are in column 20, with the role title in column 22.
            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == _MOU.Uri)
            {
                CreateXmlFile.Organization _Organ = new CreateXmlFile.Organization();
                if (((Excel.Range)ws.Cells[i, 20]).Text.ToString() != "")
                {
                    SetOrganWithRole(ws, 20, ref OrganizationList, i, _MOU.Uri, 22, null, null, null, null, null, null, null, null, null);
                }
                i = i + 1;
            }

            // NameData is empty when no title column is filled.
            _MOU.NameData = MOUNameDataList.ToArray();
            _MOU.Organizations = OrganizationList.ToArray();

            return _MOU;
        }
        /// <summary>
        /// Builds an event from a single row. Only the group and field titles pass through
        /// CorrectString.
        /// </summary>
        private Event SetEventValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            Event _Event = new Event();
            List<EventNameData> EventNameDataList = new List<EventNameData>();
            List<EventInstance> EventInstanceList = new List<EventInstance>();

            EventNameData _EventNameData = new EventNameData();
            EventInstance _EventInstance = new EventInstance();

            if (!copyValuesFromPreviousRow)
            {
                _Event.EventUri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _Event.GrupTitle = CorrectString(((Excel.Range)ws.Cells[row, 3]).Text.ToString());
                _Event.TypeTitle = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                _Event.FildTitle = CorrectString(((Excel.Range)ws.Cells[row, 5]).Text.ToString());
                _Event.LangName = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();

                // One name entry per language is added when its name is filled: columns 7 to 9, 10
                // to 12 and 13 to 15.
                if (((Excel.Range)ws.Cells[row, 7]).Text.ToString() != "")
                {
                    _EventNameData = new EventNameData();
                    _EventNameData.LangName = "Persian";
                    _EventNameData.PLangName = "فارسي";
                    _EventNameData.Name = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                    _EventNameData.Center = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                    _EventNameData.Description = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();
                    EventNameDataList.Add(_EventNameData);
                }
                if (((Excel.Range)ws.Cells[row, 10]).Text.ToString() != "")
                {
                    _EventNameData = new EventNameData();
                    _EventNameData.LangName = "English";
                    _EventNameData.PLangName = "انگليسي";
                    _EventNameData.Name = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                    _EventNameData.Center = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                    _EventNameData.Description = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    EventNameDataList.Add(_EventNameData);
                }
                if (((Excel.Range)ws.Cells[row, 13]).Text.ToString() != "")
                {
                    _EventNameData = new EventNameData();
                    _EventNameData.LangName = "Arabic";
                    _EventNameData.PLangName = "عربي";
                    _EventNameData.Name = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _EventNameData.Center = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    _EventNameData.Description = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                    EventNameDataList.Add(_EventNameData);
                }

                _Event.NameData = EventNameDataList.ToArray();
            }

            return _Event;
        }

        /// <summary>
        /// Builds one event instance from the given row. People and organizations come from every
        /// row with the same event and instance URIs, and the parent event comes from the EVENT
        /// sheet.
        /// </summary>
        private EventInstance SetEventInstanceValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            EventInstance _EventInst = new EventInstance();
            List<EventInstanceNameData> EventInstanceNameDataList = new List<EventInstanceNameData>();
            List<Person> PersonList = new List<Person>();
            List<Organization> OrganizationList = new List<Organization>();

            EventInstanceNameData _EventInstanceNameData = new EventInstanceNameData();

            if (!copyValuesFromPreviousRow)
            {
                // Column 2 holds the parent event's URI and column 4 the instance's own URI.
                // Together they form the key used by the walk below.
                _EventInst.EventUri = ((Excel.Range)ws.Cells[row, 2]).Text.ToString();
                _EventInst.EventinstanceUri = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                _EventInst.PeriodNumber = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                _EventInst.Cost = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                _EventInst.Income = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                _EventInst.LangName = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();

                // Name entries here carry only a center and a keyword. One is added per language
                // when its center column is filled: 9, 11 or 13.
                if (((Excel.Range)ws.Cells[row, 9]).Text.ToString() != "")
                {
                    _EventInstanceNameData = new EventInstanceNameData();
                    _EventInstanceNameData.LangName = "Persian";
                    _EventInstanceNameData.PLangName = "فارسي";
                    _EventInstanceNameData.Center = ((Excel.Range)ws.Cells[row, 9]).Text.ToString();
                    _EventInstanceNameData.Keyword = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();
                    EventInstanceNameDataList.Add(_EventInstanceNameData);
                }
                if (((Excel.Range)ws.Cells[row, 11]).Text.ToString() != "")
                {
                    _EventInstanceNameData = new EventInstanceNameData();
                    _EventInstanceNameData.LangName = "English";
                    _EventInstanceNameData.PLangName = "انگليسي";
                    _EventInstanceNameData.Center = ((Excel.Range)ws.Cells[row, 11]).Text.ToString();
                    _EventInstanceNameData.Keyword = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    EventInstanceNameDataList.Add(_EventInstanceNameData);
                }
                if (((Excel.Range)ws.Cells[row, 13]).Text.ToString() != "")
                {
                    _EventInstanceNameData = new EventInstanceNameData();
                    _EventInstanceNameData.LangName = "Arabic";
                    _EventInstanceNameData.PLangName = "عربي";
                    _EventInstanceNameData.Center = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _EventInstanceNameData.Keyword = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    EventInstanceNameDataList.Add(_EventInstanceNameData);
                }
                _EventInst.NameData = EventInstanceNameDataList.ToArray();
            }

            int i = row;
            // The outer loop walks the rows of this instance: the event URI in column 2 joined to
            // the instance URI in column 4.
            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() + ((Excel.Range)ws.Cells[i, 4]).Text.ToString() == _EventInst.EventUri + _EventInst.EventinstanceUri)
            {
                CreateXmlFile.Person _Person = new CreateXmlFile.Person();
                CreateXmlFile.Organization _Organ = new CreateXmlFile.Organization();
                if (((Excel.Range)ws.Cells[i, 15]).Text.ToString() != "")
                {
                    // The composite key is passed as UriObject, and the non-null instance URI with
                    // column 4 makes the helper build the same composite key for each row. Persons
                    // are in column 15, with the role in column 19.
                    SetPersonWithRole(ws, 15, ref PersonList, i, _EventInst.EventUri + _EventInst.EventinstanceUri, 19, null, null, _EventInst.EventinstanceUri, 4);

                }

                if (((Excel.Range)ws.Cells[i, 20]).Text.ToString() != "")
                {
                    // Organizations are in column 20, with the role in column 22, under the same
                    // composite key.
                    SetOrganWithRole(ws, 20, ref OrganizationList, i, _EventInst.EventUri + _EventInst.EventinstanceUri, 22, null, null, null, null, null, null, null, _EventInst.EventinstanceUri, 4);
                }
                i = i + 1;
            }


            _EventInst.Persons = PersonList.ToArray();
            _EventInst.Organizations = OrganizationList.ToArray();
            // FindEvent has no catch. An event URI that is missing from the EVENT sheet raises an
            // exception out of this builder.
            _EventInst.Event = FindEvent((Excel.Worksheet)xlWorkBook.Sheets[eventSheetID], _EventInst.EventUri);

            return _EventInst;
        }

        /// <summary>
        /// Builds one journal volume from a single row. Its own URI is in column 4, while column 2
        /// holds the journal URI used to find the row.
        /// </summary>
        private JURNALVOLUME SetJurnalVolumeValues(Excel.Worksheet ws, int row, bool copyValuesFromPreviousRow)
        {
            JURNALVOLUME _JournalVol = new JURNALVOLUME();
            List<JURNALVOLUMENameData> JurnalVolNameDataList = new List<JURNALVOLUMENameData>();

            JURNALVOLUMENameData _JurnalVolNameData = new JURNALVOLUMENameData();

            if (!copyValuesFromPreviousRow)
            {
                _JournalVol.JournalVolumUri = ((Excel.Range)ws.Cells[row, 4]).Text.ToString();
                _JournalVol.PubNum = ((Excel.Range)ws.Cells[row, 5]).Text.ToString();
                _JournalVol.PubSubNum = ((Excel.Range)ws.Cells[row, 6]).Text.ToString();
                _JournalVol.PubSubSeqNum = ((Excel.Range)ws.Cells[row, 7]).Text.ToString();
                _JournalVol.PublishFormat = ((Excel.Range)ws.Cells[row, 8]).Text.ToString();
                _JournalVol.PublishDate = CorrectDate(((Excel.Range)ws.Cells[row, 9]).Text.ToString());
                _JournalVol.Cost = ((Excel.Range)ws.Cells[row, 10]).Text.ToString();

                // A language entry is added when any of its three cells is filled, not only the
                // title. Columns 12 to 14 are Persian, 15 to 17 English and 18 to 20 Arabic.
                if (((Excel.Range)ws.Cells[row, 12]).Text.ToString() != "" || ((Excel.Range)ws.Cells[row, 13]).Text.ToString() != "" || ((Excel.Range)ws.Cells[row, 14]).Text.ToString() != "")
                {
                    _JurnalVolNameData = new JURNALVOLUMENameData();
                    _JurnalVolNameData.LangName = "Persian";
                    _JurnalVolNameData.PLangName = "فارسي";
                    _JurnalVolNameData.Title = ((Excel.Range)ws.Cells[row, 12]).Text.ToString();
                    _JurnalVolNameData.SubTitle = ((Excel.Range)ws.Cells[row, 13]).Text.ToString();
                    _JurnalVolNameData.Keyword = ((Excel.Range)ws.Cells[row, 14]).Text.ToString();
                    JurnalVolNameDataList.Add(_JurnalVolNameData);
                }
                if (((Excel.Range)ws.Cells[row, 15]).Text.ToString() != "" || ((Excel.Range)ws.Cells[row, 16]).Text.ToString() != "" || ((Excel.Range)ws.Cells[row, 17]).Text.ToString() != "")
                {
                    _JurnalVolNameData = new JURNALVOLUMENameData();
                    _JurnalVolNameData.LangName = "English";
                    _JurnalVolNameData.PLangName = "انگليسي";
                    _JurnalVolNameData.Title = ((Excel.Range)ws.Cells[row, 15]).Text.ToString();
                    _JurnalVolNameData.SubTitle = ((Excel.Range)ws.Cells[row, 16]).Text.ToString();
                    _JurnalVolNameData.Keyword = ((Excel.Range)ws.Cells[row, 17]).Text.ToString();
                    JurnalVolNameDataList.Add(_JurnalVolNameData);
                }
                if (((Excel.Range)ws.Cells[row, 18]).Text.ToString() != "" || ((Excel.Range)ws.Cells[row, 19]).Text.ToString() != "" || ((Excel.Range)ws.Cells[row, 20]).Text.ToString() != "")
                {
                    _JurnalVolNameData = new JURNALVOLUMENameData();
                    _JurnalVolNameData.LangName = "Arabic";
                    _JurnalVolNameData.PLangName = "عربي";
                    _JurnalVolNameData.Title = ((Excel.Range)ws.Cells[row, 18]).Text.ToString();
                    _JurnalVolNameData.SubTitle = ((Excel.Range)ws.Cells[row, 19]).Text.ToString();
                    _JurnalVolNameData.Keyword = ((Excel.Range)ws.Cells[row, 20]).Text.ToString();
                    JurnalVolNameDataList.Add(_JurnalVolNameData);
                }
                _JournalVol.NameData = JurnalVolNameDataList.ToArray();


            }
            return _JournalVol;
        }

        /// <summary>
        /// Finds a person's row on the given sheet by URI and builds the person from it. The
        /// person's roles and addresses come from that row only.
        /// </summary>
        public Person FindPerson(Excel.Worksheet ws, string personID)
        {
            Person _Person = new Person();

            // As in FindOrgan, a person URI that is not in the sheet gives an empty Person rather
            // than an exception.
            try
            {
                // Find searches column B from row 9 for a cell whose whole value matches, ignoring
                // case, and returns the first match by rows. When nothing matches it returns null,
                // and reading Row throws into the catch below.
                int i = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.Find(personID,
                                                                       Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole,
                                                                       Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false,
                                                                       Type.Missing, Type.Missing).Row;
                // Only the first matching row is used, even when the person's URI is repeated
                // below it.
                _Person = SetPersonValues(ws, i, false);
            }
            catch (Exception)
            {
            }

            return _Person;
        }

        /// <summary>
        /// بدست آوردن اطلاعات یک ارگان
        /// </summary>
        public Organization FindOrgan(Excel.Worksheet ws, string organizationunitUri)
        {
            Organization _Organ = new Organization();
            try
            {
                // As in FindPerson, a failed lookup here is swallowed. An
                // organization URI that is not in the sheet gives an empty Organization rather
                // than an exception.
                int i = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.Find(organizationunitUri,
                                                                       Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole,
                                                                       Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false,
                                                                       Type.Missing, Type.Missing).Row;
                // The organization is built from the first row whose column B matches. When no row
                // matches, the empty Organization created above is returned.
                _Organ = SetOrganValues(ws, i, false);
            }
            catch (Exception)
            {
            }
            return _Organ;
        }
        
        /// <summary>
        /// Returns the first ORGANIZATION row whose column 8 equals a fixed label, or an empty
        /// Organization when no row does.
        /// </summary>
        private Organization ReadMainOrgan(Excel.Workbook xlWorkBook)
        {
            Excel.Worksheet xlWorkSheet = new Excel.Worksheet();
            // The sheet is found by comparing upper-cased names, so the first sheet named
            // ORGANIZATION in any letter case is used.
            for (int i = 0; i < xlWorkBook.Worksheets.Count; i++)
            {
                if (((Excel.Worksheet)xlWorkBook.Worksheets[i + 1]).Name.ToUpper() == "ORGANIZATION")
                {
                    xlWorkSheet = (Excel.Worksheet)xlWorkBook.Worksheets[i + 1];
                    break;
                }
            }

            Organization _Organ = new Organization();
            // Rows 9 up to the used-range row count are checked. The first row with the label in
            // column 8, which SetOrganValues stores as RltnTitle, wins.
            for (int i = 9; i < xlWorkSheet.UsedRange.Rows.Count + 1; i++)
            {
                if (((Excel.Range)xlWorkSheet.Cells[i, 8]).Text.ToString() == "سازمان اصلی")
                {
                    _Organ = SetOrganValues(xlWorkSheet, i, false);
                    break;
                }
            }
            return _Organ;
        }

        /// <summary>
        /// بدست آوردن اطلاعات یک رویداد
        /// </summary>
        public Event FindEvent(Excel.Worksheet ws, string eventUri)
        {
            // Unlike FindPerson and FindOrgan, this has no catch. An event URI missing from column
            // B makes reading Row throw, and the exception propagates to the caller.
            Event _Event = new Event();

            int i = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.Find(eventUri,
                                                                       Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole,
                                                                       Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false,
                                                                       Type.Missing, Type.Missing).Row;
            // The event is built from the first matching row only.
            _Event = SetEventValues(ws, i, false);


            return _Event;
        }

        /// <summary>
        /// بدست آوردن اطلاعات یک طرح پژوهشي
        /// </summary>
        public Research FindResearch(Excel.Worksheet ws, string ResearchUri)
        {
            // There is no catch here either. The built research also resolves its people and
            // organizations through FindPerson and FindOrgan, so one lookup reads three sheets.
            Research _Research = new Research();

            int i = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.Find(ResearchUri,
                                                                       Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole,
                                                                       Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false,
                                                                       Type.Missing, Type.Missing).Row;
            _Research = SetReaserchValues(ws, i, false);


            return _Research;
        }

        /// <summary>
        /// بدست آوردن اطلاعات یک رخداد
        /// </summary>
        private List<EventInstance> FindEventInstance(Excel.Worksheet ws, string eventUri)
        {
            // Returns a list holding one instance, built from the first row whose column B equals
            // eventUri. If no row matches, the exception propagates.
            List<EventInstance> _EventInstanceList = new List<EventInstance>();

            int i = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.Find(eventUri,
                                                                       Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole,
                                                                       Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false,
                                                                       Type.Missing, Type.Missing).Row;

            // SetEventInstanceValues then walks every row of that first instance. Later instances
            // of the same event are not included.
            _EventInstanceList.Add(SetEventInstanceValues(ws, i, false));

            return _EventInstanceList;
        }
        /// <summary>
        /// بدست آوردن اطلاعات یک رخداد
        /// </summary>
        private EventInstance FindEventInstanceWithPeriodNumber(Excel.Worksheet ws, string eventUri, string periodNumber)
        {
            // Returns an empty EventInstance when no row of the event has the requested period
            // number.
            EventInstance _EventInst = new EventInstance();

            // The rows of eventUri are walked down from the first one until column 5 equals
            // periodNumber. If none does, an empty EventInstance is returned.
            int i = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.Find(eventUri,
                                                                       Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole,
                                                                       Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false,
                                                                       Type.Missing, Type.Missing).Row;
            // For event E in rows 20 and 21 with period numbers 1 and 2, a request for period 2
            // moves i from 20 to 21. There column 5 matches and the instance is built from row 21.
            while (((Excel.Range)ws.Cells[i, 2]).Text.ToString() == eventUri && ((Excel.Range)ws.Cells[i, 5]).Text.ToString() != periodNumber)
                i++;

            // Checked again because the loop also ends when column 2 changes.
            if (((Excel.Range)ws.Cells[i, 5]).Text.ToString() == periodNumber)
            {
                _EventInst = SetEventInstanceValues(ws, i, false);
            }
         

            return _EventInst;
        }

        /// <summary>
        /// بدست آوردن اطلاعات یک نشریه
        /// </summary>
        private Journal FindJournal(Excel.Worksheet ws, string JournalUri)
        {
            // There is no catch. A journal URI missing from column B throws to the caller. The
            // returned journal includes the people, organizations and indexes from all of its
            // rows.
            Journal _Journal = new Journal();

            int i = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.Find(JournalUri,
                                                                       Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole,
                                                                       Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false,
                                                                       Type.Missing, Type.Missing).Row;
            _Journal = SetJournalValues(ws, i, false);


            return _Journal;
        }

        /// <summary>
        /// بدست آوردن اطلاعات شماره نشریه
        /// </summary>
        private JURNALVOLUME FindJurnalVolumeWithPubNum(Excel.Worksheet ws, string JurnalUri, string PubNum)
        {
            // Returns the volume row for this journal whose column 5 equals PubNum, or an empty
            // JURNALVOLUME when none does.
            JURNALVOLUME _JurnalVol = new JURNALVOLUME();
            try
            {
                // search is the first cell in column B, from row 9, whose value matches the
                // journal URI.
                Excel.Range search = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.Find(JurnalUri,
                            Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole,
                            Excel.XlSearchOrder.xlByRows, Excel.XlSearchDirection.xlNext, false,
                            Type.Missing, Type.Missing);
                int firstFound = -1;    // workaround
                int lastFound = -1;

                // With matches at rows 12, 15 and 18 and PubNum on row 18, the loop checks 12,
                // then 15, then builds from 18. lastFound stops the loop when FindNext returns the
                // same single cell again.
                while (search != null && lastFound != search.Row)
                {
                    lastFound = search.Row;
                    // Column 5 holds the volume's publication number, the same column that
                    // SetJurnalVolumeValues reads into PubNum.
                    if (((Excel.Range)ws.Cells[search.Row, 5]).Text.ToString() == PubNum)
                    {
                        _JurnalVol = SetJurnalVolumeValues(ws, search.Row, false);

                        break;
                    }

                    if (search.Row == firstFound) // second time found the first one
                        break;  // stops the loop

                    // Records the first match so that the wrap-around check above can tell when
                    // FindNext has come back to it.
                    if (firstFound == -1) firstFound = search.Row;
                    // FindNext continues after the previous match and wraps from the end of the
                    // range back to the first match. Without firstFound, the loop would not end
                    // when no row matches.
                    search = ws.get_Range("b9", "b" + ws.UsedRange.Rows.Count + 1).Cells.FindNext(search);
                }

            }
            catch (Exception ex)
            {
                // Any error from Find or the builder is rethrown to SetPaperValues and reaches the
                // catch in ExcelFileToXml.
                throw ex;
            }

            return _JurnalVol;
        }

        /// <summary>
        /// Releases a COM object and ignores any error from doing so. GC.Collect runs on success
        /// and on failure.
        /// </summary>
        private void releaseObject(object obj)
        {
            try
            {
                // ReleaseComObject lowers the runtime callable wrapper's reference count, which is
                // what lets Excel exit after Quit.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                obj = null;
            }
            finally
            {
                GC.Collect();
            }
        }

        /// <summary>
        /// Pads the day and month of a three-part slash date to two digits. The year may come first
        /// or last, and must have four characters to be recognized.
        /// </summary>
        private string CorrectDate(string Value)
        {
            // The value is trimmed before splitting, so surrounding spaces do not affect the part
            // lengths.
            string[] d = Value.ToString().Trim().Split('/');
            if (d.Length == 3)
            {
                // With the year first, 1390/1/5 becomes 1390/01/05.
                if (d[0].Length == 4)
                {
                    if (d[1].Length < 2) d[1] = '0' + d[1];
                    if (d[2].Length < 2) d[2] = '0' + d[2];
                    return d[0] + '/' + d[1] + '/' + d[2];
                }
                else if (d[2].Length == 4)
                {
                    // With the year last, 5/1/1390 becomes 05/01/1390.
                    if (d[0].Length < 2) d[0] = '0' + d[0];
                    if (d[1].Length < 2) d[1] = '0' + d[1];
                    return d[0] + '/' + d[1] + '/' + d[2];
                }
            }
            // Anything else comes back as given, untrimmed. This covers a blank cell, a date with
            // dashes, a two-digit year, or a value with more or fewer than three parts.
            return Value;
        }



        #endregion
    }
}
