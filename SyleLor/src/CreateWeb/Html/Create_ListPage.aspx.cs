/*
 * Lets a user pick a site, then a menu under that site, then product and article categories, and
 * generates list pages through SiteWeb for every category selected. On first load the controls
 * fill in dependency order: sites, then the menus of the selected site, then both category lists
 * for the selected site and menu. Changing the site refills the menus and both category lists.
 * Changing the menu refills only the two category lists. Each generate button is disabled while
 * its list is empty, and the click handlers read the current site and menu selections when the
 * button is pressed.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL.Product;
using SolvoVel;
using IxriZa.Common.HtmlControl;
using IxriZa.Collection.Wz;
using IxriZa.Entities.Wz;
namespace SyleLor.SyleLor_Manager.CreateWeb.Html
{
    public partial class Create_ListPage : IxriZa.WebPage.ValidationPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.DropDownList drp_MenuList;
        protected System.Web.UI.WebControls.ListBox ProLBListBox;
        protected System.Web.UI.WebControls.Button ProLB_btn;
        protected System.Web.UI.WebControls.ListBox WzLBlistbox;
        protected System.Web.UI.WebControls.Button WzListBtn;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because the wiring is
            // done here in code and postback events are raised after Page_Load.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            ProLB_btn.Click += new EventHandler(ProLB_btn_Click);
            WzListBtn.Click += new EventHandler(WzListBtn_Click);
            // Lists are built only on the first request; on postback they are restored by the
            // framework, and rebuilding them here would reset the user's selections before the
            // handlers read them.
            if (Page.IsPostBack == false)
            {
                // Order matters: ShowMenuDrp reads drp_SiteList.SelectedValue, and both category
                // loaders read the site and menu values, so sites must exist first.
                ShowSiteDrp();
                ShowMenuDrp();
                ShowProLb();
                ShowWzLB();
                // Adds a browser-side call to IntMsg() that runs when the menu selection changes,
                // alongside the server-side SelectedIndexChanged handling.
                drp_MenuList.Attributes.Add("onchange", "IntMsg();");
            }
        }

        /// <summary>
        /// 生成文章栏目页面
        /// </summary>
        private void WzListBtn_Click(object sender, EventArgs e)
        {
            // Generates one article list page per selected item. The site and menu IDs are
            // converted again on every call. The button is enabled only when ShowWzLB found items,
            // which it loads only for a real menu rather than the "0" placeholder.
            foreach (ListItem One in WzLBlistbox.Items)
            {
                if (One.Selected == true)
                {
                    SiteWeb.CreateWzListOnPage(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(One.Value));
                }
            }
            // Shown whatever the number of selected items, including none.
            base.ShowMsgModal("生成成功！");
        }

        /// <summary>
        /// 生成商品栏目页面
        /// </summary>
        private void ProLB_btn_Click(object sender, EventArgs e)
        {
            CreateProList();
            base.ShowMsgModal("生成成功！");
        }

        /// <summary>
        /// 生成商品栏目页面
        /// </summary>
        private void CreateProList()
        {
            // PLBIDs is reset to an empty string for each selected category before
            // ProLB.GetAny_ParentLBID fills it through ref, so one category's parent IDs never
            // carry into the next call.
            string PLBIDs = null;
            foreach (ListItem One in ProLBListBox.Items)
            {
                if (One.Selected == true)
                {
                    PLBIDs = "";
                    ProLB.GetAny_ParentLBID(One.Value, ref PLBIDs);
                    // Passes the site, the menu, the category ID and that category's parent-ID
                    // string.
                    SiteWeb.CreateProListOnPage(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), Convert.ToInt32(One.Value), PLBIDs);
                }
            }
        }

        /// <summary>
        /// The site is unchanged, so only the category lists depend on the new menu.
        /// </summary>
        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowProLb();
            ShowWzLB();
        }
        /// <summary>
        /// 商品类别
        /// </summary>
        private void ShowProLb()
        {
            ProLBListBox.Items.Clear();
            // ProLB_HtmlControls.Showdrp_LBID fills a DropDownList by ref, so a temporary one
            // serves as a buffer; its items are copied into the list box and the temporary control
            // is then disposed.
            DropDownList drp_LBID = new DropDownList();
            ProLB_HtmlControls ProLBDP = new ProLB_HtmlControls(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
            ProLBDP.Showdrp_LBID(0, ref drp_LBID);
            foreach (ListItem OneItem in drp_LBID.Items)
            {
                ProLBListBox.Items.Add(OneItem);
            }
            drp_LBID.Dispose();
            // Blocks generation when the site and menu yield no product categories.
            if (ProLBListBox.Items.Count < 1) ProLB_btn.Enabled = false;
            else ProLB_btn.Enabled = true;
        }

        /// <summary>
        /// 文章类别
        /// </summary>
        private void ShowWzLB()
        {
            WzLBlistbox.Items.Clear();
            // "0" is the value of the "请选择" placeholder that ShowMenuDrp inserts, so article
            // categories stay empty until a real menu is chosen; the product list does no such
            // check.
            if (drp_MenuList.SelectedValue != "0")
            {
                WzLBCollection WzItm = IxriZa.DAL.Wz.WzLB.Get_WzLbCollection(System.Convert.ToInt32(drp_SiteList.SelectedValue), System.Convert.ToInt32(drp_MenuList.SelectedValue));
                foreach (WzLB_Ent item in WzItm)
                {
                    var Item = new System.Web.UI.WebControls.ListItem();
                    Item.Value = item.LbID.ToString();
                    Item.Text = item.LbName;
                    WzLBlistbox.Items.Add(Item);
                }
            }
            if (WzLBlistbox.Items.Count < 1) WzListBtn.Enabled = false;
            else WzListBtn.Enabled = true;
        }

        /// <summary>
        /// A new site invalidates the menus, so they are rebuilt first and the category lists are
        /// then rebuilt against the rebuilt menu list.
        /// </summary>
        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp();
            ShowProLb();
            ShowWzLB();
        }

        /// <summary>
        /// 栏目列表
        /// </summary>
        private void ShowMenuDrp()
        {
            // Cleared first so repeated calls after site changes do not append duplicates.
            drp_MenuList.Items.Clear();
            int SiteID = System.Convert.ToInt32(drp_SiteList.SelectedValue);
            // Names the two columns Get_MenuList is asked for; only MenuID and MenuName are read
            // below.
            string[] Fields = { "MenuID", "MenuName" };
            var drp_Menu = IxriZa.DAL.WebMenu.Get_MenuList(SiteID, Fields);
            foreach (IxriZa.Entities.WebMenu_ent item in drp_Menu)
            {
                var Item = new System.Web.UI.WebControls.ListItem();
                Item.Value = item.MenuID.ToString();
                Item.Text = item.MenuName;
                drp_MenuList.Items.Add(Item);
            }
            // The placeholder goes to index 0 with value "0", the value ShowWzLB treats as no menu
            // chosen.
            drp_MenuList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择", "0"));
        }

        /// <summary>
        /// 站点列表
        /// </summary>
        private void ShowSiteDrp()
        {
            // Filters with SiteAct 1, the same value AddSite stores in SiteACT when its active box
            // is checked.
            int SiteAct = 1;
            string[] Fields = { "SiteID", "SiteName" };
            var drp_SiteInfo = IxriZa.DAL.WebSite.Get_WebSiteList(SiteAct, Fields);
            // No placeholder is added here, so the first site starts selected; if no sites come
            // back, SelectedValue is an empty string and the Convert.ToInt32 in ShowMenuDrp throws
            // a FormatException.
            for (int i = 0; i < drp_SiteInfo.Count; i++)
            {
                var Item = new System.Web.UI.WebControls.ListItem();
                Item.Value = drp_SiteInfo[i].SiteID.ToString();
                Item.Text = drp_SiteInfo[i].SiteName;
                drp_SiteList.Items.Add(Item);
            }
        }
    }
}
