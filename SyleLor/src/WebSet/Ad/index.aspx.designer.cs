namespace SyleLor.SyleLor_Manager.WebSet.Ad
{
    public partial class index
    {
        protected global::System.Web.UI.WebControls.Repeater RepMain;
        protected global::System.Web.UI.WebControls.Literal Literal1;
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    }
}
