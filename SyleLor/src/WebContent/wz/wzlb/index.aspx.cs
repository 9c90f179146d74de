/*
 * Lists the categories for the selected site and menu in a repeater. It also saves the edited sort
 * numbers of checked rows and deletes a category together with its generated files. On first load
 * it fills the sites and the menus, with the first real menu auto-selected, and then binds. A site
 * change rebuilds the menus before rebinding, and a menu change only rebinds. Every action
 * finishes by rebinding with the current dropdown selections, so the list reflects the database
 * after each change.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa;
using IxriZa.Common;
using IxriZa.Entities;
using IxriZa.Entities.Wz;
using IxriZa.DAL;
using IxriZa.DAL.Wz;
using IxriZa.Collection;
using IxriZa.WebPage;
namespace SyleLor.SyleLor_Manager.WebContent.wz.wzlb
{
    /// <summary>
    /// 名    称：我转类别
    /// </summary>
    public partial class index : IxriZa.WebPage.ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            btn_Sort.Click += new EventHandler(btn_Sort_Click);
            if (!IsPostBack)
            {
                ShowSiteDrp();
                //绑定站点、栏目列表
                if (!string.IsNullOrEmpty(drp_SiteList.SelectedValue) && drp_SiteList.SelectedValue!="")
                {
                    ShowMenuDrp(drp_SiteList.SelectedValue);
                    RepMain_Bind(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
                } 
            }
        }

        private void btn_Sort_Click(object sender, EventArgs e)
        {
            // Checked checkboxes sharing the name "chxbox" post as a single comma-joined string,
            // for example "3,7".
            string CheckBoxValue = Request.Form.Get("chxbox");
            if (!string.IsNullOrEmpty(CheckBoxValue)) 
            {
                // RemoveEmptyEntries drops the empty pieces that stray commas would leave.
                string[] CheckVal = CheckBoxValue.Split(new string[] {","},StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < CheckVal.Length; i++)
                {
                    // For ID 3 the new sort number is read from the form field "SortNo_3" and
                    // stored as the only value matched to the column "SortNo".
                    string[] AttValue = new string[] { Request.Form.Get("SortNo_" + CheckVal[i]) };
                    WzLB.Wzlb_Update(Convert.ToInt32(CheckVal[i]), AttValue, "SortNo");
                }
            }
            // The list is rebound even when nothing was checked.
            RepMain_Bind(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
        }

        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The row's CommandName carries the category ID itself, for example "12", and not a
            // command verb.
            string lbidStr = e.CommandName;
            int Lbid = Convert.ToInt32(lbidStr);
            // Only the fields needed to locate the generated files are loaded.
            WzLB_Ent wzlbEnt = WzLB.Get_WzlbInfo(Lbid, "SiteID", "MenuID", "FileName");
          //删除相对应的文章列表
            string MenuUrl = GetSiteMenuUrl(wzlbEnt.SiteID, wzlbEnt.MenuID);//获取栏目存放路径
            string Postfix = Funcs.GetConfigValue("htmlext");//后缀
            // The trailing separator is trimmed so the string matches what Path.GetDirectoryName
            // returns in the comparison below.
            string MenuDir = System.IO.Path.GetFullPath(Server.MapPath(MenuUrl)).TrimEnd(System.IO.Path.DirectorySeparatorChar);
            // With FileName "news" and an extension of ".html", the pattern "news*.html" matches
            // files such as news.html and news_2.html in the top folder only.
            string[] filelist = System.IO.Directory.GetFiles(MenuDir, wzlbEnt.FileName + "*" + Postfix);
            foreach (string fil in filelist)
            {
                // Only files whose parent folder equals the menu folder, compared ignoring case,
                // are deleted.
                if (string.Equals(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fil)), MenuDir, StringComparison.OrdinalIgnoreCase))
                    System.IO.File.Delete(fil);
            }
            // The row is deleted only after the file step, so an exception while listing or
            // deleting files leaves the record in place.
            WzLB.Wzlb_Delete(Convert.ToInt32(lbidStr));
            RepMain_Bind(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
        }

        private void RepMain_Bind(string SiteId, string MenuId)
        {
            //显示数据
            RepMain.DataSource = WzLB.Get_WzLbCollection(Convert.ToInt32(SiteId), Convert.ToInt32(MenuId), "LbID", "LbName", "SortNo");
            RepMain.DataBind();
        }

        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            RepMain_Bind(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp(drp_SiteList.SelectedValue);
            RepMain_Bind(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
        }

        /// <summary>
        /// No placeholder is added, so the first active site is selected by default. If no site is
        /// active, the value is empty and the check in Page_Load skips binding.
        /// </summary>
        private void ShowSiteDrp()
        {
            int IsAct = 1;
            WebSite_Collection wsc = WebSite.Get_WebSiteList(IsAct, "SiteID", "SiteName");
            for (int i = 0; i < wsc.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = wsc[i].SiteID.ToString();
                li.Text = wsc[i].SiteName;
                drp_SiteList.Items.Add(li);
            }
        }

        private void ShowMenuDrp(string SiteId)
        {
            drp_MenuList.Items.Clear();
            //获取栏目列表
            int SiteID = Convert.ToInt32(SiteId);
            int IsAct = 1;//启用
            int AttRib=2;//文章栏目
            WebMenuCollection wsc = WebMenu.Get_MenuList(SiteID, IsAct,AttRib, "MenuID", "MenuName");
            for (int i = 0; i < wsc.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = wsc[i].MenuID.ToString();
                li.Text = wsc[i].MenuName;
                drp_MenuList.Items.Add(li);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选导航", "0"));
            // The first real menu is preselected so the first bind shows categories instead of the
            // "0" placeholder. With no menus, the list stays on "0".
            if (drp_MenuList.Items.Count > 1) drp_MenuList.SelectedIndex = 1;
        }
    }
}
