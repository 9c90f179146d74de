namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class EditProduct
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.DropDownList drp_MenuList;
        protected global::System.Web.UI.WebControls.DropDownList drp_ProLBList;
        protected global::System.Web.UI.WebControls.TextBox txt_ProNo;
        protected global::System.Web.UI.WebControls.TextBox txt_ProName;
        protected global::System.Web.UI.WebControls.Literal lit_Field;
        protected global::System.Web.UI.WebControls.TextBox txt_DefaultPic;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txt_ProDoc;
        protected global::System.Web.UI.WebControls.CheckBox chk_IsNew;
        protected global::System.Web.UI.WebControls.CheckBox chk_IsTj;
        protected global::System.Web.UI.WebControls.CheckBox chk_IsHot;
        protected global::System.Web.UI.WebControls.TextBox txt_uTime;
        protected global::System.Web.UI.WebControls.TextBox txt_SortNo;
        protected global::System.Web.UI.WebControls.Literal lit_descFildName;
        protected global::System.Web.UI.WebControls.Literal lit_descFieldValue;
        protected global::System.Web.UI.WebControls.TextBox txt_MateKey;
        protected global::System.Web.UI.WebControls.TextBox txt_MateDesc;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden FileName;
        protected global::System.Web.UI.WebControls.TextBox txt_FileName;
        protected global::System.Web.UI.WebControls.DropDownList drp_TempList;
        protected global::System.Web.UI.WebControls.CheckBox chk_create;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
