namespace SyleLor.SyleLor_Manager.Manager.Feeback.lb
{
    public partial class LbList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Repeater repMain;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
