/*
 * Records the TypeID query-string value in view state on every request, postbacks included; the
 * stored value is null when the parameter is absent.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxriZa.WebPage;
using IxriZa.Entities.Product;
using IxriZa.DAL.Product;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    /// <summary>
    /// 类型列表
    /// </summary>
    public partial class MainFrame : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ViewState["TypeID"] = Request.QueryString.Get("TypeID");
        }
    }
}
