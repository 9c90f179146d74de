namespace SyleLor.SyleLor_Manager.Module.Upload
{
    public partial class Upload
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
