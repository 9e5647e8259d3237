namespace CreateXmlFile
{
	/// <summary>
	/// Summary description for ResearchNameData.
	/// </summary>
	public class ResearchNameData
	{
		/// <summary>
		/// /project-desc/project-name/@type＝content-txt　表示形態（content-txt, display-txt)
		/// </summary>
		private string langName;
		/// <summary>
		/// /project-desc/project-name/@display-type プレインテキスト編集モード＝plain 　プレインテキスト編集モード（plain)
		/// </summary>
		private string plangName;

		/// <summary>
		///   /project-desc/project-name/title-group/title 　課題名
		/// </summary>
		private string title;
		/// <summary>
		/// /project-desc/project-name/description-group/description-category-id      研究概要：1005、本研究の意義／新規性／期待される効果：0301、研究成果：0402
		///      :/project-desc/project-name/description-group/description 　概要
		/// </summary>
		private string _abstract;
		/// <summary>
		///   /project-desc/project-keyword-group/keyword/name 　キーワード
		/// </summary>
		private string keyword;

		/// <summary>
		/// 表示形態（content-txt, display-txt)
		/// </summary>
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
		/// This value is stored separately from LangName and is not checked against it.
		/// </summary>
		public string PLangName
		{
			get
			{
				return this.plangName;
			}
			set
			{
				this.plangName = value;
			}
		}


		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				this.title = value;
			}
		}


		/// <summary>
		/// The description-category id named in the field comment has no member of its own, so one
		/// instance holds a single abstract string.
		/// </summary>
		public string Abstract
		{
			get
			{
				return this._abstract;
			}
			set
			{
				this._abstract = value;
			}
		}


		/// <summary>
		/// Several keywords have to share this one string, since the class offers no collection for
		/// them.
		/// </summary>
		public string Keyword
		{
			get
			{
				return this.keyword;
			}
			set
			{
				this.keyword = value;
			}
		}
		/// <summary>
		/// Nothing is set here, so a new instance has null in all five fields.
		/// </summary>
		public ResearchNameData()
		{
		}

	}
}
