namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class Bottom
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
