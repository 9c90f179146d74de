/*
 * Bare page deriving directly from System.Web.UI.Page; Page_Load is empty.
 */
using System;
namespace SyleLor.SyleLor_Manager.WebSet.Template.tagtem
{
    public partial class index : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
