namespace SyleLor.SyleLor_Manager.WebSet.Site
{
    public partial class SiteList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Repeater repMain;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
