/*
 * Code-behind for a BasePage subclass rather than a ValidationPage one; its Page_Load is empty, so
 * any behaviour comes from the base class or markup.
 */
using System;
using SolvoVel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Entities;
using IxriZa.DAL;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tagtmp
{
    public partial class Top : BasePage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
