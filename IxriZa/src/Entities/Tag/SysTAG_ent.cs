namespace IxriZa.Entities.Tag
{
	/// <summary>
	/// SysTAG_ent 的摘要说明
	/// </summary>
	public class SysTAG_ent:BaseEntity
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
		/// 系统标签
		/// </summary>
		private string _SysTAG;
		/// <summary>
		/// 标签作用说明
		/// </summary>
		private string _TagDESC;
		

		/// <summary>
		/// SysTAG.GetSysTagItems and GetSystagInfo fill every property from the column with the
		/// same name.
		/// </summary>
		public int TagID
		{
			get{ return _TagID;}
			set{ _TagID = value; }
		}
		/// <summary>
		/// GetSysTagItems filters on this value, matching it against SysTAGLB_ent.SysLBID.
		/// </summary>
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
		public string SysTAG
		{
			get{ return _SysTAG;}
			set{ _SysTAG = value; }
		}
		public string TagDESC
		{
			get{ return _TagDESC;}
			set{ _TagDESC = value; }
		}
	}
	
	/// <summary>
	/// SysTAGLB_ent 的摘要说明
	/// </summary>
	public class SysTAGLB_ent:BaseEntity
	{
		/// <summary>
		/// 系统标签类别ID
		/// </summary>
		private int _SysLBID;
		/// <summary>
		/// 类别名称
		/// </summary>
		private string _LbNAME;
		

		/// <summary>
		/// A category with SysLBID 0 cannot be told apart from "all categories" in GetSysTagItems.
		/// </summary>
		public int SysLBID
		{
			get{ return _SysLBID;}
			set{ _SysLBID = value; }
		}
		public string LbNAME
		{
			get{ return _LbNAME;}
			set{ _LbNAME = value; }
		}
	}
}
