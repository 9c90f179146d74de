/*
 * Empty page whose behaviour comes only from its ValidationPage base class.
 */
using System;
using System.Web;
using System.Web.UI;

using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebContent.uPage
{
    public class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
