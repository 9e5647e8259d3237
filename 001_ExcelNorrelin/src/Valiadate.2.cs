/*
 * Builds the column layouts that the rest of the Valiadate class checks spreadsheet rows against,
 * one set method per kind of record: journal, event instance, journal volume, MOU, book, patent,
 * product, prize award, plan, budget, income from agreement and income from royalty. Each method
 * replaces the shared colNames field with a new colObject array, one entry per expected column, in
 * array-index order. An entry holds a column name, a flag, an optional array of allowed values, a
 * ListOfValue kind and a trailing number. Whichever method ran last decides what any code reading
 * colNames sees, because every call discards the previous array rather than adding to it.
 */
using System;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace Excel_Norrelin
{
    partial class Valiadate
    {
        /// <summary>
        /// Sets colNames to the 26-column journal layout: journal identity and classification,
        /// three language groups of title, center and keyword, a person block and an organization
        /// block, then the index list.
        /// </summary>
        private void setJurnalValues()
        {
            // The array size must equal the number of assignments below, 26 here for indices 0 to
            // 25. Adding a column without enlarging the array throws IndexOutOfRangeException at
            // the new index. Enlarging it without assigning the new slot leaves a null entry.
            colNames = new colObject[26];
            // Each allowed value is passed through CorrectString as the list is built, so the list
            // holds CorrectString's output rather than the literal as typed. The same seven-entry
            // classification list is rebuilt in setBookValues, setPatentValues and
            // setProductValues, so a change to the accepted groups has to be made in each.
            string[] clasIdGrupTitle = { CorrectString("علوم انساني"), CorrectString("علوم پايه"), CorrectString("علوم پزشكي"), CorrectString("فني مهندسي"), CorrectString("كشاورزی و منابع طبیعی"), CorrectString("دامپزشكي"), CorrectString("هنر و معماري") };
            string[] publishFormatGroup = { CorrectString("كاغذي"), CorrectString("الكترونيكي"), CorrectString("كاغذي و الكترونيكي") };
            string[] journalType = { CorrectString("علمي – ترويجي"), CorrectString("علمي – پژوهشی"), CorrectString("علمي – عمومی"), CorrectString("سایر نشریات علمي") };
            string[] journalPublishPeriod = { CorrectString("گاهنامه"), CorrectString("هفته اي"), CorrectString("دو هفته يكبار"), CorrectString("ماهنامه"), CorrectString("دو ماهنامه"), CorrectString("فصلنامه"), CorrectString("دو شماره در سال (دو فصلنامه)"), CorrectString("سالنامه") };
            string[] personLangName = { CorrectString("فارسي"), CorrectString("انگليسي"), CorrectString("عربي") };

            string[] personRoleTitle = { CorrectString("مدير مسئول"), CorrectString("صاحب امتياز"), CorrectString("عضو هيئت تحريريه"), CorrectString("سر دبير"), CorrectString("مدير اجرايي"), CorrectString("داور") };
            string[] organizationRoleTitle = { CorrectString("صاحب امتياز"), CorrectString("مشاركت علمي"), CorrectString("مشاركت مالي"), CorrectString("مشاركت در چاپ"), CorrectString("مجوز دهنده"), CorrectString("اداره كننده") };
            // The Latin index names also go through CorrectString, like the Persian entries, so
            // every allowed-value list in this file is built the same way whatever its script.
            string[] journalIndexe = { CorrectString("ISI"), CorrectString("SCOPUS"), CorrectString("ISC"), CorrectString("HBI"), CorrectString("SID"), CorrectString("IranMedex"), CorrectString("PubMed"), CorrectString("Inspec"), CorrectString("Ilisa"), CorrectString("Ei") };



            // نام ستون ها به همین ترتیب در اكسل باشد
            colNames[0] = new colObject("journalUri", true, null, colObject.ListOfValue.stringType, 255);
            // issn is the only column in this file given ListOfValue.allowNull as its kind; every
            // other column uses stringType, numericType or dateType.
            colNames[1] = new colObject("issn", true, null, colObject.ListOfValue.allowNull, 15);
            // This column has an allowed-value list but its flag is false, the same as the other
            // classification columns in setBookValues, setPatentValues and setProductValues.
            colNames[2] = new colObject("journalGrupTitle", false, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            colNames[3] = new colObject("publishFormat", true, publishFormatGroup, colObject.ListOfValue.stringType, 240);
            colNames[4] = new colObject("journalType", true, journalType, colObject.ListOfValue.stringType, 240);
            colNames[5] = new colObject("journalPublishPeriod", true, journalPublishPeriod, colObject.ListOfValue.stringType, 240);
            // Date columns in this file take 10 as the trailing number, except publishDate in
            // setBookValues, which takes 255.
            colNames[6] = new colObject("validationDate", true, null, colObject.ListOfValue.dateType, 10);
            // The three allowed languages line up with the three column groups that follow,
            // suffixed _persian, _English and _Arabic. In each group the title flag is true and
            // the center and keyword flags are false.
            colNames[7] = new colObject("langName", true, personLangName, colObject.ListOfValue.stringType, 255);
            colNames[8] = new colObject("journalTitle_persian", true, null, colObject.ListOfValue.stringType, 255);
            colNames[9] = new colObject("journalCenter_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[10] = new colObject("journalKeyword_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[11] = new colObject("journalTitle_English", true, null, colObject.ListOfValue.stringType, 255);
            colNames[12] = new colObject("journalCenter_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[13] = new colObject("journalKeyword_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[14] = new colObject("journalTitle_Arabic", true, null, colObject.ListOfValue.stringType, 255);
            colNames[15] = new colObject("journalCenter_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[16] = new colObject("journalKeyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            // personUri has a false flag in this layout but a true flag in setEventInstanceValues,
            // setBookValues, setPatentValues and setProductValues.
            colNames[17] = new colObject("personUri", false, null, colObject.ListOfValue.stringType, 255);
            // The three name columns use the six-argument constructor, with an extra true before
            // the trailing number 64. In every layout in this file, only firstName, familyName and
            // namevariant use that overload.
            colNames[18] = new colObject("firstName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[19] = new colObject("familyName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[20] = new colObject("namevariant", true, null, colObject.ListOfValue.stringType, true, 64);
            // roleTitle appears twice in this layout: here with the person role list and at index
            // 24 with the organization role list. The name alone does not tell the two apart; only
            // the index and the attached list do.
            colNames[21] = new colObject("roleTitle", true, personRoleTitle, colObject.ListOfValue.stringType, 255);
            colNames[22] = new colObject("organizationunitUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[23] = new colObject("name", false, null, colObject.ListOfValue.stringType, 255);
            // The organization block starts at index 22. This roleTitle takes
            // organizationRoleTitle, not the person list used at index 21.
            colNames[24] = new colObject("roleTitle", true, organizationRoleTitle, colObject.ListOfValue.stringType, 255);
            // The index column closes the layout; its flag is false even though it carries an
            // allowed-value list.
            colNames[25] = new colObject("journalIndexe", false, journalIndexe, colObject.ListOfValue.stringType, 255);



        }

        /// <summary>
        /// Sets colNames to the 21-column event instance layout: event and instance identifiers,
        /// numeric period, cost and income, language groups of center and keyword with no title
        /// columns, then a person block and an organization block.
        /// </summary>
        private void setEventInstanceValues()
        {
            colNames = new colObject[21];
            string[] personLangName = { CorrectString("فارسي"), CorrectString("انگليسي"), CorrectString("عربي") };
            string[] personRoleTitle = { CorrectString("رئيس"), CorrectString("دبير"), CorrectString("دبير علمي"), CorrectString("دبير اجرايي"), CorrectString("عضو كميته علمي"), CorrectString("عضو كميته اجرايي"), CorrectString("ارائه پوستر"), CorrectString("ارائه مقاله"), CorrectString("سخنران"), CorrectString("داور"), CorrectString("سخنران كليدي"), CorrectString("سخنران مدعو") };
            // Several entries contain U+00AD soft hyphen characters, and one also holds U+200C
            // zero-width non-joiner. Those invisible characters make these strings unequal to text
            // that looks the same but was typed without them.
            string[] organizationRoleTitle = { CorrectString("برگزاركننده"), CorrectString("همكاري\u00ADكننده\u200C مالي"), CorrectString("همكاري\u00ADكننده علمي"), CorrectString("همكاري\u00ADكننده اجرايي"), CorrectString("تامين\u00ADكننده اعتبار"), CorrectString("مجوزدهنده") };



            // نام ستون ها به همین ترتیب در اكسل باشد
            colNames[0] = new colObject("eventUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("x1", true, null, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("eventinstanceUri", true, null, colObject.ListOfValue.stringType, 255);
            // Unlike setBookValues, setPatentValues and setProductValues, where periodNumber is a
            // stringType column of 500, here it is numericType with 4 as the trailing number.
            colNames[3] = new colObject("periodNumber", true, null, colObject.ListOfValue.numericType, 4);
            // cost and income are numericType with false flags, whereas Cost in
            // setJurnalVolumeValues has a true flag.
            colNames[4] = new colObject("cost", false, null, colObject.ListOfValue.numericType, 10);
            colNames[5] = new colObject("income", false, null, colObject.ListOfValue.numericType, 10);
            colNames[6] = new colObject("langName", true, personLangName, colObject.ListOfValue.stringType, 255);
            colNames[7] = new colObject("center_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[8] = new colObject("keyword_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[9] = new colObject("center_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[10] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[11] = new colObject("center_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[12] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[13] = new colObject("personUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[14] = new colObject("firstName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[15] = new colObject("familyName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[16] = new colObject("namevariant", true, null, colObject.ListOfValue.stringType, true, 64);
            // Person role list for this layout; it is the longest allowed-value list in the file,
            // with twelve entries.
            colNames[17] = new colObject("roleTitle", true, personRoleTitle, colObject.ListOfValue.stringType, 255);
            // organizationunitUri is required in this layout.
            colNames[18] = new colObject("organizationunitUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[19] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            // Second roleTitle in this layout, at index 20, carrying organizationRoleTitle; the
            // person roleTitle sits at index 17.
            colNames[20] = new colObject("roleTitle", true, organizationRoleTitle, colObject.ListOfValue.stringType, 255);

        }

        /// <summary>
        /// Sets colNames to the 19-column journal volume layout: the parent journal identifier, the
        /// volume's own identifiers and numbers, format, publish date, cost, language, then three
        /// language groups of title, subtitle and keyword.
        /// </summary>
        private void setJurnalVolumeValues()
        {
            // Sized at 19 for indices 0 to 18; keep the size in step with the assignments.
            colNames = new colObject[19];
            string[] personLangName = { CorrectString("فارسي"), CorrectString("انگليسي"), CorrectString("عربي") };
            string[] publishFormatGroup = { CorrectString("كاغذي"), CorrectString("الكترونيكي"), CorrectString("كاغذي و الكترونيكي") };




            // نام ستون ها به همین ترتیب در اكسل باشد
            colNames[0] = new colObject("journalUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("", true, null, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("uri", true, null, colObject.ListOfValue.stringType, 255);
            // pubNum, pubSubNum and pubSubSeqNum are each numericType with 4 as the trailing
            // number and a true flag. In setBookValues, pubNum is instead a stringType column with
            // 15.
            colNames[3] = new colObject("pubNum", true, null, colObject.ListOfValue.numericType, 4);
            colNames[4] = new colObject("pubSubNum", true, null, colObject.ListOfValue.numericType, 4);
            colNames[5] = new colObject("pubSubSeqNum", true, null, colObject.ListOfValue.numericType, 4);
            colNames[6] = new colObject("publishFormat", true, publishFormatGroup, colObject.ListOfValue.stringType, 240);
            // The publish date is a date of width 10, the paper's publish date that CheckPaperPublishDate
            // matches it with.
            colNames[7] = new colObject("publishDate", true, null, colObject.ListOfValue.dateType, 10);
            // Cost here has a capital C and a true flag; the event instance layout names it cost
            // with a false flag.
            colNames[8] = new colObject("Cost", true, null, colObject.ListOfValue.numericType, 10);
            colNames[9] = new colObject("langName", true, personLangName, colObject.ListOfValue.stringType, 255);
            // Titles in this layout take 400 as the trailing number, as in setBookValues, while
            // subtitles and keywords take 255.
            colNames[10] = new colObject("title_persian", true, null, colObject.ListOfValue.stringType, 400);
            colNames[11] = new colObject("subtitle_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[12] = new colObject("keyword_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[13] = new colObject("title_English", true, null, colObject.ListOfValue.stringType, 400);
            colNames[14] = new colObject("subtitle_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[15] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[16] = new colObject("title_Arabic", true, null, colObject.ListOfValue.stringType, 400);
            colNames[17] = new colObject("subtitle_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[18] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);

        }

        /// <summary>
        /// Sets colNames to the 21-column MOU layout: identifier, type, start and end dates,
        /// amount, language, three language groups of title, description, keyword and center, then
        /// one organization block.
        /// </summary>
        private void setMOUValues()
        {
            string[] projectTypeName = { CorrectString("علمی"), CorrectString("مالی"), CorrectString("علمی/مالی") };
            string[] personLangName = { CorrectString("فارسي"), CorrectString("انگليسي"), CorrectString("عربي") };

            // نام ستون ها به همین ترتیب در اكسل باشد
            colNames = new colObject[21];
            // The allowed-value arrays are built before colNames is replaced here, the reverse of
            // the order in setJurnalValues. Neither order changes the array contents.
            colNames[0] = new colObject("Uri", true, null, colObject.ListOfValue.stringType, 255);
            // typeName accepts one of three CorrectString-processed values.
            colNames[1] = new colObject("typeName", true, projectTypeName, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("StartDate", true, null, colObject.ListOfValue.dateType, 10);
            // StartDate has a true flag and enddate a false one; both are dates with 10 as the
            // trailing number.
            colNames[3] = new colObject("enddate", false, null, colObject.ListOfValue.dateType, 10);
            colNames[4] = new colObject("amount", false, null, colObject.ListOfValue.numericType, 10);
            colNames[5] = new colObject("langname", true, personLangName, colObject.ListOfValue.stringType, 255);
            colNames[6] = new colObject("title_persian", true, null, colObject.ListOfValue.stringType, 255);
            // Descriptions take 1000 as the trailing number, against 255 for titles, keywords and
            // centers in this layout.
            colNames[7] = new colObject("description_persian", true, null, colObject.ListOfValue.stringType, 1000);
            colNames[8] = new colObject("keyword_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[9] = new colObject("center_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[10] = new colObject("title_English", true, null, colObject.ListOfValue.stringType, 255);
            colNames[11] = new colObject("description_English", true, null, colObject.ListOfValue.stringType, 1000);
            colNames[12] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[13] = new colObject("center_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[14] = new colObject("title_Arabic", true, null, colObject.ListOfValue.stringType, 255);
            colNames[15] = new colObject("description_Arabic", true, null, colObject.ListOfValue.stringType, 1000);
            colNames[16] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[17] = new colObject("center_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[18] = new colObject("organizationunitUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[19] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            // Unlike the other layouts that end with an organization block, roleTitle here carries
            // no allowed-value list; it passes null.
            colNames[20] = new colObject("roleTitle", true, null, colObject.ListOfValue.stringType, 255);

        }
        /// <summary>
        /// Sets colNames to the 29-column book layout, the largest in this file: publication
        /// details, classification, format, production type, language, three language groups of
        /// title, abstract and keyword, a person block and an organization block each with an
        /// authorSequence, then project and period columns.
        /// </summary>
        private void setBookValues()
        {
            string[] clasIdGrupTitle = { CorrectString("علوم انساني"), CorrectString("علوم پايه"), CorrectString("علوم پزشكي"), CorrectString("فني مهندسي"), CorrectString("كشاورزی و منابع طبیعی"), CorrectString("دامپزشكي"), CorrectString("هنر و معماري") };
            string[] publishFormatGroup = { CorrectString("كاغذي"), CorrectString("الكترونيكي"), CorrectString("كاغذي و الكترونيكي") };
            string[] productionTypeGroup = { CorrectString("تاليف"), CorrectString("گردآوري"), CorrectString("تصنيف"), CorrectString("ترجمه") };
            string[] langName = { CorrectString("فارسي"), CorrectString("انگليسي"), CorrectString("عربي") };
            string[] bookOrgnizationRoleTitle = { CorrectString("پديدآور"), CorrectString("ناشر") };
            // Two role lists are built, and their names do not match where they are used.
            // bookOrgnizationRoleTitle goes to the person roleTitle at index 21, and
            // eventOrgnizationRoleTitle goes to the organization roleTitle at index 25.
            string[] eventOrgnizationRoleTitle = { CorrectString("متولي"), CorrectString("ناشر"), CorrectString("نويسنده"), CorrectString("مجوز دهنده"), CorrectString("حمايت كننده") };



            // نام ستون ها به همین ترتیب در اكسل باشد
            colNames = new colObject[29];
            colNames[0] = new colObject("Uri", true, null, colObject.ListOfValue.stringType, 255);
            // pubNum is a stringType column with 15 here, not numericType as in
            // setJurnalVolumeValues.
            colNames[1] = new colObject("pubNum", true, null, colObject.ListOfValue.stringType, 15);
            // This is the only date column in the file whose trailing number is 255 rather than
            // 10.
            colNames[2] = new colObject("publishDate", true, null, colObject.ListOfValue.dateType, 255);
            // editionNum is numericType with 4 as the trailing number.
            colNames[3] = new colObject("editionNum", true, null, colObject.ListOfValue.numericType, 4);
            colNames[4] = new colObject("clasIdGrupTitle", false, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            colNames[5] = new colObject("publishFormat", true, publishFormatGroup, colObject.ListOfValue.stringType, 240);
            colNames[6] = new colObject("productionType", true, productionTypeGroup, colObject.ListOfValue.stringType, 240);
            colNames[7] = new colObject("langName", true, langName, colObject.ListOfValue.stringType, 255);
            colNames[8] = new colObject("title_persian", true, null, colObject.ListOfValue.stringType, 400);
            // Abstracts take 4000 as the trailing number, the largest value in this file;
            // setPatentValues uses the same value for its abstracts.
            colNames[9] = new colObject("abstract_persian", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[10] = new colObject("keyword_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[11] = new colObject("title_English", true, null, colObject.ListOfValue.stringType, 400);
            colNames[12] = new colObject("abstract_English", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[13] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[14] = new colObject("title_Arabic", true, null, colObject.ListOfValue.stringType, 400);
            colNames[15] = new colObject("abstract_Arabic", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[16] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[17] = new colObject("personUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[18] = new colObject("firstName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[19] = new colObject("familyName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[20] = new colObject("namevariant", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[21] = new colObject("roleTitle", true, bookOrgnizationRoleTitle, colObject.ListOfValue.stringType, 255);
            // authorSequence closes the person block and appears again at index 26 to close the
            // organization block. Both are numericType with 3 as the trailing number and a false
            // flag.
            colNames[22] = new colObject("authorSequence", false, null, colObject.ListOfValue.numericType, 3);
            colNames[23] = new colObject("organizationunitUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[24] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            colNames[25] = new colObject("roleTitle", true, eventOrgnizationRoleTitle, colObject.ListOfValue.stringType, 255);
            colNames[26] = new colObject("authorSequence", false, null, colObject.ListOfValue.numericType, 3);
            colNames[27] = new colObject("projectUri", false, null, colObject.ListOfValue.stringType, 255);
            // periodNumber is stringType with 500 as the trailing number, the same in
            // setPatentValues and setProductValues.
            colNames[28] = new colObject("periodNumber", true, null, colObject.ListOfValue.stringType, 500);
        }


        /// <summary>
        /// Sets colNames to the 26-column patent layout: identifier, classification, language,
        /// three language groups of title, abstract and keyword, a person block, an organization
        /// block, then registration, dates, project and period columns.
        /// </summary>
        private void setPatentValues()
        {
            string[] clasIdGrupTitle = { CorrectString("علوم انساني"), CorrectString("علوم پايه"), CorrectString("علوم پزشكي"), CorrectString("فني مهندسي"), CorrectString("كشاورزی و منابع طبیعی"), CorrectString("دامپزشكي"), CorrectString("هنر و معماري") };
            string[] langName = { CorrectString("فارسي"), CorrectString("انگليسي"), CorrectString("عربي") };
            // Person roles for this layout; two of its three values also appear in the person list
            // of setProductValues.
            string[] personRoleTitle = { CorrectString("مخترع"), CorrectString("حامي"), CorrectString("مالك") };
            string[] organizationRoleTitle = { CorrectString("مالك"), CorrectString("متولي"), CorrectString("مشاركت كننده در توليد"), CorrectString("حمايت كننده"), CorrectString("تاييد كننده علمي"), CorrectString("ثبت كننده") };


            // نام ستون ها به همین ترتیب در اكسل باشد
            colNames = new colObject[26];
            colNames[0] = new colObject("Uri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("clasIdGrupTitle", false, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("langName", true, langName, colObject.ListOfValue.stringType, 255);
            colNames[3] = new colObject("title_persian", true, null, colObject.ListOfValue.stringType, 255);
            colNames[4] = new colObject("abstract_persian", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[5] = new colObject("keyword_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[6] = new colObject("title_English", true, null, colObject.ListOfValue.stringType, 255);
            colNames[7] = new colObject("abstract_English", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[8] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[9] = new colObject("title_Arabic", true, null, colObject.ListOfValue.stringType, 255);
            colNames[10] = new colObject("abstract_Arabic", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[11] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[12] = new colObject("personUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[13] = new colObject("firstName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[14] = new colObject("familyName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[15] = new colObject("namevariant", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[16] = new colObject("roleTitle", true, personRoleTitle, colObject.ListOfValue.stringType, 255);
            // organizationunitUri has a false flag here, as in setJurnalValues, while the name
            // column beside it has a true flag.
            colNames[17] = new colObject("organizationunitUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[18] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            colNames[19] = new colObject("roleTitle", true, organizationRoleTitle, colObject.ListOfValue.stringType, 255);
            // The registration columns come after the organization block, so the organization
            // roleTitle at index 19 is followed by registerationNumber at index 20.
            colNames[20] = new colObject("registerationNumber", true, null, colObject.ListOfValue.stringType, 64);
            // registerationAmount is stringType with 10 as the trailing number, while the amount
            // columns in other layouts are numericType.
            colNames[21] = new colObject("registerationAmount", false, null, colObject.ListOfValue.stringType, 10);
            // startDate has a true flag and endDate a false one; both are dates with 10 as the
            // trailing number.
            colNames[22] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            colNames[23] = new colObject("endDate", false, null, colObject.ListOfValue.dateType, 10);
            colNames[24] = new colObject("projectUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[25] = new colObject("periodNumber", true, null, colObject.ListOfValue.stringType, 500);
        }


        /// <summary>
        /// Sets colNames to the 23-column product layout: identifier, product type, classification,
        /// language, three language groups of title, description and keyword, a person block, an
        /// organization block, then project and period columns.
        /// </summary>
        private void setProductValues()
        {
            string[] personLangName = { CorrectString("فارسي"), CorrectString("انگليسي"), CorrectString("عربي") };
            string[] personRoleTitle = { CorrectString("پديدآور"), CorrectString("حامي"), CorrectString("مالك") };
            string[] organizationRoleTitle = { CorrectString("مالك"), CorrectString("متولي"), CorrectString("مشاركت كننده در توليد"), CorrectString("حمايت كننده") };
            // The product type list has eight CorrectString-processed entries and is attached to
            // typeName at index 1.
            string[] productTypeGroup = { CorrectString("نظريه"), CorrectString("نمونه محصول"), CorrectString("نرم افزار"), CorrectString("فرآيند"), CorrectString("فن آوري"), CorrectString("راه حل"), CorrectString("پيشنهاد انجام پروژه"), CorrectString("پایلوت") };
            string[] clasIdGrupTitle = { CorrectString("علوم انساني"), CorrectString("علوم پايه"), CorrectString("علوم پزشكي"), CorrectString("فني مهندسي"), CorrectString("كشاورزی و منابع طبیعی"), CorrectString("دامپزشكي"), CorrectString("هنر و معماري") };

            // نام ستون ها به همین ترتیب در اكسل باشد
            colNames = new colObject[23];
            colNames[0] = new colObject("Uri", true, null, colObject.ListOfValue.stringType, 255);
            // typeName sits before clasIdGrupTitle in this layout, whereas setPatentValues has
            // clasIdGrupTitle at index 1.
            colNames[1] = new colObject("typeName", true, productTypeGroup, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("clasIdGrupTitle", false, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            colNames[3] = new colObject("langName", true, personLangName, colObject.ListOfValue.stringType, 255);
            colNames[4] = new colObject("title_persian", true, null, colObject.ListOfValue.stringType, 255);
            colNames[5] = new colObject("description_persian", true, null, colObject.ListOfValue.stringType, 1000);
            colNames[6] = new colObject("keyword_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[7] = new colObject("title_English", true, null, colObject.ListOfValue.stringType, 255);
            colNames[8] = new colObject("description_English", true, null, colObject.ListOfValue.stringType, 1000);
            colNames[9] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[10] = new colObject("title_Arabic", true, null, colObject.ListOfValue.stringType, 255);
            colNames[11] = new colObject("description_Arabic", true, null, colObject.ListOfValue.stringType, 1000);
            colNames[12] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[13] = new colObject("personUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[14] = new colObject("firstName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[15] = new colObject("familyName", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[16] = new colObject("namevariant", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[17] = new colObject("roleTitle", true, personRoleTitle, colObject.ListOfValue.stringType, 255);
            // organizationunitUri has a true flag here, unlike setPatentValues and
            // setJurnalValues.
            colNames[18] = new colObject("organizationunitUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[19] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            colNames[20] = new colObject("roleTitle", true, organizationRoleTitle, colObject.ListOfValue.stringType, 255);
            colNames[21] = new colObject("projectUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[22] = new colObject("periodNumber", true, null, colObject.ListOfValue.stringType, 500);
        }

        /// <summary>
        /// Sets colNames to the 9-column prize award layout: identifier, dates, language, a name in
        /// each of the three languages, and event columns.
        /// </summary>
        private void setPrizeAwardValues()
        {
            string[] personLangName = { CorrectString("فارسي"), CorrectString("انگليسي"), CorrectString("عربي") };

            // نام ستون ها به همین ترتیب در اكسل باشد
            colNames = new colObject[9];
            colNames[0] = new colObject("prizeAwardUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            colNames[2] = new colObject("startDate", false, null, colObject.ListOfValue.dateType, 10);
            colNames[3] = new colObject("langName", true, personLangName, colObject.ListOfValue.stringType, 255);
            // Name columns in this layout take 64 as the trailing number, against 255 for most
            // text columns elsewhere.
            colNames[4] = new colObject("name_persian", true, null, colObject.ListOfValue.stringType, 64);
            colNames[5] = new colObject("name_English", true, null, colObject.ListOfValue.stringType, 64);
            colNames[6] = new colObject("name_Arabic", true, null, colObject.ListOfValue.stringType, 64);
            // eventUri has a false flag here, while in setEventInstanceValues it has a true flag.
            colNames[7] = new colObject("eventUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[8] = new colObject("", true, null, colObject.ListOfValue.stringType, 255);
        }

        /// <summary>
        /// Sets colNames to the 4-column plan layout, the smallest in this file, with no
        /// allowed-value lists and no language groups, so it makes no CorrectString calls.
        /// </summary>
        private void setPlanValues()
        {

            colNames = new colObject[4];
            // code takes 5 as the trailing number; the budget layout's code column takes 64.
            colNames[0] = new colObject("code", true, null, colObject.ListOfValue.stringType, 5);
            colNames[1] = new colObject("title", true, null, colObject.ListOfValue.stringType, 255);
            // Both dates have true flags here; in setBudgetValues and the income layouts, EndDate
            // has a false flag, except in setIncomeFromRoyalityValues.
            colNames[2] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            colNames[3] = new colObject("EndDate", true, null, colObject.ListOfValue.dateType, 10);
        }

        /// <summary>
        /// Sets colNames to the 7-column budget layout: code, title, budget type, approved and
        /// assigned amounts, and a date range.
        /// </summary>
        private void setBudgetValues()
        {
            // Three allowed budget types, each passed through CorrectString, attached to typeName
            // at index 2.
            string[] budgetType = { CorrectString("قانون مجلس"), CorrectString("مصوبه هیات امنا یا مجمع"), CorrectString("سایر") };

            colNames = new colObject[7];
            colNames[0] = new colObject("code", true, null, colObject.ListOfValue.stringType, 64);
            colNames[1] = new colObject("title", true, null, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("typeName", true, budgetType, colObject.ListOfValue.stringType, 255);
            // approvedBudget and assignedBudget are both numericType with 10 as the trailing
            // number and true flags.
            colNames[3] = new colObject("approvedBudget", true, null, colObject.ListOfValue.numericType, 10);
            colNames[4] = new colObject("assignedBudget", true, null, colObject.ListOfValue.numericType, 10);
            colNames[5] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            // EndDate is the only column here with a false flag.
            colNames[6] = new colObject("EndDate", false, null, colObject.ListOfValue.dateType, 10);
        }
        /// <summary>
        /// Sets colNames to the 6-column income-from-agreement layout; like setPlanValues, it
        /// defines no allowed-value lists.
        /// </summary>
        private void setIncomeFromAgreementValues()
        {
            colNames = new colObject[6];
            colNames[0] = new colObject("title", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("taskMaster", true, null, colObject.ListOfValue.stringType, 255);
            // The column name is amout, not amount; it is numericType with 10 as the trailing
            // number. setIncomeFromRoyalityValues uses the same name.
            colNames[2] = new colObject("amout", true, null, colObject.ListOfValue.numericType, 10);
            // Two end dates sit on either side of startDate, and both have false flags:
            // agreementEndDate at index 3 and EndDate at index 5.
            colNames[3] = new colObject("agreementEndDate", false, null, colObject.ListOfValue.dateType, 10);
            colNames[4] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            colNames[5] = new colObject("EndDate", false, null, colObject.ListOfValue.dateType, 10);
        }

        /// <summary>
        /// Sets colNames to the 6-column income-from-royalty layout: title, royalty type, amount,
        /// payer and a date range.
        /// </summary>
        private void setIncomeFromRoyalityValues()
        {

            // colNames is replaced before the type list is built, so if a CorrectString call
            // throws, colNames has already been reset to an array of six nulls.
            colNames = new colObject[6];
            // The initializer spans several lines and ends with a trailing comma after its last
            // entry, which C# array initializers accept.
            string[] typeName = { CorrectString("توليد زيتون از طريق کشت بافت"), CorrectString("توليد کيت تشخيصي"),
                                CorrectString("فروش دانش فني"),CorrectString("غير انحصاري"),
                               
                                CorrectString("فروش دانش فني"),CorrectString("رويالتي توليد محصول و يا حق اجاره"),CorrectString("ليسانس"),
                                CorrectString("دانش فني"),
                              
            
            };
            colNames[0] = new colObject("title", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("typeName", true, typeName, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("amout", true, null, colObject.ListOfValue.numericType, 10);
            // payer is a text column with a true flag; the agreement layout has taskMaster at
            // index 1 instead.
            colNames[3] = new colObject("payer", true, null, colObject.ListOfValue.stringType, 255);
            colNames[4] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            // EndDate has a true flag here, unlike the false flag for EndDate in
            // setIncomeFromAgreementValues and setBudgetValues.
            colNames[5] = new colObject("EndDate", true, null, colObject.ListOfValue.dateType, 10);

        }
    }
}
