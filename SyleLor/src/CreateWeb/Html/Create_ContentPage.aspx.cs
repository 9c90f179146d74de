/*
 * Lets a user pick a site and a menu, then select product or article categories and generate
 * output for every product or article in them through SiteWeb. The controls cascade. Changing the
 * site reloads the menus and both lists, and changing the menu reloads both lists. Each list reads
 * the current site and menu selections. Handlers are rewired on every request, but the lists are
 * filled only on first load and are kept across postbacks by view state.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SolvoVel;
using IxriZa.DAL.Wz;
using IxriZa.Entities.Wz;
using IxriZa.WebPage;
using IxriZa.Common.HtmlControl;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Common;
using IxriZa.Collection;
using IxriZa.Collection.Wz;
using IxriZa.DAL.Product;
using IxriZa.Entities.Product;
using IxriZa.Collection.Product;


namespace SyleLor.SyleLor_Manager.CreateWeb.Html
{
    public partial class Create_ContentPage : ValidationPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because delegates wired
            // in code are not persisted between requests.
            this.drp_SiteList.SelectedIndexChanged += drp_SiteList_SelectedIndexChanged;
            this.drp_MenuList.SelectedIndexChanged += drp_MenuList_SelectedIndexChanged;
            this.ProLB_btn.Click += ProLB_btn_Click;
            this.WzListBtn.Click += WzListBtn_Click;
            if (!IsPostBack)
            {
                // The order matters: menus read the selected site, and both lists read the
                // selected site and menu. The site list has no placeholder, so the first site is
                // selected. The menu starts at its "0" placeholder, so the article list starts
                // empty.
                ShowSiteDrp();
                ShowMenuDrp();
                ShowProLb();
                ShowWzLB();
                // Control attributes are stored in view state, so adding the client handler once
                // on first load keeps it on later postbacks.
                drp_MenuList.Attributes.Add("onchange", "IntMsg();");
            }

        }

        void WzListBtn_Click(object sender, EventArgs e)
        {
            foreach (System.Web.UI.WebControls.ListItem item in WzLBlistbox.Items)
            {
                if (item.Selected)
                {
                    // Fetches only the WzID field of articles matching the chosen site, menu and
                    // category; a category with no articles is skipped.
                    WzCollection coll = Wz.Get_WzList(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(item.Value), false, new string[] { "WzID" });
                    if (coll.Count > 0)
                    {
                        foreach (Wz_Ent ent in coll)
                        {
                            SiteWeb.CreateWz(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(item.Value), ent.WzID);                          
                        }
                    }
                    
                }
            }
            // Shown once after all selected categories are processed, even when none was selected.
            ShowMsgModal("生成完成！");
        }

        void ProLB_btn_Click(object sender, EventArgs e)
        {
            foreach (System.Web.UI.WebControls.ListItem item in ProLBListBox.Items)
            {
                if (item.Selected)
                {
                    string LBIdSrt = string.Empty;
                    // GetAny_ParentLBID fills LBIdSrt through ref from the selected category
                    // value; that string both selects the products and is passed on to
                    // CreateProduct.
                    ProLB.GetAny_ParentLBID(item.Value, ref LBIdSrt);                    
                    ProductCollection coll = Product.GetProductList(LBIdSrt, 0, new string[] { "ProID" });
                    foreach (Product_Ent ent in coll)
                    {
                        SiteWeb.CreateProduct(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(item.Value), LBIdSrt, ent.ProID);                      
                    }
                }
            }
            ShowMsgModal("生成完成！");
        }

        #region 产品
        void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {            
            ShowProLb();
            ShowWzLB();
        }

        /// <summary>
        /// ProLB_HtmlControls fills a DropDownList, so a throwaway one serves as a container and
        /// its items are copied into the list box. The generate button is enabled only when at
        /// least one category came back.
        /// </summary>
        void ShowProLb()
        {
            ProLBListBox.Items.Clear();
            System.Web.UI.WebControls.DropDownList drp = new System.Web.UI.WebControls.DropDownList();
            ProLB_HtmlControls html = new ProLB_HtmlControls(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
            html.Showdrp_LBID(0, ref drp);
            foreach (System.Web.UI.WebControls.ListItem item in drp.Items)
            {
                ProLBListBox.Items.Add(item);
            }
            drp.Dispose();
            if (ProLBListBox.Items.Count < 1) ProLB_btn.Enabled = false; else ProLB_btn.Enabled = true;
        }
        #endregion
        #region 文章
        void ShowWzLB()
        {
            WzLBlistbox.Items.Clear();
            
            // Menu value "0" is the placeholder, so no categories are queried until a real menu is
            // chosen.
            if (drp_MenuList.SelectedValue != "0")
            {
                WzLBCollection coll = WzLB.Get_WzLbCollection(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue),new string [0]);
                foreach (WzLB_Ent ent in coll)
                {
                    System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                    item.Value = ent.LbID.ToString();
                    item.Text = ent.LbName;
                    WzLBlistbox.Items.Add(item);
                }
            }
            if (WzLBlistbox.Items.Count < 1) WzListBtn.Enabled = false; else WzListBtn.Enabled = true;
        }
        #endregion

        void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp();
            ShowProLb();
            ShowWzLB();
        }
        void ShowMenuDrp()
        {
            drp_MenuList.Items.Clear();
            int iSiteID = Convert.ToInt32(drp_SiteList.SelectedValue);
            string[] Fields = { "MenuID", "MenuName" };
            WebMenuCollection coll = WebMenu.Get_MenuList(iSiteID, Fields);
            foreach (WebMenu_ent ent in coll)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                item.Value = ent.MenuID.ToString();
                item.Text = ent.MenuName;
                drp_MenuList.Items.Add(item);
            }
            // Inserted after the loop so the placeholder sits at index 0 and becomes the default
            // selection each time the list is rebuilt.
            drp_MenuList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择", "0"));
        }
        void ShowSiteDrp()
        {
            int iDisplay = 1;
            string[] TmpField = { "SiteID", "SiteName" };
            WebSite_Collection coll = WebSite.Get_WebSiteList(iDisplay, TmpField);
            for (int i = 0; i < coll.Count; i++)
            {
                System.Web.UI.WebControls.ListItem TmpList = new System.Web.UI.WebControls.ListItem();
                TmpList.Value = coll[i].SiteID.ToString();
                TmpList.Text = coll[i].SiteName;
                drp_SiteList.Items.Add(TmpList);
            }
        }
    }
}
