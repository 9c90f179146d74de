/*
 * Admin page that regenerates static output for the website chosen in drp_SiteList: its index
 * page, one index page per listed menu, a site map page, a link page, and a site map XML built
 * from a URL read through Regedit. Page_Load wires the buttons and the drop-down on every request.
 * Only on the first request does it fill the site list and then the menu list, so the menu list
 * starts from the first site. Changing the site rebuilds the menu list. Each button calls its
 * SiteWeb generator and then shows the same modal message.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.CreateWeb.Html
{
    public partial class Create_Index :ValidationPage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected Label Label1;
        protected DropDownList drp_SiteList;
        protected Button btnIndex;
        protected Button btnAll;
        protected Button btnMap;
        protected Button btnXml;
        protected Button btnLink;
        protected ListBox ListBox1;
        protected Button btnMenu;
        protected UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every load, postbacks included, so that they exist when
            // ASP.NET raises the click events after Page_Load.
            btnIndex.Click += new EventHandler(btnIndex_Click);
            btnMenu.Click += new EventHandler(btnMenu_Click);
            btnAll.Click += new EventHandler(btnAll_Click);
            btnMap.Click += new EventHandler(btnMap_Click);
            btnLink.Click += new EventHandler(btnLink_Click);
           btnXml.Click += new EventHandler(btnXml_Click);

            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            if (!IsPostBack)
            {
                // Order matters here: ShowMenuList reads drp_SiteList.SelectedValue. If no sites
                // are returned, that value is empty and Convert.ToInt32("") throws a
                // FormatException.
                ShowSiteDrp();
                ShowMenuList();
            }
        }

        void btnXml_Click(object sender, EventArgs e)
        {
            // The XML generator takes the unit URL from Regedit, not a site id, so the drop-down
            // selection plays no part in it.
            string url = Regedit.Get_UnitInfo(new string[] { "URL" }).URL;
            SiteWeb.Create_SiteMapXML(url);
            ShowMsgModal("生成成功！");
        }

        void btnLink_Click(object sender, EventArgs e)
        {
            SiteWeb.CreateLinkPage(Convert.ToInt32(drp_SiteList.SelectedValue));
            ShowMsgModal("生成成功！");
        }

        void btnMap_Click(object sender, EventArgs e)
        {
            SiteWeb.CreateSiteMap(Convert.ToInt32(drp_SiteList.SelectedValue));
            ShowMsgModal("生成成功！");
        }

        void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuList();
        }

        void btnIndex_Click(object sender, EventArgs e)
        {
            SiteWeb.CreateIndexPage(Convert.ToInt32(drp_SiteList.SelectedValue));
            ShowMsgModal("生成成功！");
        }

        void btnMenu_Click(object sender, EventArgs e)
        {
            // Only the selected list items are generated. If nothing is selected, no page is
            // built, but the success message is still shown.
            foreach (ListItem Item in ListBox1.Items)
            {
                if(Item.Selected)
                    SiteWeb.CreateMenuIndex(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(Item.Value));
           }
            ShowMsgModal("生成成功！");
        }

        /// <summary>
        /// 生成全部: 首页、所有栏目首页、网站地图、友情链接页, 最后是 sitemap.xml
        /// </summary>
        void btnAll_Click(object sender, EventArgs e)
        {
            // Unlike btnMenu_Click, this loop ignores the selection and builds every item in
            // ListBox1. That list only holds menus that passed the filter in ShowMenuList.
            int Site = Convert.ToInt32(drp_SiteList.SelectedValue);
            SiteWeb.CreateIndexPage(Site);
            foreach (ListItem Item in ListBox1.Items)
                SiteWeb.CreateMenuIndex(Site, Convert.ToInt32(Item.Value));
            SiteWeb.CreateSiteMap(Site);
            SiteWeb.CreateLinkPage(Site);
            SiteWeb.Create_SiteMapXML(Regedit.Get_UnitInfo(new string[] { "URL" }).URL);
            ShowMsgModal("生成成功！");
        }

        private void ShowSiteDrp()
        {
            int SiteAct = 1;
            // Passes 1 as the SiteAct argument and asks only for the SiteID and SiteName fields.
            // These become the item value and the item text.
            WebSite_Collection CollList = WebSite.Get_WebSiteList(SiteAct, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < CollList.Count; i++)
            {
                ListItem Item = new ListItem();
                Item.Value = CollList[i].SiteID.ToString();
                Item.Text = CollList[i].SiteName;
                this.drp_SiteList.Items.Add(Item);
            }
        }

        private void ShowMenuList()
        {
           // The list is cleared first so that switching sites replaces the earlier site's menus
           // instead of adding to them.
           this.ListBox1.Items.Clear();
            int Site = Convert.ToInt32(drp_SiteList.SelectedValue);
            int MenuAct = 1;
            WebMenuCollection CollList = WebMenu.Get_MenuList(Site,MenuAct,new string[]{"MenuID","MenuName", "IsOutUrl", "GoLmID" });
            foreach (WebMenu_ent ent in CollList)
            {
                // Keeps a menu only when IsOutUrl is not 1 and GoLmID is 0. For example, IsOutUrl
                // 1 with GoLmID 0 is skipped, and so is IsOutUrl 0 with GoLmID 5.
                if (ent.IsOutUrl != 1 && ent.GoLmID == 0)
                {
                    ListItem Item = new ListItem();
                    Item.Value = ent.MenuID.ToString();
                    Item.Text = ent.MenuName;
                    this.ListBox1.Items.Add(Item);
                }
                   
            }
            // With no usable menus, btnMenu is disabled, since there would be nothing to select.
            if(ListBox1.Items.Count < 1)
               this.btnMenu.Enabled = false ;
            else
            this.btnMenu.Enabled = true ;
        }
    }
}
