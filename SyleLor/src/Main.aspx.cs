/*
 * Empty code-behind: Page_Load does nothing, so everything this page does comes from its markup
 * and from the ValiPage base class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager
{
    public class Main : ValiPage
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
