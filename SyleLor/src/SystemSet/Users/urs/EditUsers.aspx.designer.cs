namespace SyleLor.SyleLor_Manager.SystemSet.Users.urs
{
    public partial class EditUsers
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Literal lit_UserId;
        protected global::System.Web.UI.WebControls.TextBox UserName;
        protected global::System.Web.UI.WebControls.TextBox YourName;
        protected global::System.Web.UI.WebControls.TextBox Email;
        protected global::System.Web.UI.WebControls.TextBox RoleName_List;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
