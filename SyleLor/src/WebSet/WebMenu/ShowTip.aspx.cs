/*
 * Code-behind for the ShowTip page; the empty load handler leaves all output to the page markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager.WebSet.WebMenu
{
    public partial class ShowTip : IxriZa.WebPage.ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
