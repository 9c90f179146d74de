/*
 * A page with no behavior of its own; Page_Load is empty, so whatever it does comes from
 * ValidationPage and its markup.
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


namespace SyleLor.SyleLor_Manager.WebSet.Template.systag
{
    public class Top:ValidationPage
    {
        protected HtmlHead Head1;

        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

    }
}
