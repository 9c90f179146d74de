/*
 * Code-behind of the home page. It inherits BasePage and has an empty Page_Load, so its behaviour
 * comes from the base class and the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebContent
{
    /// <summary>
    ///首页
    /// </summary>
    public partial class index : IxriZa.WebPage.BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
