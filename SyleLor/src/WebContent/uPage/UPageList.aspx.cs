/*
 * Lets an operator pick a site and a navigation menu, then shows that menu's visible columns as a
 * row of clickable cells. Each cell opens Content.aspx for its column. The site list starts on the
 * default site, which fills the menu list. Picking a menu builds the cells and registers a startup
 * script that clicks the first one, or sends the main frame to ShowTip.aspx when there are none.
 * Changing the site only rebuilds the menu list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Common;
using IxriZa.Entities;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.WebContent.uPage
{
    public partial class uPageList :ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Wired on every request so dropdown postbacks raise these handlers.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            if (!IsPostBack)
            {
                ShowSiteDrp();
            }
        }

        /// <summary>
        /// 导航栏Drp
        /// </summary>
        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowLm(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
        }

        private void ShowLm(string SiteId, string MenuId)
        {
            // Stays true only when the list is empty, which selects the fallback script below.
            bool rpt = true;
            lit_Lmlink.Text = "";
            int siteid = Convert.ToInt32(SiteId);
            int menuid = Convert.ToInt32(MenuId);
            int IsShow = 1; //是否显示在页面 0 不显示 1 显示
            WebLmCollection list = WebLM.Get_LMList(siteid, menuid, IsShow,"LmID","LmName");
            for (int i = 0; i < list.Count; i++)
            {
                string LmId = list[i].LmID.ToString();
                string LmName = list[i].LmName;
                // Each cell gets the id btn plus its index and passes the total count and its
                // target URL to ClickBtn. With three columns the ids run from btn0 to btn2, and
                // each call passes 3.
                lit_Lmlink.Text += "<td width=\"80\" nowrap id=\"btn" + i + "\" onclick=\"ClickBtn(this," + list.Count + ",'Content.aspx?LmId=" + LmId + "');\" class=\"ActiveBtn1\" align=\"center\">" + LmName + "</td>";
                if (i == 0)
                {
                    rpt = false;
                    // Registered against UpdatePanel1 so it runs after the partial postback and
                    // opens the first column automatically.
                    ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "", "ClickBtn(document.getElementById('btn" + i + "')," + list.Count + ",'Content.aspx?LmId=" + LmId + "');", true);
                }
            }
            if (rpt)
            {
                // With no columns, the main frame shows ShowTip.aspx instead.
                ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "", "parent.mainFrame.location.href = \"ShowTip.aspx\";", true);
            }
        }

        /// <summary>
        /// 选择站点
        /// </summary>
        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp(drp_SiteList.SelectedValue);
        }

        private void ShowSiteDrp()
        {
            int IsAct = 1;  //是否启用
            WebSite_Collection list = WebSite.Get_WebSiteList(IsAct, "SiteID","SiteName");
            for (int i = 0; i < list.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = list[i].SiteID.ToString();
                item.Text = list[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // Preselects DefaultSite's ID, then fills the menus of that site.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
            ShowMenuDrp(drp_SiteList.SelectedValue);
        }

        /// <summary>
        /// 根据站点得到导航
        /// </summary>
        /// <param name="SiteId"></param>
        private void ShowMenuDrp(string SiteId)
        {
            // Cleared because this runs again on each site change.
            drp_MenuList.Items.Clear();
            int siteid = Convert.ToInt32(SiteId);
            int IsAct = 1;  //是否启用
            int AttRib = 0; //栏目属性: 0 单页
            WebMenuCollection list = WebMenu.Get_MenuList(siteid, IsAct, AttRib, "MenuID", "MenuName");
            for (int i = 0; i < list.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = list[i].MenuID.ToString();
                item.Text = list[i].MenuName;
                drp_MenuList.Items.Add(item);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选择导航栏", "0"));
        }
    }
}
