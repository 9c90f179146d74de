/*
 * Lists articles for the back office, filtered either by a keyword within the chosen site or by a
 * cascade of three drop-downs (site, menu, category). Per row, it lets the editor toggle three
 * flags; for ticked rows, it renumbers sort order or deletes the articles along with their
 * generated HTML files. Every handler ends in RepMain_bind, which fetches the collection, sorts it
 * by the column and direction kept in ViewState, and cuts out the current pager page. The
 * drop-downs must be filled in order (site, then that site's menus, then that menu's categories),
 * since each later list reads the earlier selection.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls; 
using System.Data.SqlClient;
using IxriZa.WebPage;
using IxriZa.Collection.Wz;
using IxriZa.Collection;
using IxriZa;
using IxriZa.DAL.Wz;
using IxriZa.Entities;
using IxriZa.Entities.Wz;
using IxriZa.Common;

namespace SyleLor.SyleLor_Manager.WebContent.wz.wzlist
{
    public partial class index : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because event
            // subscriptions are not kept between requests; without this a click would post back
            // but run no handler.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            drp_lblist.SelectedIndexChanged += new EventHandler(drp_lblist_SelectedIndexChanged);
            RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            btn_Del.Click += new EventHandler(btn_Del_Click);
            btn_Sort.Click += new EventHandler(btn_Sort_Click); 
            link_sort.Click += new EventHandler(link_sort_Click);
            link_wztitle.Click += new EventHandler(link_wztitle_Click);
            link_utime.Click += new EventHandler(link_utime_Click);
            Button1.Click += new EventHandler(Button1_Click);
            if (!IsPostBack)
            {
                ShowSiteDrp();
                // On first load the default site is already selected by ShowSiteDrp, so its menus
                // are loaded before the query string is looked at.
                if (!string.IsNullOrEmpty(drp_SiteList.SelectedValue) &&  drp_SiteList.SelectedValue != "")
                    ShowMenuDrp(drp_SiteList.SelectedValue);
                // The block runs once the menu list has been filled; the placeholder value "0"
                // counts as a value here.
                if (!string.IsNullOrEmpty(drp_MenuList.SelectedValue) && drp_MenuList.SelectedValue != "")
                { 
                    // Query values bring the page back to the site, menu and category an editor
                    // was working in. Each is applied only when present, and SiteId goes first
                    // because it reloads the menu list that MenuId selects from.
                    string siteId = Request.QueryString.Get("SiteId");
                    string menuId = Request.QueryString.Get("MenuId");
                    string lbId = Request.QueryString.Get("LbId");
                    if (!string.IsNullOrEmpty(siteId))
                    {
                        drp_SiteList.SelectedValue = siteId;
                        ShowMenuDrp(siteId);  // the menus of the site chosen by the query string
                    }
                    if (!string.IsNullOrEmpty(menuId))
                        drp_MenuList.SelectedValue = menuId;
                    // the categories are those of the menu chosen by the query string (after adding or editing an article)
                    ShowLblist(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
                    if(!string.IsNullOrEmpty(lbId))
                        drp_lblist.SelectedValue = lbId;
                    // Starting state is IsDOWN true with sort by SortNo. The column links and
                    // RepMain_bind cast these two ViewState entries directly, so they rely on this
                    // first-load step.
                    ViewState["IsDOWN"] = true;
                    ViewState["Sort"] = WzCollection.SortFields.SortNo; 
                    RepMain_bind();
                } 
            }
        }
        private void Button1_Click(object sender, EventArgs e)
        {
            RepMain_bind();
        }
        /// <summary>
        /// Each column link flips the one shared IsDOWN flag and then sets its own sort field, so
        /// the direction alternates on every click whichever column was sorted before: clicking the
        /// title link after the time link sorts titles in the opposite direction to that last time
        /// sort.
        /// </summary>
        private void link_utime_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"])
                ViewState["IsDOWN"] = false;
            else
                ViewState["IsDOWN"] = true;
            ViewState["Sort"] = WzCollection.SortFields.uTime;
            RepMain_bind();
        }

        private void link_wztitle_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"])
                ViewState["IsDOWN"] = false;
            else
                ViewState["IsDOWN"] = true;
            ViewState["Sort"] = WzCollection.SortFields.WzTitle;
            RepMain_bind();
        }

        private void link_sort_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"])
                ViewState["IsDOWN"] = false;
            else
                ViewState["IsDOWN"] = true;
            ViewState["Sort"] = WzCollection.SortFields.SortNo;
            RepMain_bind();
        }

        /// <summary>
        /// CommandName carries the article id and CommandArgument picks the flag: 0 for IsNew, 1
        /// for IsTj, 2 for IsHot. Any other argument updates nothing and only rebinds.
        /// </summary>
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            int commandArgument = Convert.ToInt32(e.CommandArgument.ToString());

            int WzID = Convert.ToInt32(e.CommandName);
            // Only the three flag fields are read; the chosen one is written back flipped, where a
            // stored 1 becomes "0" and any other value, 0 included, becomes "1".
            Wz_Ent wzInfo = Wz.Get_WzInfo(WzID, new string[] { "IsNew", "IsTj", "IsHot" });
            string[] arrvalue = null;
            string IsCz = string.Empty;
            switch (commandArgument)
            {
                case 0:
                    IsCz = wzInfo.IsNew == 1 ? "0" : "1"; 
                    arrvalue = new string[] { IsCz };
                    Wz.Wz_Update(WzID, arrvalue, new string[]{ "IsNew" });
                    break;
                case 1:
                    IsCz = wzInfo.IsTj == 1 ? "0" : "1";
                    arrvalue = new string[] { IsCz };
                    Wz.Wz_Update(WzID, arrvalue, new string[] { "IsTj" });
                    break;
                case 2:
                    IsCz = wzInfo.IsHot == 1 ? "0" : "1";
                    arrvalue = new string[] { IsCz };
                    Wz.Wz_Update(WzID, arrvalue, new string[] { "IsHot" });
                    break;
            }
            RepMain_bind();
        }
        /// <summary>
        /// Header, footer and separator rows carry no article, so only data rows are decorated.
        /// </summary>
        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            { 
                string WzPic = ((Wz_Ent)e.Item.DataItem).WzPic; 
                // The picture path sits inside a JavaScript string inside an HTML attribute, so it
                // is URI-escaped, then JavaScript-string-encoded, then HTML-attribute-encoded,
                // innermost context first. Rows without a picture leave lit_pic empty.
                if (!string.IsNullOrEmpty(WzPic) && WzPic != "")
                {
                    Literal lit_pic = (Literal)e.Item.FindControl("lit_pic");
                    lit_pic.Text = " <img src=\"" + SysRootUrl + "/SyleLor_Manager/images/haveimg.gif\" align=\"absmiddle\" " +
                                 "style=\"cursor:pointer\" onMouseOver=\"ShowADPreview('<img src=" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Uri.EscapeUriString(WzPic))) + " />');\" onMouseOut=\"hideTooltip('dHTMLADPreview');\" />";
                }
                 
                int isnew = ((Wz_Ent)e.Item.DataItem).IsNew;
                int istj = ((Wz_Ent)e.Item.DataItem).IsTj;
                int ishot = ((Wz_Ent)e.Item.DataItem).IsHot;
                // Each flag shows the enable image only when it equals 1; every other value shows
                // the disable image.
                string enableImgUrl = SysRootUrl + "/SyleLor_Manager/images/enable.gif";
                string disableImgUrl = SysRootUrl + "/SyleLor_Manager/images/disable.gif";
                ((ImageButton)e.Item.FindControl("ImageButton_isnew")).ImageUrl = isnew == 1 ? enableImgUrl : disableImgUrl;
                ((ImageButton)e.Item.FindControl("ImageButton_istj")).ImageUrl = istj == 1 ? enableImgUrl : disableImgUrl;
                ((ImageButton)e.Item.FindControl("ImageButton_ishot")).ImageUrl = ishot == 1 ? enableImgUrl : disableImgUrl;
            }
        }
        /// <summary>
        /// chxbox holds the ids of the ticked rows joined by commas, as the form collection returns
        /// repeated fields. Only those rows are renumbered, each from its own SortNo_&lt;id&gt;
        /// input, and the number is passed on as posted text.
        /// </summary>
        private void btn_Sort_Click(object sender, EventArgs e)
        {
            string chxbox_value = Request.Form.Get("chxbox"); 
            if (!string.IsNullOrEmpty(chxbox_value))
            {
                string[] idList = chxbox_value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < idList.Length; i++)
                {
                    string[] arrvalue = new string[] { Request.Form.Get("SortNo_" + idList[i]) };
                    Wz.Wz_Update(Convert.ToInt32(idList[i]), arrvalue, new string[] { "SortNo" });
                }
            } 
            RepMain_bind();
        }
        private void btn_Del_Click(object sender, EventArgs e)
        {
            // htmlExt is read once and appended to each article's FileName to rebuild the path of
            // its generated page.
            string htmlExt = Funcs.GetConfigValue("htmlext");
            string chxbox_value = Request.Form.Get("chxbox"); 
            if (!string.IsNullOrEmpty(chxbox_value))
            {
                string[] idList = chxbox_value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < idList.Length; i++)
                { 
                    // Site, menu and file name are read before Wz_Delete, because the path of the
                    // static file cannot be built from a row that no longer exists; the record is
                    // removed first and the file second.
                    Wz_Ent wz=Wz.Get_WzInfo( Convert.ToInt32(idList[i]),new string[]{"SiteID","MenuID","FileName"});
                    string html = Server.MapPath(GetSiteMenuUrl(wz.SiteID,wz.MenuID) + wz.FileName + htmlExt);
                    Wz.Wz_Delete(Convert.ToInt32(idList[i]));
                    Funcs.DeleteFile(html);
                }
            }
            RepMain_bind();
        }
        private void drp_lblist_SelectedIndexChanged(object sender, EventArgs e)
        {
            RepMain_bind();
        }
        /// <summary>
        /// Rebuilding the categories leaves their placeholder selected, so the list shows the new
        /// menu's articles with category 0.
        /// </summary>
        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowLblist(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);
            RepMain_bind();
        }
        /// <summary>
        /// A site change cascades: menus are rebuilt with the first real menu selected, then that
        /// menu's categories, then the list.
        /// </summary>
        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp(drp_SiteList.SelectedValue);
            ShowLblist(drp_SiteList.SelectedValue, drp_MenuList.SelectedValue);// 显示文章类别
            RepMain_bind();
        }
        /// <summary>
        /// A non-empty keyword takes precedence over the drop-downs, searching the selected site
        /// and ignoring menu and category. Otherwise the list comes from site, menu and category,
        /// with subMenu false. Both paths fetch the same eight fields the repeater binds to.
        /// </summary>
        private void RepMain_bind()
        {
            WzCollection wzCollection = null;
            if (keywork.Text.Trim() != "")
            {
                string Keyword = keywork.Text.Trim();
                int SiteId = Convert.ToInt32(drp_SiteList.SelectedValue);
                wzCollection = Wz.Get_WzList(Keyword, SiteId, new string[] { "WzID", "WzTitle", "WzPic", "uTime", "SortNo", "IsNew", "IsTj", "IsHot" });
            }
            else if (drp_MenuList.SelectedValue != "" && !string.IsNullOrEmpty(drp_MenuList.SelectedValue))
            {
                int siteId = Convert.ToInt32(drp_SiteList.SelectedValue);
                int menuId = Convert.ToInt32(drp_MenuList.SelectedValue);
                int lbId = Convert.ToInt32(drp_lblist.SelectedValue);
                bool subMenu = false; 
                wzCollection = Wz.Get_WzList(siteId, menuId, lbId, subMenu, new string[] { "WzID", "WzTitle", "WzPic", "uTime", "SortNo", "IsNew", "IsTj", "IsHot" });
            }

            WzCollection.SortFields sort = (WzCollection.SortFields)ViewState["Sort"];
            // IsDOWN is passed through unchanged as Sort's second argument.
            if (!(bool)ViewState["IsDOWN"])
                wzCollection.Sort(sort, false);
            else
                wzCollection.Sort(sort, true);

            ArrayList RepMainData = null;
            // Pages count from 1. With PageSize 10 and 25 records, page 2 gives 20 < 25, so 10
            // items are taken from index 10. Page 3 gives 30 < 25 false, so last = 25 - 20 = 5 and
            // 5 items are taken from index 20.
            AspNetPager1.RecordCount = wzCollection.Count;
            if (AspNetPager1.RecordCount == 0) AspNetPager1.CurrentPageIndex = 0;
            if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
            {
                RepMainData = wzCollection.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
            }
            else
            {
                int last = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;
                RepMainData = wzCollection.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), last);
            } 
            // Shows the record count in red, then the current page over the page count, for
            // example 25 ,3/3.
            PageInfo.Text = "<span style=\"color:red\">" + AspNetPager1.RecordCount.ToString() + "</span> ," + AspNetPager1.CurrentPageIndex.ToString() + "/" + AspNetPager1.PageCount.ToString(); 
            RepMain.DataSource = RepMainData;
            RepMain.DataBind();
        }

        /// <summary>
        /// The new index is stored before rebinding because RepMain_bind reads CurrentPageIndex to
        /// choose the slice.
        /// </summary>
        public void AspNetPager1_PageChanged(Object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            RepMain_bind();
        }

        //显示网站下拉框
        private void ShowSiteDrp()
        {
            int IsAct = 1;
            // Sites are requested with IsAct 1; after the list is filled, DefaultSite's id is
            // selected.
            WebSite_Collection webSite_Collection = IxriZa.DAL.WebSite.Get_WebSiteList(IsAct, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < webSite_Collection.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = webSite_Collection[i].SiteID.ToString();
                li.Text = webSite_Collection[i].SiteName;
                drp_SiteList.Items.Add(li);
            }
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
        }

        //显示网站导航下拉框
        private void ShowMenuDrp(string SiteId)
        {
            // Clearing first keeps menus from piling up when the site changes. The placeholder "0"
            // goes on top, and when at least one real menu exists the first of them is selected,
            // so the article list starts on a menu instead of the placeholder.
            drp_MenuList.Items.Clear();
            int siteId = Convert.ToInt32(SiteId);
            int IsAct = 1;
            int AttRib = 2;
            WebMenuCollection webMenuCollection = IxriZa.DAL.WebMenu.Get_MenuList(siteId, IsAct, AttRib, new string[] { "MenuID", "MenuName" });
            for (int i = 0; i < webMenuCollection.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = webMenuCollection[i].MenuID.ToString();
                li.Text = webMenuCollection[i].MenuName;
                drp_MenuList.Items.Add(li);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选导航", "0"));
            if (drp_MenuList.Items.Count > 1)
                drp_MenuList.SelectedIndex = 1;
        }

        //显示文章分类列表
        private void ShowLblist(string SiteId, string MenuId)
        {
            drp_lblist.Items.Clear();
            int siteId = Convert.ToInt32(SiteId);
            // The menu id is read from drp_MenuList's current selection, not from the MenuId
            // argument; both callers pass that same selection.
            int menuId = Convert.ToInt32(drp_MenuList.SelectedValue); 
            WzLBCollection wzLBCollection = IxriZa.DAL.Wz.WzLB.Get_WzLbCollection(siteId, menuId, new string[] { "LbID", "LbName" });
            foreach (WzLB_Ent wzLb_ent in wzLBCollection)
            {
                ListItem li = new ListItem();
                li.Value = wzLb_ent.LbID.ToString();
                li.Text = wzLb_ent.LbName;
                drp_lblist.Items.Add(li);
            } 
            // No category is selected after filling, so the placeholder "0" stays selected.
            drp_lblist.Items.Insert(0, new ListItem("请选择所属类别", "0"));
        }
    }
}
