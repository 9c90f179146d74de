/*
 * Stores the FromUpload and TextBoxId query-string values in ViewState on every request, postbacks
 * included.
 */
using System;

namespace SyleLor.SyleLor_Manager.Module.Upload
{
	public class index : IxriZa.WebPage.ValiPage
	{
		protected void Page_Load(object sender, System.EventArgs e)
		{
			ViewState["FromUpload"] = Request.QueryString.Get("FromUpload");
			ViewState["TextBoxId"] = Request.QueryString.Get("TextBoxId");
		}
	}
}
