/*
 * Holds one link record as a plain property bag. Alongside its own LinkID it carries the ids of
 * its category (LbID), site (SiteID) and menu (MenuID), together with the display names SiteName
 * and LbName. Every property reads and writes its backing field directly, with no checks or
 * conversions. Other code fills and reads these values.
 */
using IxriZa.Entities;
using IxriZa.DAL;
namespace IxriZa.Entities.Link
{
    /// <summary>
    /// 友情链接信息对象
    /// </summary>
    public class LinkEnt : BaseEntity
    {
        private int _LinkID;
        private int _LbID;
        private int _SiteID;
        private int _MenuID;
        /// <summary>
        /// _SiteName sits beside _SiteID and _LbName beside _LbID; nothing here keeps each name in
        /// step with its id, so whoever fills the entity has to set both.
        /// </summary>
        private string _SiteName;
        private string _LinkName;
        private string _LinkUrl;
        private string _LogoUrl;
        private int _SortNo;
        /// <summary>
        /// _Act and _isHome are stored as plain ints; no setter limits them to particular values.
        /// </summary>
        private int _Act;
        private int _isHome;
        private string _LbName;

        /// <summary>
        /// 连接Id
        /// </summary>
        public int LinkID
        {
            get { return _LinkID; }
            set { _LinkID = value; }
        }


        /// <summary>
        /// 链接类别Id
        /// </summary>
        public int LbID
        {
            get { return _LbID; }
            set { _LbID = value; }
        }

        /// <summary>
        /// 所属站点Id
        /// </summary>
        public int SiteID
        {
            get { return _SiteID; }
            set { _SiteID = value; }
        }

        /// <summary>
        /// 所属栏目Id
        /// </summary>
        public int MenuID
        {
            get { return _MenuID; }
            set { _MenuID = value; }
        }

        /// <summary>
        /// 所属站点
        /// </summary>
        public string SiteName
        {
            get { return _SiteName; }
            set { _SiteName = value; }
        }
 
        /// <summary>
        /// 连接名称
        /// </summary>
        public string LinkName
        {
            get { return _LinkName; }
            set { _LinkName = value; }
        }

        /// <summary>
        /// 链接地址
        /// </summary>
        public string LinkUrl
        {
            get { return _LinkUrl; }
            set { _LinkUrl = value; }
        }

        /// <summary>
        /// 网站LOGO
        /// </summary>
        public string LogoUrl
        {
            get { return _LogoUrl; }
            set { _LogoUrl = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int SortNo
        {
            get { return _SortNo; }
            set { _SortNo = value; }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public int Act
        {
            get { return _Act; }
            set { _Act = value; }
        }

        /// <summary>
        /// 是否首页显示
        /// </summary>
        public int isHome
        {
            get { return _isHome; }
            set { _isHome = value; }
        }

        /// <summary>
        /// 链接类别
        /// </summary>
        public string LbName
        {
            get { return _LbName; }
            set { _LbName = value; }
        }
    }
}
