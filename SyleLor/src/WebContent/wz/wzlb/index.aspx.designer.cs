namespace SyleLor.SyleLor_Manager.WebContent.wz.wzlb
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList drp_MenuList;
        protected global::System.Web.UI.WebControls.Repeater RepMain;
        protected global::System.Web.UI.WebControls.Button btn_Sort;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
