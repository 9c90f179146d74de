/*
 * Code-behind with nothing in Page_Load. The page relies entirely on its markup and on the
 * ValidationPage base class.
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

namespace SyleLor.SyleLor_Manager.WebSet.WebMenu
{
    public class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {


        }

    }
}
