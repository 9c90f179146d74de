namespace SyleLor.SyleLor_Manager.WebContent.products.protype
{
    public partial class Field2List
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.TextBox txt_FieldName;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.Repeater RepMain;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
