namespace SyleLor.SyleLor_Manager.SystemSet.Users.role
{
    public partial class SetRole
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Literal LitTitle;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Literal LitMenu;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
