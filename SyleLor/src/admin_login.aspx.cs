/*
 * Login page for the manager area. The first load sets the title and hooks up client-side form
 * checking. Every request wires the async error handler and the login button. The click checks a
 * single-use session captcha, then a lock check, then the MD5-hashed password, and signs the user
 * in with a non-persistent forms cookie. It then records the session in the application-wide
 * "Online" table keyed by session id. Failures are thrown as exceptions, and their messages are
 * sent back to the partial-page request by the error handler.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Common;
using IxriZa.Entities;
using System.Security.Cryptography;

namespace SyleLor.SyleLor_Manager
{
    public class Admin_login : BasePage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox UserId;
        protected TextBox UserPwd;
        protected ImageButton ImageButton1;
        protected UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Header.Title = ComName + "--" + WebTitle;
                Set_Validator();             
            }          
            // Attached on every request so that exceptions thrown during the async postback return
            // their own message.
            ScriptManager1.AsyncPostBackError += new EventHandler<AsyncPostBackErrorEventArgs>(ScriptManager1_AsyncPostBackError);
            ImageButton1.Click += new ImageClickEventHandler(ImageButton1_Click);
        }

        void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            System.Threading.Thread.Sleep(1000);
            string UserName = Funcs.NoHTML(UserId.Text.Trim());
            // The password is trimmed and passed through Funcs.NoHTML before MD5 hashing, so
            // Users.Login only matches stored values hashed from input prepared the same way.
            string pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(Funcs.NoHTML(UserPwd.Text.Trim()), "MD5");
            // If the VateCode field is missing, Request.Form.Get returns null and Trim throws a
            // NullReferenceException.
            string Code = Request.Form.Get("VateCode").Trim();
            //验证码只能使用一次
            string SessionCode = (string)Session["Code"];
            // The code is removed before the comparison, so each captcha serves one attempt only,
            // whether the attempt succeeds or fails. A missing session code is null and never
            // equals the trimmed input.
            Session.Remove("Code");
            if (Code != SessionCode)
                throw new Exception("验证码错误，请重新输入！");
            // A true result ends the attempt with an exception before the password is checked.
            if (Users.Chk_UserAct(UserName))
                throw new Exception("用户被锁定，不能登录！");
            if (Users.Login(UserName, pwd))
            {
                FormsAuthentication.SetAuthCookie(UserName, false);
                FormsAuthentication.RedirectFromLoginPage(UserName, false);

                Hashtable objHash = (Hashtable)Application["Online"];               
                if (objHash != null)
                {
                    IDictionaryEnumerator enumerator = objHash.GetEnumerator();
                    string sessionstr = "";
                    // The scan stops at the first session whose value equals UserName. For
                    // example, if the user is recorded under session A and now logs in on session
                    // B, A's value is overwritten and B is added below.
                    while (enumerator.MoveNext())
                    {
                        if (enumerator.Value != null && enumerator.Value.ToString().Equals(UserName))
                        {
                            sessionstr = enumerator.Key.ToString();
                            // The new value no longer equals the user name, so the earlier session
                            // is no longer recorded against this user.
                            objHash[sessionstr] = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
                            break;
                        }
                    }
                    
                }
                else
                {
                    // On the first login since the application started, Application["Online"] is
                    // null and an empty table is created.
                    objHash = new Hashtable();
                }
                // Keyed by the current session id, so logging in again on the same session just
                // overwrites its own entry.
                objHash[Session.SessionID] = UserName;
                Application.Lock();
                Application["Online"] = objHash;
                Application.UnLock();
                Response.Redirect("default.aspx");
            }
            else
            {
                throw new Exception("用户名或密码错误！");
            }
        }

        void ScriptManager1_AsyncPostBackError(object sender, AsyncPostBackErrorEventArgs e)
        {
            // Copies the exception's message into the async error response, so the client receives
            // texts such as the captcha or password error instead of a generic one.
            ScriptManager.GetCurrent(this).AsyncPostBackErrorMessage = e.Exception.Message;
        }

        private void Set_Validator()
        {
            // Checked by key first so the CheckForm.js include is registered only once for this
            // page type.
            if (!ClientScript.IsClientScriptIncludeRegistered(this.GetType(), "CheckForm"))
            {
                Page.ClientScript.RegisterClientScriptInclude("CheckForm", "JavaScript/CheckForm.js");
            }


            // Only UserId receives a title rule here; UserPwd gets none.
            UserId.Attributes.Add("title", "用户名~!");
             //js模式验证
            ImageButton1.Attributes.Add("onclick", "return checkForm(this.form)");
        }


    }
}
