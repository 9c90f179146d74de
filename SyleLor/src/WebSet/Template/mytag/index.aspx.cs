/*
 * Code-behind for a ValidationPage subclass whose Page_Load is empty, so any behaviour comes from
 * the base class or the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Entities;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    public partial class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
      
        }
    }
}
