/*
 * Adds a link record. On first load it fills three dropdowns: active sites, the selected site's
 * navigation menus and link categories. It then registers validation on four inputs. Changing the
 * site rebuilds the menu list. On OK the selections and trimmed text are packed into a value array
 * matched by position to column names, then inserted through FLink.Link_Insert.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using IxriZa.WebPage;
using IxriZa.Entities;
using IxriZa.Entities.Link;
using IxriZa.Collection;
using IxriZa.DAL;
using IxriZa.Collection.Link;
using IxriZa.DAL.Link;


namespace SyleLor.SyleLor_Manager.Manager.Link.query
{
    public class AddFrm:FrmControl
    {
        #region 窗体对象
        protected HtmlHead Head1;

        protected HtmlForm form1;

        protected ScriptManager ScriptManager1;

        protected UpdatePanel UpdatePanel1;

        protected DropDownList drp_SiteList;

        protected DropDownList drp_MenuList;

        protected DropDownList drp_LbList;

        protected TextBox txt_SiteName;

        protected TextBox txt_LinkName;

        protected TextBox txt_LinkUrl;

        protected TextBox txt_Logo;

        protected CheckBox chk_Act;

        protected CheckBox chk_isHome;

        protected Button OkBtn;

        protected UpdateProgress UpdateProgress1;
        #endregion
        #region 事件处理
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are wired on every request, postbacks included, since the page object is
            // recreated each time and earlier wiring is gone.
            drp_SiteList.SelectedIndexChanged += drp_SiteList_SelectedIndexChanged;
            OkBtn.Click += OkBtn_Click;
            if (!IsPostBack)
            {
                ShowSiteDrp();
                // Must run after ShowSiteDrp, which preselects the default site; the menu list is
                // loaded for that selected site's ID.
                ShowMenuDrp(drp_SiteList.SelectedValue);
                ShowLBdrp();
                SetControl();
            }
        }
        void OkBtn_Click(object sender, EventArgs e)
        {
            // Check boxes become the strings "1" or "0" because the insert takes every value as a
            // string.
            string isAct = chk_Act.Checked ? "1" :"0" ;
            string isHome = chk_isHome.Checked ? "1" : "0";
            // Order must match the column array passed to Link_Insert, ten values for ten columns;
            // for example index 7, "0", goes to SortNo, so a new link starts with sort number 0.
            string[] arrVal = new string[] {
                drp_LbList.SelectedValue,
                drp_SiteList.SelectedValue,
                drp_MenuList.SelectedValue,
                txt_SiteName.Text.Trim(),
                txt_LinkName.Text.Trim(),
                txt_LinkUrl.Text.Trim(),
                txt_Logo.Text.Trim(),
                "0",
                isAct,
                isHome
            };
            FLink.Link_Insert(arrVal,new string[] {"LbID","SiteID","MenuID","SiteName","LinkName","LinkUrl","LogoUrl","SortNo","Act","isHome" });
            ShowMsgModal("增加成功！");
        }
        void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refills the menus for the newly chosen site; ShowMenuDrp clears the list first, so
            // old menus do not accumulate.
            ShowMenuDrp(drp_SiteList.SelectedValue);
        }
        #endregion
        #region 用户定义方法
        /// <summary>
        /// 显示站点下拉框
        /// </summary>
        private void ShowSiteDrp()
        {
            const int IsUse =1;
            WebSite_Collection arrSiteItem =  WebSite.Get_WebSiteList(IsUse, new string[]{"SiteID","SiteName"});
            for (int i = 0; i < arrSiteItem.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = arrSiteItem[i].SiteID.ToString();
                item.Text = arrSiteItem[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            // The placeholder is inserted after the loop so it sits at index 0 with value "0",
            // which ShowMenuDrp converts to site ID 0.
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // ASP.NET throws when SelectedValue names a value absent from the items, so the
            // default site must be among the active sites added above.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
        }
        /// <summary>
        /// 显示导航菜单
        /// </summary>
        /// <param name="SiteId"></param>
        private void ShowMenuDrp(string SiteId)
        {
            drp_MenuList.Items.Clear();
            // The placeholder value "0" converts to site ID 0; non-numeric text would make
            // Convert.ToInt32 throw.
            int siteid = Convert.ToInt32(SiteId);
            WebMenuCollection arrMenuItem = WebMenu.Get_MenuList(siteid, new string[] { "MenuID", "MenuName" });
            foreach (WebMenu_ent item in arrMenuItem)
            {
                ListItem itemList = new ListItem();
                itemList.Value = item.MenuID.ToString();
                itemList.Text = item.MenuName;
                drp_MenuList.Items.Add(itemList);

            }
            // Added after clearing and filling, so the placeholder is first even when the site has
            // no menus.
            drp_MenuList.Items.Insert(0, new ListItem("请选择所属导航","0"));
        }
        /// <summary>
        /// 显示链接类别下拉框
        /// </summary>
        private void ShowLBdrp()
        {
            // Cleared first so repeated calls do not duplicate categories; no placeholder is
            // added, so the first category becomes the default selection.
            drp_LbList.Items.Clear();
            LinkLBCollection arrLBItem = FLink.Get_LinkLB_Items();
            foreach (LinkLB item in arrLBItem)
            {
                ListItem itemList = new ListItem();
                itemList.Value = item.LbID.ToString();
                itemList.Text = item.LbName;
                drp_LbList.Items.Add(itemList);

            }
        }
        private void SetControl()
        {
            // Four condition strings for four controls, given in matching order; the site and
            // category dropdowns, the logo box and the check boxes get no condition here.
            string[] arrCondition = new string[]{"所属导航~!","网站名称~!","链接名称~!","链接地址~!"};
            Set_Control(arrCondition, new Control[]{drp_MenuList,txt_SiteName,txt_LinkName,txt_LinkUrl});
        }

        #endregion
    }
}
