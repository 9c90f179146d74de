/*
 * Code-behind for the CreateWeb entry page; it inherits BasePage, and its empty Page_Load adds no
 * server-side behavior beyond the markup and base class.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
namespace SyleLor.SyleLor_Manager.CreateWeb
{
    public partial class index : IxriZa.WebPage.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
