/*
 * Provides shared settings and URL helpers to the static page generators. The root URL, output
 * extension, product page size and generation state come from Funcs.GetRootURI or configuration.
 * Each is stored in the ASP.NET application cache for CacheTime minutes and read from there until
 * it expires. Site and menu folder paths are built from that root, the site's SiteVer and the
 * menu's MenuDiy. Message form markup is cached per id in the same way. Every member reads
 * HttpContext.Current, so it only works during a web request.
 */
using System;
using System.Web;
using IxriZa.DAL;
using IxriZa.DAL.Tag;
using IxriZa.Common;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Product;
using IxriZa.Collection.Tag;
using IxriZa.Collection.Wz;
using IxriZa.Entities.Product;

namespace SolvoVel
{
    public class BaseWeb
    {
        #region 获取页面参数
        /// <summary>
        /// 系统域名路径
        /// </summary>
        protected static string SysRootUrl
        {
            get
            {
                string getPath = string.Empty;
                // Reads from the cache first and falls back to GetRootURI only on a miss, so a
                // changed root URL takes effect only after the entry expires.
                if (HttpContext.Current.Cache.Get("RootUrl") != null)
                    getPath = HttpContext.Current.Cache.Get("RootUrl").ToString();
                else
                {
                    getPath = IxriZa.Common.Funcs.GetRootURI();
                    // Uses an absolute expiry of CacheTime minutes with no sliding window.
                    // Cache.Add keeps an entry another request already added, so the first stored
                    // value wins until it expires.
                    HttpContext.Current.Cache.Add("RootUrl", getPath, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero,
                            System.Web.Caching.CacheItemPriority.Normal, null);
                }
                return getPath;
            }
        }

        /// <summary>
        /// 生成状态
        /// </summary>
        public static int WebExecute
        {
            get
            {
                int val = 0;
                if (HttpContext.Current.Cache.Get("WebExecute") != null)
                    val = Convert.ToInt32(HttpContext.Current.Cache.Get("WebExecute").ToString());
                else
                {
                    val = Convert.ToInt32(IxriZa.Common.Funcs.GetConfigValue("WebExecute"));
                    HttpContext.Current.Cache.Add("WebExecute", val, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero,
                            System.Web.Caching.CacheItemPriority.Normal, null);
                }
                return val;
            }
        }

        /// <summary>
        /// 网站扩展名
        /// </summary>
        protected static string HtmlExt
        {
            get
            {
                string extStr=string.Empty;
                if (HttpContext.Current.Cache.Get("htmlext") != null)
                    extStr = HttpContext.Current.Cache.Get("htmlext").ToString();
                else
                {
                    // The extension is used verbatim in every generated file name and link, so it
                    // must include its leading dot, e.g. ".html".
                    extStr = IxriZa.Common.Funcs.GetConfigValue("htmlext");
                    HttpContext.Current.Cache.Add("htmlext", extStr, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero,
                            System.Web.Caching.CacheItemPriority.Normal, null);
                }
                return extStr;
            }
        }

        /// <summary>
        /// 产品列表页显示产品数
        /// </summary>
        protected static int ProPageSize
        {
            get
            {
                string str = string.Empty;
                if (HttpContext.Current.Cache.Get("product_pagesize") != null)
                    str = HttpContext.Current.Cache.Get("product_pagesize").ToString();
                else
                {
                    str = IxriZa.Common.Funcs.GetConfigValue("product_pagesize");
                    // Only the raw string is cached, and it is converted on every read. A setting
                    // of "12" gives 12 each time, and a non-numeric setting throws here on each
                    // access.
                    HttpContext.Current.Cache.Add("product_pagesize", str, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero,
                            System.Web.Caching.CacheItemPriority.Normal, null);
                }
                return Convert.ToInt32(str);
            }
        }

        /// <summary>
        /// 缓存时间
        /// </summary>
        protected static int CacheTime
        {
            get
            {
                // Not cached: every cache insertion in this class reads the configuration again to
                // get its lifetime in minutes.
                return Convert.ToInt32(IxriZa.Common.Funcs.GetConfigValue("cachetime"));
            }
        }

        /// <summary>
        /// Cookie时间
        /// </summary>
        protected static int CookieTime
        {
            get
            {
                // Read from configuration on every access, with no caching.
                return Convert.ToInt32(IxriZa.Common.Funcs.GetConfigValue("cookietime"));
            }
        }
        #endregion

        #region 获取站点路径 Url
        /// <summary>
        /// 获取站点路径 Url
        /// </summary>
        /// <returns></returns>
        protected static string GetSiteRoot(int SiteId)
        {
            // Fetches only the SiteVer field on each call. With SysRootUrl "/web" and SiteVer "cn"
            // this returns "/web/cn/", a virtual path with a trailing slash.
            return SysRootUrl + "/" + WebSite.Get_WebSite_Info(SiteId, "SiteVer").SiteVer + "/";
        }
        #endregion

        #region 获取菜单目录
        /// <summary>
        /// 获取菜单目录
        /// </summary>
        protected static string GetSiteMenuUrl(int SiteId, int MenuId)
        {
            // Adds the menu's MenuDiy folder to the site root. MenuDiy "news" gives
            // "/web/cn/news/", so callers can append a file name directly.
            return SysRootUrl + "/" + WebSite.Get_WebSite_Info(SiteId, "SiteVer").SiteVer + "/" + WebMenu.Get_WebMenuInfo(MenuId, "MenuDiy").MenuDiy + "/";
        }
        #endregion

        #region 获取留言表单
        /// <summary>
        /// 获取留言表单
        /// </summary>
        /// <returns></returns>
        protected static string GetLyFrm(int FrmId)
        {
            string str = string.Empty;
            // Each form id has its own key, e.g. "frm5" for id 5.
            string key = "frm" + FrmId.ToString();
            if (HttpContext.Current.Cache.Get(key) != null)
                str = HttpContext.Current.Cache.Get(key).ToString();
            else
            {
                // The form markup is the ContentTAG of the tag description with this id. It is
                // kept for CacheTime minutes, so edits to the form appear only after expiry.
                str = TagTEMP.Get_TagDESC(FrmId).ContentTAG;
                HttpContext.Current.Cache.Add(key, str, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero,
                            System.Web.Caching.CacheItemPriority.Normal, null);
            }
            return str;
        }
        #endregion
    }
}
