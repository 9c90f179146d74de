/*
 * Shows one feedback message, chosen by the LyID query value, and lets an operator send and store
 * a reply. On first load, Get_info fills the contact literals with HTML-encoded fields and
 * pre-fills the reply editor. On postback, the OK button emails the editor contents to the shown
 * address and then saves the same text through Ly.Reply. The hidden LyTitle field carries the
 * original title across the postback to build the mail subject.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.DAL.Feeback;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager.Manager.Feeback.query
{
    public partial class RepFrm : IxriZa.WebPage.ValidationPage 
    {
        /// <summary>
        /// This is read once when the page object is built. Convert.ToInt32 later turns a missing
        /// value into 0 and throws on non-numeric text.
        /// </summary>
        private string Lyid = System.Web.HttpContext.Current.Request.QueryString.Get("LyID");
        protected void Page_Load(object sender, EventArgs e)
        {
                // The handler is attached on every request, including postbacks, because the Click
                // event is raised only after Page_Load.
                this.OkBtn.Click +=new EventHandler(this.OkBtn_Click);
                if (!this.IsPostBack)
                {
                    this.Get_info();
                }
             
        }

        /// <summary>
        /// 提交回复
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            try
            {
                string sbTitle = "Reply:" + this.LyTitle.Value;
                string sbBody = this.RepContent.Value;
                // The recipient is taken from the literal's HTML-encoded text, so it is decoded
                // back to the raw address before trimming.
                EmlServer.Mailto(sbTitle, sbBody, System.Text.Encoding.UTF8, new string[] { HttpUtility.HtmlDecode(this.lit_Email.Text).Trim() });

                // The reply is saved only after the mail call returns. An exception from either
                // call is replaced by a generic failure exception.
                Ly.Reply(Convert.ToInt32(Lyid), this.RepContent.Value);
                this.ShowMsgModal("回复成功！", " $(pageInit);");
            }
            catch
            {
                throw new Exception("回复失败！");
            }
        }

        /// <summary>
        /// 显示详细
        /// </summary>
        private void Get_info()
        {
            IxriZa.Entities.Feeback.LyEnt entity = Ly.Get_LyInfo(Convert.ToInt32(Lyid));
			this.lit_addr.Text = HttpUtility.HtmlEncode(entity.Addr) ; 
			this.lit_Attn.Text = HttpUtility.HtmlEncode(entity.Attn) ; 
			this.lit_Cname.Text = HttpUtility.HtmlEncode(entity.CName) ; 
			this.lit_Email.Text = HttpUtility.HtmlEncode(entity.Email) ; 
			this.lit_fax.Text = HttpUtility.HtmlEncode(entity.Fax) ; 
			this.lit_tel.Text = HttpUtility.HtmlEncode(entity.Tel) ; 
			this.ip.Text = HttpUtility.HtmlEncode(entity.IP) ; 
			// Encoding before the line-break replacement means the inserted br tags act as markup
			// while the message text itself is shown as plain text.
			string body = HttpUtility.HtmlEncode(entity.LyContent).Replace("\r\n", "<br />");
            body = "<span style=\"color:red; font-size:16px\">您的问题：" + HttpUtility.HtmlEncode(entity.LyTitle) + ":</span><br><br><div style=\"border:1px solid #cccccc; padding:4px; line-height:25px\">" + body + "</div>";
            body += "<br /><br /><span style=\"color:red; font-size:16px\">回复内容:<span><br /><br />";
            // A stored reply replaces the whole template, so reopening an answered message shows
            // the earlier reply for editing.
            if (!string.IsNullOrEmpty(entity.ReContent)) body = entity.ReContent;
            this.RepContent.Value = body;
            this.LyTitle.Value = entity.LyTitle;

        }
    }
}
