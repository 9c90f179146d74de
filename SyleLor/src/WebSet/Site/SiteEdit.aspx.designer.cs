namespace SyleLor.SyleLor_Manager.WebSet.Site
{
    public partial class SiteEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Literal lit_SiteVer;
        protected global::System.Web.UI.WebControls.TextBox txt_VerName;
        protected global::System.Web.UI.WebControls.TextBox txt_SiteName;
        protected global::System.Web.UI.WebControls.TextBox txt_SiteTitle;
        protected global::System.Web.UI.WebControls.TextBox txt_MateKey;
        protected global::System.Web.UI.WebControls.TextBox txt_MateDesc;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txt_CopyRight;
        protected global::System.Web.UI.WebControls.CheckBox chx_Default;
        protected global::System.Web.UI.WebControls.CheckBox chx_Act;
        protected global::System.Web.UI.WebControls.TextBox txt_SortNo;
        protected global::System.Web.UI.WebControls.DropDownList drp_TempList;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
