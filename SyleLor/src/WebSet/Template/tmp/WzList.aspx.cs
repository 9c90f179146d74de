/*
 * Lists WzList-type templates for the site chosen in drp_SiteList, one repeater row per template.
 * On the first load it records the page's path and query through Save_TempUrl, fills the site list
 * and binds. Each row shows its site's name and an icon for whether it is the default. A row
 * command makes a template the default or deletes it, and changing the site or running a command
 * rebinds from Templates.GetTemplatesItems.
 */
namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    using IxriZa.DAL;
    using IxriZa.WebPage;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    public class WzList : ValidationPage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_SiteList;
        protected Panel Panel1;
        protected Repeater RepMain;
        protected UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            RepMain.ItemDataBound += new RepeaterItemEventHandler(this.RepMain_ItemDataBound);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(this.RepMain_ItemCommand);
            drp_SiteList.SelectedIndexChanged += new EventHandler(this.drp_SiteList_SelectedIndexChanged);
            if (!base.IsPostBack)
            {
                // Called only on the first load, so postbacks do not record the URL again.
                base.Save_TempUrl(base.Request.Url.PathAndQuery);
                this.ShowSiteDrp();
                this.repMain_Bind();
            }
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.repMain_Bind();
        }

        /// <summary>
        /// CommandName holds the template key as a string and goes straight to Templates. Argument
        /// 0 makes that template the default for the WzList type; 1 deletes it.
        /// </summary>
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                case 0:
                {
                    Templates.SetTempDefaultAct(e.CommandName, Templates.TempType.WzList);
                    break;
                }
                case 1:
                {
                    Templates.TempDelete(e.CommandName);
                    break;
                }
            }
            this.repMain_Bind();
        }

        /// <summary>
        /// Each data row makes its own WebSite.Get_WebSite_Info call, requesting only SiteName, to
        /// show the site's name.
        /// </summary>
        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if ((e.Item.ItemType == ListItemType.Item) || (e.Item.ItemType == ListItemType.AlternatingItem))
            {
                IxriZa.Entities.Template_Ent dataItem = (IxriZa.Entities.Template_Ent)e.Item.DataItem;
                int siteId = dataItem.SiteID;
                string[] fields = new string[1];
                fields[0] = "SiteName";
                string siteName = WebSite.Get_WebSite_Info(siteId, fields).SiteName;
                ((Literal)e.Item.FindControl("lit_SiteName")).Text = siteName;
                int defaultAct = dataItem.DefaultAct;
                // A DefaultAct of 1 shows the enable icon and disables Button1, so the current
                // default can't be chosen again. Any other value shows the disable icon and
                // enables Button1.
                if (defaultAct == 1)
                {
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = base.SysRootUrl + "/SyleLor_Manager/images/enable.gif";
                    ((Button)e.Item.FindControl("Button1")).Enabled = false;
                }
                else
                {
                    ((Button)e.Item.FindControl("Button1")).Enabled = true;
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = base.SysRootUrl + "/SyleLor_Manager/images/disable.gif";
                }
            }
        }
        protected string TypeId = HttpContext.Current.Request.QueryString.Get("TypeId");
        private void repMain_Bind()
        {
            // The placeholder's value 0 is passed through as the site id when no site is chosen.
            RepMain.DataSource = Templates.GetTemplatesItems(Templates.TempType.WzList, Convert.ToInt32(drp_SiteList.SelectedValue));
            RepMain.DataBind();
        }

        /// <summary>
        /// Same fill as the feedback page: active sites, then a placeholder with value "0" at the
        /// top, then the base page's default site is preselected.
        /// </summary>
        private void ShowSiteDrp()
        {
            int siteAct = 1;
            IxriZa.Collection.WebSite_Collection collection = WebSite.Get_WebSiteList(siteAct, new string[] { "SiteID", "SiteName" });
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
    }
}
