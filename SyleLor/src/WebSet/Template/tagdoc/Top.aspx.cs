/*
 * Page code-behind that declares only its head and form controls and leaves Page_Load empty, so
 * all behaviour comes from BasePage and the markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tagdoc
{
    public class Top : IxriZa.WebPage.BasePage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {    
        }
    }
}
