/*
 * Code-behind for a page deriving from BasePage; its Page_Load is empty, so only markup and base
 * behavior apply.
 */
using IxriZa.WebPage;
using System;
namespace SyleLor.SyleLor_Manager.CreateWeb.Html
{
    public partial class Top : BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
