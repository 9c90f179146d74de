namespace SyleLor.SyleLor_Manager.WebContent.uPage
{
    public partial class Content
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
