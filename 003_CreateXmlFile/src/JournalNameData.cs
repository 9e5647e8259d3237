namespace CreateXmlFile
{
	/// <summary>
	/// Summary description for JournalNameData.
	/// </summary>
	public class JournalNameData
	{
		/// <summary>
		///  /journal-desc/journal-title/@type　表示形態（content-txt, display-txt)
		/// </summary>
		private string langName;
		/// <summary>
		/// プレインテキスト編集モード＝plain
		/// </summary>
		private string plangName;

		/// <summary>
		/// /journal-desc/journal-title/title-group/title   収録誌名
		/// </summary>
		private string title;
		/// <summary>
		/// /journal-desc/journal-title/center-head   センターヘッド
		/// </summary>
		private string center;
		/// <summary>
		/// /journal-desc/description-group/description キーワード
		/// </summary>
		private string keyword;
		/// <summary>
		/// /journal-desc/journal-title/subtitle   サブタイトル
		/// </summary>
		private string subTitle;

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
		/// This value is stored apart from LangName, with no check that the two agree.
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
		/// Center, SubTitle and Keyword are independent strings. Setting one never fills another.
		/// </summary>
		public string Center
		{
			get
			{
				return this.center;
			}
			set
			{
				this.center = value;
			}
		}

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

		public string SubTitle
		{
			get
			{
				return this.subTitle;
			}
			set
			{
				this.subTitle = value;
			}
		}

		/// <summary>
		/// Nothing is set here, so all six strings start as null.
		/// </summary>
		public JournalNameData()
		{
			
		}
	}
}
