namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class ProductList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.DropDownList drp_MenuList;
        protected global::System.Web.UI.WebControls.TextBox txt_KeyWork;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Literal litMsg;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.LinkButton link_sort;
        protected global::System.Web.UI.WebControls.LinkButton link_prono;
        protected global::System.Web.UI.WebControls.LinkButton link_proname;
        protected global::System.Web.UI.WebControls.LinkButton link_utime;
        protected global::System.Web.UI.WebControls.Repeater RepMain;
        protected global::System.Web.UI.WebControls.Button btn_Del;
        protected global::System.Web.UI.WebControls.Button btn_Sort;
        protected global::System.Web.UI.WebControls.DropDownList toSite_drp;
        protected global::System.Web.UI.WebControls.DropDownList drp_toMenu;
        protected global::System.Web.UI.WebControls.DropDownList toProlb_drp;
        protected global::System.Web.UI.WebControls.Button btn_Copy;
        protected global::System.Web.UI.WebControls.Button btn_Move;
        protected global::System.Web.UI.WebControls.Literal PageInfo;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
