/*
 * Admin list of feedback messages for one site and one category, sorted and paged in memory, with
 * bulk delete. Page_Load attaches the control handlers on every request. On the first load it
 * fills both dropdowns and seeds the sort state in ViewState. Every handler ends in repMain_bind,
 * which reads the dropdown values, the ViewState sort keys and the pager index, then binds only
 * the current page's rows to RepMain. The dropdowns must be filled before the first bind because
 * repMain_bind converts their SelectedValue to int.
 */
namespace SyleLor.SyleLor_Manager.Manager.Feeback.query
{
    using IxriZa.Collection;
    using IxriZa.Collection.Feeback;
    using IxriZa.DAL;
    using IxriZa.DAL.Feeback;
    using IxriZa.Entities;
    using IxriZa.Entities.Feeback;
    using IxriZa.WebPage;
    using System;
    using System.Collections;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Wuqi.Webdiyer;

    public class index : ValidationPage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_SiteList;
        protected DropDownList drp_LbList;
        protected Panel Panel1;
        protected LinkButton link_cname;
        protected LinkButton link_title;
        protected LinkButton link_time;
        protected Repeater RepMain;
        protected Button btn_Del;
        protected Literal PageInfo;
        protected AspNetPager AspNetPager1;
        protected Literal Literal1;
        protected UpdateProgress UpdateProgress1;

