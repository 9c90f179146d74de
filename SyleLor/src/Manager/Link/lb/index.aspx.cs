/*
 * Code-behind of the frame page for link categories. Page_Load is empty, so everything the page
 * shows comes from its markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace SyleLor.SyleLor_Manager.Manager.Link.lb
{
    /// <summary>
    ///友链类别管理主框架
    /// </summary>
    public partial class index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
