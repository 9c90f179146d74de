/*
 * Its load handler is empty, so the page adds no server-side behavior of its own beyond what
 * BasePage provides.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public partial class ShowTip : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
