namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public partial class Template_edit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.TextBox txt_TempName;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txt_TempContent;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
