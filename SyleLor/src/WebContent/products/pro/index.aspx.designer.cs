namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
