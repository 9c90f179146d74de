namespace SyleLor.SyleLor_Manager.SystemSet.Smtp
{
    public partial class index
    {
        protected global::System.Web.UI.WebControls.TextBox txt_Email;
        protected global::System.Web.UI.WebControls.TextBox txt_EmlServer;
        protected global::System.Web.UI.WebControls.TextBox txt_Pwd;
        protected global::System.Web.UI.WebControls.Button OkBtn;
    }
}
