namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public partial class MasterMenuList
    {
        protected global::System.Web.UI.WebControls.Repeater repMain;
    }
}
