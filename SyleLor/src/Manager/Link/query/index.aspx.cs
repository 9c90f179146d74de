/*
 * Runs no code on load, so the page adds no server-side logic beyond its ValiPage base.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SolvoVel;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.Manager.Link.query
{
    public partial class index : ValiPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
