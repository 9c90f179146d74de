using System.Web;

namespace IxriZa.Entities
{
	/// <summary>
	/// 栏目表
	/// </summary>
	public class WebLm_ent : BaseEntity
	{
		/// <summary>
		/// ID
		/// </summary>
		private int _lmid;
		/// <summary>
		/// ID
		/// </summary>
		public int LmID
		{
			get{ return _lmid; }
			set{ _lmid=value; }
		}
		/// <summary>
		/// 站点ID
		/// </summary>
		private int _siteid;
		/// <summary>
		/// 站点ID
		/// </summary>
		public int SiteID
		{
			get{ return _siteid; }
			set{ _siteid=value; }
		}
		/// <summary>
		/// 栏目分类ID 1 单页 2 文章 3 图片 4 视频 5 下载 6 产品 7 招聘 8 问卷 9 招标 10 留言 11 预约 12市场 13 常见问题 14公司新闻
		/// </summary>
		private int _menuid;
		/// <summary>
		/// 栏目分类ID 1 单页 2 文章 3 图片 4 视频 5 下载 6 产品 7 招聘 8 问卷 9 招标 10 留言 11 预约 12市场 13 常见问题 14公司新闻
		/// </summary>
		public int MenuID
		{
			// The setter does no range check, so a value outside the listed section types is kept
			// as given, and code reading MenuID has to handle it.
			get{ return _menuid; }
			set{ _menuid=value; }
		}
		/// <summary>
		/// 栏目名称
		/// </summary>
		private string _lmname;
		/// <summary>
		/// 栏目名称
		/// </summary>
		public string LmName
		{
			get{ return _lmname; }
			set{ _lmname=value; }
		}
		/// <summary>
		/// 内容
		/// </summary>
		private string _content;
		/// <summary>
		/// 内容
		/// </summary>
		public string Content
		{
			get{ return _content; }
			set{ _content=value; }
		}
		/// <summary>
		/// 列表标签
		/// </summary>
		private string _upagefile;
		/// <summary>
		/// 列表标签
		/// </summary>
		public string uPageFile
		{
			get{ return _upagefile; }
			set{ _upagefile=value; }
		}
		/// <summary>
		/// SEO关键字
		/// </summary>
		private string _matekey;
		/// <summary>
		/// SEO关键字
		/// </summary>
		public string MateKey
		{
			get{ return _matekey; }
			set{ _matekey=value; }
		}
		/// <summary>
		/// SEO描述
		/// </summary>
		private string _matedesc;
		/// <summary>
		/// SEO描述
		/// </summary>
		public string MateDesc
		{
			get{ return _matedesc; }
			set{ _matedesc=value; }
		}
		/// <summary>
		/// 排序
		/// </summary>
		private int _sortno;
		/// <summary>
		/// 排序
		/// </summary>
		public int SortNo
		{
			get{ return _sortno; }
			set{ _sortno=value; }
		}
		/// <summary>
		/// 状态
		/// </summary>
		private int _act;
		/// <summary>
		/// 状态
		/// </summary>
		public int Act
		{
			// Any integer is accepted here; nothing limits Act to particular status values.
			get{ return _act; }
			set{ _act=value; }
		}
		/// <summary>
		/// 模板ID
		/// </summary>
		private int _tempid;
		/// <summary>
		/// 模板ID
		/// </summary>
		public int TempID
		{
			get{ return _tempid; }
			set{ _tempid=value; }
		}
		/// <summary>
		/// The constructor sets nothing, so the int fields start at 0 and the string fields at
		/// null; LmName, Content, MateKey and the other strings need a null check before use.
		/// </summary>
		public WebLm_ent()
		{
			
		}
	} // End WebLm_ent
} // End IxriZa.Entities
