namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    public partial class SelectInput
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.WebControls.TextBox txt_FieldValue;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
