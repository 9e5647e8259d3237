/*
 * Builds column schemas for validating spreadsheet data read through Excel interop, one schema per
 * record kind: person, organization unit, research project, thesis, paper and event. Each
 * set…Values method builds its own arrays of allowed text values, passes every literal through
 * CorrectString, and then replaces the shared colNames field with a new fixed-size array of
 * colObject entries. Only one schema is held at a time, so the last setter called decides what
 * ColNames returns. releaseObject frees COM references such as the workbook and worksheet fields
 * and then forces a garbage collection.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using CreateXmlFile;

namespace Excel_Norrelin
{
    partial class Valiadate
    {
        /// <summary>
        /// Holds the active schema. Each set…Values method reassigns it to a new array, so running
        /// one setter drops the schema built by the previous one.
        /// </summary>
        colObject[] colNames;
        int persent;
        int Counter1 = 0;
        /// <summary>
        /// Hands out the array itself rather than a copy, so a caller that edits an entry changes
        /// the schema every other user of this instance sees. Assigning a new array replaces the
        /// schema in the same way the setters do.
        /// </summary>
        public colObject[] ColNames
        {
            get { return colNames; }
            set { colNames = value; }
        }

        public Organization MainOrgan;
        /// <summary>
        /// Excel interop COM objects kept on the instance. releaseObject is the routine meant to
        /// free references of this kind.
        /// </summary>
        Excel.Application xlApp;
        Excel.Workbook xlWorkBook;
        Excel.Worksheet xlWorkSheet;
        /// <summary>
        /// Releases one COM reference and always ends with a forced garbage collection, whether or
        /// not the release succeeds. Any failure is caught and dropped, so a caller never learns
        /// that a release did not happen.
        /// </summary>
        void releaseObject(object obj)
        {
            try
            {
                // Decrements the runtime-callable wrapper's reference count for the COM object.
                // Calling it on an object that is not a COM object throws, and the catch below
                // handles that.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
                obj = null;
            }
            catch (Exception ex)
            {
                // The exception is swallowed on purpose. Cleanup continues silently rather than
                // stopping the caller's shutdown sequence.
                obj = null;

            }
            finally
            {
                // Runs on both the success path and the failure path, so every call to this method
                // triggers a full collection. Calling it once per object in a loop therefore costs
                // one collection per object.
                GC.Collect();
            }
        }
        /// <summary>
        /// Builds the 34-column person schema. The local arrays only hold allowed-value lists, and
        /// each list is attached to exactly one column entry below.
        /// </summary>
        void setPersonValues()
        {
            //===============setValidateValues================
          string[] Gender = {CorrectString("مرد"), CorrectString("زن"), CorrectString("نامعين") };
          // Allowed values for column 10, roleTitle. Order in the array has no effect on the
          // constructor call shown. Adding a value here widens what that column accepts.
          string[] rolTitle = {CorrectString("داراي سمت اجرايي"),
                               CorrectString("هيات علمي آموزشي"),
                              CorrectString("هيات علمي پژوهشي"),
                               CorrectString("دانشجوي آموزشي")
                               ,CorrectString("دانشجوي پژوهشي")
                                 ,CorrectString("همكار مدعو")
          };
           // Allowed values for column 14, slvlTitle.
           string[] SlvlTitle ={
            CorrectString("مربي آموزشيار"),
            CorrectString("مربي"),
            CorrectString("استاديار"),
            CorrectString("دانشيار"),
            CorrectString("استاد"),
            CorrectString("استاد ممتاز"),
            CorrectString("استاد داراي كرسي")
           };
            // Allowed values for column 16, empsTitle.
            string[] empsTitle ={
               CorrectString("رسمي"),
            CorrectString("آزمايشي"), 
            CorrectString("پيماني"), 
            CorrectString("بازنشسته"),
            CorrectString("اخراجي"), 
            CorrectString("مستعفي"), 
            CorrectString("طرح سربازي"),
            CorrectString("طرح نيروي انساني")   
               }; 
                // Allowed values for column 17, copsTitle.
                string[] copsTitle ={
                  CorrectString("تمام وقت"),
                    CorrectString("نيمه وقت"),
                    CorrectString("افتخاري")
               
               }; 
               // Allowed values for column 18, stusTitle.
               string[] stusTitle = {  
                  CorrectString("درحال تحصيل"),
                    CorrectString("اخراجي"),
                    CorrectString("انصرافي"),
                    CorrectString("تعليق"),
                    CorrectString("انتقالي"),
                    CorrectString("فارغ التحصيل")
               };
              
                  // Allowed values for column 19, scstTitle. Two choices, both passed through
                  // CorrectString like every other literal.
                  string[] scstTitle={  
                   CorrectString("بورسيه فعال"),
                    CorrectString("بورسيه غير فعال")
     };
          //=========================================================
            //                  ITEMS
          //      ["COLUMNNAME","ISMANDATORY","VALUES","ListOfValue","Lenght"]
          //----------------------------------------------------------
            colNames = new colObject[34];
            // The array was sized to 34, so indexes run 0 to 33. A new column needs both a higher
            // size and a new index, or the assignment throws IndexOutOfRangeException. The
            // arguments follow the ITEMS order above: name, mandatory flag, allowed values or
            // null, value type, length.
            colNames[0] = new colObject("personUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("firstName", true, null, colObject.ListOfValue.stringType, 64);
            colNames[2] = new colObject("familyName", true, null, colObject.ListOfValue.stringType, 64);
            colNames[3] = new colObject("namevariant", false, null, colObject.ListOfValue.stringType, 64);
            // A numericType column with length 10. It is mandatory, unlike postalCode (27), which
            // has the same type and length.
            colNames[4] = new colObject("nationalCode", true, null, colObject.ListOfValue.numericType, 10);
            // The first column with a list of allowed values. The length limit is 6, much tighter
            // than the 255 used by most list-backed columns.
            colNames[5] = new colObject("sex", true, Gender, colObject.ListOfValue.stringType, 6);
            // Every dateType entry in this file uses length 10, so adding a new date column with a
            // different length would break that pattern.
            colNames[6] = new colObject("birthDate", true, null, colObject.ListOfValue.dateType, 10);//ok
            colNames[7] = new colObject("deathDate", false, null, colObject.ListOfValue.dateType, 10);//ok
            colNames[8] = new colObject("provinceOfBirthName", false, null, colObject.ListOfValue.stringType, 64);
            colNames[9] = new colObject("cityName", true, null, colObject.ListOfValue.stringType, 64);
            colNames[10] = new colObject("roleTitle", true, rolTitle, colObject.ListOfValue.stringType, 255);
            colNames[11] = new colObject("jobTitle", true, null, colObject.ListOfValue.stringType, 255);
            colNames[12] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);//ok
            colNames[13] = new colObject("EndDate", true, null, colObject.ListOfValue.dateType, 10);//ok
            colNames[14] = new colObject("slvlTitle", true, SlvlTitle, colObject.ListOfValue.stringType, 255);
            // Optional numeric column with the smallest length in this schema, 2.
            colNames[15] = new colObject("grade", false, null, colObject.ListOfValue.numericType, 2);
            colNames[16] = new colObject("empsTitle", true, empsTitle, colObject.ListOfValue.stringType, 255);
            colNames[17] = new colObject("copsTitle", true, copsTitle, colObject.ListOfValue.stringType, 255);
            colNames[18] = new colObject("stusTitle", true, stusTitle, colObject.ListOfValue.stringType, 255);
            colNames[19] = new colObject("scstTitle", true, scstTitle, colObject.ListOfValue.stringType, 255);
            colNames[20] = new colObject("edulName", true, null, colObject.ListOfValue.stringType, 64);
            colNames[21] = new colObject("edufName", true, null, colObject.ListOfValue.stringType, 64);
            colNames[22] = new colObject("organizationunitUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[23] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            colNames[24] = new colObject("provinceName", false, null, colObject.ListOfValue.stringType, 64);
            // Uses a distinct name from cityName at index 9, so the two city columns keep
            // different names within one schema.
            colNames[25] = new colObject("cityName_add", false, null, colObject.ListOfValue.stringType, 64);
            colNames[26] = new colObject("address", true, null, colObject.ListOfValue.stringType, 80);
            colNames[27] = new colObject("postalCode", false, null, colObject.ListOfValue.numericType, 10);
            // One of the phoneType columns. Other schemas use this type only for tel and fax.
            colNames[28] = new colObject("tel", false, null, colObject.ListOfValue.phoneType, 50);
            colNames[29] = new colObject("electronicAddress_Prs", false, null, colObject.ListOfValue.stringType, 50);
            colNames[30] = new colObject("electronicAddress_Ou", false, null, colObject.ListOfValue.stringType, 50);
            colNames[31] = new colObject("prizeAwardUri", false, null, colObject.ListOfValue.stringType,255);
            // An entry with an empty name that is still mandatory. Its place between prizeAwardUri
            // and prpaDate has to be kept, because every later index depends on it.
            colNames[32] = new colObject("", true, null, colObject.ListOfValue.stringType, 64);
            // Last index, 33, matching the array size of 34.
            colNames[33] = new colObject("prpaDate", true, null, colObject.ListOfValue.dateType, 10);//ok

        }
        /// <summary>
        /// Builds the 30-column organization schema and replaces whatever schema colNames held
        /// before.
        /// </summary>
        void setOrganValues()
        {
            // VALUES
           string[] organType = {
              CorrectString("0"),
              CorrectString("1")};
            // Allowed values for column 2, clasTypeName, the only mandatory classification column
            // in this schema.
            string[] clasTypeName = {
                CorrectString("موسسه آموزش عالي"),
               CorrectString("موسسه پژوهشي"),
                CorrectString("سازمان دولتي"),
                 CorrectString("سازمان فناوري"),
               CorrectString("سازمان غير پژوهشي"),
               CorrectString("سازمان بين المللي"),
              CorrectString("ساير")
            };
            // Allowed values for column 5. That column is optional, so an empty cell is meant to
            // pass, while a filled cell is checked against this list.
            string[] clasIdGrupTitle ={
   CorrectString("علوم انساني"),
CorrectString("علوم پايه"),
CorrectString("علوم پزشكي"),
CorrectString("فني مهندسي"),
CorrectString("كشاورزی و منابع طبیعی"),
CorrectString("دامپزشكي"),
   CorrectString("هنر و معماري")
};       
       // Allowed values for column 6, rltnTitle. One entry mixes Latin text into a Persian
       // literal, and CorrectString is applied to it like the rest.
       string[] RltnTitle ={
CorrectString("سازمان اصلی"),
CorrectString("سازمان زیرمجموعه"),
CorrectString("شرکت Spin-off"),
CorrectString("سایر سازمانها")
};       
      // Allowed values for column 7, langName. The same three-item language list is rebuilt inside
      // the research, thesis, paper and event setters as well.
      string[] LangName ={
CorrectString("فارسي"),
CorrectString("انگليسي"),
CorrectString("عربي")
};
            // Sized 30, so the last index is 29.
            colNames = new colObject[30];

            // Optional here but mandatory as column 22 of the person schema, so one name can carry
            // a different mandatory flag depending on which setter ran.
            colNames[0] = new colObject("organizationunitUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("budgetCode", false, null, colObject.ListOfValue.numericType, 6);
            // A mandatory column tied to the clasTypeName list built above.
            colNames[2] = new colObject("clasTypeName", true, clasTypeName, colObject.ListOfValue.stringType, 255);
            colNames[3] = new colObject("permission", false, null, colObject.ListOfValue.stringType, 20);
            colNames[4] = new colObject("establishDate", false, null, colObject.ListOfValue.dateType, 10);
            colNames[5] = new colObject("clasIdGrupTitle", false, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            colNames[6] = new colObject("rltnTitle", true, RltnTitle, colObject.ListOfValue.stringType, 255);
            colNames[7] = new colObject("langName", true, LangName, colObject.ListOfValue.stringType, 255);
            colNames[8] = new colObject("name_persian", true, null, colObject.ListOfValue.stringType, 255);
            colNames[9] = new colObject("nameAbbreviation_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[10] = new colObject("nameTransliteration_persian", false, null, colObject.ListOfValue.stringType, 255);
            // The Persian, English and Arabic name columns (8, 11, 14) are all mandatory, while
            // their abbreviation and transliteration columns are optional.
            colNames[11] = new colObject("name_english", true, null, colObject.ListOfValue.stringType, 255);
            colNames[12] = new colObject("nameAbbreviation_english", false, null, colObject.ListOfValue.stringType, 255);
            colNames[13] = new colObject("nameTransliteration_english", false, null, colObject.ListOfValue.stringType, 255);
            colNames[14] = new colObject("name_arabic", true, null, colObject.ListOfValue.stringType, 255);
            colNames[15] = new colObject("nameAbbreviation_arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[16] = new colObject("nameTransliteration_arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[17] = new colObject("provinceName", false, null, colObject.ListOfValue.stringType, 64);
            colNames[18] = new colObject("cityName", false, null, colObject.ListOfValue.stringType, 64);
            colNames[19] = new colObject("address", true, null, colObject.ListOfValue.stringType, 80);
            colNames[20] = new colObject("postalCode", false, null, colObject.ListOfValue.numericType, 10);
            colNames[21] = new colObject("tel", false, null, colObject.ListOfValue.phoneType, 50);
            colNames[22] = new colObject("fax", false, null, colObject.ListOfValue.phoneType, 50);
            colNames[23] = new colObject("electronicAddress_site", false, null, colObject.ListOfValue.stringType, 50);
            colNames[24] = new colObject("electronicAddress_email", false, null, colObject.ListOfValue.stringType, 50);
            colNames[25] = new colObject("prizeAwardUri", false, null, colObject.ListOfValue.stringType, 255);
            // Another empty-named mandatory entry, which holds position 26 ahead of oupwDate.
            colNames[26] = new colObject("", true, null, colObject.ListOfValue.stringType, 64);
            colNames[27] = new colObject("oupwDate", true, null, colObject.ListOfValue.dateType, 10);//ok
            // projectUri here has length 10, while the research and thesis schemas give the same
            // name length 255.
            colNames[28] = new colObject("projectUri", false, null, colObject.ListOfValue.stringType, 10);
            // A stringType column with length 500, despite its numeric-sounding name. periodNumber
            // is numericType with length 4 in the paper schema.
            colNames[29] = new colObject("periodNumber", true, null, colObject.ListOfValue.stringType, 500);
        }
        /// <summary>
        /// Builds the 30-column research-project schema. The array is allocated before the value
        /// lists, unlike in setPersonValues and setOrganValues, and the order makes no difference
        /// because the entries are filled in only after every list exists.
        /// </summary>
        void setResearchValues()
        {
            colNames = new colObject[30];
            //=====================================
            //VALUES============
            string[] clasIdGrupTitle ={
  CorrectString("علوم انساني")
, CorrectString("علوم پايه")
, CorrectString("علوم پزشكي")
, CorrectString("فني مهندسي")
, CorrectString("كشاورزی و منابع طبیعی")
, CorrectString("دامپزشكي")
, CorrectString("هنر و معماري")
            };
            // Allowed values for column 3, typeTitle. One item is plain Latin text.
            string[] typeTitle ={
  CorrectString("بنيادي")
, CorrectString("توسعه تجربي")
, CorrectString("كاربردي")
, CorrectString("HSR")
, CorrectString("ساير")
            };
            // Allowed values for column 4, stusTitle. The list differs from the thesis list of the
            // same local name in its last two items.
            string[] stusTitle ={
    CorrectString("فعال")
,CorrectString("غير فعال")
,CorrectString("انصرافي")
,CorrectString("اتمام موفق")
,CorrectString("اتمام ناموفق")
            };
            string[] langName ={
    CorrectString("فارسي"),     
   CorrectString("انگليسي"),
   CorrectString("عربي")
            };
            // Roles for the person block (column 22). Its eight entries are separate from
            // roleTitle2, which serves the organization block.
            string[] roleTitle ={
    CorrectString("مجري"),     
   CorrectString("همكار مجري"),
   CorrectString("ناظر"),
   CorrectString("همكار ناظر"),
   CorrectString("داور"),
   CorrectString("همكار داور"),
   CorrectString("نماينده كارفرما"),
   CorrectString("همكار نماينده كارفرما")

            };
            // Roles for the organization block (column 25).
            string[] roleTitle2 ={
    CorrectString("مجري")
,CorrectString("مجري همكار")
,CorrectString("حمايت كننده")
,CorrectString("كارفرما")
            };

            // Columns 0 to 17 describe the project itself, 18 to 22 a person, 23 to 26 an
            // organization, and 27 to 29 a prize block.
            colNames[0] = new colObject("projectUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("proposalApprovalDate", true, null, colObject.ListOfValue.dateType, 10);//ok
            colNames[2] = new colObject("grupTitle", false, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            colNames[3] = new colObject("typeTitle", true, typeTitle, colObject.ListOfValue.stringType, 255);
            colNames[4] = new colObject("stusTitle", true, stusTitle, colObject.ListOfValue.stringType, 255);
            // cost is numericType with length 10.
            colNames[5] = new colObject("cost", true, null, colObject.ListOfValue.numericType, 10);
            colNames[6] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);//ok
            colNames[7] = new colObject("endDate", true, null, colObject.ListOfValue.dateType, 10);//ok
            colNames[8] = new colObject("langName", true, langName, colObject.ListOfValue.stringType, 255);

            colNames[9] = new colObject("projectTitle_Persian", true, null, colObject.ListOfValue.stringType, 500);
            // The abstracts allow 4000, the largest length in any schema in this class.
            colNames[10] = new colObject("prjAbstract_Persian", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[11] = new colObject("keyword_Persian", false, null, colObject.ListOfValue.stringType, 255);

            colNames[12] = new colObject("projectTitle_English", true, null, colObject.ListOfValue.stringType, 500);
            colNames[13] = new colObject("prjAbstract_English", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[14] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType, 255);

            colNames[15] = new colObject("projectTitle_Arabic", true, null, colObject.ListOfValue.stringType, 500);
            colNames[16] = new colObject("prjAbstract_Arabic", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[17] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);

            colNames[18] = new colObject("personUri", true, null, colObject.ListOfValue.stringType, 255);
            // This call passes an extra true before the length, a six-argument colObject overload.
            // Only the three person-name columns (19 to 21) use it here, and the thesis and paper
            // schemas use it on the same three names.
            colNames[19] = new colObject("firstName", true, null, colObject.ListOfValue.stringType,true, 64);
            colNames[20] = new colObject("familyName", true, null, colObject.ListOfValue.stringType, true, 64);
            // namevariant is mandatory here, while in the person schema (index 3) it is optional.
            colNames[21] = new colObject("namevariant", true, null, colObject.ListOfValue.stringType, true, 64);
            colNames[22] = new colObject("roleTitle", true, roleTitle, colObject.ListOfValue.stringType, 255);
            colNames[23] = new colObject("organizationunitUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[24] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            // Has the same name as column 22, roleTitle, but checks against roleTitle2, so the two
            // entries differ only by index and by their value list.
            colNames[25] = new colObject("roleTitle", true, roleTitle2, colObject.ListOfValue.stringType, 255);
            // numericType with length 3.
            colNames[26] = new colObject("percent", true, null, colObject.ListOfValue.numericType, 3);
            colNames[27] = new colObject("prizeAwardUri", false, null, colObject.ListOfValue.stringType, 255);
            // Empty-named mandatory entry at 28, ahead of pjpaDate.
            colNames[28] = new colObject("", true, null, colObject.ListOfValue.stringType, 64);
            colNames[29] = new colObject("pjpaDate", true, null, colObject.ListOfValue.dateType, 10);//ok
        }
        /// <summary>
        /// Builds the 32-column thesis schema. It largely follows the research layout but adds
        /// unitQty, defenceDate and score, which moves every later index up.
        /// </summary>
        void setThesisValues()
        {
            colNames = new colObject[32];
            string[] clasIdGrupTitle ={
  CorrectString("علوم انساني")
, CorrectString("علوم پايه")
, CorrectString("علوم پزشكي")
, CorrectString("فني مهندسي")
, CorrectString("كشاورزی و منابع طبیعی")
, CorrectString("دامپزشكي")
, CorrectString("هنر و معماري")
            };
            // Three allowed values for column 3. Their literals use different Unicode letters from
            // the research typeTitle for similar-looking words, so the two lists are not
            // interchangeable byte for byte.
            string[] typeTitle ={
    CorrectString("بنیادی")
, CorrectString("توسعه تجربی")
, CorrectString("کاربردی")
            };
            // Allowed values for column 5, stusTitle.
            string[] stusTitle ={
    CorrectString("فعال")
,CorrectString("غير فعال")
,CorrectString("انصرافي")
,CorrectString("دفاع موفق")
,CorrectString("دفاع ناموفق")
            };
            string[] langName ={
    CorrectString("فارسي"),     
   CorrectString("انگليسي"),
   CorrectString("عربي")
            };
            // Roles for the person block (column 24).
            string[] roleTitle ={
   CorrectString("دانشجو"),
   CorrectString("مشاور")
, CorrectString("راهنماي اول")
, CorrectString("راهنماي دوم")
, CorrectString("داور")

            };
            // Roles for the organization block (column 27).
            string[] roleTitle2 ={
    CorrectString("متولي"),
   CorrectString("حمايت كننده مالي")
};

            colNames[0] = new colObject("projectUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("proposalApprovalDate", true, null, colObject.ListOfValue.dateType, 10);
            colNames[2] = new colObject("grupTitle", false, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            colNames[3] = new colObject("typeTitle", true, typeTitle, colObject.ListOfValue.stringType, 255);
            // Optional numeric column with length 2 that is not in the research schema. It pushes
            // stusTitle to index 5 here, against index 4 there.
            colNames[4] = new colObject("unitQty", false, null, colObject.ListOfValue.numericType, 2);
            colNames[5] = new colObject("stusTitle", true, stusTitle, colObject.ListOfValue.stringType, 255);
            colNames[6] = new colObject("cost", true, null, colObject.ListOfValue.numericType, 10);
            colNames[7] = new colObject("startDate", true, null, colObject.ListOfValue.dateType, 10);
            // Takes the slot that endDate holds in the research schema.
            colNames[8] = new colObject("defenceDate", true, null, colObject.ListOfValue.dateType, 10);
            // Optional numeric score with length 3.
            colNames[9] = new colObject("score", false, null, colObject.ListOfValue.numericType, 3);
            colNames[10] = new colObject("langName", true, langName, colObject.ListOfValue.stringType, 255);
            colNames[11] = new colObject("projectTitle_Persian", true, null, colObject.ListOfValue.stringType, 500);
            colNames[12] = new colObject("prjAbstract_Persian", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[13] = new colObject("keyword_Persian", false, null, colObject.ListOfValue.stringType,255);

            colNames[14] = new colObject("projectTitle_English", true, null, colObject.ListOfValue.stringType, 500);
            colNames[15] = new colObject("prjAbstract_English", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[16] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType,255);

            colNames[17] = new colObject("projectTitle_Arabic", true, null, colObject.ListOfValue.stringType, 500);
            // The Arabic abstract is optional here, while in the research schema (index 16) it is
            // mandatory.
            colNames[18] = new colObject("prjAbstract_Arabic", false, null, colObject.ListOfValue.stringType, 4000);
            colNames[19] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType,255);

            colNames[20] = new colObject("personUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[21] = new colObject("firstName", true, null, colObject.ListOfValue.stringType,true, 64);
            colNames[22] = new colObject("familyName", true, null, colObject.ListOfValue.stringType,true, 64);
            colNames[23] = new colObject("namevariant", true, null, colObject.ListOfValue.stringType,true, 64);
            colNames[24] = new colObject("roleTitle", true, roleTitle, colObject.ListOfValue.stringType, 255);//ok
            colNames[25] = new colObject("organizationunitUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[26] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            // Second roleTitle entry, told apart from column 24 only by its index and the
            // roleTitle2 list.
            colNames[27] = new colObject("roleTitle", true, roleTitle2, colObject.ListOfValue.stringType, 255);
            colNames[28] = new colObject("percent", true, null, colObject.ListOfValue.numericType, 3);
            colNames[29] = new colObject("prizeAwardUri", false, null, colObject.ListOfValue.stringType, 255);
            colNames[30] = new colObject("", true, null, colObject.ListOfValue.stringType, 64);
            // Last index, 31, matching the size of 32.
            colNames[31] = new colObject("pjpaDate", true, null, colObject.ListOfValue.dateType, 10);//ok
        }
        /// <summary>
        /// Builds the 36-column paper schema. After the paper's own fields (0 to 18) it has a
        /// person block, an organization block, and separate trailing blocks for an event reference
        /// and a journal reference.
        /// </summary>
        void setPaperValues()
        {
            colNames = new colObject[36];
            string[] clasIdGrupTitle ={
 CorrectString("علوم انساني")
, CorrectString("علوم پايه")
, CorrectString("علوم پزشكي")
, CorrectString("فني مهندسي")
, CorrectString("كشاورزی و منابع طبیعی")
, CorrectString("دامپزشكي")
, CorrectString("هنر و معماري")
            };
            string[] publishFormat ={
    CorrectString("كاغذي")
,CorrectString("الكترونيكي")
,CorrectString("كاغذي و الكترونيكي")
            };
            // These literals contain U+00A0 no-break spaces before the parenthesis, written as
            // escapes. An edit that turns them into ordinary spaces changes the exact text of the
            // allowed values.
            string[] resultpubstypTitle ={
   CorrectString("تحقيقي اصيل\u00A0(Original Articles)")
,CorrectString("مروري\u00A0(Review Articles)")
,CorrectString("گزارش موارد نادر\u00A0(Case Reports)")
,CorrectString("متا آناليز\u00A0(Meta Analysis)")
,CorrectString("متفرقه: (نامه به سردبير، Commentaries، Short communication، ...)")
            };
            string[] langName ={
    CorrectString("فارسي")
,CorrectString("انگليسي")
,CorrectString("عربي")
            };
            // A one-item role list for the person block (column 23).
            string[] roleTitle ={
   CorrectString("پديدآور")
            };
            string[] roleTitle2 ={
   CorrectString("متولي")
,CorrectString("حمايت كننده")
            };
            // Two allowed answers for column 25, whose length limit is only 3.
            string[] correspondence ={
   CorrectString("بلي")
,CorrectString("خير")
            };

            // Allowed values for column 5, productionType.
            string[] productionType ={
   CorrectString("تاليف")
,CorrectString("ترجمه")
            };


            // The first column here is named uri rather than projectUri or eventUri.
            colNames[0] = new colObject("uri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[1] = new colObject("pubNum", false, null, colObject.ListOfValue.numericType, 4);
            colNames[2] = new colObject("publishDate", true, null, colObject.ListOfValue.dateType, 10);//ok
            colNames[3] = new colObject("clasIdGrupTitle", false, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            // publishFormat and productionType use length 240, a value no other column in this
            // class uses.
            colNames[4] = new colObject("publishFormat", true, publishFormat, colObject.ListOfValue.stringType, 240);
            colNames[5] = new colObject("productionType", true, productionType, colObject.ListOfValue.stringType, 240);
            colNames[6] = new colObject("resultpubstypTitle", true, resultpubstypTitle, colObject.ListOfValue.stringType, 255);
            // pageFirst and pageEnd are optional numeric columns, each with length 4.
            colNames[7] = new colObject("pageFirst", false, null, colObject.ListOfValue.numericType, 4);
            colNames[8] = new colObject("pageEnd", false, null, colObject.ListOfValue.numericType, 4);
            colNames[9] = new colObject("langName", true, langName, colObject.ListOfValue.stringType, 255);
            colNames[10] = new colObject("title_persian", true, null, colObject.ListOfValue.stringType, 400);
            // The subtitle columns have length 4000, like the research and thesis abstracts.
            colNames[11] = new colObject("subtitle_persian", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[12] = new colObject("keyword_persian", false, null, colObject.ListOfValue.stringType, 255);
            colNames[13] = new colObject("title_English", true, null, colObject.ListOfValue.stringType, 400);
            colNames[14] = new colObject("subtitle_English", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[15] = new colObject("keyword_English", false, null, colObject.ListOfValue.stringType, 255);
            colNames[16] = new colObject("title_Arabic", true, null, colObject.ListOfValue.stringType, 400);
            colNames[17] = new colObject("subtitle_Arabic", true, null, colObject.ListOfValue.stringType, 4000);
            colNames[18] = new colObject("keyword_Arabic", false, null, colObject.ListOfValue.stringType, 255);
            colNames[19] = new colObject("personUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[20] = new colObject("firstName", true, null, colObject.ListOfValue.stringType,true, 64);
            colNames[21] = new colObject("familyName", true, null, colObject.ListOfValue.stringType,true, 64);
            colNames[22] = new colObject("namevariant", true, null, colObject.ListOfValue.stringType,true, 64);
            colNames[23] = new colObject("roleTitle", true, roleTitle, colObject.ListOfValue.stringType, 255);
            // authorSequence appears twice, at 24 for the person and at 29 for the organization.
            // Both are mandatory and numeric with length 3, so only the index separates them.
            colNames[24] = new colObject("authorSequence", true, null, colObject.ListOfValue.numericType, 3);
            colNames[25] = new colObject("correspondence", true, correspondence, colObject.ListOfValue.stringType, 3);
            colNames[26] = new colObject("organizationunitUri", true, null, colObject.ListOfValue.stringType, 255);
            colNames[27] = new colObject("name", true, null, colObject.ListOfValue.stringType, 255);
            colNames[28] = new colObject("roleTitle", true, roleTitle2, colObject.ListOfValue.stringType, 255);
            colNames[29] = new colObject("authorSequence", true, null, colObject.ListOfValue.numericType, 3);
            colNames[30] = new colObject("eventUri", false, null, colObject.ListOfValue.stringType, 255);
            // Empty-named mandatory entry that follows eventUri, with periodNumber after it.
            colNames[31] = new colObject("", true, null, colObject.ListOfValue.stringType, 255);
            // Numeric here with length 4, whereas the organization schema declares periodNumber as
            // stringType with length 500.
            colNames[32] = new colObject("periodNumber", true, null, colObject.ListOfValue.numericType, 4);
            colNames[33] = new colObject("journalUri", false, null, colObject.ListOfValue.stringType, 255);
            // A second empty-named entry, this one after journalUri. The paper schema has two such
            // entries, at 31 and 34.
            colNames[34] = new colObject("", true, null, colObject.ListOfValue.stringType, 255);
            // pubNum repeats column 1 but is mandatory here. Column 1 is optional, so the same
            // name carries different rules at its two positions.
            colNames[35] = new colObject("pubNum", true, null, colObject.ListOfValue.numericType, 4);
        }

        /// <summary>
        /// Builds the 14-column event schema, the smallest one. It is one descriptive block with
        /// Persian, English and Arabic name, center and description triples, and no person or
        /// organization columns.
        /// </summary>
        void setEventValues()
        {
            colNames = new colObject[14];
            string[] clasIdGrupTitle ={
   CorrectString("علوم انساني")
, CorrectString("علوم پايه")
, CorrectString("علوم پزشكي")
, CorrectString("فني مهندسي")
, CorrectString("كشاورزی و منابع طبیعی")
, CorrectString("دامپزشكي")
, CorrectString("هنر و معماري")
};
            string[] typeTitle ={
   CorrectString("همايش (كنگره)")
,CorrectString("هم انديشي (سمينار)")
,CorrectString("فرآهم آيي (كنفرانس)")
,CorrectString("كارگاه پژوهشي")
,CorrectString("هم نشست (سمپوزيوم)")
,CorrectString("نمايشگاه")
,CorrectString("مسابقه")
,CorrectString("جشنواره")
,CorrectString("گردهمايي (ميتينگ)")
};
            // Allowed values for column 3. The literals contain en dashes and, in one item, a
            // U+200C zero-width non-joiner escape, so they must be kept exactly when edited.
            string[] fildTitle ={
 CorrectString("داخلي – داخلي")
,CorrectString("داخلي – استاني")
,CorrectString("داخلي – منطقه اي")
,CorrectString("داخلي – ملي")
,CorrectString("داخلي – بين المللي – منطقه\u200Cاي")
,CorrectString("داخلي – بين المللي - جهاني")
,CorrectString("خارجي")
};
            // Allowed values for column 4.
            string[] langName ={
   CorrectString("فارسي")
,CorrectString("انگليسي")
,CorrectString("عربي")
};

            colNames[0] = new colObject("eventUri", true, null, colObject.ListOfValue.stringType, 255);
            // grupTitle is mandatory here, whereas the research, thesis and paper schemas mark
            // their group-title columns optional.
            colNames[1] = new colObject("grupTitle", true, clasIdGrupTitle, colObject.ListOfValue.stringType, 255);
            colNames[2] = new colObject("typeTitle", true, typeTitle, colObject.ListOfValue.stringType, 255);
            colNames[3] = new colObject("fildTitle", true, fildTitle, colObject.ListOfValue.stringType, 255);
            // langName is optional only in this schema. In all the others it is mandatory.
            colNames[4] = new colObject("langName", false, langName, colObject.ListOfValue.stringType, 255);
            colNames[5] = new colObject("name_Persian", true, null, colObject.ListOfValue.stringType, 255);
            colNames[6] = new colObject("center_Persian", true, null, colObject.ListOfValue.stringType, 255);
            // The description columns (7, 10, 13) are optional. The name and center columns in
            // each language are mandatory.
            colNames[7] = new colObject("description_Persian", false, null, colObject.ListOfValue.stringType, 255);

            colNames[8] = new colObject("name_English", true, null, colObject.ListOfValue.stringType, 255);
            colNames[9] = new colObject("center_English", true, null, colObject.ListOfValue.stringType, 255);
            colNames[10] = new colObject("description_English", false, null, colObject.ListOfValue.stringType, 255);

            colNames[11] = new colObject("name_Arabic", true, null, colObject.ListOfValue.stringType, 255);
            colNames[12] = new colObject("center_Arabic", true, null, colObject.ListOfValue.stringType, 255);
            // Last index, 13, matching the size of 14.
            colNames[13] = new colObject("description_Arabic", false, null, colObject.ListOfValue.stringType, 255);
        }
    }


}
