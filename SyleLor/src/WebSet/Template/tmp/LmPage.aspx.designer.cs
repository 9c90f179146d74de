namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public partial class LmPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Repeater RepMain;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
