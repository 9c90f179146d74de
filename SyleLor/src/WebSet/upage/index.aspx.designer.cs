namespace SyleLor.SyleLor_Manager.WebSet.upage
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    }
}
