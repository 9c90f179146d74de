namespace SyleLor.SyleLor_Manager.WebSet.upage
{
    public partial class ShowTip
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
