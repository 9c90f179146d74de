namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public partial class AddNewMasterMenu
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.TextBox MENU_ID;
        protected global::System.Web.UI.WebControls.TextBox MENU_NAME;
        protected global::System.Web.UI.WebControls.TextBox MENU_IMAGE;
        protected global::System.Web.UI.WebControls.TextBox MENU_URL;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
