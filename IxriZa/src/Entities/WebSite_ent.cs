/*
 * Holds one site's settings as plain get/set properties over private fields, on top of BaseEntity,
 * with no checks or derived values.
 */
namespace IxriZa.Entities
{
    /// <summary>
    /// WebSite 的摘要说明
    /// </summary>
    public class WebSite_ent : BaseEntity
    {
        /// <summary>
        /// Every property here passes the value straight through, so any int, including negatives
        /// or unknown codes, is stored as given.
        /// </summary>
        private int siteid;
        /// <summary>
        /// 网站ID
        /// </summary>
        public int SiteID
        {
            get { return siteid; }
            set { siteid = value; }
        }
        private string sitever;
        /// <summary>
        /// 网站版本
        /// </summary>
        public string SiteVer
        {
            get { return sitever; }
            set { sitever = value; }
        }
        private string ver_name;
        /// <summary>
        /// 版本名称
        /// </summary>
        public string VerName
        {
            get { return ver_name; }
            set { ver_name = value; }
        }
        private string sitename;
        /// <summary>
        /// 中文名称
        /// </summary>
        public string SiteName
        {
            get { return sitename; }
            set { sitename = value; }
        }
        private string sitetitle;
        /// <summary>
        /// 网站标题
        /// </summary>
        public string SiteTitle
        {
            get { return sitetitle; }
            set { sitetitle = value; }
        }
        private string matekey;
        /// <summary>
        /// 网站关键字
        /// </summary>
        public string MateKey
        {
            get { return matekey; }
            set { matekey = value; }
        }
        private string matedesc;
        /// <summary>
        /// 网站简介
        /// </summary>
        public string MateDesc
        {
            get { return matedesc; }
            set { matedesc = value; }
        }
        private string copyright;
        /// <summary>
        /// 网站版权
        /// </summary>
        public string CopyRight
        {
            get { return copyright; }
            set { copyright = value; }
        }
        /// <summary>
        /// DefaultSite is a plain int; no rule here limits how many sites may have it set.
        /// </summary>
        private int defaultsite;
        /// <summary>
        /// 默认站
        /// </summary>
        public int DefaultSite
        {
            get { return defaultsite; }
            set { defaultsite = value; }
        }
        private int sortno;
        /// <summary>
        /// 排序
        /// </summary>
        public int SortNO
        {
            get { return sortno; }
            set { sortno = value; }
        }
        /// <summary>
        /// Nothing here enforces the 0/1 meaning in the summary; callers must keep to it
        /// themselves.
        /// </summary>
        private int siteact;
        /// <summary>
        /// 是否启用（0 ==启用(TRUE),1==不启用(FALSE)）
        /// </summary>
        public int SiteACT
        {
            get { return this.siteact; }
            set { this.siteact = value; }
        }
        #region 二级站模板设置
        /// <summary>
        /// 二级站模板设置
        /// </summary>
        private int temp;
        /// <summary>
        /// The summary above is attached to the private field temp, so TempID itself carries no XML
        /// documentation.
        /// </summary>
        public int TempID
        {
            get { return this.temp; }
            set { this.temp = value; }
        }
        #endregion
    }
}
