/*
 * Manages the HomePage-type templates of the site chosen in drp_SiteList. The first load passes
 * the current path and query to Save_TempUrl, fills the site list with DefaultSite preselected and
 * binds. Row commands either make a template the default or delete it, then rebind. Each bound row
 * looks up its site name and shows whether it is the default.
 */
using System;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
	public class HomePage : IxriZa.WebPage.ValidationPage
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.DropDownList drp_SiteList;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Repeater RepMain;
		protected System.Web.UI.UpdateProgress UpdateProgress1;
		protected string TypeId = System.Web.HttpContext.Current.Request.QueryString.Get("TypeId");

		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Attached on every request so postback events from the repeater and the dropdown
			// reach their handlers.
			this.RepMain.ItemDataBound +=new System.Web.UI.WebControls.RepeaterItemEventHandler(RepMain_ItemDataBound);
			this.RepMain.ItemCommand+=new System.Web.UI.WebControls.RepeaterCommandEventHandler(RepMain_ItemCommand);
			this.drp_SiteList.SelectedIndexChanged+=new EventHandler(drp_SiteList_SelectedIndexChanged);
			if (!IsPostBack)
			{
				Save_TempUrl(Request.Url.PathAndQuery);
				ShowSiteDrp();
				repMain_Bind();
			}
		}
		
		private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
		{
			repMain_Bind();
		}
		
		private void RepMain_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
			// CommandArgument picks the action and CommandName carries the template id: 0 makes
			// the template the HomePage default, 1 deletes it, and any other value only rebinds.
			switch (System.Convert.ToInt32(e.CommandArgument.ToString()))
			{
				case 0:
					Templates.SetTempDefaultAct(e.CommandName, Templates.TempType.HomePage);
					break;
				case 1:
					Templates.TempDelete(e.CommandName);
					break;
			}
			repMain_Bind();
		}
		
		private void RepMain_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			if (e.Item.ItemType==System.Web.UI.WebControls.ListItemType.Item||e.Item.ItemType==System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				// Each row makes its own Get_WebSite_Info call, asking only for SiteName.
				int siteId = ((Template_Ent)e.Item.DataItem).SiteID;
				string siteName = WebSite.Get_WebSite_Info(siteId, new string[]{ "SiteName" }).SiteName;
				((System.Web.UI.WebControls.Literal)e.Item.FindControl("lit_SiteName")).Text = siteName;
				
				int defaultAct = ((Template_Ent)e.Item.DataItem).DefaultAct;
				// DefaultAct 1 marks the current default, which gets the enable image and a
				// disabled Button1. Every other row gets the disable image and an enabled Button1.
				if (defaultAct==1)
				{
					((System.Web.UI.WebControls.ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = this.SysRootUrl + "/SyleLor_Manager/images/enable.gif";
					((System.Web.UI.WebControls.Button)e.Item.FindControl("Button1")).Enabled=false;
				}
				else
				{
					((System.Web.UI.WebControls.Button)e.Item.FindControl("Button1")).Enabled=true;
					((System.Web.UI.WebControls.ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = this.SysRootUrl + "/SyleLor_Manager/images/disable.gif";
				}
			}
		}
		
		private void repMain_Bind()
		{
			// While the placeholder item is selected, this asks for the templates of site 0.
			TempCollection tempList = Templates.GetTemplatesItems(Templates.TempType.HomePage, Convert.ToInt32(drp_SiteList.SelectedValue));
			RepMain.DataSource = tempList;
			RepMain.DataBind();
		}
		
		private void ShowSiteDrp()
		{
			int siteAct = 1;
			WebSite_Collection webSiteList = WebSite.Get_WebSiteList(siteAct, new string[] {"SiteID","SiteName"});
			for (int i=0; i<webSiteList.Count; i++)
			{
				System.Web.UI.WebControls.ListItem newListItem = new System.Web.UI.WebControls.ListItem();
				newListItem.Value = webSiteList[i].SiteID.ToString();
				newListItem.Text = webSiteList[i].SiteName;
				drp_SiteList.Items.Add(newListItem);
			}
			// The placeholder is inserted after the loop, at index 0, so it heads the list.
			// DefaultSite's id must be among the listed sites, since assigning an unknown
			// SelectedValue throws.
			drp_SiteList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择站点","0"));
			drp_SiteList.SelectedValue = this.DefaultSite.SiteID.ToString();
		}
	}
}
