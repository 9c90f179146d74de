/*
 * Edits the Content field of the column whose id comes from the LmId query string. On first load
 * the stored text goes into ContentStr for the page markup. The button saves the posted elm1 form
 * value, reads it back, and shows a modal that reopens this page for the same LmId.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Common;
using IxriZa.Entities;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.WebContent.uPage
{
    public partial class Content : ValidationPage
    {
        /// <summary>
        /// Filled by GetContent and read by the page markup, so it stays empty on postbacks that
        /// skip GetContent.
        /// </summary>
        protected string ContentStr = string.Empty;

        /// <summary>
        /// 栏目ID
        /// </summary>
        private string LmId = HttpContext.Current.Request.QueryString.Get("LmId");

        protected void Page_Load(object sender, EventArgs e)
        {
            Button1.Click += new EventHandler(Button1_Click);
            if (!IsPostBack)
            {
                GetContent();
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // The editor's text is read straight from the posted form field, not from a server
            // control.
            string[] Val = { Request.Form["elm1"] };
            WebLM.Update(Val, Convert.ToInt32(LmId), "Content");
            // Reloads ContentStr so the response renders the text just saved.
            GetContent();
            ShowMsgModal("更新成功！", "location.href=\"Content.aspx?LmId=" + LmId + "\";");
        }

        private void GetContent()
        {
            WebLm_ent ent = WebLM.Get_WebLMInfo(Convert.ToInt32(LmId), "Content");
            ContentStr = ent.Content;
        }
    }
}
