namespace SyleLor.SyleLor_Manager.WebContent.products.prolb
{
    public partial class EditProLB
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.DropDownList drp_MenuList;
        protected global::System.Web.UI.WebControls.DropDownList drp_ProLBList;
        protected global::System.Web.UI.WebControls.DropDownList drp_TypeList;
        protected global::System.Web.UI.WebControls.TextBox txt_LbName;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden lbimg;
        protected global::System.Web.UI.WebControls.TextBox txt_LbIMG;
        protected global::System.Web.UI.WebControls.Literal lit_Lbicon;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Alias;
        protected global::System.Web.UI.WebControls.TextBox txt_Alias;
        protected global::System.Web.UI.WebControls.TextBox txt_MateKey;
        protected global::System.Web.UI.WebControls.TextBox txt_MateDesc;
        protected global::System.Web.UI.WebControls.TextBox txt_SortNo;
        protected global::System.Web.UI.WebControls.CheckBox chx_IsTj;
        protected global::System.Web.UI.WebControls.DropDownList drp_TempList;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
