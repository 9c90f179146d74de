namespace SyleLor.SyleLor_Manager.Manager.Link.query
{
    public partial class EditFrm
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.DropDownList drp_MenuList;
        protected global::System.Web.UI.WebControls.DropDownList drp_LbList;
        protected global::System.Web.UI.WebControls.TextBox txt_SiteName;
        protected global::System.Web.UI.WebControls.TextBox txt_LinkName;
        protected global::System.Web.UI.WebControls.TextBox txt_LinkUrl;
        protected global::System.Web.UI.WebControls.TextBox txt_Logo;
        protected global::System.Web.UI.WebControls.CheckBox chk_Act;
        protected global::System.Web.UI.WebControls.CheckBox chk_isHome;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden logofile;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
