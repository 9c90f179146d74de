/*
 * Frame page with an empty load handler; any behaviour comes from the ValiPage base class.
 */
namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    using IxriZa.WebPage;
    using System;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Top :  ValiPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
