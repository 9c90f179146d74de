/*
 * Role page whose server behavior comes entirely from ValidationPage; Page_Load is empty.
 */
using IxriZa.WebPage;
using System;
namespace SyleLor.SyleLor_Manager.SystemSet.Users.role
{
    public partial class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
