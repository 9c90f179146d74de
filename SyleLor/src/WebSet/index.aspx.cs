/*
 * Declares the index page under BasePage; its load handler is empty, so this code-behind adds no
 * server-side logic of its own.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager.WebSet
{
    public class index : BasePage
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

    }
}
