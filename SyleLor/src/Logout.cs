/*
 * Ends the signed-in session as soon as the page loads. It signs out of forms authentication,
 * blanks and back-dates the auth cookie, and abandons the session. It then queues a script that
 * closes the window, adds a farewell line containing TopTitle, and clears caches.
 */
using System;
using System.Web;
using System.Web.Security;

using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager
{
    public class Logout : BasePage
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            FormsAuthentication.SignOut();
            Response.Cookies[FormsAuthentication.FormsCookieName].Value = null;
            // A past expiry date makes the browser discard the cookie rather than keep it.
            Response.Cookies[FormsAuthentication.FormsCookieName].Expires = Convert.ToDateTime("1990-01-01");
            Session.Abandon();
            Page.ClientScript.RegisterStartupScript(GetType(), "CloseSys", "window.close();", true);
            Literal lit = new Literal();
            lit.Text = "<div id=\"UpdateProgress1\"> 谢谢使用 \"" + TopTitle + "\"，再见！</div>";
            Page.Controls.Add(lit);
            Clear_AllCache();
        }
    }
}
