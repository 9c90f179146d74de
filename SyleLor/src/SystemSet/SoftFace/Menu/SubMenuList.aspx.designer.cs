namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public partial class SubMenuList
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Image imgFunc;
        protected global::System.Web.UI.WebControls.Literal litFuncName;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
