namespace IxriZa.Entities.Tag
{
	/// <summary>
	/// TagTEMP 的摘要说明
	/// </summary>
	public class TagTEMP_ent : BaseEntity
	{
		/// <summary>
		/// 标签ID
		/// </summary>
		private int _TagID;
		/// <summary>
		/// 所属标签类别标识ID
		/// </summary>
		private int _TagLbID=0;
		/// <summary>
		/// 标签名称
		/// </summary>
		private string _TagName;
		/// <summary>
		/// 内容标签
		/// </summary>
		private string _ContentTAG;
		/// <summary>
		/// 列表标签
		/// </summary>
		private string _ListTAG;
		/// <summary>
		/// 标题字数
		/// </summary>
		private int _TitleLEN;
		/// <summary>
		/// 内容字数
		/// </summary>
		private int _DocLEN;
		/// <summary>
		/// 时间格式
		/// </summary>
		private int _UtimeFormat;
		

		/// <summary>
		/// Plain data holder with no checks; any value assigned is stored as given.
		/// </summary>
		public int TagID
		{
			get{ return _TagID;}
			set{ _TagID = value; }
		}
		/// <summary>
		/// Starts at 0 through its initializer, which is the same as an int's default.
		/// </summary>
		public int TagLbID
		{
			get{ return _TagLbID;}
			set{ _TagLbID = value; }
		}
		public string TagName
		{
			get{ return _TagName;}
			set{ _TagName = value; }
		}
		public string ContentTAG
		{
			get{ return _ContentTAG;}
			set{ _ContentTAG = value; }
		}
		public string ListTAG
		{
			get{ return _ListTAG;}
			set{ _ListTAG = value; }
		}
		/// <summary>
		/// TitleLEN and DocLEN are stored without any check for zero or negative values.
		/// </summary>
		public int TitleLEN
		{
			get{ return _TitleLEN;}
			set{ _TitleLEN = value; }
		}
		public int DocLEN
		{
			get{ return _DocLEN;}
			set{ _DocLEN = value; }
		}
		/// <summary>
		/// Only the int is stored here; nothing in this class turns it into a date format.
		/// </summary>
		public int UtimeFormat
		{
			get{ return _UtimeFormat;}
			set{ _UtimeFormat = value; }
		}
	}

	/// <summary>
	/// TagTEMPLB 的摘要说明
	/// </summary>
	public class TagTEMPLB_ent:BaseEntity
	{
		/// <summary>
		/// 类别ID
		/// </summary>
		private int _TagLBID;
		/// <summary>
		/// 类别名称
		/// </summary>
		private string _TagLBNAME;
		

		/// <summary>
		/// Category record; TagLBID is the key that the TagLbID of a TagTEMP_ent points to by
		/// value.
		/// </summary>
		public int TagLBID
		{
			get{ return _TagLBID;}
			set{ _TagLBID = value; }
		}
		public string TagLBNAME
		{
			get{ return _TagLBNAME;}
			set{ _TagLBNAME = value; }
		}
	}

	/// <summary>
	///标签说明
	/// </summary>
	public class TagDESC_ent:BaseEntity
	{
		/// <summary>
		/// 标签ID
		/// </summary>
		private int _TagID;
		/// <summary>
		/// 标签说明类别ID
		/// </summary>
		private int _TagLbID;
		/// <summary>
		/// 标签名称
		/// </summary>
		private string _TagName;
		/// <summary>
		/// 标签说明
		/// </summary>
		private string _ContentTAG;
		/// <summary>
		/// 自定义位置信息
		/// </summary>
		private int _uTimeFormat;
		

		/// <summary>
		/// Has the same property names as TagTEMP_ent but no ListTAG, TitleLEN or DocLEN.
		/// </summary>
		public int TagID
		{
			get{ return _TagID;}
			set{ _TagID = value; }
		}
		public int TagLbID
		{
			get{ return _TagLbID;}
			set{ _TagLbID = value; }
		}
		public string TagName
		{
			get{ return _TagName;}
			set{ _TagName = value; }
		}
		public string ContentTAG
		{
			get{ return _ContentTAG;}
			set{ _ContentTAG = value; }
		}
		public int uTimeFormat
		{
			get{ return _uTimeFormat;}
			set{ _uTimeFormat = value; }
		}
	}

	/// <summary>
	/// 标签说明类别
	/// </summary>
	public class TagDESCLB_ent
	{
		/// <summary>
		/// 类别ID
		/// </summary>
		private int _LBID;
		/// <summary>
		/// 类别名称
		/// </summary>
		private string _LBNAME;
		/// <summary>
		/// Unlike the other tag entities, this class does not derive from BaseEntity, so it
		/// cannot be passed where that base type is expected.
		/// </summary>
		public int LBID
		{
			get{ return _LBID;}
			set{ _LBID = value; }
		}
		public string LBNAME
		{
			get{ return _LBNAME;}
			set{ _LBNAME = value; }
		}
	}
}
