namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    public partial class Top
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Literal Literal1;
    }
}
