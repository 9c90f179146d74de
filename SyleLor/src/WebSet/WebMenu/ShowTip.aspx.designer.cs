namespace SyleLor.SyleLor_Manager.WebSet.WebMenu
{
    public partial class ShowTip
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
