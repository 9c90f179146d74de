/*
 * Holds just the form field and an empty load handler, adding no server-side behaviour.
 */
using System;

namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{

    public class Bottom : IxriZa.WebPage.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
