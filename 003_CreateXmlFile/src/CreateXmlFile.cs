/*
 * Defines plain mutable records whose public properties each read and write one private field and
 * do nothing else, so a value always comes back exactly as it was stored, and a member that was
 * never set stays null, or 0 for the two int members. The records link into a graph through
 * references: Paper, Book, Thesis, Patent, Product and EventInstance hold Person and Organization
 * arrays, and MOU holds only Organization. Person points at Organization, Organization at
 * OrganRole, and EventInstance and PRIZE_AWARD at Event. Most top-level records pair a LangName
 * with an array of name-data records, each carrying its own LangName and PLangName. Members may be
 * set and read in any order, and nothing checks formats, ranges, duplicates or agreement between
 * linked records.
 */
using System;

namespace CreateXmlFile
{
    /// <summary>
    /// Gathers one paper's publication details as text and links it to its name-data records,
    /// people, organizations, event instances, Journal values and a single JURNALVOLUME. Every link
    /// is a plain reference, so the same Person or Organization object can appear here and in other
    /// records at once. A change made through one holder is seen through all of them.
    /// </summary>
    public class Paper
    {
        /// <summary>
        /// Kept as text with no syntax check, so an empty or malformed identifier is stored exactly
        /// as given. Product, Patent, Book and MOU each keep a Uri of their own, and nothing
        /// compares them with this one.
        /// </summary>
        private string uri;
        /// <summary>
        /// شماره مقاله
        /// </summary>
        private string pubNum;
        /// <summary>
        /// تاريخ چاپ
        /// </summary>
        private string publishDate;
        /// <summary>
        /// Stored as free text. Organization, Product, Patent and Book each carry a member with the
        /// same name, and setting one never updates the others.
        /// </summary>
        private string clasIdGrupTitle;
        private string productionType;
        private string publishFormat;
        private string resultpubstypTitle;
        /// <summary>
        /// The page bounds are strings, so nothing checks that they are numeric or that PageFirst
        /// does not exceed PageEnd. A pair of 12 and 9 is kept unchanged. Compared as strings, 9
        /// sorts after 12, because the first characters, 9 against 1, decide the order.
        /// </summary>
        private string pageFirst;
        private string pageEnd;
        /// <summary>
        /// A single language name for the whole paper, separate from the LangName that each
        /// PaperNameData record carries. Nothing requires any of those records to match this value.
        /// </summary>
        private string langName;
        /// <summary>
        /// Null until assigned, so code that loops over it has to allow for null as well as an
        /// empty array. Several records may share the same LangName, since nothing filters
        /// duplicates.
        /// </summary>
        private PaperNameData[] nameData;
        private Person[] persons;
        private Organization[] organizations;
        /// <summary>
        /// The leading underscore keeps this field apart from the EventInstance property, which
        /// reuses the name of its element type. C# permits a property to reuse a type name, and in
        /// this declaration EventInstance names the type.
        /// </summary>
        private EventInstance[] _eventInstance;
        /// <summary>
        /// This array is independent of JournalVol below. JURNALVOLUME keeps its own JournalUri,
        /// and nothing here checks that it points at any entry of this array.
        /// </summary>
        private Journal[] journal;
        /// <summary>
        /// A single reference rather than an array, unlike the other linked members of Paper. A
        /// paper therefore holds at most one JURNALVOLUME at a time, and assigning a new one
        /// replaces the old.
        /// </summary>
        private JURNALVOLUME journalVol;
        /// <summary>
        /// Setting any property here raises no notification and touches no other member. Related
        /// values such as PageFirst and PageEnd can therefore be assigned in any order, and a
        /// record may be left partly filled without error.
        /// </summary>
        public string Uri
        {
            get
            {
                return uri;
            }

            set
            {
                uri = value;
            }
        }

        public string PubNum
        {
            get
            {
                return pubNum;
            }

            set
            {
                pubNum = value;
            }
        }

        /// <summary>
        /// Date text in whatever form the caller supplies. JURNALVOLUME has a PublishDate of its
        /// own, and neither value is copied into or checked against the other.
        /// </summary>
        public string PublishDate
        {
            get
            {
                return publishDate;
            }

            set
            {
                publishDate = value;
            }
        }

        public string ClasIdGrupTitle
        {
            get
            {
                return clasIdGrupTitle;
            }

            set
            {
                clasIdGrupTitle = value;
            }
        }

        public string ProductionType
        {
            get
            {
                return productionType;
            }

            set
            {
                productionType = value;
            }
        }

        public string PublishFormat
        {
            get
            {
                return publishFormat;
            }

            set
            {
                publishFormat = value;
            }
        }

        public string ResultpubstypTitle
        {
            get
            {
                return resultpubstypTitle;
            }

            set
            {
                resultpubstypTitle = value;
            }
        }

        public string PageFirst
        {
            get
            {
                return pageFirst;
            }

            set
            {
                pageFirst = value;
            }
        }

