/*
 * Lists the SysTAG items of the group chosen in drp_Lblist one page at a time, and lets rows be
 * deleted. The first load fills the dropdown, preselects it from the lbid query value and binds.
 * Changing the selection, deleting a row or turning the page each rebind. Binding fetches the
 * group's whole list and cuts out the current page with GetRange, so the paging state lives only
 * in AspNetPager1. Delete buttons are enabled only for admins.
 */
using System;
using IxriZa.DAL.Tag;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;

namespace SyleLor.SyleLor_Manager.WebSet.Template.systag
{
	public class SystagList : IxriZa.WebPage.ValidationPage
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.DropDownList drp_Lblist;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.WebControls.Repeater RepMain;
		protected System.Web.UI.WebControls.Literal PageInfo;
		protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
		protected System.Web.UI.UpdateProgress UpdateProgress1;
		
		/// <summary>
		/// Initialised from HttpContext.Current when the page object is created, which is once per
		/// request, before Page_Load runs.
		/// </summary>
		private string lbid = System.Web.HttpContext.Current.Request.QueryString.Get("lbid");

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.RepMain.ItemCommand+=new System.Web.UI.WebControls.RepeaterCommandEventHandler(RepMain_ItemCommand);
			this.RepMain.ItemDataBound+=new System.Web.UI.WebControls.RepeaterItemEventHandler(RepMain_ItemDataBound);
			this.drp_Lblist.SelectedIndexChanged += new EventHandler(drp_Lblist_SelectedIndexChanged);
			if (!IsPostBack)
			{
				ShowDrpLB();
				if (!String.IsNullOrEmpty(lbid))
					this.drp_Lblist.SelectedValue = lbid;
				RepMain_Bind();
			}
		}
		
		private void RepMain_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
		{
			// Header, footer and separator rows have no Button1, so only data rows are touched.
			if (e.Item.ItemType==System.Web.UI.WebControls.ListItemType.Item||e.Item.ItemType==System.Web.UI.WebControls.ListItemType.AlternatingItem)
			{
				((System.Web.UI.WebControls.Button)e.Item.FindControl("Button1")).Enabled = this.isAdmin;
			}
		}
		
		private void drp_Lblist_SelectedIndexChanged(object sender, EventArgs e)
		{
			RepMain_Bind();
		}
		
		private void RepMain_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
			// CommandName carries the tag id to delete.
			int TagID = Convert.ToInt32(e.CommandName);
			SysTAG.SysTAG_Delete(TagID);
			RepMain_Bind();
		}
		
		private void RepMain_Bind()
		{
			// With no groups loaded the selected value is empty, and binding is skipped.
			if (!String.IsNullOrEmpty(drp_Lblist.SelectedValue))
			{
				SysTAGCollection sysTagList = SysTAG.GetSysTagItems(Convert.ToInt32(drp_Lblist.SelectedValue));

				System.Collections.ArrayList sysTagList_Pager = null;
				AspNetPager1.RecordCount = sysTagList.Count;
				if (AspNetPager1.RecordCount == 0)
					AspNetPager1.CurrentPageIndex = 0;
				// CurrentPageIndex is used as 1-based. With PageSize 10 and 25 records, page 2
				// passes the test (20 < 25) and takes GetRange(10, 10). Page 3 fails it (30 < 25
				// is false) and takes the remaining 25 - 20 = 5 items from index 20.
				if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
				{
					sysTagList_Pager = sysTagList.GetRange(AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
				}
				else
				{
					int remainCount = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1)*AspNetPager1.PageSize;
					sysTagList_Pager = sysTagList.GetRange(AspNetPager1.PageSize*(AspNetPager1.CurrentPageIndex - 1), remainCount);
				}

				RepMain.DataSource = sysTagList_Pager;
				RepMain.DataBind();
			}
		}

		private void ShowDrpLB()
		{
			// No placeholder is added, so without lbid the first group is selected by default and
			// its tags are shown.
			SysTAGLBCollection sysTagLbList = SysTAG.GetSysTAGLB_Items();
			foreach (SysTAGLB_ent lbInfo in sysTagLbList)
			{
				System.Web.UI.WebControls.ListItem newListItem = new System.Web.UI.WebControls.ListItem();
				newListItem.Value = lbInfo.SysLBID.ToString();
				newListItem.Text = lbInfo.LbNAME;
				drp_Lblist.Items.Add(newListItem);
			}
		}
		
		
		public void AspNetPager1_PageChanged(object src, Wuqi.Webdiyer.PageChangedEventArgs e)
		{
			// Stored before rebinding because RepMain_Bind reads CurrentPageIndex to choose the
			// slice.
			AspNetPager1.CurrentPageIndex = e.NewPageIndex;
			RepMain_Bind();
		}
	}
}
