namespace SyleLor.SyleLor_Manager.WebSet.WebMenu
{
    public partial class AddMenu
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.TextBox txt_MenuName;
        protected global::System.Web.UI.WebControls.TextBox txt_GoUrl;
        protected global::System.Web.UI.WebControls.CheckBox chx_IsOutUrl;
        protected global::System.Web.UI.WebControls.TextBox txt_MateKey;
        protected global::System.Web.UI.WebControls.TextBox txt_MateDesc;
        protected global::System.Web.UI.WebControls.TextBox txt_MenuDiy;
        protected global::System.Web.UI.WebControls.DropDownList drp_GoLmID;
        protected global::System.Web.UI.WebControls.RadioButtonList RadioButtonList1;
        protected global::System.Web.UI.WebControls.CheckBox chx_Act;
        protected global::System.Web.UI.WebControls.CheckBox chx_IsShow;
        protected global::System.Web.UI.WebControls.TextBox txt_SortNo;
        protected global::System.Web.UI.WebControls.DropDownList drp_TempList;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
