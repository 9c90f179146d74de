/*
 * Edits the WebLM record named by the LmID query value. The first load fills the site list, reads
 * the record, then fills the menu and template lists for the record's site and selects the stored
 * values. Changing the site reloads the menu and template lists for that site. OkBtn gathers nine
 * values in the same order as the field names and writes them with WebLM.Update.
 */
using System;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.WebSet.upage
{
	public class LMEdit : IxriZa.WebPage.FrmControl
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.DropDownList drp_SiteList;
		protected System.Web.UI.WebControls.DropDownList drp_MenuList;
		protected System.Web.UI.WebControls.TextBox txt_LmName;
		protected System.Web.UI.WebControls.TextBox txt_uPageFile;
		protected System.Web.UI.WebControls.TextBox txt_MateKey;
		protected System.Web.UI.WebControls.TextBox txt_MateDesc;
		protected System.Web.UI.WebControls.CheckBox chx_Act;
		protected System.Web.UI.WebControls.TextBox txt_SortNo;
		protected System.Web.UI.WebControls.DropDownList drp_TempList;
		protected System.Web.UI.WebControls.Button OkBtn;
		protected System.Web.UI.UpdateProgress UpdateProgress1;

		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
			// Attached on every request so the postback events reach their handlers.
			this.OkBtn.Click += new EventHandler(OkBtn_Click);
			if (!IsPostBack)
			{
				Set_Control();
				Get_LmInfo();
			}
		}
	
		#region 确定按钮
		private void OkBtn_Click(object sender, EventArgs e)
		{
			// The checkbox is stored as "1" or "0".
			int act = (chx_Act.Checked==true)?1:0;
			// Positions must match the fields array below: SiteID, MenuID, LmName, uPageFile,
			// MateKey, MateDesc, SortNo, Act, TempID. uPageFile is also lower-cased, while the
			// other texts are only trimmed.
			string[] values = {
								drp_SiteList.SelectedValue,
								drp_MenuList.SelectedValue,
								txt_LmName.Text.Trim(),
								txt_uPageFile.Text.Trim().ToLower(),
								txt_MateKey.Text.Trim(),
								txt_MateDesc.Text.Trim(),
								txt_SortNo.Text.Trim(),
								act.ToString(),
								drp_TempList.SelectedValue
							  };
			// Convert.ToInt32 gives 0 when LmID is absent and throws when it is not numeric.
			int LmId = System.Convert.ToInt32(Request.QueryString.Get("LmID"));
			string[] fields = {"SiteID", "MenuID", "LmName", "uPageFile", "MateKey", "MateDesc", "SortNo", "Act","TempID"};
			WebLM.Update(values, LmId, fields);
			ShowMsgModal("设置成功！");
		}
		#endregion
		
		#region 站点选择事件
		private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Both lists are cleared and refilled for the new site; picking the placeholder loads
			// them for site 0.
			ShowMenuDrp(drp_SiteList.SelectedValue);
			ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
		}
		#endregion
		
		#region 设置控件
		private void Set_Control()
		{
            // Runs the client-side IsDigit() on each key press in the sort box.
            this.txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
		}
		#endregion
		
		#region 获取栏目基本信息
		private void Get_LmInfo()
		{
			// Order matters here. Each dropdown is filled before its SelectedValue is set, because
			// assigning a value that no item has throws. The menus and templates are loaded only
			// after the site is selected.
			ShowSiteDrp();

			WebLm_ent lmInfo = WebLM.Get_WebLMInfo(System.Convert.ToInt32(Request.QueryString.Get("LmID")), new string[0]);
			drp_SiteList.SelectedValue = lmInfo.SiteID.ToString();
			ShowMenuDrp(drp_SiteList.SelectedValue);
			drp_MenuList.SelectedValue = lmInfo.MenuID.ToString();
			txt_LmName.Text = lmInfo.LmName;
			txt_uPageFile.Text = lmInfo.uPageFile;
            // The page file name is shown but cannot be edited.
            txt_uPageFile.Enabled = false;
			txt_MateKey.Text = lmInfo.MateKey;
			txt_MateDesc.Text = lmInfo.MateDesc;
			chx_Act.Checked = (lmInfo.Act==1);
			txt_SortNo.Text = lmInfo.SortNo.ToString();
			ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
			// Replaces the preselection that ShowDrpTempList made from DefaultAct, so the record's
			// own template is shown.
			drp_TempList.SelectedValue = lmInfo.TempID.ToString();
		}
		#endregion
		
		#region 显示站点下拉菜单
		/// <summary>
		/// Appends without clearing the list, and is only called from Get_LmInfo on the first load.
		/// </summary>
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
			drp_SiteList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择站点","0"));
		}
		#endregion
		
		#region 显示导航栏下拉菜单
		private void ShowMenuDrp(string SiteId)
		{
			drp_MenuList.Items.Clear();
			
			// The placeholder's "0" becomes site id 0.
			int siteId = System.Convert.ToInt32(SiteId);
			int act = 1;
			int attrib = 0;
			
			WebMenuCollection menuList = IxriZa.DAL.WebMenu.Get_MenuList(siteId,act, attrib, new string[] {"MenuID", "MenuName"});

			for (int i=0; i<menuList.Count; i++)
			{
				System.Web.UI.WebControls.ListItem newItem = new System.Web.UI.WebControls.ListItem();
				newItem.Value = menuList[i].MenuID.ToString();
				newItem.Text = menuList[i].MenuName;
				drp_MenuList.Items.Add(newItem);
			}
			
			drp_MenuList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择导航栏", "0"));
		}
		#endregion
		
		#region 显示模板下拉菜单
		private void ShowDrpTempList(int SiteId)
		{
			drp_TempList.Items.Clear();
			TempCollection tempList = Templates.GetTemplatesItems(Templates.TempType.uPage, SiteId);
			foreach (Template_Ent tempInfo in tempList)
			{
				System.Web.UI.WebControls.ListItem newListItem = new System.Web.UI.WebControls.ListItem();
				newListItem.Value = tempInfo.TempID.ToString();
				newListItem.Text = tempInfo.TempName;
				// The site's default template starts out selected, so after a site change OkBtn
				// saves that template unless another is picked.
				if (tempInfo.DefaultAct==1)
					newListItem.Selected=true;
				drp_TempList.Items.Add(newListItem);
			}
			// Inserting the placeholder afterwards leaves the default template's selection in
			// place.
			drp_TempList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择模板", "0"));
		}
		#endregion
		
		
	}
}
