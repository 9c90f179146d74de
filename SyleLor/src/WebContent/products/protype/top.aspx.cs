/*
 * Shows the name of the product type named by the TypeID query-string value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.DAL.Product;
using IxriZa.Common;
using IxriZa.WebPage;
using IxriZa.Entities.Product;

namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    public partial class Top : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included. A missing TypeID leaves null in
            // ViewState, and the ToString call below throws.
            ViewState["TypeID"] = Request.QueryString.Get("TypeID");            
            Literal1.Text = ProductType.GetProductTypeInfo(ViewState["TypeID"].ToString()).TypeName;
        }
    }
}
