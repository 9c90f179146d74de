/*
 * Lists links for management. The Act query value chooses text links when it is 1 and logo links
 * otherwise. The list is filtered by the site, menu and category dropdowns, paged in memory with
 * AspNetPager and shown in a Repeater. Dropdown changes rebuild the dependent lists; the sort and
 * delete buttons read checked IDs from the posted form, and a row command toggles a link's isHome
 * flag. Every change ends in repMain_bind, so the grid is reloaded from stored data.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using IxriZa.WebPage;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.DAL;
using Wuqi.Webdiyer;
using IxriZa.Entities.Link;
using IxriZa.DAL.Link;
using IxriZa.Collection.Link;
using IxriZa.DAL.Feeback;

namespace SyleLor.SyleLor_Manager.Manager.Link.query
{
    public class LinkList:ValidationPage
    {
        #region 窗体对象
        protected HtmlHead Head1;

        protected HtmlForm form1;

        protected ScriptManager ScriptManager1;

        protected UpdatePanel UpdatePanel1;

        protected DropDownList drp_SiteList;

        protected DropDownList drp_MenuList;

        protected DropDownList drp_LbList;

        protected Panel Panel1;

        protected Repeater RepMain;

        protected Button btn_Del;

        protected Button btn_Sort;

        protected Literal PageInfo;

        protected AspNetPager AspNetPager1;

        protected Literal Literal1;

        protected UpdateProgress UpdateProgress1;
        #endregion

        #region 变量声明
        /// <summary>
        /// Read when the page object is created, from the current request; it is null when absent,
        /// and Convert.ToInt32(null) gives 0, which selects logo links.
        /// </summary>
        string Act = System.Web.HttpContext.Current.Request.QueryString.Get("Act");
        #endregion

        #region 事件处理
        protected void Page_Load(object sender, EventArgs e)
        {
            // Every handler is attached on each load, because wiring does not persist between
            // requests.
            RepMain.ItemDataBound += RepMain_ItemDataBound;
            RepMain.ItemCommand += RepMain_ItemCommand;
            btn_Del.Click += btn_Del_Click;
            btn_Sort.Click += btn_Sort_Click;
            drp_SiteList.SelectedIndexChanged += drp_SiteList_SelectedIndexChanged;
            drp_MenuList.SelectedIndexChanged += drp_MenuList_SelectedIndexChanged;
            drp_LbList.SelectedIndexChanged += drp_LbList_SelectedIndexChanged;

            if (!IsPostBack)
            {
                ShowSiteDrp();
                // Order matters: the menu list needs the site that ShowSiteDrp selected, and the
                // bind needs all three lists filled.
                ShowMenuDrp(drp_SiteList.SelectedValue);
                ShowLBdrp();
                repMain_bind();
            }
        }       

        void drp_LbList_SelectedIndexChanged(object sender, EventArgs e)
        {
            repMain_bind();
        }

        void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Refilling categories resets the selection to the first category before the bind
            // filters by it.
            ShowLBdrp();
            repMain_bind();
        }

        void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A site change cascades: menus for the new site, a fresh category list, then the
            // rebound grid.
            ShowMenuDrp(drp_SiteList.SelectedValue);
            ShowLBdrp();
            repMain_bind();
         }
        #region 按钮点击
        void btn_Sort_Click(object sender, EventArgs e)
        {
            // Checked boxes sharing the name chxbox post as one comma-joined value, for example
            // "3,7,12"; empty pieces are dropped when splitting.
            string chkValue = Request.Form["chxbox"];
            if (!string.IsNullOrEmpty(chkValue))
            {
                string[] strPop = chkValue.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string id in strPop)
                {
                    // Each row's sort box is read by the name SortNo_ plus its ID, for example
                    // SortNo_7, and its text is stored as given in SortNo.
                    string Val = Request.Form["SortNo_" + id];
                   FLink.Link_Update(Convert.ToInt32(id), new string[] { Val }, new string[] { "SortNo" });
                }
            }
            repMain_bind();
        }
        void btn_Del_Click(object sender, EventArgs e)
        {
            string chkValue = Request.Form["chxbox"];
            if (!string.IsNullOrEmpty(chkValue))
            {
                string[] strPop = chkValue.Split(new string[] {","}, StringSplitOptions.RemoveEmptyEntries);
                foreach (string id in strPop)
                {
                    // Convert.ToInt32 throws on a non-numeric ID, which stops the remaining
                    // deletes.
                    FLink.Link_delete(Convert.ToInt32(id));
                }
            }
            repMain_bind();
        }
        #endregion
        void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The row's command name carries the link ID; the current isHome is read back, so the
            // toggle works from the stored value rather than the rendered one.
            int LinkId = Convert.ToInt32(e.CommandName);
            int value = FLink.Get_LinkInfo(LinkId).isHome;
            // 1 becomes 0 and any other value becomes 1.
            if (value == 1)
                value = 0;
            else
                value = 1;
            string[] arrVal = new string[] { value.ToString() };
            FLink.Link_Update(LinkId, arrVal, new string[] { "isHome" });
            repMain_bind();
        }

        void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows have no data item, so only item and alternating
            // rows are handled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                string enableImg = SysRootUrl +"/SyleLor_Manager/images/enable.gif";
                string disableImg = SysRootUrl +"/SyleLor_Manager/images/disable.gif";
                int value = ((LinkEnt)e.Item.DataItem).isHome;
                //设置是否首页显示图标
                ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl=value==1? enableImg : disableImg ;
                //查看链接浮动图片
                string logo = ((LinkEnt)e.Item.DataItem).LogoUrl;
                // Rows without a logo leave lit_LOGO untouched.
                if (!string.IsNullOrEmpty(logo) && logo != "")
                {
                    Literal lit = (Literal)e.Item.FindControl("lit_LOGO");
                    string previewHtml = "<img src=\"" + HttpUtility.HtmlAttributeEncode(logo) + "\" />";
                    // The logo URL is attribute-encoded inside the preview tag; the whole tag is
                    // then JavaScript-string-encoded for the quoted argument and attribute-encoded
                    // again because it sits inside onMouseOver.
                    string previewArg = HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(previewHtml));
                    lit.Text = " <img src=\""+SysRootUrl+"/SyleLor_Manager/images/haveimg.gif\" align=\"absmiddle\" style=\"cursor:pointer\" onMouseOver=\"ShowADPreview('" + previewArg + "');\" onMouseOut=\"hideTooltip('dHTMLADPreview');\" />";
                }
            }
            

        }
        private void repMain_bind()
        {
            LinkCollection linklist = null;
            // Act 1 selects text links and any other value logo links; int.MaxValue is passed as
            // the last argument to Get_Link_Items.
            if (Convert.ToInt32(Act) == 1)
                linklist = FLink.Get_Link_Items(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), FLink.Ltype.wzLink, int.MaxValue);
            else
                linklist = FLink.Get_Link_Items(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), FLink.Ltype.logoLink, int.MaxValue);
            //只显示所选类别的链接
            if (drp_LbList.SelectedValue != "")
                for (int i = linklist.Count - 1; i >= 0; i--)
                    if (((LinkEnt)linklist[i]).LbID.ToString() != drp_LbList.SelectedValue) linklist.RemoveAt(i);
            // The category filter above walks backwards so RemoveAt does not skip the item that
            // shifts down. RecordCount is therefore the filtered total that drives paging.
            AspNetPager1.RecordCount = linklist.Count;

            ArrayList arrItem = null;
            if (AspNetPager1.RecordCount == 0)
            {
                AspNetPager1.CurrentPageIndex = 0;
            }
            // Pages are 1-based. A page ending before the last record is full: page 2 of 25
            // records with size 10 gives 20 < 25, so it takes 10 items from index 10.
            if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
            {
                arrItem = linklist.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
            }
            else
            {
                // Otherwise this is the last page and holds the remainder: page 3 of 25 with size
                // 10 gives 25 - 20 = 5 items from index 20.
                int PageRecordCount = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;
                arrItem = linklist.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), PageRecordCount);
            }
            // Shows the filtered total in red, then the current page over the page count.
            PageInfo.Text = "<span style=\"color:red\">" + AspNetPager1.RecordCount.ToString() + "</span> ," + AspNetPager1.CurrentPageIndex.ToString() + "/" + AspNetPager1.PageCount.ToString();
            RepMain.DataSource = arrItem;
            RepMain.DataBind();
        }
        /// <summary>
        /// Public and not attached in Page_Load; it stores the new page index first so that
        /// repMain_bind slices that page.
        /// </summary>
        public void AspNetPager1_PageChanged(Object src, PageChangedEventArgs e)
        {
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            repMain_bind();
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
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // ASP.NET throws if the default site's ID is not among the items added, so it must be
            // an active site.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
        }
        /// <summary>
        /// 显示导航菜单
        /// </summary>
        /// <param name="SiteId"></param>
        private void ShowMenuDrp(string SiteId)
        {
            drp_MenuList.Items.Clear();
            int siteid = Convert.ToInt32(SiteId);
            WebMenuCollection arrMenuItem = WebMenu.Get_MenuList(siteid, new string[] { "MenuID", "MenuName" });
            foreach (WebMenu_ent item in arrMenuItem)
            {
                ListItem itemList = new ListItem();
                itemList.Value = item.MenuID.ToString();
                itemList.Text = item.MenuName;
                drp_MenuList.Items.Add(itemList);

            }
            drp_MenuList.Items.Insert(0, new ListItem("请选择所属导航","0"));
        }
        /// <summary>
        /// 显示链接类别下拉框
        /// </summary>
        private void ShowLBdrp()
        {
            // No placeholder is added, so after a refill the first category is selected and the
            // grid shows only that category; the empty-value check in repMain_bind applies only
            // when there are no categories.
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
                
        #endregion

    }
}
