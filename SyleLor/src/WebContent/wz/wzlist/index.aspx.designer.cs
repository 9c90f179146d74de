namespace SyleLor.SyleLor_Manager.WebContent.wz.wzlist
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel1;

        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;

        protected global::System.Web.UI.WebControls.DropDownList drp_MenuList;

        protected global::System.Web.UI.WebControls.DropDownList drp_lblist;

        protected global::System.Web.UI.WebControls.TextBox keywork;

        protected global::System.Web.UI.WebControls.Button Button1;

        protected global::System.Web.UI.WebControls.LinkButton link_sort;

        protected global::System.Web.UI.WebControls.LinkButton link_wztitle;

        protected global::System.Web.UI.WebControls.LinkButton link_utime;

        protected global::System.Web.UI.WebControls.Repeater RepMain;

        protected global::System.Web.UI.WebControls.Button btn_Del;

        protected global::System.Web.UI.WebControls.Button btn_Sort;

        protected global::System.Web.UI.WebControls.Literal PageInfo;

        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;

        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
