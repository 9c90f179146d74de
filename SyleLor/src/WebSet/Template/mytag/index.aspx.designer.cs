namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
