namespace SyleLor.SyleLor_Manager.WebContent
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
