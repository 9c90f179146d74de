/*
 * Declares only the page form, and its load handler is empty, so the code-behind adds no
 * behaviour.
 */
using System;

namespace SyleLor.SyleLor_Manager.SystemSet.Users.role
{
	
    public class ShowTip : IxriZa.WebPage.BasePage
    {
		protected System.Web.UI.HtmlControls.HtmlForm form1;

		protected void Page_Load(object sender, EventArgs e)
		{

		}
	}
}
