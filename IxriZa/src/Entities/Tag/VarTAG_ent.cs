namespace IxriZa.Entities.Tag
{
	/// <summary>
	///变量标签实体类
	/// </summary>
	public class VarTAG_ent:BaseEntity
	{
		/// <summary>
		/// 标签ID
		/// </summary>
		private int _TagID;
		/// <summary>
		/// 标签类别ID
		/// </summary>
		private int _TagLBID;
		/// <summary>
		/// 标签名称
		/// </summary>
		private string _TagName;
		/// <summary>
		/// 变量标签
		/// </summary>
		private string _VarTAG;
		/// <summary>
		/// 标签值
		/// </summary>
		private string _TagContent;
		
		#region 属性
		/// <summary>
		/// Plain data holder; the string properties stay null until they are set.
		/// </summary>
		public int TagID
		{
			get{ return _TagID;}
			set{ _TagID = value; }
		}
		public int TagLBID
		{
			get{ return _TagLBID;}
			set{ _TagLBID = value; }
		}
		public string TagName
		{
			get{ return _TagName;}
			set{ _TagName = value; }
		}
		/// <summary>
		/// VarTAG holds the tag text, and TagContent holds the value stored for it.
		/// </summary>
		public string VarTAG
		{
			get{ return _VarTAG;}
			set{ _VarTAG = value; }
		}
		public string TagContent
		{
			get{ return _TagContent;}
			set{ _TagContent = value; }
		}
		
		#endregion
		
	}
	/// <summary>
	/// VarLBTAG 的摘要说明
	/// </summary>
	public class VarLBTAG:BaseEntity
	{
		/// <summary>
		/// 类别ID
		/// </summary>
		private int _VarLBID;
		/// <summary>
		/// 类别名称
		/// </summary>
		private string _VarNAME;
		

		/// <summary>
		/// Category record for variable tags; there are no checks on the id or the name.
		/// </summary>
		public int VarLBID
		{
			get{ return _VarLBID;}
			set{ _VarLBID = value; }
		}
		public string VarNAME
		{
			get{ return _VarNAME;}
			set{ _VarNAME = value; }
		}
	}
}
