/*
 * Page_Load is empty, so the page has no server-side behaviour and only renders its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebSet.Site
{
    public partial class ShowTip : BasePage
    {

       

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
