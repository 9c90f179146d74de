/*
 * Serves as the base page for the site's pages. It exposes site settings read from configuration
 * or from the default-site lookup, and keeps most of them in the ASP.NET cache so repeated reads
 * skip the lookup. Read_Cache ties those cached settings to the config file's last write time and
 * clears every cache entry when the file changes. OnInit adds cached header markup and a shared
 * script include to each page, and OnError turns unhandled errors on first requests into a browser
 * alert. The ShowMsgModal and Exejs helpers send alert or script text back through an UpdatePanel,
 * and the cookie helpers keep a return URL between requests.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Common;

using IxriZa.Entities;
using IxriZa.DAL;

namespace IxriZa.WebPage
{
    public class BasePage:System.Web.UI.Page
    {
        /// <summary>
        /// 软件标题
        /// </summary>
        protected string TopTitle
        {
            // The title and name properties forward to CssAndCopyRight on each read; nothing
            // caches them here.
            get { return CssAndCopyRight.TopTitle; }
        }

        /// <summary>
        /// 网页标题
        /// </summary>
        protected string WebTitle
        {
            get { return CssAndCopyRight.WebTitle; }
        }

        protected string ComName
        {
            get { return CssAndCopyRight.ComName;  }
        }

        /// <summary>
        /// 软件名称
        /// </summary>
        protected string UserSoftName
        {
            get { return CssAndCopyRight.UserSoftName; }
        }

        /// <summary>
        /// 软件官方链接
        /// </summary>
        protected string SoftUrl
        {
            get { return "http://www.cmssoft.example"; }
        }

        /// <summary>
        /// 网站默认站点信息
        /// </summary>
        protected WebSite_ent DefaultSite
        {
            get
            {
                // Calls WebSite.Get_DefaultSite on each access; nothing here caches the result.
                return WebSite.Get_DefaultSite();    
            }
        }

        /// <summary>
        /// 缓存时间
        /// </summary>
        protected int CacheTime
        {
            get
            {
               // Read straight from configuration on each access. SysRootUrl, WebExecute and
               // HtmlExt treat the value as minutes, while Set_Cache and OnInit treat it as
               // seconds; a setting of 20 gives a 20-minute RootUrl entry but a 20-second
               // uploadpath entry.
               return Convert.ToInt32(Funcs.GetConfigValue("cachetime"));   
            }
        }

        /// <summary>
        /// cookie保存时间
        /// </summary>
        protected int CookieTime
        {
            get
            {
                // Minutes; Save_TempUrl adds this to the current time to set the TempUrl cookie's
                // expiry.
                return Convert.ToInt32(Funcs.GetConfigValue("cookietime"));   
            }
        }

        /// <summary>
        /// 网站根目录
        /// </summary>
        protected string SysRootUrl
        {
            get
            {
               string tmpSysRootUrl = string.Empty;
               // Reads the cache directly rather than through Read_Cache, because Read_Cache
               // itself calls SysRootUrl and would recurse.
               if (HttpContext.Current.Cache.Get("RootUrl") != null)
               {
                   tmpSysRootUrl = HttpContext.Current.Cache.Get("RootUrl").ToString();
               }
               else
               {
                   tmpSysRootUrl = Common.Funcs.GetRootURI();
                   // Absolute expiry CacheTime minutes from now with no sliding window;
                   // Clear_AllCache can drop the entry earlier.
                   HttpContext.Current.Cache.Add("RootUrl", tmpSysRootUrl, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);    
               }

               return tmpSysRootUrl;
            }
        }

        /// <summary>
        /// 附件上传路径
        /// </summary>
        protected string UpLoadPath
        {
            get
            {
                string tmpUpLoadPath = string.Empty;
                // Read_Cache checks the config file's timestamp first, so an edited config file
                // empties the cache and this falls through to read uploadpath again. DirType,
                // MaxAttachSize and UpExt follow the same read, or load and store, pattern.
                if (Read_Cache("uploadpath") != null)
                {
                    tmpUpLoadPath = Read_Cache("uploadpath").ToString();
                }
                else
                {
                    tmpUpLoadPath = Funcs.GetConfigValue("uploadpath");
                    // Stored through Set_Cache, so the entry expires CacheTime seconds later.
                    Set_Cache("uploadpath", tmpUpLoadPath);
                }

                return tmpUpLoadPath;
            }
        }

        /// <summary>
        /// 文件上传目录类型
        /// </summary>
        protected int DirType
        {
            get
            {
                string tmpDirType = string.Empty;
                if (Read_Cache("dirtype") != null)
                {
                    tmpDirType = Read_Cache("dirtype").ToString();
                }
                else
                {
                    tmpDirType = Funcs.GetConfigValue("dirtype");
                    Set_Cache("dirtype", tmpDirType);
                }

                // The setting is cached as a string and parsed on each read; a non-numeric value
                // makes Convert.ToInt32 throw here.
                return Convert.ToInt32(tmpDirType);
            }
        }

        /// <summary>
        /// 附件上传最大值
        /// </summary>
        protected int MaxAttachSize
        {
            get
            {
                string tmpMaxAttachSize = string.Empty;
                if (Read_Cache("maxattachsize") != null)
                {
                    tmpMaxAttachSize = Read_Cache("maxattachsize").ToString();
                }
                else
                {
                    tmpMaxAttachSize = Funcs.GetConfigValue("maxattachsize");
                    Set_Cache("maxattachsize", tmpMaxAttachSize);
                }

                return Convert.ToInt32(tmpMaxAttachSize); 
            }
        }

        /// <summary>
        /// 附件上传类型
        /// </summary>
        protected string UpExt
        {
            get
            {
                string tmpUpExt = string.Empty;
                if (Read_Cache("upext") != null)
                {
                    tmpUpExt = Read_Cache("upext").ToString();
                }
                else
                {
                    tmpUpExt = Funcs.GetConfigValue("upext");
                    Set_Cache("upext", tmpUpExt);
                }

                return tmpUpExt;     
            }
        }

        /// <summary>
        /// 统一页面出错处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnError(EventArgs e)
        {
            // GetBaseException unwraps wrapping exceptions, such as the HttpUnhandledException
            // around page errors, so the alert shows the innermost message.
            Exception ex = Server.GetLastError().GetBaseException();

            // err handle
            System.Text.StringBuilder sbScript = new System.Text.StringBuilder(HttpUtility.JavaScriptStringEncode(ex.Message));
            // JavaScriptStringEncode escapes the message; the quote and line-break replacements
            // keep it inside the double-quoted alert literal written below.
            sbScript.Replace("\"", "'");
            sbScript.Replace("\r\n", "\\r\\n");

            // Only first requests get the alert-and-go-back script. ClearError stops further error
            // handling and Response.End ends the page. Postbacks fall through to the default error
            // handling.
            if (!IsPostBack)
            {
                Server.ClearError();
                Response.Write("<script>alert(\"" + sbScript.ToString() + "\");history.go(-1);</script>");
                Response.End();
            }
            else
            {
                base.OnError(e);
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            //样式载入+水印
            Literal cssinfo = new Literal();
            // The header markup is cached under a key built from the signed-in user name and kept
            // for CacheTime seconds.
            if(HttpContext.Current.Cache.Get(this.User.Identity.Name+"_PageCopyright")!=null)
            {
                cssinfo.Text = (string)HttpContext.Current.Cache.Get(this.User.Identity.Name + "_PageCopyright");
            }
            else
            {
                cssinfo.Text = CssAndCopyRight.InPageCopyRight +CssAndCopyRight.LinkCss;
                HttpContext.Current.Cache.Add(this.User.Identity.Name + "_PageCopyright", cssinfo.Text, null, DateTime.Now.AddSeconds(CacheTime), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
            }

            // Page.Header is set only when the page's head element has runat="server"; without one
            // this line throws.
            this.Page.Header.Controls.Add(cssinfo);

            // The check stops the script include from being registered twice under the same key.
            if (!ClientScript.IsClientScriptIncludeRegistered(this.GetType(),"KOfficeJs"))
            {
                this.Page.ClientScript.RegisterClientScriptInclude("KOfficeJs", this.SysRootUrl + "/SyleLor_Manager/JavaScript/Koffice.js");
            }
        }

        /// <summary>
        /// 显示UpdatePanel提示框
        /// </summary>
        /// <param name="Msg">提示内容</param>
        protected void ShowMsgModal(string Msg)
        {
            // Double quotes become single quotes and each CRLF becomes the escape text \r\n, so
            // Line "one" followed by a line break and two is emitted as alert("Line
            // 'one'\r\ntwo"). The panel is found by the ID UpdatePanel1, and the script key
            // SuccessMsg is shared with the other overloads and Exejs.
            Msg = Msg.Replace("\"", "'");
            Msg = Msg.Replace("\r\n", "\\r\\n");
            ScriptManager.RegisterStartupScript((UpdatePanel)Page.FindControl("UpdatePanel1"), typeof(UpdatePanel), "SuccessMsg", "alert(\"" + Msg + "\");", true);
        }

        /// <summary>
        /// 显示UpdatePanel提示框
        /// </summary>
        /// <param name="Msg">提示内容</param>
        /// <param name="jsStr">执行的js代码</param>
        protected void ShowMsgModal(string Msg, string jsStr)
        {
            Msg = Msg.Replace("\"", "'");
            Msg = Msg.Replace("\r\n", "\\r\\n");
            // Same as above, but jsStr is appended after the alert, so it runs once the alert is
            // dismissed.
            ScriptManager.RegisterStartupScript((UpdatePanel)Page.FindControl("UpdatePanel1"), typeof(UpdatePanel), "SuccessMsg", "alert(\"" + Msg + "\");" + jsStr, true);
        }

        /// <summary>
        /// 显示提示框
        /// </summary>
        /// <param name="UpdatePanel">提示框所在Panel</param>
        /// <param name="Msg">提示内容</param>
        protected void ShowMsgModal(UpdatePanel UpdatePanel, string Msg)
        {
            Msg = Msg.Replace("\"", "'");
            Msg = Msg.Replace("\r\n", "\\r\\n");
            // Same escaping, but the caller passes the panel instead of relying on the
            // UpdatePanel1 lookup.
            ScriptManager.RegisterStartupScript(UpdatePanel, typeof(UpdatePanel), "SuccessMsg", "alert(\"" + Msg + "\");", true);
        }

        /// <summary>
        /// 显示提示框
        /// </summary>
        /// <param name="UpdatePanel">提示框所在Panel</param>
        /// <param name="Msg">提示内容</param>
        /// <param name="jsStr">执行的js代码</param>
        protected void ShowMsgModal(UpdatePanel UpdatePanel, string Msg, string jsStr)
        {
            Msg = Msg.Replace("\"", "'");
            Msg = Msg.Replace("\r\n", "\\r\\n");
            ScriptManager.RegisterStartupScript(UpdatePanel, typeof(UpdatePanel), "SuccessMsg", "alert(\"" + Msg + "\");" + jsStr, true);
        }

        /// <summary>
        /// 执行JS脚本
        /// </summary>
        /// <param name="UpdatePanel">UpdatePanel</param>
        /// <param name="jsStr">js语句</param>
        protected void Exejs(UpdatePanel UpdatePanel, string jsStr)
        {
            // jsStr is registered exactly as given, with no escaping.
            ScriptManager.RegisterStartupScript(UpdatePanel, typeof(UpdatePanel), "SuccessMsg", jsStr, true);
        }

        /// <summary>
        /// 缓存设置
        /// </summary>
        /// <param name="Key">键</param>
        /// <param name="Obj_value">对象</param>
        protected void Set_Cache(string Key, object Obj_value)
        {
            // Absolute expiry CacheTime seconds from now. Cache.Add keeps an existing entry, so
            // calling this for a key that is already cached does not replace its value.
            HttpContext.Current.Cache.Add(Key, Obj_value, null, DateTime.Now.AddSeconds(CacheTime), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
        }

        /// <summary>
        /// 获取缓存值
        /// </summary>
        /// <param name="Key">键名</param>
        /// <returns></returns>
        protected object Read_Cache(string Key)
        {
            // The config file's last write time, found through Server.MapPath, is compared with
            // the time saved in Application["SylelorConfig"]. On any difference every cache entry
            // is dropped and the new time is saved, so settings cached through Set_Cache are
            // reloaded after the file is edited.
            string strConfigFile = SysRootUrl + "/SyleLor.config";
            DateTime SolmerexConfigFileDate = System.IO.File.GetLastWriteTime(Server.MapPath(strConfigFile));    
            if (SolmerexConfigFileDate != (DateTime)Application["SylelorConfig"])
            {
                Clear_AllCache();
                Application["SylelorConfig"] = SolmerexConfigFileDate;
            }
         
            // Returns null when the key is absent or has expired; callers treat null as a signal
            // to load from configuration.
            object tmpObj = null;
            if (HttpContext.Current.Cache.Get(Key) != null)
            {
                tmpObj = HttpContext.Current.Cache.Get(Key);
            }

            return tmpObj;
                    
        }

        /// <summary>
        /// 清除某一缓存
        /// </summary>
        /// <param name="Key">键</param>
        protected void Clear_Cache(string Key)
        {
            if (HttpContext.Current.Cache.Get(Key) != null)
            {
                HttpContext.Current.Cache.Remove(Key);
            }
        }

        /// <summary>
        /// 清除所有缓存
        /// </summary>
        protected void Clear_AllCache()
        {
            // Walks every entry in the application-wide cache, not only the ones this class added,
            // so the per-user header markup and the RootUrl, WebExecute and htmlext entries are
            // removed too.
            IDictionaryEnumerator enumerator = HttpContext.Current.Cache.GetEnumerator();
            while (enumerator.MoveNext())
            {
                if (HttpContext.Current.Cache.Get(enumerator.Key.ToString()) != null)
                {
                    HttpContext.Current.Cache.Remove(enumerator.Key.ToString());
                }
            }
        }

        /// <summary>
        /// 保存临时网址
        /// </summary>
        /// <param name="Url">url</param>
        protected void Save_TempUrl(string Url)
        {
            HttpCookie cookie = new HttpCookie("TempUrl");
            cookie.Value = Url;
            // The path "/" makes the cookie visible across the whole site, so Get_TempUrl can read
            // it from any page.
            cookie.Path = "/";
            cookie.Expires = DateTime.Now.AddMinutes(CookieTime);
            Response.Cookies.Add(cookie);
        }

        /// <summary>
        /// 获取临时网址
        /// </summary>
        /// <param name="toUrl">如果获取为空，则跳转到的网址</param>
        protected string Get_TempUrl(string toUrl)
        {
            HttpCookie cookie = Request.Cookies["TempUrl"];
            // The fallback is built first: toUrl "main.aspx" gives SysRootUrl +
            // "/SyleLor_Manager/main.aspx". A TempUrl cookie sent by the browser always takes
            // precedence, even when its value is empty.
            string url = SysRootUrl + "/SyleLor_Manager/" + toUrl;
            if (cookie != null)
            {
                url = cookie.Value;
            }

            return url;
        }

        /// <summary>
        /// 获取网页完整路径
        /// </summary>
        /// <param name="SiteId">站点id</param>
        /// <param name="MenuId">栏目id</param>
        /// <returns></returns>
        protected string GetSiteMenuUrl(int SiteId,int MenuId)
        {
            // Joins the root, the site's SiteVer and the menu's MenuDiy with slashes and ends with
            // a slash: SiteVer "cn" and MenuDiy "news" give SysRootUrl + "/cn/news/". Each call
            // runs both lookups.
            return SysRootUrl +"/"+ IxriZa.DAL.WebSite.Get_WebSite_Info(SiteId, "SiteVer").SiteVer + "/"+IxriZa.DAL.WebMenu.Get_WebMenuInfo(MenuId,"MenuDiy").MenuDiy+"/";
        }

        /// <summary>
        /// 判断生成静态是否有效
        /// </summary>
        public int WebExecute
        {
            get
            {

                int tmpWebExecute = 0;

                // Reads the cache directly, not through Read_Cache, so the config-file timestamp
                // check does not run here; the entry still goes whenever another Read_Cache call
                // clears the whole cache.
                if (HttpContext.Current.Cache.Get("WebExecute") != null)
                {
                    tmpWebExecute = Convert.ToInt32(HttpContext.Current.Cache.Get("WebExecute").ToString());
                }
                else 
                {
                    // The setting is parsed before caching, so the cached object is an int that is
                    // turned back into a string and parsed again on later reads.
                    tmpWebExecute = Convert.ToInt32(Funcs.GetConfigValue("WebExecute"));
                    HttpContext.Current.Cache.Add("WebExecute", tmpWebExecute, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);    
                }

                return tmpWebExecute;     
            }
        }

        /// <summary>
        /// 静态文件扩展名
        /// </summary>
        protected string HtmlExt
        {
            get
            {
                string tmpHtmlExt = string.Empty;
                // Same direct cache pattern as WebExecute, with a minutes-based expiry and the
                // string kept as read.
                if (HttpContext.Current.Cache.Get("htmlext")!=null)
                {
                    tmpHtmlExt = HttpContext.Current.Cache.Get("htmlext").ToString();
                }
                else
                {
                    tmpHtmlExt = Funcs.GetConfigValue("htmlext");
                    HttpContext.Current.Cache.Add("htmlext", tmpHtmlExt, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);      
                }

                return tmpHtmlExt;
            }
        }
    }
}
