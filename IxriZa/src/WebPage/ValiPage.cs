/*
 * Adds two checks to every page built on it, run after BasePage's OnInit. rLogin looks up the
 * current session in the application-wide Online table, and when the stored value matches a fixed
 * string it signs the user out and shows a confirm prompt. InitPageErr then wires partial-postback
 * errors so their messages come back to the page as an alert instead of a redirect. The
 * server-side handler cleans the message text, and the client script registered here strips the
 * exception-type prefix before showing it.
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

using IxriZa.DAL;
using IxriZa.Entities;
using System.Text;

namespace IxriZa.WebPage
{
    /// <summary>
    /// 验证基础页
    /// </summary>
    public class ValiPage : BasePage
    {
        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            //踢出重复登陆的账户
            rLogin();

            //设置Update错误显示
            InitPageErr();
        }

        /// <summary>
        /// 初始化页面错误
        /// </summary>
        private void InitPageErr()
        {
            // Only pages that contain a control with the ID ScriptManager1 get this error wiring.
            ScriptManager ScriptManager1 = (ScriptManager)Page.FindControl("ScriptManager1");

            if (ScriptManager1 != null)
            {
                StringBuilder sbScript = new StringBuilder();
                // The client script hooks the end of every partial request, marks any error as
                // handled so the default handler leaves it alone, and alerts the message with the
                // Sys.WebForms.PageRequestManagerServerErrorException: prefix removed.
                sbScript.Append("\r\nSys.WebForms.PageRequestManager.getInstance().add_endRequest(function(sender,e)\r\n");
                sbScript.Append("{\r\n");
                sbScript.Append("e.set_errorHandled(true);\r\n");
                sbScript.Append("if(e.get_error())\r\n");
                sbScript.Append("alert(e.get_error().message.replace(\"Sys.WebForms.PageRequestManagerServerErrorException:\",\"\"));\r\n");
                sbScript.Append("});\r\n");

                //让asyncronous post error loop back到这个页面
                ScriptManager.GetCurrent(this).AllowCustomErrorsRedirect = false;

                //必须，否则error handler不起作用
                // Mono allows setting it only before the ScriptManager's own Init, which has run by now; true is its default
                if (!ScriptManager.GetCurrent(this).EnablePartialRendering) ScriptManager.GetCurrent(this).EnablePartialRendering = true;

                // Registered once under the key AjaxMessge as a startup script, so the handler is
                // attached before any partial postback runs.
                if (!ClientScript.IsStartupScriptRegistered("AjaxMessge"))
                    ClientScript.RegisterStartupScript(this.GetType(), "AjaxMessge", "<script language=\"javascript\" type=\"text/javascript\">" + sbScript.ToString() + "</script>");

                //处理错误
                ScriptManager.GetCurrent(this).AsyncPostBackError += new EventHandler<AsyncPostBackErrorEventArgs>(ScriptManagerPage_AsyncPostBackError);
            }
        }

        /// <summary>
        /// 处理错误
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ScriptManagerPage_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            // Quotes become single quotes and CRLFs become the text \r\n; the result replaces the
            // message the client receives, which the endRequest script above alerts.
            System.Text.StringBuilder sbScript = new System.Text.StringBuilder(e.Exception.Message);
            sbScript.Replace("\"", "'");
            sbScript.Replace("\r\n", "\\r\\n");

            ScriptManager.GetCurrent(this).AsyncPostBackErrorMessage = sbScript.ToString();
        }

        /// <summary>
        /// 客户端重复登录踢出
        /// </summary>
        private void rLogin()
        {
            //获取登陆用户，以及当前Session
            //如果有相同的则判断是否有相同的在线验证码
            //如果有，则不同，则踢出。
            Hashtable tmpOnline = (Hashtable)Application["Online"];
            // Compared with the value stored for this session in Application["Online"]; only an
            // exact match triggers the sign-out.
            string online = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";

            if (tmpOnline != null)
            {
                IDictionaryEnumerator enu = tmpOnline.GetEnumerator();
                while (enu.MoveNext())
                {
                    // Only the entry keyed by this session's ID matters, and the loop stops there
                    // either way: return after a sign-out, break otherwise.
                    if (enu.Key != null && enu.Key.ToString().Equals(Session.SessionID))
                    {
                        if (enu.Value != null && online.Equals(enu.Value.ToString()))
                        {
                            // On OK the confirm prompt sends the top window to admin_login.aspx,
                            // and on Cancel to Logout.aspx.
                            this.Page.ClientScript.RegisterStartupScript(this.GetType(), "ExitSystem", "<script language=\"javascript\" type=\"text/javascript\">\r\nif(confirm(\"你的帐号已在别处登录，你被强制退出！\\r\\n是否重新登录系统？\")){\r\nwindow.parent.top.location='" + this.SysRootUrl + "/SyleLor_Manager/admin_login.aspx';} else {window.top.location=\"" + this.SysRootUrl + "/SyleLor_Manager/Logout.aspx\";}\r\n</script>");

                            //删除在线用户
                            tmpOnline.Remove(Session.SessionID);

                            //释放
                            Application.Lock();
                            // With the entry removed, later requests from this session find no
                            // match and are not signed out again.
                            Application["Online"] = tmpOnline;
                            Application.UnLock();

                            //退出系统
                            FormsAuthentication.SignOut();
                            // Returning here ends the enumeration, which the Remove above has made
                            // unusable for further MoveNext calls.
                            return;
                        }
                        break;
                    }
                }
            }
        }
    }
}
