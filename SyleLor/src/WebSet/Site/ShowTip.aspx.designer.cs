namespace SyleLor.SyleLor_Manager.WebSet.Site
{
    public partial class ShowTip
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
