/*
 * Page_Load is empty, so this page runs only what its ValidationPage base class provides.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
namespace SyleLor.SyleLor_Manager.WebSet.upage
{
    public partial class ShowTip : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
