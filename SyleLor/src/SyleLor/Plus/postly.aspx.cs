/*
 * Receives a posted guestbook form. It first compares the verification code with the one in
 * session, then requires the contact name, phone, email and content, then requires Lylbid and
 * SiteId in the query string. Only after these checks does it store twelve values, together with
 * the submit time and the client IP, through Ly.ClientLy. Every outcome shows a modal whose script
 * sends the browser back one history step.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using IxriZa;
using IxriZa.Common;
using IxriZa.DAL;
using IxriZa.DAL.Feeback;
using IxriZa.WebPage;

namespace SyleLor.Plus
{
    /// <summary>
    /// 留言板提交页面
    /// </summary>
    public partial class PostLy : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The trimmed input is compared exactly, with case, to the session value "WebCode".
            if (Request.Form["txt_webcode"].Trim() != (String)Session["WebCode"])
            {
                ShowMsgModal("The authentication code input error!", "history.go(-1);");
                return;
            }
            String cname = Request.Form["txt_attn"].Trim();
            String Tel = Request.Form["txt_tel"].Trim();
            String Email = Request.Form["txt_email"].Trim();
            String LyContent = Request.Form["txt_lycontent"].Trim();
            // Only these four fields are required; fax, address, title and the txt_cname field may
            // be empty.
            if (cname == "" || Tel == "" || Email == "" || LyContent == "")
            {
                ShowMsgModal("You typed the incomplete information, please enter again!", "history.go(-1);");
                return;
            }
            string Lylbid = Request.QueryString.Get("Lylbid");
            string SiteId = Request.QueryString.Get("SiteId");
            if (!string.IsNullOrEmpty(Lylbid) && !string.IsNullOrEmpty(SiteId))
            {

                // Values are positional and must line up with the twelve column names in the
                // ClientLy call. The form text passes through Funcs.NoHTML, but the two
                // query-string ids are stored as they were received.
                string[] Keyvalue ={	Lylbid,
												SiteId,
												Funcs.NoHTML(Request.Form["txt_cname"].Trim()),
												Funcs.NoHTML(Request.Form["txt_attn"].Trim()),
												Funcs.NoHTML(Request.Form["txt_tel"].Trim()),
												Funcs.NoHTML(Request.Form["txt_fax"].Trim()),
												Funcs.NoHTML(Request.Form["txt_email"].Trim()),
												Funcs.NoHTML(Request.Form["txt_addr"].Trim()),
												Funcs.NoHTML(Request.Form["txt_lytitle"].Trim()),
												Funcs.NoHTML(Request.Form["txt_lycontent"].Trim()),
												DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
												Request.UserHostAddress
									};

                // The time is saved as "yyyy-MM-dd HH:mm:ss" text taken from the server clock.
                Ly.ClientLy(Keyvalue, "LbID", "SiteID", "CName", "Attn", "Tel", "Fax", "Email", "Addr", "LyTitle", "LyContent", "LyTime", "IP");
                ShowMsgModal("Thank you, your information has been submitted success!", "history.go(-1);");
            }
            else
            {
                ShowMsgModal("留言表单设置错误，请在内容标签中设置好\"Lylbid\"或SiteId.", "history.go(-1);");
                return;	
            }




        }
    }
}
