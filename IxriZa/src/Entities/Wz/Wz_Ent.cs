/*
 * Carries one article row from WzList: its site, menu and category IDs, title, content, two
 * picture paths, attachment path, three flags, sort number, update time and the MateKey, MateDesc,
 * FileName and TempID values. Wz.GetField fills it column by column, matching each column name to
 * the property of the same name. Only the columns a query selected are set, and the rest keep
 * their defaults.
 */
using System;
using System.Security.Cryptography;
using IxriZa;
namespace IxriZa.Entities.Wz
{
	/// <summary>
	/// Wz_Ent:Wz
	/// </summary>
	public class Wz_Ent:BaseEntity
	{
		/// <summary>
		/// Wz.Get_WzInfo returns an instance from this constructor when no row matches, with every
		/// int 0, every string null and uTime at DateTime.MinValue.
		/// </summary>
		public Wz_Ent()
		{}
		#region Model
		private int _siteid;
		private int _menuid;
		private int _wzid;
		private int _lbid;
		private string _wztitle;
		private string _wzcontent;
		/// <summary>
		/// The HasPic option in Wz.Append_Attrib keeps only rows whose WzPic is not an empty
		/// string, and WzPic1 is never checked.
		/// </summary>
		private string _wzpic;
		private string _wzpic1;
		private string _wzdoc;
		/// <summary>
		/// Wz.Append_Attrib filters these three flags as equal to 1: Attrib 1 selects IsNew, 2
		/// selects IsTj and 3 selects IsHot.
		/// </summary>
		private int _isnew;
		private int _istj;
		private int _ishot;
		/// <summary>
		/// Every Wz list query orders by SortNo ascending, so smaller numbers are listed first.
		/// </summary>
		private int _sortno;
		/// <summary>
		/// Filled with Convert.ToDateTime on the column's string form, and left at
		/// DateTime.MinValue when the column is not selected.
		/// </summary>
		private DateTime _utime;
        private string _matekey;
        private string _matedesc;
        private string _filename;
        private int _tempid;
        /// <summary>
		/// 网站ID
		/// </summary>
        public int SiteID
		{
			set{ _siteid=value;}
			get{return _siteid;}
		}
		/// <summary>
		/// 栏目ID
		/// </summary>
		public int MenuID
		{
			set{ _menuid=value;}
			get{return _menuid;}
		}
		/// <summary>
		/// 文章id
		/// </summary>
		public int WzID
		{
			set{ _wzid=value;}
			get{return _wzid;}
		}
		/// <summary>
		/// 类别ID
		/// </summary>
		public int LbID
		{
			set{ _lbid=value;}
			get{return _lbid;}
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string WzTitle
		{
			set{ _wztitle=value;}
			get{return _wztitle;}
		}
		/// <summary>
		/// 内容
		/// </summary>
		public string WzContent
		{
			set{ _wzcontent=value;}
			get{return _wzcontent;}
		}
		/// <summary>
		/// 图片地址1
		/// </summary>
		public string WzPic
		{
			set{ _wzpic=value;}
			get{return _wzpic;}
		}
		/// <summary>
		/// 图片地址2
		/// </summary>
		public string WzPic1
		{
			set{ _wzpic1=value;}
			get{return _wzpic1;}
		}
		/// <summary>
		/// 附件地址
		/// </summary>
		public string WzDoc
		{
			set{ _wzdoc=value;}
			get{return _wzdoc;}
		}
		/// <summary>
		/// 是否最新
		/// </summary>
		public int IsNew
		{
			set{ _isnew=value;}
			get{return _isnew;}
		}
		/// <summary>
		/// 是否推荐
		/// </summary>
		public int IsTj
		{
			set{ _istj=value;}
			get{return _istj;}
		}
		/// <summary>
		/// 是否精品
		/// </summary>
		public int IsHot
		{
			set{ _ishot=value;}
			get{return _ishot;}
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public int SortNo
		{
			set{ _sortno=value;}
			get{return _sortno;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime uTime
		{
			set{ _utime=value;}
			get{return _utime;}
		}
        public string MateKey
        {
            set { _matekey = value; }
            get { return _matekey; }
        }
        public string MateDesc
        {
            set { _matedesc = value; }
            get { return _matedesc; }
        }
        public string FileName
        {
            set { _filename = value; }
            get { return _filename; }
        }
        public int TempID
        {
            set { _tempid = value; }
            get { return _tempid; }
        }
		#endregion Model

	}
}
