namespace SyleLor.SyleLor_Manager.CreateWeb.Html
{
    public partial class Create_ContentPage
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.DropDownList drp_MenuList;
        protected global::System.Web.UI.WebControls.ListBox ProLBListBox;
        protected global::System.Web.UI.WebControls.Button ProLB_btn;
        protected global::System.Web.UI.WebControls.ListBox WzLBlistbox;
        protected global::System.Web.UI.WebControls.Button WzListBtn;
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
    }
}
