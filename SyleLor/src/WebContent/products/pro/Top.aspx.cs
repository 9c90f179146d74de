/*
 * Header frame for one product. It reads ProID from the query string and shows the product's name.
 * It also registers a startup script that calls ClickBtn on "btn0" with PicList.aspx when Action
 * is "Pic", and otherwise on "btn1" with FileList.aspx; the chosen page gets the same ProID.
 */
namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    using IxriZa.DAL.Product;
    using IxriZa.WebPage;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class Top : ValiPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Literal lit_ProductName;
        /// <summary>
        /// Read once, from the current request, when the page object is built.
        /// </summary>
        private string Action = HttpContext.Current.Request.QueryString.Get("Action");

        protected void Page_Load(object sender, EventArgs e)
        {
            ViewState["ProID"] = base.Request.QueryString.Get("ProID");
            int proID = Convert.ToInt32(ViewState["ProID"].ToString());
            // Only the exact value "Pic" picks the picture list; a missing or different Action
            // falls through to the file list.
            if (this.Action == "Pic")
            {
                base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "", "ClickBtn(document.getElementById(\"btn0\"), 2, 'PicList.aspx?ProID=" + proID.ToString() + "');", true);
            }
            else
            {
                base.Page.ClientScript.RegisterStartupScript(base.Page.GetType(), "", "ClickBtn(document.getElementById(\"btn1\"), 2, 'FileList.aspx?ProID=" + proID.ToString() + "');", true);
            }
            this.lit_ProductName.Text = Product.GetProductInfo(proID, new string[] { "ProName" }).ProName;
        }
    }
}
