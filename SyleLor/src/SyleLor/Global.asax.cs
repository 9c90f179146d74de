/*
 * Application-level handlers for the site. A request under ~/aspx/ whose path ends with the
 * configured htmlext suffix is rewritten to the matching .aspx page. Each authenticated request
 * gets its forms cookie reissued with a fresh one-day ticket. Each new session records the config
 * file's last write time in application state. Ending sessions are removed from the shared Online
 * table.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI; 
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Collections;
using System.Data.SqlClient;
using System.Security.Principal;
using System.Xml.Linq;
using System.IO;

using IxriZa.DAL;
using IxriZa.Common;
namespace SyleLor
{
    public partial class Global : System.Web.HttpApplication
    {
        void Application_Start(object sender, EventArgs e)
        {
            // 在应用程序启动时运行的代码

        }

        void Application_End(object sender, EventArgs e)
        {
            //  在应用程序关闭时运行的代码

        }

        /// <summary>
        /// 动态页面的链接 /aspx/名称+htmlext 由 /aspx/名称.aspx 执行, 参数不变
        /// </summary>
        void Application_BeginRequest(object sender, EventArgs e)
        {
            string path = Request.AppRelativeCurrentExecutionFilePath;
            // The config lookup happens only for paths under ~/aspx/; every other request skips it
            // and ext stays null.
            string ext = path.StartsWith("~/aspx/", StringComparison.OrdinalIgnoreCase) ? Funcs.GetConfigValue("htmlext") : null;
            // With htmlext ".html", ~/aspx/news.html?id=3 becomes ~/aspx/news.aspx?id=3, because
            // Request.Url.Query keeps its leading question mark.
            if (!String.IsNullOrEmpty(ext) && path.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                Context.RewritePath(path.Substring(0, path.Length - ext.Length) + ".aspx" + Request.Url.Query);
        }

        void Application_Error(object sender, EventArgs e)
        {
            // 在出现未处理的错误时运行的代码

        }

        /// <summary>
        /// 系统 获取记录配置文件加载状态
        /// </summary>
        void Session_Start(object sender, EventArgs e)
        {
            // 在新会话启动时运行的代码
            string SolmerexConfigFile = Funcs.GetRootURI() + "/SyleLor.config";
            // Every new session overwrites this shared value, so it holds the time read at the
            // most recent session start.
            Application["SylelorConfig"] = File.GetLastWriteTime(Server.MapPath(SolmerexConfigFile));
        }

        void Session_End(object sender, EventArgs e)
        {
            Hashtable onlineUsers = (Hashtable)Application["Online"];
            if (onlineUsers[Session.SessionID] != null)
            {
                onlineUsers.Remove(Session.SessionID);
                Application.Lock();
                Application["Online"] = onlineUsers;
                Application.UnLock();
            }
        }
        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {
            if (Request.IsAuthenticated)
            {
                try
                {
                    string cookieName = System.Web.Security.FormsAuthentication.FormsCookieName;
                    IxriZa.Entities.UsersEntity info = Users.Get_UserInfo(User.Identity.Name);
                    // The ticket is rebuilt on each authenticated request with an expiry one day
                    // ahead, so ongoing activity keeps moving the login window forward. Its user
                    // data has the form name|UserId.
                    FormsAuthenticationTicket tkt = new FormsAuthenticationTicket(1, Context.User.Identity.Name,
                            System.DateTime.Now, System.DateTime.Now.AddDays(1), false, User.Identity.Name + "|" + info.UserId);
                    string cookiestr = FormsAuthentication.Encrypt(tkt);
                    HttpCookie ck = new HttpCookie(cookieName, cookiestr);
                    ck.Path = "/";
                    ck.Expires = System.DateTime.Now.AddDays(1);
                    Response.Cookies.Add(ck);
                }
                catch (Exception ex)
                {
                    // Any failure while loading the user or issuing the cookie shows the message
                    // in an alert, sends the browser back one page and ends the response.
                    Response.Write("<script>alert(\"" + ex.Message.Replace("\r\n", "\\r\\n") + "\");history.go(-1);</script>");
                    Response.End();
                }
            }
        }
       
    }
}
