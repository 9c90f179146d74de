/*
 * Builds static HTML pages for the columns chosen under one site and one menu. Three cascading
 * lists drive it: the site list picks the menus, and the menu list picks the columns. On first
 * load the lists are filled in that order because each one reads the current selection of the one
 * before it. The button calls the page generator once for each column that is selected.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxriZa.DAL;
using IxriZa.Entities ;
using IxriZa.Collection ;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.CreateWeb.Html
{
    public partial class Create_uPage : IxriZa.WebPage.ValidationPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because event wiring
            // done in code is not kept between requests.
            drp_SiteList.SelectedIndexChanged +=new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            btnMenu.Click += new EventHandler(btnMenu_Click);
            if (!IsPostBack)
            {
                ShowSiteDrp();
                ShowMenuDrp();

                // This runs last because it reads the menu selection that ShowMenuDrp has just
                // set.
                ShowLmList(); //显示栏目列表
            }
        }

        private void btnMenu_Click(object sender, EventArgs e)
        {
            // Generation runs only for selected items, so a multi-select of three columns makes
            // three calls with the same site and menu IDs.
            foreach (ListItem li in ListBox1.Items)
            {
                if (li.Selected == true)
                { 
                    //生成静态Html文件
                    SiteWeb.CreateuPage(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(li.Value));
                }
             }

            // The success message shows after the loop even when no item was selected.
            ShowMsgModal("生成成功！");

        }

        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowLmList(); //显示栏目列表
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The menu list is rebuilt first so that ShowLmList reads the new menu selection,
            // which is the "0" placeholder after a rebuild.
            ShowMenuDrp();
            ShowLmList(); //显示栏目列表
        }

        private void ShowSiteDrp()
        {
            // Unlike the menu list, this list gets no placeholder, so the first site returned
            // starts out selected and drives the first menu query.
            int flag = 1;
            WebSite_Collection SiteList = WebSite.Get_WebSiteList(flag, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < SiteList.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = SiteList[i].SiteID.ToString();
                li.Text = SiteList[i].SiteName;
                drp_SiteList.Items.Add(li);
            }
        }
        //显示某个站点下面所有的导航栏
        private void ShowMenuDrp()
        {
            drp_MenuList.Items.Clear();
            int SiteID = Convert.ToInt32(drp_SiteList.SelectedValue);
            int flag = 1;
            int Attrib = 0;

            WebMenuCollection MenuList = WebMenu.Get_MenuList(SiteID, flag, Attrib, new string[] { "MenuID", "MenuName" });
            foreach(WebMenu_ent ent in MenuList)
            {
                ListItem li = new ListItem();
                li.Value = ent.MenuID.ToString();
                li.Text = ent.MenuName;

                drp_MenuList.Items.Add(li);
            }
            // The placeholder is inserted after filling, so it sits at index 0 and becomes the
            // default selection with value "0".
            drp_MenuList.Items.Insert(0, new ListItem("请选择", "0"));
        }
        //显示某个导航栏下面的所有栏目
        private void ShowLmList()
        {
            ListBox1.Items.Clear();
            int MenuId = Convert.ToInt32(drp_MenuList.SelectedValue);
            WebLmCollection LmList = WebLM.Get_LMList(MenuId, new string[] { "LmID", "LmName" });
            foreach(WebLm_ent ent in LmList)
            {
                ListItem li = new ListItem();
                li.Value = ent.LmID.ToString();
                li.Text = ent.LmName;

                ListBox1.Items.Add(li);
            }
            // Generation is possible only when the chosen menu has at least one column; for the
            // "0" placeholder this depends on what Get_LMList returns for ID 0.
            if (ListBox1.Items.Count < 1)
                btnMenu.Enabled=false;
            else
                btnMenu.Enabled =true;
        }

    }
}
