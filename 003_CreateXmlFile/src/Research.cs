/*
 * Holds one research project record as plain strings and arrays, each field behind a get/set
 * property that stores and returns it without validation, conversion or copying. Dates and the
 * cost stay as text, so any parsing or formatting happens wherever these values are read, and
 * fields never set remain null.
 */
namespace CreateXmlFile
{
	/// <summary>
	/// Summary description for Research.
	/// </summary>
	public class Research
	{
		/// <summary>
		/// /project-desc/project-id.uri 　研究課題ID（URI）
		/// </summary>
		private string projectUri;
		/// <summary>
		/// //project-desc/project-date-approved/@date-value 　採択年月日
		/// </summary>
		private string proposalApprovalDate;

		/// <summary>
		/// /project-desc/target-organization/name-group-title 　公募名
		/// </summary>
		private string grupTitle;

		/// <summary>
		///  /project-desc/policy-resolution-type/type-title 　研究種目（種目名）
		/// </summary>
		private string typeTitle;

		/// <summary>
		/// /project-desc/project-status/period/status-title 　研究課題ステータス（ステータス名）
		/// </summary>
		private string stusTitle;

		/// <summary>
		///       /project-desc/amount/total-value 　研究費総額
		/// </summary>
		private string cost;
		/// <summary>
		///   /project-desc/project-status/period/@sdate 　周期開始日
		/// </summary>
		private string startDate;
		/// <summary>
		///  /project-desc/project-status/period/@edate 　周期終了日
		/// </summary>
		private string endDate;
		/// <summary>
		///  /project-desc/project-name/lang-name 　本文に登場する言語
		/// </summary>
		private string langName;
		/// <summary>
		/// //project-desc/project-name 　研究課題情報　言語データ
		/// </summary>
		private ResearchNameData[] nameData;

		/// <summary>
		/// people-name-group-info 　人名グループ情報　言語データ
		/// </summary>
		private Person[] persons;

		/// <summary>
		///       people-name-group/project-organization-role-component/organization-code=20    :研究代表者　統合研究所ID（URI）
		///              （団体コードが20のものは研究代表（人名）と判断して後処理にて対応する）                  :協力研究者
		///people-name-group/project-organization-role-component/organization-code=1000
		/// </summary>
		private Organization[] organizations;

		/// <summary>
		/// Returned exactly as assigned; no URI format is checked here.
		/// </summary>
		public string ProjectUri
		{
			get
			{
				return this.projectUri;			}
			set
			{
				this.projectUri = value;
			}
		}

		public string ProposalApprovalDate
		{
			get
			{
				return this.proposalApprovalDate;
			}
			set
			{
				this.proposalApprovalDate = value;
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
		public string TypeTitle
		{
			get
			{
				return this.typeTitle;
			}
			set
			{
				this.typeTitle = value;
			}
		}

		public string StusTitle
		{
			get
			{
				return this.stusTitle;
			}
			set
			{
				this.stusTitle = value;
			}
		}

		/// <summary>
		/// Kept as a string, so a non-numeric or empty amount is accepted and any arithmetic needs
		/// parsing by the caller.
		/// </summary>
		public string Cost
		{
			get
			{
				return this.cost;
			}
			set
			{
				this.cost = value;
			}
		}

		/// <summary>
		/// Nothing checks that this start date precedes EndDate or follows any date format.
		/// </summary>
		public string StartDate
		{
			get
			{
				return this.startDate;
			}
			set
			{
				this.startDate = value;
			}
		}

		public string EndDate
		{
			get
			{
				return this.endDate;
			}
			set
			{
				this.endDate = value;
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
		/// The setter keeps the caller's array reference, so later changes to that array, or to its
		/// elements, show through this property.
		/// </summary>
		public ResearchNameData[] NameData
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

		/// <summary>
		/// Same reference semantics as NameData; a null or empty array is stored as is.
		/// </summary>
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
				this.organizations =value;
			}
		}

		/// <summary>
		/// Leaves every field null, so readers must handle unset strings and arrays.
		/// </summary>
		public Research()
		{
		}
	}

}
