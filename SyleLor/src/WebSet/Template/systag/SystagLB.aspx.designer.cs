namespace SyleLor.SyleLor_Manager.WebSet.Template.systag
{
    public partial class SystagLB
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Repeater RepMain;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.TextBox txt_TagLBNAME;
        protected global::System.Web.UI.WebControls.Button Button3;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
