namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class ProTree
    {
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.DropDownList drp_MenuList;
        protected global::System.Web.UI.WebControls.TreeView TreeView1;
    }
}
