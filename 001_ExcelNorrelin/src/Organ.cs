/*
 * Organ holds the details of one organisation unit as plain text, with no checks or conversion.
 * Each of its 24 private string fields has a matching public property that returns or replaces the
 * stored value unchanged. Fields that look like dates, postal codes or phone numbers are strings
 * too, so their formatting is left to whatever code fills or reads the object. With no
 * constructor, callers create it empty and set the properties one by one.
 */
namespace Excel_Norrelin
{
   public class Organ
   {
       /// <summary>
       /// None of these fields has an initializer, so any property that is never set returns null
       /// rather than an empty string.
       /// </summary>
       string organizationunitUri;
       string budgetCode;
       string clasTypeName;
       string permission;
       /// <summary>
       /// Kept as a string and never parsed, so any text is accepted here and its format has to be
       /// checked by the code that reads it.
       /// </summary>
       string establishDate;
       string clasIdGrupTitle;
       string rltnTitle;
       /// <summary>
       /// Each language has three fields (name, abbreviation, transliteration), and the same
       /// pattern repeats for Persian, English and Arabic, nine in all; a new language needs three
       /// fields and three properties.
       /// </summary>
       string name_persian;
       string nameAbbreviation_persian;
       string nameTransliteration_persian;
       string name_english;
       string nameAbbreviation_english;
       string nameTransliteration_english;
       string name_arabic;
       string nameAbbreviation_arabic;
       string nameTransliteration_arabic;
       string provinceName;
       string cityName;
       string address;
       /// <summary>
       /// Postal code, telephone and fax are kept as text rather than numbers, so characters such
       /// as leading zeros or separators come back exactly as they were assigned.
       /// </summary>
       string postalCode;
       string tel;
       string fax;
       string electronicAddress_site;
       string electronicAddress_email;
       /// <summary>
       /// Each property reads and writes its backing field directly, with no validation, trimming
       /// or null check, so null or empty values are stored as given.
       /// </summary>
       public string OrganizationunitUri
       {
           get { return organizationunitUri; }
           set { organizationunitUri = value; }
       }
       public string BudgetCode
       {
           get { return budgetCode; }
           set { budgetCode = value; }
       }
       public string ClasTypeName
       {
           get { return clasTypeName; }
           set { clasTypeName = value; }
       }
       public string Permission
       {
           get { return permission; }
           set { permission = value; }
       }
       public string EstablishDate
       {
           get { return establishDate; }
           set { establishDate = value; }
       }

       public string ClasIdGrupTitle
       {
           get { return clasIdGrupTitle; }
           set { clasIdGrupTitle = value; }
       }
       public string RltnTitle
       {
           get { return rltnTitle; }
           set { rltnTitle = value; }
       }
       public string Name_persian
       {
           get { return name_persian; }
           set { name_persian = value; }
       }
       public string NameAbbreviation_persian
       {
           get { return nameAbbreviation_persian; }
           set { nameAbbreviation_persian = value; }
       }
       public string NameTransliteration_persian
       {
           get { return nameTransliteration_persian; }
           set { nameTransliteration_persian = value; }
       }
       public string Name_english
       {
           get { return name_english; }
           set { name_english = value; }
       }
       public string NameAbbreviation_english
       {
           get { return nameAbbreviation_english; }
           set { nameAbbreviation_english = value; }
       }
       public string NameTransliteration_english
       {
           get { return nameTransliteration_english; }
           set { nameTransliteration_english = value; }
       }
       public string Name_arabic
       {
           get { return name_arabic; }
           set { name_arabic = value; }
       }
       public string NameAbbreviation_arabic
       {
           get { return nameAbbreviation_arabic; }
           set { nameAbbreviation_arabic = value; }
       }
       public string NameTransliteration_arabic
       {
           get { return nameTransliteration_arabic; }
           set { nameTransliteration_arabic = value; }
       }
       public string ProvinceName
       {
           get { return provinceName; }
           set { provinceName = value; }
       }
       public string CityName
       {
           get { return cityName; }
           set { cityName = value; }
       }
       public string Address
       {
           get { return address; }
           set { address = value; }
       }
       public string PostalCode
       {
           get { return postalCode; }
           set { postalCode = value; }
       }
       public string Tel
       {
           get { return tel; }
           set { tel = value; }
       }
       public string Fax
       {
           get { return fax; }
           set { fax = value; }
       }
       public string ElectronicAddress_site
       {
           get { return electronicAddress_site; }
           set { electronicAddress_site = value; }
       }
       /// <summary>
       /// The setter replaces the stored value as given, like every other property in the class.
       /// </summary>
       public string ElectronicAddress_email
       {
           get { return electronicAddress_email; }
           set { electronicAddress_email = value; }
       }
   }
}
