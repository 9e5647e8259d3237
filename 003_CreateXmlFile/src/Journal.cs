namespace CreateXmlFile
{
	/// <summary>
	/// Summary description for Journal.
	/// </summary>
	public class Journal
	{
		/// <summary>
		/// /journal-desc/journal-id.uri 　学術雑誌ID（URI)
		/// </summary>
		private string journalUri;
		/// <summary>
		/// /journal-desc/journal-id 　EISSN(ISSN)
		/// </summary>
		private string issn;
		/// <summary>
		/// /journal-desc/publishing-entity/name-group-title  発行所
		/// </summary>
		private string grupTitle;
		/// <summary>
		/// /journal-desc/publishing-entity/name-group-title/@type＝publish-format  発行形態（数値）
		/// </summary>
		private int publishFormat;

		/// <summary>
		/// /journal-desc/journal-details/journal-type 　誌別
		/// </summary>
		private string journalType;
		/// <summary>
		/// /journal-desc/publishing-frequency-group/publishing-frequency/period 　月刊／月5回刊／月4回刊／月3回刊／年4回刊／年3回刊／年2回刊
		/// </summary>
		private string publishPeriod;
		/// <summary>
		/// /journal-desc/cutoff-date 　登録・更新年月日（掲載日）
		/// </summary>
		private string validationDate;

		/// <summary>
		/// /journal-desc/journal-title/@xml:lang     本文に登場する言語（ISO-639による言語属性値　※ja,　en)
		/// </summary>
		private string langName;
		/// <summary>
		///  /journal-desc/journal-title 　雑誌名　言語データ
		/// </summary>
		private JournalNameData[] nameData;

		/// <summary>
		/// /person-name-group-info 　人名グループ情報　言語データ
		/// </summary>
		private Person[] persons;
		/// <summary>
		///  name-group/organization-role-component/organization-code=30 ：編集委員　統合研究所ID（URI）
		///name-group/organization-role-component/organization-code=40 　発行機関　統合研究所ID（URI）
		/// </summary>
		private Organization[] organizations;

		/// <summary>
		/// /journal-desc/journal-indexing/indexing-code @indexing-type  登載誌種別（JST:部門コード／DOAR:収載誌の分類／MEDL: 掲載誌情報／SCI: 掲載誌情報／SCIE: 掲載誌情報／RATE: 分野別掲載誌格付け情報）
		/// </summary>
		private string[] indexe;
		/// <summary>
		/// /journal-desc/number-of-publication=@display-type=publication-number　巻数
		/// </summary>
		private string pubNum;
		/// <summary>
		/// /journal-desc/number-of-publication=@display-type=pub-sub-number　号数
		/// </summary>
		private string pubSubNum;



		public string JournalUri
		{
			get
			{
				return this.journalUri;
			}
			set
			{
				this.journalUri = value;
			}
		}

		/// <summary>
		/// The value is stored as given, with no ISSN format or check-digit test.
		/// </summary>
		public string Issn
		{
			get
			{
				return this.issn;
			}
			set
			{
				this.issn = value;
			}
		}

		public string GrupTitle
		{
			get
			{
				return this.grupTitle;
			}
			set
			{
				this.grupTitle = value;
			}
		}

		/// <summary>
		/// The only numeric field in these records. The full int range is accepted with no check.
		/// </summary>
		public int PublishFormat
		{
			get
			{
				return this.publishFormat;
			}
			set
			{
				this.publishFormat = value;
			}
		}

		public string JournalType
		{
			get
			{
				return this.journalType;
			}
			set
			{
				this.journalType = value;
			}
		}

		public string PublishPeriod
		{
			get
			{
				return this.publishPeriod;
			}
			set
			{
				this.publishPeriod = value;
			}
		}

		/// <summary>
		/// The date is free text and is not parsed here.
		/// </summary>
		public string ValidationDate
		{
			get
			{
				return this.validationDate;
			}
			set
			{
				this.validationDate = value;
			}
		}

		public string LangName
		{
			get
			{
				return this.langName;
			}
			set
			{
				this.langName = value;
			}
		}

		/// <summary>
		/// The getter returns the caller's array as stored, and null elements are not rejected.
		/// </summary>
		public JournalNameData[] NameData
		{
			get
			{
				return this.nameData;
			}
			set
			{
				this.nameData = value;
			}
		}

		public Person[] Persons
		{
			get
			{
				return this.persons;
			}
			set
			{
				this.persons = value;
			}
		}

		public Organization[] Organizations
		{
			get
			{
				return this.organizations;
			}
			set
			{
				this.organizations = value;
			}
		}

		/// <summary>
		/// The getter returns the stored array itself, so changes made through it reach this
		/// record. Null and empty arrays are kept as given, and duplicate codes are not removed.
		/// </summary>
		public string[] Indexe
		{
			get
			{
				return this.indexe;
			}
			set
			{
				this.indexe = value;
			}
		}

		/// <summary>
		/// The issue numbers are strings, so they are not parsed or compared as numbers here.
		/// </summary>
		public string PubNum
		{
			get
			{
				return this.pubNum;
			}
			set
			{
				this.pubNum = value;
			}
		}

		public string PubSubNum
		{
			get
			{
				return this.pubSubNum;
			}
			set
			{
				this.pubSubNum = value;
			}
		}

		/// <summary>
		/// Nothing is set here. Strings and arrays start null, while PublishFormat starts at 0, so
		/// an unset format cannot be told apart from a stored 0.
		/// </summary>
		public Journal()
		{
			
		}
	}

}