        public string PageEnd
        {
            get
            {
                return pageEnd;
            }

            set
            {
                pageEnd = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        /// <summary>
        /// The getter returns the stored array itself, and the setter keeps the caller's array
        /// rather than a copy. Writing an element through either reference changes what this Paper
        /// returns afterwards.
        /// </summary>
        public PaperNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public Person[] Persons
        {
            get
            {
                return persons;
            }

            set
            {
                persons = value;
            }
        }

        public Organization[] Organizations
        {
            get
            {
                return organizations;
            }

            set
            {
                organizations = value;
            }
        }

        /// <summary>
        /// The property shares its name with the EventInstance type but returns an array, so
        /// paper.EventInstance can hold any number of instances, including none, or be null.
        /// </summary>
        public EventInstance[] EventInstance
        {
            get
            {
                return _eventInstance;
            }

            set
            {
                _eventInstance = value;
            }
        }

        /// <summary>
        /// Named after the Journal type while returning an array of it. As with EventInstance,
        /// several entries, none, or null may be stored.
        /// </summary>
        public Journal[] Journal
        {
            get
            {
                return journal;
            }

            set
            {
                journal = value;
            }
        }

        /// <summary>
        /// Returns the stored JURNALVOLUME reference itself. Setting members on the returned object
        /// changes the volume seen by every record that shares it.
        /// </summary>
        public JURNALVOLUME JournalVol
        {
            get
            {
                return journalVol;
            }

            set
            {
                journalVol = value;
            }
        }
    }

    /// <summary>
    /// One text record inside Paper.NameData, holding a title, subtitle and keyword beside LangName
    /// and PLangName. JURNALVOLUMENameData has exactly the same members, but the two are separate
    /// types and cannot be assigned to each other.
    /// </summary>
    public class PaperNameData
    {
        private string langName;
        private string plangName;
        private string title;
        private string subTitle;
        /// <summary>
        /// One string for the keyword text. Nothing here splits it into separate entries or trims
        /// it.
        /// </summary>
        private string keyword;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        /// <summary>
        /// Held next to LangName as an unrelated string. Nothing compares either value with the
        /// other or with the owning record's LangName.
        /// </summary>
        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string SubTitle
        {
            get
            {
                return subTitle;
            }

            set
            {
                subTitle = value;
            }
        }

        public string Keyword
        {
            get
            {
                return keyword;
            }

            set
            {
                keyword = value;
            }
        }
    }

    /// <summary>
    /// Describes one organization with flat text members, including fixed Persian, English and
    /// Arabic name groups in place of a name-data array, and links to its roles through OrganRole.
    /// Person, Paper, Book, Thesis, Patent, Product, MOU and EventInstance all hold arrays of it.
    /// One instance may sit in several of those arrays, in which case all of them share its
    /// OrganRole list.
    /// </summary>
    public class Organization
    {
        private string organizationunitUri;
        /// <summary>
        /// Kept as text, so a code with leading zeros such as 007 keeps them, which a numeric field
        /// would drop.
        /// </summary>
        private string budgetCode;
        private string clasTypeName;
        private string permission;
        /// <summary>
        /// Date text with no format check. An empty string and null stay distinct values.
        /// </summary>
        private string establishDate;
        private string clasIdGrupTitle;
        private string rltnTitle;
        /// <summary>
        /// The next nine fields form three parallel groups of name, abbreviation and
        /// transliteration, one group per suffix. Each field is set on its own, so any group may be
        /// partly or wholly null.
        /// </summary>
        private string name_persian;
        private string nameAbbreviation_persian;
        private string nameTransliteration_persian;
        private string name_english;
        private string nameAbbreviation_english;
        private string nameTransliteration_english;
        private string name_arabic;
        private string nameAbbreviation_arabic;
        private string nameTransliteration_arabic;
        /// <summary>
        /// Province, city, address, postal code, telephone and fax are independent strings. None is
        /// derived from another, and any may be missing.
        /// </summary>
        private string provinceName;
        private string cityName;
        private string address;
        private string postalCode;
        private string tel;
        private string fax;
        /// <summary>
        /// Site and email are two separate strings with no syntax check. PersonElectronicAddress
        /// uses a different pair of members, so the two layouts do not match one to one.
        /// </summary>
        private string electronicAddress_site;
        private string electronicAddress_email;
        /// <summary>
        /// LangName, Name and LangName1 stand apart from the suffixed name groups above. Nothing
        /// here relates Name to any of those groups, or LangName1 to LangName.
        /// </summary>
        private string langName;
        private string name;
        private string langName1;
        /// <summary>
        /// The field, the property below and the element type all use the name OrganRole. The
        /// property returns the stored array itself, so an element replaced through one holder of
        /// this Organization shows through every other holder.
        /// </summary>
        private OrganRole[] organRole;

        public string OrganizationunitUri
        {
            get
            {
                return organizationunitUri;
            }

            set
            {
                organizationunitUri = value;
            }
        }

        public string BudgetCode
        {
            get
            {
                return budgetCode;
            }

            set
            {
                budgetCode = value;
            }
        }

        public string ClasTypeName
        {
            get
            {
                return clasTypeName;
            }

            set
            {
                clasTypeName = value;
            }
        }

        public string Permission
        {
            get
            {
                return permission;
            }

            set
            {
                permission = value;
            }
        }

        public string EstablishDate
        {
            get
            {
                return establishDate;
            }

            set
            {
                establishDate = value;
            }
        }

        public string ClasIdGrupTitle
        {
            get
            {
                return clasIdGrupTitle;
            }

            set
            {
                clasIdGrupTitle = value;
            }
        }

        public string RltnTitle
        {
            get
            {
                return rltnTitle;
            }

            set
            {
                rltnTitle = value;
            }
        }

        public string Name_persian
        {
            get
            {
                return name_persian;
            }

            set
            {
                name_persian = value;
            }
        }

        public string NameAbbreviation_persian
        {
            get
            {
                return nameAbbreviation_persian;
            }

            set
            {
                nameAbbreviation_persian = value;
            }
        }

        public string NameTransliteration_persian
        {
            get
            {
                return nameTransliteration_persian;
            }

            set
            {
                nameTransliteration_persian = value;
            }
        }

        public string Name_english
        {
            get
            {
                return name_english;
            }

            set
            {
                name_english = value;
            }
        }

        public string NameAbbreviation_english
        {
            get
            {
                return nameAbbreviation_english;
            }

            set
            {
                nameAbbreviation_english = value;
            }
        }

        public string NameTransliteration_english
        {
            get
            {
                return nameTransliteration_english;
            }

            set
            {
                nameTransliteration_english = value;
            }
        }

        public string Name_arabic
        {
            get
            {
                return name_arabic;
            }

            set
            {
                name_arabic = value;
            }
        }

        public string NameAbbreviation_arabic
        {
            get
            {
                return nameAbbreviation_arabic;
            }

            set
            {
                nameAbbreviation_arabic = value;
            }
        }

        public string NameTransliteration_arabic
        {
            get
            {
                return nameTransliteration_arabic;
            }

            set
            {
                nameTransliteration_arabic = value;
            }
        }

        public string ProvinceName
        {
            get
            {
                return provinceName;
            }

            set
            {
                provinceName = value;
            }
        }

        public string CityName
        {
            get
            {
                return cityName;
            }

            set
            {
                cityName = value;
            }
        }

        public string Address
        {
            get
            {
                return address;
            }

            set
            {
                address = value;
            }
        }

        public string PostalCode
        {
            get
            {
                return postalCode;
            }

            set
            {
                postalCode = value;
            }
        }

        public string Tel
        {
            get
            {
                return tel;
            }

            set
            {
                tel = value;
            }
        }

        public string Fax
        {
            get
            {
                return fax;
            }

            set
            {
                fax = value;
            }
        }

        public string ElectronicAddress_site
        {
            get
            {
                return electronicAddress_site;
            }

            set
            {
                electronicAddress_site = value;
            }
        }

        public string ElectronicAddress_email
        {
            get
            {
                return electronicAddress_email;
            }

            set
            {
                electronicAddress_email = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string LangName1
        {
            get
            {
                return langName1;
            }

            set
            {
                langName1 = value;
            }
        }

        public OrganRole[] OrganRole
        {
            get
            {
                return organRole;
            }

            set
            {
                organRole = value;
            }
        }
    }

    /// <summary>
    /// Describes one role held by an Organization, with every member stored as text, including the
    /// percentage, amounts, dates and author sequence. Nothing here parses these values or totals
    /// them across the roles of one organization.
    /// </summary>
    public class OrganRole
    {
        private string roleTitle;
        /// <summary>
        /// Text, so no 0 to 100 range applies. 150 is stored as readily as 40, and two roles of one
        /// organization may together exceed 100.
        /// </summary>
        private string percent;
        /// <summary>
        /// Amount and the two registration members are strings, so separators and units are kept
        /// exactly as supplied, and no arithmetic happens here.
        /// </summary>
        private string amount;
        private string registerationNumber;
        private string registerationAmount;
        /// <summary>
        /// Start and end dates are independent strings. Nothing ensures that the end is not before
        /// the start, or that either is present.
        /// </summary>
        private string startDate;
        private string endDate;
        /// <summary>
        /// A position kept as text. A plain string sort would put 10 before 2, since the first
        /// characters, 1 and 2, decide the order, so ordering by this value needs it parsed first.
        /// </summary>
        private string authorSequence;

        public string RoleTitle
        {
            get
            {
                return roleTitle;
            }

            set
            {
                roleTitle = value;
            }
        }

        public string Percent
        {
            get
            {
                return percent;
            }

            set
            {
                percent = value;
            }
        }

        public string Amount
        {
            get
            {
                return amount;
            }

            set
            {
                amount = value;
            }
        }

        public string RegisterationNumber
        {
            get
            {
                return registerationNumber;
            }

            set
            {
                registerationNumber = value;
            }
        }

        public string RegisterationAmount
        {
            get
            {
                return registerationAmount;
            }

            set
            {
                registerationAmount = value;
            }
        }

        public string StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                startDate = value;
            }
        }

        public string EndDate
        {
            get
            {
                return endDate;
            }

            set
            {
                endDate = value;
            }
        }

        public string AuthorSequence
        {
            get
            {
                return authorSequence;
            }

            set
            {
                authorSequence = value;
            }
        }
    }

    /// <summary>
    /// Describes an event through text classification titles, a period number, a LangName and
    /// name-data records. EventInstance holds a single Event, while PRIZE_AWARD holds an array of
    /// them. Both keep plain references, so several instances and awards can share one Event
    /// object.
    /// </summary>
    public class Event
    {
        /// <summary>
        /// EventInstance keeps an EventUri string of its own beside its Event reference. Nothing
        /// keeps that string equal to this one.
        /// </summary>
        private string eventUri;
        private string grupTitle;
        private string typeTitle;
        private string fildTitle;
        private string langName;
        private EventNameData[] nameData;
        /// <summary>
        /// Text rather than a number, and independent of EventInstance.PeriodNumber. Setting one
        /// leaves the other unchanged.
        /// </summary>
        private string periodNumber;

        public string EventUri
        {
            get
            {
                return eventUri;
            }

            set
            {
                eventUri = value;
            }
        }

        public string GrupTitle
        {
            get
            {
                return grupTitle;
            }

            set
            {
                grupTitle = value;
            }
        }

        public string TypeTitle
        {
            get
            {
                return typeTitle;
            }

            set
            {
                typeTitle = value;
            }
        }

        public string FildTitle
        {
            get
            {
                return fildTitle;
            }

            set
            {
                fildTitle = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public EventNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public string PeriodNumber
        {
            get
            {
                return periodNumber;
            }

            set
            {
                periodNumber = value;
            }
        }
    }

    /// <summary>
    /// One text record inside Event.NameData, holding a name, center and description beside
    /// LangName and PLangName. Several records may share a LangName, since nothing filters
    /// duplicates.
    /// </summary>
    public class EventNameData
    {
        private string langName;
        private string plangName;
        private string name;
        private string center;
        private string description;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Center
        {
            get
            {
                return center;
            }

            set
            {
                center = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }
    }

    /// <summary>
    /// Describes an award with start and end date text, a LangName, prizeAwardNameData records and
    /// an array of Event references. The events are read through the property _Event, which has a
    /// leading underscore and a capital letter. Its backing field _event differs from it only in
    /// case.
    /// </summary>
    public class PRIZE_AWARD
    {
        private string prizeAwardUri;
        private string startDate;
        private string endDate;
        private string langName;
        private prizeAwardNameData[] nameData;
        /// <summary>
        /// Plain references, so the same Event object may be listed by several awards and by
        /// EventInstance records, and a change to it shows through all of them.
        /// </summary>
        private Event[] _event;

        public string PrizeAwardUri
        {
            get
            {
                return prizeAwardUri;
            }

            set
            {
                prizeAwardUri = value;
            }
        }

        public string StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                startDate = value;
            }
        }

        public string EndDate
        {
            get
            {
                return endDate;
            }

            set
            {
                endDate = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public prizeAwardNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public Event[] _Event
        {
            get
            {
                return _event;
            }

            set
            {
                _event = value;
            }
        }
    }

    /// <summary>
    /// The smallest name-data record: only a title beside LangName and PLangName, with no keyword,
    /// description or abstract member. Its type name starts with a lower-case letter.
    /// </summary>
    public class prizeAwardNameData
    {
        private string langName;
        private string plangName;
        private string title;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }
    }

    /// <summary>
    /// Describes one person with text identity and date members, an int Sex, and arrays of roles,
    /// postal addresses, electronic addresses and organizations. Paper, Book, Thesis, Patent,
    /// Product and EventInstance reference it, while MOU does not.
    /// </summary>
    public class Person
    {
        private string personUri;
        private string firstName;
        private string familyName;
        private string nameVariant;
        /// <summary>
        /// Text, so leading zeros survive. No length, digit or checksum test is applied.
        /// </summary>
        private string nationalCode;
        /// <summary>
        /// The only numeric member of Person. A Person whose Sex was never assigned reads 0, which
        /// cannot be told apart from an explicit 0.
        /// </summary>
        private int sex;
        /// <summary>
        /// Birth and death dates are independent strings. A null DeathDate only means it was never
        /// assigned, and nothing orders it after BirthDate.
        /// </summary>
        private string birthDate;
        private string deathDate;
        private string provinceOfBirthName;
        private string cityName;
        /// <summary>
        /// Roles belong to the Person object itself, so every record that references the same
        /// instance sees the same role list. Giving one person different roles in different records
        /// needs separate Person objects.
        /// </summary>
        private PersonRole[] personRoles;
        private PersonPostalAddress[] personPostalAddresses;
        private PersonElectronicAddress[] personElectronicAddresses;
        /// <summary>
        /// Links a person to organizations. Organization holds no Person array, so within these
        /// records the link runs one way, and finding the people of an organization means scanning
        /// Person records.
        /// </summary>
        private Organization[] personOrganization;

        public string PersonUri
        {
            get
            {
                return personUri;
            }

            set
            {
                personUri = value;
            }
        }

        public string FirstName
        {
            get
            {
                return firstName;
            }

            set
            {
                firstName = value;
            }
        }

        public string FamilyName
        {
            get
            {
                return familyName;
            }

            set
            {
                familyName = value;
            }
        }

        public string NameVariant
        {
            get
            {
                return nameVariant;
            }

            set
            {
                nameVariant = value;
            }
        }

        public string NationalCode
        {
            get
            {
                return nationalCode;
            }

            set
            {
                nationalCode = value;
            }
        }

        public int Sex
        {
            get
            {
                return sex;
            }

            set
            {
                sex = value;
            }
        }

        public string BirthDate
        {
            get
            {
                return birthDate;
            }

            set
            {
                birthDate = value;
            }
        }

        public string DeathDate
        {
            get
            {
                return deathDate;
            }

            set
            {
                deathDate = value;
            }
        }

        public string ProvinceOfBirthName
        {
            get
            {
                return provinceOfBirthName;
            }

            set
            {
                provinceOfBirthName = value;
            }
        }

        public string CityName
        {
            get
            {
                return cityName;
            }

            set
            {
                cityName = value;
            }
        }

        public PersonRole[] PersonRoles
        {
            get
            {
                return personRoles;
            }

            set
            {
                personRoles = value;
            }
        }

        public PersonPostalAddress[] PersonPostalAddresses
        {
            get
            {
                return personPostalAddresses;
            }

            set
            {
                personPostalAddresses = value;
            }
        }

        public PersonElectronicAddress[] PersonElectronicAddresses
        {
            get
            {
                return personElectronicAddresses;
            }

            set
            {
                personElectronicAddresses = value;
            }
        }

        public Organization[] PersonOrganization
        {
            get
            {
                return personOrganization;
            }

            set
            {
                personOrganization = value;
            }
        }
    }

    /// <summary>
    /// Describes one role of a Person, with every member held as free text. None of the titles is
    /// tied to a fixed set of values here, and a role with every member null is accepted.
    /// </summary>
    public class PersonRole
    {
        private string roleTitle;
        private string jobTitle;
        /// <summary>
        /// Start and end date text, with no check that either parses or that they are in order.
        /// </summary>
        private string startDate;
        private string endDate;
        private string slvlTitle;
        private string grade;
        private string empsTitle;
        private string copsTitle;
        private string stusTitle;
        private string scstTitle;
        private string edulname;
        private string edufname;
        /// <summary>
        /// Held apart from OrganRole.AuthorSequence. Two persons in one record may carry the same
        /// value, or none, since nothing checks uniqueness or gaps across a Persons array.
        /// </summary>
        private string authorSequence;
        /// <summary>
        /// Any text can be stored here, and nothing limits it to a fixed set of values.
        /// </summary>
        private string correspondence;

        public string RoleTitle
        {
            get
            {
                return roleTitle;
            }

            set
            {
                roleTitle = value;
            }
        }

        public string JobTitle
        {
            get
            {
                return jobTitle;
            }

            set
            {
                jobTitle = value;
            }
        }

        public string StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                startDate = value;
            }
        }

        public string EndDate
        {
            get
            {
                return endDate;
            }

            set
            {
                endDate = value;
            }
        }

        public string SlvlTitle
        {
            get
            {
                return slvlTitle;
            }

            set
            {
                slvlTitle = value;
            }
        }

        public string Grade
        {
            get
            {
                return grade;
            }

            set
            {
                grade = value;
            }
        }

        public string EmpsTitle
        {
            get
            {
                return empsTitle;
            }

            set
            {
                empsTitle = value;
            }
        }

        public string CopsTitle
        {
            get
            {
                return copsTitle;
            }

            set
            {
                copsTitle = value;
            }
        }

        public string StusTitle
        {
            get
            {
                return stusTitle;
            }

            set
            {
                stusTitle = value;
            }
        }

        public string ScstTitle
        {
            get
            {
                return scstTitle;
            }

            set
            {
                scstTitle = value;
            }
        }

        public string Edulname
        {
            get
            {
                return edulname;
            }

            set
            {
                edulname = value;
            }
        }

        public string Edufname
        {
            get
            {
                return edufname;
            }

            set
            {
                edufname = value;
            }
        }

        public string AuthorSequence
        {
            get
            {
                return authorSequence;
            }

            set
            {
                authorSequence = value;
            }
        }

        public string Correspondence
        {
            get
            {
                return correspondence;
            }

            set
            {
                correspondence = value;
            }
        }
    }

    /// <summary>
    /// One postal address of a Person. A Person may hold several of these in PersonPostalAddresses,
    /// in no particular order, and duplicates are kept.
    /// </summary>
    public class PersonPostalAddress
    {
        private string provinceName;
        /// <summary>
        /// The city member here is CityName_add, while Person and Organization use CityName, so
        /// code that copies addresses between these types has to map the two names.
        /// </summary>
        private string cityName_add;
        private string address;
        /// <summary>
        /// Text, so leading zeros and spaces are kept as supplied.
        /// </summary>
        private string postalCode;
        private string tel;

        public string ProvinceName
        {
            get
            {
                return provinceName;
            }

            set
            {
                provinceName = value;
            }
        }

        public string CityName_add
        {
            get
            {
                return cityName_add;
            }

            set
            {
                cityName_add = value;
            }
        }

        public string Address
        {
            get
            {
                return address;
            }

            set
            {
                address = value;
            }
        }

        public string PostalCode
        {
            get
            {
                return postalCode;
            }

            set
            {
                postalCode = value;
            }
        }

        public string Tel
        {
            get
            {
                return tel;
            }

            set
            {
                tel = value;
            }
        }
    }

    /// <summary>
    /// Holds two independent strings, one with the suffix _Prs and one with _Ou. A record may have
    /// either, both or neither set, and a Person may hold several such records.
    /// </summary>
    public class PersonElectronicAddress
    {
        private string electronicAddress_Prs;
        private string electronicAddress_Ou;

        public string ElectronicAddress_Prs
        {
            get
            {
                return electronicAddress_Prs;
            }

            set
            {
                electronicAddress_Prs = value;
            }
        }

        public string ElectronicAddress_Ou
        {
            get
            {
                return electronicAddress_Ou;
            }

            set
            {
                electronicAddress_Ou = value;
            }
        }
    }

    /// <summary>
    /// Describes one occurrence of an Event. It holds the Event object together with its own
    /// EventUri and PeriodNumber strings, cost and income text, name-data records, and the people
    /// and organizations involved. Paper links to an array of these, so several papers may share
    /// one instance.
    /// </summary>
    public class EventInstance
    {
        /// <summary>
        /// Independent of EventUri on the Event referenced below. Assigning either leaves the other
        /// unchanged.
        /// </summary>
        private string eventUri;
        private string eventinstanceUri;
        private string periodNumber;
        /// <summary>
        /// Cost and income are text, so no sum, difference or sign check happens here. A value
        /// written with separators, such as 12,000, is kept character for character.
        /// </summary>
        private string cost;
        private string income;
        private string langName;
        private EventInstanceNameData[] nameData;
        private Person[] persons;
        private Organization[] organizations;
        /// <summary>
        /// A field cannot share the name Event with the property below, so it carries a leading
        /// underscore.
        /// </summary>
        private Event _event;

        public string EventUri
        {
            get
            {
                return eventUri;
            }

            set
            {
                eventUri = value;
            }
        }

        public string EventinstanceUri
        {
            get
            {
                return eventinstanceUri;
            }

            set
            {
                eventinstanceUri = value;
            }
        }

        public string PeriodNumber
        {
            get
            {
                return periodNumber;
            }

            set
            {
                periodNumber = value;
            }
        }

        public string Cost
        {
            get
            {
                return cost;
            }

            set
            {
                cost = value;
            }
        }

        public string Income
        {
            get
            {
                return income;
            }

            set
            {
                income = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public EventInstanceNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public Person[] Persons
        {
            get
            {
                return persons;
            }

            set
            {
                persons = value;
            }
        }

        public Organization[] Organizations
        {
            get
            {
                return organizations;
            }

            set
            {
                organizations = value;
            }
        }

        /// <summary>
        /// C# allows a property to share its type's name, so within this class Event can mean
        /// either the type or this property, depending on context.
        /// </summary>
        public Event Event
        {
            get
            {
                return _event;
            }

            set
            {
                _event = value;
            }
        }
    }

    /// <summary>
    /// One text record inside EventInstance.NameData, with a center and keyword beside LangName and
    /// PLangName. Unlike EventNameData, it has no name or title member.
    /// </summary>
    public class EventInstanceNameData
    {
        private string langName;
        private string plangName;
        private string center;
        private string keyword;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Center
        {
            get
            {
                return center;
            }

            set
            {
                center = value;
            }
        }

        public string Keyword
        {
            get
            {
                return keyword;
            }

            set
            {
                keyword = value;
            }
        }
    }

    /// <summary>
    /// Describes a product with text type and classification members, name-data records, people,
    /// organizations and a single Research reference. Patent and Book carry the same single
    /// Research link, and nothing stops one Research object from being shared by all three.
    /// </summary>
    public class Product
    {
        private string uri;
        /// <summary>
        /// A string here, while MOU.TypeName is an int, so values cannot move between the two
        /// without conversion.
        /// </summary>
        private string typeName;
        private string clasIdGrupTitle;
        private string langName;
        private ProductNameData[] nameData;
        private Person[] persons;
        private Organization[] organizations;
        /// <summary>
        /// A single reference, null until assigned. Replacing it does not alter the Research object
        /// previously held.
        /// </summary>
        private Research research;
        public string Uri
        {
            get
            {
                return uri;
            }

            set
            {
                uri = value;
            }
        }

        public string TypeName
        {
            get
            {
                return typeName;
            }

            set
            {
                typeName = value;
            }
        }

        public string ClasIdGrupTitle
        {
            get
            {
                return clasIdGrupTitle;
            }

            set
            {
                clasIdGrupTitle = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public ProductNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public Person[] Persons
        {
            get
            {
                return persons;
            }

            set
            {
                persons = value;
            }
        }

        public Organization[] Organizations
        {
            get
            {
                return organizations;
            }

            set
            {
                organizations = value;
            }
        }

        public Research Research
        {
            get
            {
                return research;
            }

            set
            {
                research = value;
            }
        }
    }

    /// <summary>
    /// One text record inside Product.NameData, with title, description and keyword beside LangName
    /// and PLangName.
    /// </summary>
    public class ProductNameData
    {
        private string langName;
        private string plangName;
        private string title;
        private string description;
        private string keyword;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public string Keyword
        {
            get
            {
                return keyword;
            }

            set
            {
                keyword = value;
            }
        }
    }

    /// <summary>
    /// Holds an int TypeName, start and end date text, an amount, a LangName, name-data records and
    /// organizations, with no Person array. Because TypeName is an int, an MOU whose type was never
    /// set reads 0, which cannot be told apart from an explicit 0.
    /// </summary>
    public class MOU
    {
        private string uri;
        private int typeName;
        /// <summary>
        /// Start and end dates are independent strings with no ordering check.
        /// </summary>
        private string startDate;
        private string endDate;
        /// <summary>
        /// Text, so currency symbols or separators are kept as supplied, and no numeric range
        /// applies.
        /// </summary>
        private string amount;
        private string langName;
        private MOUNameData[] nameData;
        private Organization[] organizations;

        public string Uri
        {
            get
            {
                return uri;
            }

            set
            {
                uri = value;
            }
        }

        public int TypeName
        {
            get
            {
                return typeName;
            }

            set
            {
                typeName = value;
            }
        }

        public string StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                startDate = value;
            }
        }

        public string EndDate
        {
            get
            {
                return endDate;
            }

            set
            {
                endDate = value;
            }
        }

        public string Amount
        {
            get
            {
                return amount;
            }

            set
            {
                amount = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public MOUNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public Organization[] Organizations
        {
            get
            {
                return organizations;
            }

            set
            {
                organizations = value;
            }
        }
    }

    /// <summary>
    /// One text record inside MOU.NameData. It is the only name-data type with four text members
    /// besides the two language strings: title, center, keyword and description.
    /// </summary>
    public class MOUNameData
    {
        private string langName;
        private string plangName;
        private string title;
        private string center;
        private string keyword;
        private string description;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string Center
        {
            get
            {
                return center;
            }

            set
            {
                center = value;
            }
        }

        public string Keyword
        {
            get
            {
                return keyword;
            }

            set
            {
                keyword = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }
    }

    /// <summary>
    /// Describes a thesis with text dates, status, cost, unit quantity and score, plus name-data
    /// records, people and organizations. Unlike Product, Patent and Book, it has no Research link.
    /// </summary>
    public class Thesis
    {
        private string projectUri;
        /// <summary>
        /// Proposal approval, start and defence dates are three independent strings. Nothing orders
        /// them, so a defence date earlier than the start date is stored as given.
        /// </summary>
        private string proposalApprovalDate;
        private string grupTitle;
        private string typeTitle;
        /// <summary>
        /// A quantity kept as text, so it is neither parsed nor checked for being positive.
        /// </summary>
        private string unitQty;
        private string stusTitle;
        private string cost;
        private string startDate;
        private string defenceDate;
        /// <summary>
        /// Text, so both 18.5 and 18,5 are stored as written, and no range is applied. Converting
        /// it to a number depends on which decimal separator is assumed.
        /// </summary>
        private string score;
        private string langName;
        private ThesisNameData[] nameData;
        private Person[] persons;
        private Organization[] organizations;

        public string ProjectUri
        {
            get
            {
                return projectUri;
            }

            set
            {
                projectUri = value;
            }
        }

        public string ProposalApprovalDate
        {
            get
            {
                return proposalApprovalDate;
            }

            set
            {
                proposalApprovalDate = value;
            }
        }

        public string GrupTitle
        {
            get
            {
                return grupTitle;
            }

            set
            {
                grupTitle = value;
            }
        }

        public string TypeTitle
        {
            get
            {
                return typeTitle;
            }

            set
            {
                typeTitle = value;
            }
        }

        public string UnitQty
        {
            get
            {
                return unitQty;
            }

            set
            {
                unitQty = value;
            }
        }

        public string StusTitle
        {
            get
            {
                return stusTitle;
            }

            set
            {
                stusTitle = value;
            }
        }

        public string Cost
        {
            get
            {
                return cost;
            }

            set
            {
                cost = value;
            }
        }

        public string StartDate
        {
            get
            {
                return startDate;
            }

            set
            {
                startDate = value;
            }
        }

        public string DefenceDate
        {
            get
            {
                return defenceDate;
            }

            set
            {
                defenceDate = value;
            }
        }

        public string Score
        {
            get
            {
                return score;
            }

            set
            {
                score = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public ThesisNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public Person[] Persons
        {
            get
            {
                return persons;
            }

            set
            {
                persons = value;
            }
        }

        public Organization[] Organizations
        {
            get
            {
                return organizations;
            }

            set
            {
                organizations = value;
            }
        }
    }

    /// <summary>
    /// One text record inside Thesis.NameData, with title, abstract and keyword beside LangName and
    /// PLangName. PatentNameData and BookNameData have the same members but are separate types.
    /// </summary>
    public class ThesisNameData
    {
        private string langName;
        private string plangName;
        private string title;
        /// <summary>
        /// abstract is a C# keyword, so the field takes a leading underscore. The property Abstract
        /// differs in case and is a legal name.
        /// </summary>
        private string _abstract;
        private string keyword;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string Abstract
        {
            get
            {
                return _abstract;
            }

            set
            {
                _abstract = value;
            }
        }

        public string Keyword
        {
            get
            {
                return keyword;
            }

            set
            {
                keyword = value;
            }
        }
    }

    /// <summary>
    /// Describes a patent with a classification title, LangName, name-data records, people,
    /// organizations and a single Research reference. It matches Product except that it has no
    /// TypeName.
    /// </summary>
    public class Patent
    {
        private string uri;
        private string clasIdGrupTitle;
        private string langName;
        private PatentNameData[] nameData;
        private Person[] persons;
        private Organization[] organizations;
        /// <summary>
        /// Null until assigned. As with Product and Book, the Research object is held by reference,
        /// so any change to it shows through every holder.
        /// </summary>
        private Research research;
        public string Uri
        {
            get
            {
                return uri;
            }

            set
            {
                uri = value;
            }
        }

        public string ClasIdGrupTitle
        {
            get
            {
                return clasIdGrupTitle;
            }

            set
            {
                clasIdGrupTitle = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public PatentNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public Person[] Persons
        {
            get
            {
                return persons;
            }

            set
            {
                persons = value;
            }
        }

        public Organization[] Organizations
        {
            get
            {
                return organizations;
            }

            set
            {
                organizations = value;
            }
        }

        public Research Research
        {
            get
            {
                return research;
            }

            set
            {
                research = value;
            }
        }
    }

    /// <summary>
    /// One text record inside Patent.NameData, with the same members as ThesisNameData.
    /// </summary>
    public class PatentNameData
    {
        private string langName;
        private string plangName;
        private string title;
        /// <summary>
        /// Uses the same underscore naming as ThesisNameData, since abstract is a keyword.
        /// </summary>
        private string _abstract;
        private string keyword;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string Abstract
        {
            get
            {
                return _abstract;
            }

            set
            {
                _abstract = value;
            }
        }

        public string Keyword
        {
            get
            {
                return keyword;
            }

            set
            {
                keyword = value;
            }
        }
    }

    /// <summary>
    /// Describes one journal volume, referenced from Paper.JournalVol, with its own JournalUri,
    /// numbering strings, format, date, cost and name-data records. Paper holds it by reference, so
    /// several papers may share one volume object.
    /// </summary>
    public class JURNALVOLUME
    {
        /// <summary>
        /// Compared with nothing: the Journal array on Paper is not consulted, so a JournalUri that
        /// names no entry there is stored as given.
        /// </summary>
        private string journalUri;
        private string journalVolumUri;
        /// <summary>
        /// Three numbering members held as text. Compared as strings, 10 would sort before 2, and
        /// nothing ties the sub-numbers to the main number.
        /// </summary>
        private string pubNum;
        private string pubSubNum;
        private string pubSubSeqNum;
        private string publishFormat;
        private string publishDate;
        /// <summary>
        /// Text with no numeric check. Paper has no cost member of its own to compare it with.
        /// </summary>
        private string cost;
        private string langName;
        private JURNALVOLUMENameData[] nameData;
        public string JournalUri
        {
            get
            {
                return journalUri;
            }

            set
            {
                journalUri = value;
            }
        }

        public string JournalVolumUri
        {
            get
            {
                return journalVolumUri;
            }

            set
            {
                journalVolumUri = value;
            }
        }

        public string PubNum
        {
            get
            {
                return pubNum;
            }

            set
            {
                pubNum = value;
            }
        }

        public string PubSubNum
        {
            get
            {
                return pubSubNum;
            }

            set
            {
                pubSubNum = value;
            }
        }

        public string PubSubSeqNum
        {
            get
            {
                return pubSubSeqNum;
            }

            set
            {
                pubSubSeqNum = value;
            }
        }

        public string PublishFormat
        {
            get
            {
                return publishFormat;
            }

            set
            {
                publishFormat = value;
            }
        }

        public string PublishDate
        {
            get
            {
                return publishDate;
            }

            set
            {
                publishDate = value;
            }
        }

        public string Cost
        {
            get
            {
                return cost;
            }

            set
            {
                cost = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public JURNALVOLUMENameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }
    }
    /// <summary>
    /// One text record inside JURNALVOLUME.NameData, with title, subtitle and keyword beside
    /// LangName and PLangName.
    /// </summary>
    public class JURNALVOLUMENameData
    {
        private string langName;
        private string plangName;
        private string title;
        private string subTitle;
        private string keyword;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string SubTitle
        {
            get
            {
                return subTitle;
            }

            set
            {
                subTitle = value;
            }
        }

        public string Keyword
        {
            get
            {
                return keyword;
            }

            set
            {
                keyword = value;
            }
        }
    }

    /// <summary>
    /// Describes a book with publication number, date, classification, production type, format and
    /// edition text, plus name-data records, people, organizations and a single Research reference.
    /// Compared with Paper, it adds EditionNum and Research and has no page range, event instance
    /// or journal members.
    /// </summary>
    public class Book
    {
        private string uri;
        private string pubNum;
        private string publishDate;
        private string clasIdGrupTitle;
        private string productionType;
        private string publishFormat;
        /// <summary>
        /// Edition kept as text, so values such as 2 and second are both accepted, and none is
        /// checked for being positive.
        /// </summary>
        private string editionNum;
        private string langName;
        private BookNameData[] nameData;
        private Person[] persons;
        private Organization[] organizations;
        /// <summary>
        /// Null until assigned. It is shared by reference with any Product or Patent that holds the
        /// same object.
        /// </summary>
        private Research research;
        public string Uri
        {
            get
            {
                return uri;
            }

            set
            {
                uri = value;
            }
        }

        public string PubNum
        {
            get
            {
                return pubNum;
            }

            set
            {
                pubNum = value;
            }
        }

        public string PublishDate
        {
            get
            {
                return publishDate;
            }

            set
            {
                publishDate = value;
            }
        }

        public string ClasIdGrupTitle
        {
            get
            {
                return clasIdGrupTitle;
            }

            set
            {
                clasIdGrupTitle = value;
            }
        }

        public string ProductionType
        {
            get
            {
                return productionType;
            }

            set
            {
                productionType = value;
            }
        }

        public string PublishFormat
        {
            get
            {
                return publishFormat;
            }

            set
            {
                publishFormat = value;
            }
        }

        public string EditionNum
        {
            get
            {
                return editionNum;
            }

            set
            {
                editionNum = value;
            }
        }

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public BookNameData[] NameData
        {
            get
            {
                return nameData;
            }

            set
            {
                nameData = value;
            }
        }

        public Person[] Persons
        {
            get
            {
                return persons;
            }

            set
            {
                persons = value;
            }
        }

        public Organization[] Organizations
        {
            get
            {
                return organizations;
            }

            set
            {
                organizations = value;
            }
        }

        public Research Research
        {
            get
            {
                return research;
            }

            set
            {
                research = value;
            }
        }
    }

    /// <summary>
    /// One text record inside Book.NameData, with title, abstract and keyword beside LangName and
    /// PLangName.
    /// </summary>
    public class BookNameData
    {
        private string langName;
        private string plangName;
        private string title;
        private string _abstract;
        private string keyword;

        public string LangName
        {
            get
            {
                return langName;
            }

            set
            {
                langName = value;
            }
        }

        public string PLangName
        {
            get
            {
                return plangName;
            }

            set
            {
                plangName = value;
            }
        }

        public string Title
        {
            get
            {
                return title;
            }

            set
            {
                title = value;
            }
        }

        public string Abstract
        {
            get
            {
                return _abstract;
            }

            set
            {
                _abstract = value;
            }
        }

        /// <summary>
        /// Like the other keyword members, one string with no splitting or trimming applied here.
        /// </summary>
        public string Keyword
        {
            get
            {
                return keyword;
            }

            set
            {
                keyword = value;
            }
        }
    }
}