        /// <summary>
        /// Handlers are attached on every request, not only the first, because ASP.NET raises a
        /// postback's control events after Load; without this, clicks on a postback would do
        /// nothing.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            drp_SiteList.SelectedIndexChanged += new EventHandler(this.drp_SiteList_SelectedIndexChanged);
            drp_LbList.SelectedIndexChanged += new EventHandler(this.drp_LbList_SelectedIndexChanged);
            link_cname.Click += new EventHandler(this.link_cname_Click);
            link_title.Click += new EventHandler(this.link_title_Click);
            link_time.Click += new EventHandler(this.link_time_Click);
            btn_Del.Click += new EventHandler(this.btn_Del_Click);
            RepMain.ItemDataBound += new RepeaterItemEventHandler(this.RepMain_ItemDataBound);
            if (!base.IsPostBack)
            {
                this.ShowSiteDrp();
                this.ShowLBdrp();
                // The sort direction and field live in ViewState so they survive postbacks. The
                // first load shows the newest message first.
                ViewState["IsDOWN"] = true;
                ViewState["Sort"] = LyListCollection.SortFields.Lytime;
                repMain_bind();
            }
        }

        /// <summary>
        /// Header, footer and separator rows have no DataItem, so only data and alternating rows
        /// are formatted. ReTime is turned into text and parsed back by Convert.ToDateTime, then
        /// written to Literal2 in the form "yyyy-MM-dd HH:mm:ss". When that text is empty, the
        /// literal keeps its template content.
        /// </summary>
        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                LyEnt dataItem = (LyEnt)e.Item.DataItem;
                string str = dataItem.ReTime.ToString();
                if (!string.IsNullOrEmpty(str))
                {
                    ((Literal)e.Item.FindControl("Literal2")).Text = string.Format("{0:yyyy-MM-dd HH:mm:ss}", Convert.ToDateTime(str));
                }
            }
        }

        /// <summary>
        /// Checkboxes that share the name "chxbox" post their ticked values, and Form.Get joins
        /// them with commas, so ticking ids 3 and 7 gives "3,7", which deletes 3 and then 7. A
        /// non-numeric part makes Convert.ToInt32 throw. The list is rebound even when nothing was
        /// ticked.
        /// </summary>
        private void btn_Del_Click(object sender, EventArgs e)
        {
            string text = base.Request.Form.Get("chxbox");
            if (!string.IsNullOrEmpty(text))
            {
                string[] strArray = text.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str2 in strArray)
                {
                    Ly.Lydelete(Convert.ToInt32(str2));
                }
            }
            this.repMain_bind();
        }

        /// <summary>
        /// All three sort links share the one IsDOWN flag, so switching to another column also
        /// flips the current direction instead of resetting it.
        /// </summary>
        private void link_time_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"])
            {
                ViewState["IsDOWN"] = false;
            }
            else
            {
                ViewState["IsDOWN"] = true;
            }
            ViewState["Sort"] = LyListCollection.SortFields.Lytime;
            this.repMain_bind();
        }

        private void link_title_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"])
            {
                ViewState["IsDOWN"] = false;
            }
            else
            {
                ViewState["IsDOWN"] = true;
            }
            ViewState["Sort"] = LyListCollection.SortFields.LyTitle;
            this.repMain_bind();
        }

        private void link_cname_Click(object sender, EventArgs e)
        {
            if ((bool)ViewState["IsDOWN"])
            {
                ViewState["IsDOWN"] = false;
            }
            else
            {
                ViewState["IsDOWN"] = true;
            }
            ViewState["Sort"] = LyListCollection.SortFields.Cname;
            this.repMain_bind();
        }

        private void drp_LbList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.repMain_bind();
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.repMain_bind();
        }

        /// <summary>
        /// Fetches every message for the chosen site and category, sorts the whole list, then
        /// slices one page. A true IsDOWN is passed to Sort as false, and false as true. Example
        /// with PageSize 10 and 23 records: page 2 gives 20 &lt; 23, so GetRange(10, 10); page 3
        /// gives 30 &gt;= 23, so the count is 23 - 20 = 3 and GetRange(20, 3).
        /// </summary>
        private void repMain_bind()
        {
            LyListCollection lyList = Ly.GetLyList(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_LbList.SelectedValue), new string[0]);
            LyListCollection.SortFields sort = (LyListCollection.SortFields)ViewState["Sort"];
            if ((bool)ViewState["IsDOWN"])
            {
                lyList.Sort(sort, false);
            }
            else
            {
                lyList.Sort(sort, true);
            }
            // RecordCount is set before the slice so that PageCount and CurrentPageIndex, read
            // below, reflect the new total.
            AspNetPager1.RecordCount = lyList.Count;
            ArrayList list = null;
            // With no rows the page index is set to 0; the pager reads it back as 1, so the range
            // below starts at 0 and holds no rows.
            if (AspNetPager1.RecordCount == 0)
            {
                AspNetPager1.CurrentPageIndex = 0;
            }
            if ((AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize) < AspNetPager1.RecordCount)
            {
                list = lyList.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
            }
            else
            {
                int count = AspNetPager1.RecordCount - ((AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize);
                list = lyList.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), count);
            }
            // Shows the total in red, then current page over page count, for example "23 ,3/3".
            this.PageInfo.Text = "<span style=\"color:red\">" + AspNetPager1.RecordCount.ToString() + "</span> ," + AspNetPager1.CurrentPageIndex.ToString() + "/" + AspNetPager1.PageCount.ToString();
            RepMain.DataSource = list;
            RepMain.DataBind();
        }

        /// <summary>
        /// Stores the new index before rebinding, because repMain_bind reads CurrentPageIndex to
        /// choose the slice.
        /// </summary>
        public void AspNetPager1_PageChanged(object src, PageChangedEventArgs e)
        {
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            repMain_bind();
        }

        /// <summary>
        /// Loads the sites fetched with SiteAct 1, requesting only the SiteID and SiteName columns.
        /// A placeholder with value "0" is then put at the top, and the base page's default site is
        /// preselected.
        /// </summary>
        private void ShowSiteDrp()
        {
            int SiteAct = 1;
            WebSite_Collection collection = WebSite.Get_WebSiteList(SiteAct, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < collection.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = collection[i].SiteID.ToString();
                item.Text = collection[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            drp_SiteList.SelectedValue = base.DefaultSite.SiteID.ToString();
        }

        /// <summary>
        /// No placeholder is added here, so the first category is selected at first and is the one
        /// repMain_bind filters by.
        /// </summary>
        private void ShowLBdrp()
        {
            LyLbCollection ps = Ly.Get_LyLBitems();
            foreach (LyLbEnt ent in ps)
            {
                ListItem item = new ListItem();
                item.Value = ent.LbID.ToString();
                item.Text = ent.LbName;
                drp_LbList.Items.Add(item);
            }
        }
    }
}
