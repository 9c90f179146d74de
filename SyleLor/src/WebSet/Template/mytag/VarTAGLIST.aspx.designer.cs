namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    public partial class VarTAGLIST
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.DropDownList drp_Lblist;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Repeater RepMain;
        protected global::System.Web.UI.WebControls.Literal PageInfo;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
