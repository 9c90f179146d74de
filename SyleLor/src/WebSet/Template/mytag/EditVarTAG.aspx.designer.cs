namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    public partial class EditVarTAG
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_Lblist;
        protected global::System.Web.UI.WebControls.TextBox txt_TagName;
        protected global::System.Web.UI.WebControls.TextBox txt_VarTAG;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txt_TagContent;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
