/*
 * Page code-behind with a single form control field and an empty load handler, so whatever the
 * page does is left to ValidationPage and its markup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.WebContent.uPage
{
    public class ShowTip : IxriZa.WebPage.ValidationPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {    
        }
    }
}
