namespace SyleLor.SyleLor_Manager.Manager.Feeback.query
{
    public partial class RepFrm
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label ip;
        protected global::System.Web.UI.WebControls.Literal lit_Cname;
        protected global::System.Web.UI.WebControls.Literal lit_Attn;
        protected global::System.Web.UI.WebControls.Literal lit_tel;
        protected global::System.Web.UI.WebControls.Literal lit_Email;
        protected global::System.Web.UI.WebControls.Literal lit_fax;
        protected global::System.Web.UI.WebControls.Literal lit_addr;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden LyTitle;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea RepContent;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
