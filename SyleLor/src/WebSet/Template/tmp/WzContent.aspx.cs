/*
 * Lists the WzContent templates of one website and lets the user make one the default or delete
 * it. Handlers for the repeater and the site dropdown are wired on every request. On first load
 * the page saves its URL, fills the dropdown and then binds. The list is always loaded for the
 * dropdown's current site, and every command or site change rebinds it. While rows bind, each one
 * gets its site name and an image and button state that reflect whether it is the default.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.DAL;
using IxriZa.WebPage;
using SolvoVel;


namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public partial class WzContent : ValidationPage
    {

        /// <summary>
        /// 栏目ID
        /// </summary>
        protected string TypeId = HttpContext.Current.Request.QueryString.Get("TypeId");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Event wiring is not kept across requests, so it is redone here on every postback.
            this.RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            this.RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            this.drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            if (!IsPostBack)
            {
                this.Save_TempUrl(Request.Url.PathAndQuery);
                // Filling and selecting the dropdown must happen before repMain_Bind, which
                // converts its SelectedValue to the site id.
                this.ShowSiteDrp();
                this.repMain_Bind();
            }
        }
        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.repMain_Bind();
        }
        /// <summary>
        /// 基本模板命令
        /// </summary>  
        private void RepMain_ItemCommand(Object source, RepeaterCommandEventArgs e)
        {
            // The action number comes from CommandArgument (0 makes the template default, 1
            // deletes it) and the template id from CommandName; other numbers only cause a rebind.
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                case 0://设为默认
                    Templates.SetTempDefaultAct(e.CommandName,Templates.TempType.WzContent);
                    break;
                case 1       ://删除模板
                    Templates.TempDelete(e.CommandName);                   
                    break;
            }
            this.repMain_Bind();
        }
        /// <summary>
        /// 基本模板项数据绑定命令
        /// </summary>       
        private void RepMain_ItemDataBound(Object sender, RepeaterItemEventArgs e)
        {
            // Only Item and AlternatingItem rows carry a Template_Ent data item; other row types
            // are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {                
                int siteid = ((Template_Ent)e.Item.DataItem).SiteID;
                string[] fields = {"SiteName"};
                // Each row makes its own site lookup by SiteID, so twenty rows mean twenty calls.
                string sitename = WebSite.Get_WebSite_Info(siteid, fields).SiteName;
                ((Literal)e.Item.FindControl("lit_SiteName")).Text = sitename;


                int defaultact = ((Template_Ent)e.Item.DataItem).DefaultAct;
                // DefaultAct equal to 1 marks the current default: it shows enable.gif and Button1
                // is disabled; otherwise Button1 is enabled and disable.gif is shown.
                if (defaultact == 1)
                {
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = this.SysRootUrl + "/SyleLor_Manager/images/enable.gif";
                    ((Button)e.Item.FindControl("Button1")).Enabled = false;
                }
                else
                {
                    ((Button)e.Item.FindControl("Button1")).Enabled = true;
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = this.SysRootUrl + "/SyleLor_Manager/images/disable.gif";
                }
            }            
        }
        private void repMain_Bind()
        {
            this.RepMain.DataSource = Templates.GetTemplatesItems(Templates.TempType.WzContent, Convert.ToInt32(drp_SiteList.SelectedValue));
            this.RepMain.DataBind();
        }
        private void ShowSiteDrp()
        {
            int siteAct = 1;
            WebSite_Collection websiteCol = WebSite.Get_WebSiteList(siteAct, new string[2] { "SiteID", "SiteName" });
            for (int i = 0; i < websiteCol.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = websiteCol[i].SiteID.ToString();
                item.Text = websiteCol[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            // Inserted after the loop so it sits at index 0; choosing it binds the list with site
            // id 0.
            this.drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            drp_SiteList.SelectedValue = this.DefaultSite.SiteID.ToString();
        }      
    }
}
