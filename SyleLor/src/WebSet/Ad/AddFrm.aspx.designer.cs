namespace SyleLor.SyleLor_Manager.WebSet.Ad
{
    public partial class AddFrm
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txt_AdName;
        protected global::System.Web.UI.WebControls.TextBox txt_PicW;
        protected global::System.Web.UI.WebControls.TextBox txt_PicH;
        protected global::System.Web.UI.WebControls.DropDownList drp_ExeFile;
        protected global::System.Web.UI.WebControls.Button OkBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
