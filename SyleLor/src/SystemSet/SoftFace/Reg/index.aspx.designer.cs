namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Reg
{
    public partial class index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.TextBox WebTitle;
        protected global::System.Web.UI.WebControls.TextBox SoftName;
        protected global::System.Web.UI.WebControls.TextBox UNIT_NAME;
        protected global::System.Web.UI.WebControls.TextBox TEL_NO;
        protected global::System.Web.UI.WebControls.TextBox FAX_NO;
        protected global::System.Web.UI.WebControls.TextBox POST_NO;
        protected global::System.Web.UI.WebControls.TextBox ADDRESS;
        protected global::System.Web.UI.WebControls.TextBox EMAIL;
        protected global::System.Web.UI.WebControls.TextBox HTTP_URL;
        protected global::System.Web.UI.WebControls.TextBox IBM_CODE;
        protected global::System.Web.UI.WebControls.TextBox REG_CODE;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
