namespace SyleLor.SyleLor_Manager.SystemSet
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
