/*
 * Describes one article category belonging to a site and a menu, with its name, sort number,
 * MateKey, MateDesc, FileName and TempID. It is a plain property bag: the empty constructor leaves
 * the ints at 0 and the strings null until a caller fills them.
 */
using System.Security.Cryptography;
using IxriZa;
namespace IxriZa.Entities.Wz
{
	/// <summary>
	/// WzLB_Ent:WzLB
	/// </summary>
	public class WzLB_Ent:BaseEntity
	{
		public WzLB_Ent()
		{}
		#region Model
		/// <summary>
		/// Articles point back to a category through Wz_Ent.LbID, and the site-wide Wz.Get_WzList
		/// overload treats an LbId of 0 as no category filter.
		/// </summary>
		private int _lbid;
		private int _siteid;
		private int _menuid;
		private string _lbname;
		private int _sortno;
        private string _matekey;
        private string _matedesc;
        private string _filename;
        private int _tempid;
		public int LbID
		{
			set{ _lbid=value;}
			get{return _lbid;}
		}
		/// <summary>
		/// 站点id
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
		/// 类别名称
		/// </summary>
		public string LbName
		{
			set{ _lbname=value;}
			get{return _lbname;}
		}
		/// <summary>
		/// 排序号
		/// </summary>
		public int SortNo
		{
			set{ _sortno=value;}
			get{return _sortno;}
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
