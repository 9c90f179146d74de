/*
 * Empty page whose only behaviour comes from its ValidationPage base class.
 */
namespace SyleLor.SyleLor_Manager.WebSet.Site
{
    using IxriZa.WebPage;
    using System;

    public class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
