namespace SyleLor.SyleLor_Manager.WebSet.Template.tagtmp
{
    public partial class Top
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
