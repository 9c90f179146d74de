/*
 * Shows the product category tree for a chosen site and menu. On first load the site list gets a
 * "0" placeholder and the default site is preselected, which loads that site's menus and its tree.
 * Later site changes reload the menus and then the tree, and menu changes reload only the tree.
 */
using System;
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
using IxriZa.DAL.Product;
using IxriZa.Entities.Product;
using IxriZa.Collection.Product;


namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public partial class ProTree : ValidationPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            this.drp_SiteList.SelectedIndexChanged +=drp_SiteList_SelectedIndexChanged;
            this.drp_MenuList.SelectedIndexChanged += drp_MenuList_SelectedIndexChanged;
            
            if (!IsPostBack)
            {
                ShowSiteDrp();
               
            }

        }

        void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowTree();
        }

        void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Menus are rebuilt before the tree so ShowTree reads the new site's selected menu.
            ShowMenuDrp(drp_SiteList.SelectedValue);
            ShowTree();
        }

        void ShowTree()
        {
            TreeView1.Nodes.Clear();
            // An empty menu value, as when the list has no items, is treated as menu 0.
            int MenuId = drp_MenuList.SelectedValue == "" ? 0 : Convert.ToInt32(drp_MenuList.SelectedValue);
            ProLB_HtmlControls html = new ProLB_HtmlControls(drp_SiteList.SelectedValue, MenuId.ToString(), "ProductList.aspx");
            // Builds the tree starting at category 0 with no parent node.
            html.ShowTREE(0, null, ref TreeView1, false);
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
            drp_SiteList.Items.Insert(0,new System.Web.UI.WebControls.ListItem("请选择站点","0"));
            // The default site id must match a listed item; setting SelectedValue to a value not
            // in the list throws ArgumentOutOfRangeException.
            drp_SiteList.SelectedValue = this.DefaultSite.SiteID.ToString();
            ShowMenuDrp(drp_SiteList.SelectedValue);
            ShowTree();

        }
        void ShowMenuDrp(string SiteId)
        {
            this.drp_MenuList.Items.Clear();
            int iSiteID = Convert.ToInt32(SiteId);
            int iDisplay = 1; int iAttRib = 1;
            string[] _Fields = { "MenuID", "MenuName" };
            // Passes display and attribute values of 1 and fetches only the id and name fields.
            WebMenuCollection coll = WebMenu.Get_MenuList(iSiteID, iDisplay, iAttRib, _Fields);
            for (int i = 0; i < coll.Count; i++)
            {
                System.Web.UI.WebControls.ListItem TmpList = new System.Web.UI.WebControls.ListItem();
                TmpList.Value = coll[i].MenuID.ToString();
                TmpList.Text = coll[i].MenuName;
                this.drp_MenuList.Items.Add(TmpList);
            }
            this.drp_MenuList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选导航", "0"));
            // Selects the first real menu when one exists, so the tree shows that menu rather than
            // the placeholder; with none, the "0" placeholder stays selected.
            if (this.drp_MenuList.Items.Count > 1)
                this.drp_MenuList.SelectedIndex = 1;
        }
    }
}
