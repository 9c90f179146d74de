namespace SyleLor.SyleLor_Manager
{
    public partial class TopPage
    {
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal uLogo;
        protected global::System.Web.UI.WebControls.Literal CompanyName;
    }
}
