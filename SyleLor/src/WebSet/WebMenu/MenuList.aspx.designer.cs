namespace SyleLor.SyleLor_Manager.WebSet.WebMenu
{
    public partial class MenuList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteId;
        protected global::System.Web.UI.WebControls.Repeater repMain;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
