namespace SyleLor.SyleLor_Manager.Module.role_select
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
    }
}
