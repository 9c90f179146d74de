namespace SyleLor.SyleLor_Manager.WebContent.products.prolb
{
    public partial class Top
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
