namespace SyleLor.SyleLor_Manager
{
    public partial class MenuBar
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal LitMenu;
    }
}
