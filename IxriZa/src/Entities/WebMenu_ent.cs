namespace IxriZa.Entities
{
    /// <summary>
    /// Plain data holder: every property reads and writes its field with no checks or conversions.
    /// A new instance has every int at 0 and every string null, so an unset SiteID already means
    /// all sites. Flags such as IsOutUrl and IsShow are ints, and any value is stored as given.
    /// </summary>
    public class WebMenu_ent:BaseEntity
    {
        /// <summary>
        /// 菜单ID
        /// </summary>
        private int _menuid;
        /// <summary>
        /// 所属站点ID,0为全部
        /// </summary>
        private int _siteid;
        /// <summary>
        /// 菜单名称
        /// </summary>
        private string _menuname;
        /// <summary>
        /// 自定义目录名
        /// </summary>
        private string _menudiy;
        /// <summary>
        /// 要链接到的URL
        /// </summary>
        private string _gourl;
        /// <summary>
        /// 是否为第三方URL
        /// </summary>
        private int _isouturl;
        /// <summary>
        /// 要链接到栏目ID
        /// </summary>
        private int _golmid;
        /// <summary>
        /// 动作
        /// </summary>
        private int _act;
        /// <summary>
        /// 属性（1带子级）
        /// </summary>
        private int _attrib;
        /// <summary>
        /// 排序号（操作花二位）
        /// </summary>
        private int _sortno;
        /// <summary>
        /// 主键
        /// </summary>
        private string _matekey;
        /// <summary>
        /// 描述
        /// </summary>
        private string _matedesc;
        /// <summary>
        /// 模板ID
        /// </summary>
        private int _tempid;
        /// <summary>
        /// 是否显示
        /// </summary>
        private int _isshow;



        /// <summary>
        /// 菜单ID
        /// </summary>
        public int MenuID
        {
            get { return _menuid; }
            set { _menuid = value; }
        }
        /// <summary>
        /// 所属站点ID,0为全部
        /// </summary>
        public int SiteID
        {
            get { return _siteid; }
            set { _siteid = value; }
        }
        /// <summary>
        /// 菜单名称
        /// </summary>
        public string MenuName
        {
            get { return _menuname; }
            set { _menuname = value; }
        }
        /// <summary>
        /// 自定义目录名
        /// </summary>
        public string MenuDiy
        {
            get { return _menudiy; }
            set { _menudiy = value; }
        }
        /// <summary>
        /// 要链接到的URL
        /// </summary>
        public string GoUrl
        {
            get { return _gourl; }
            set { _gourl = value; }
        }
        /// <summary>
        /// 是否为第三方URL
        /// </summary>
        public int IsOutUrl
        {
            get { return _isouturl; }
            set { _isouturl = value; }
        }
        /// <summary>
        /// 要链接到栏目ID
        /// </summary>
        public int GoLmID
        {
            get { return _golmid; }
            set { _golmid = value; }
        }
        /// <summary>
        /// 动作
        /// </summary>
        public int Act
        {
            get { return _act; }
            set { _act = value; }
        }
        /// <summary>
        /// 属性（1带子级）
        /// </summary>
        public int AttRib
        {
            get { return _attrib; }
            set { _attrib = value; }
        }
        /// <summary>
        /// 排序号（操作花二位）
        /// </summary>
        public int SortNo
        {
            get { return _sortno; }
            set { _sortno = value; }
        }
        /// <summary>
        /// 主键
        /// </summary>
        public string MateKey
        {
            get { return _matekey; }
            set { _matekey = value; }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string MateDesc
        {
            get { return _matedesc; }
            set { _matedesc = value; }
        }
        /// <summary>
        /// 模板ID
        /// </summary>
        public int TempID
        {
            get { return _tempid; }
            set { _tempid = value; }
        }
        /// <summary>
        /// 是否显示
        /// </summary>
        public int IsShow
        {
            get { return _isshow; }
            set { _isshow = value; }
        }
    }
}
