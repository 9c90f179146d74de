namespace SyleLor.SyleLor_Manager.SystemSet.Users.person_info
{
    public partial class index
    {
        protected global::System.Web.UI.WebControls.Literal lit_Info;
        protected global::System.Web.UI.WebControls.TextBox txt_Email;
        protected global::System.Web.UI.WebControls.Button OkBtn;
    }
}
