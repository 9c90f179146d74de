namespace SyleLor.SyleLor_Manager.Manager.Link.lb
{
    public partial class EditFrm
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txt_LbName;
        protected global::System.Web.UI.WebControls.TextBox txt_SortNo;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
