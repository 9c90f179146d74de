/*
 * Page_Load has an empty body, so this page adds no logic of its own beyond ValidationPage and its
 * markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
