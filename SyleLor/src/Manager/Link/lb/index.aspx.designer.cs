namespace SyleLor.SyleLor_Manager.Manager.Link.lb
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
