/*
 * Code-behind for the product category index page; it derives from ValidationPage and its
 * Page_Load does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.Common.HtmlControl;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebContent.products.prolb
{
    public class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
