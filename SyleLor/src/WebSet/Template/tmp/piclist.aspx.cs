/*
 * Lists the picture-list templates of one site and lets the user make one the default or delete
 * it. On first load it saves the current URL, fills the site drop-down with the default site
 * selected, and binds the repeater. After that, a site change or a row command rebinds the list.
 * Each bound row shows its site name and a default marker.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.Common;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    /// <summary>
    /// 单图片模板
    /// </summary>
    public partial class PicList : ValidationPage
    {
        protected string TypeId = HttpContext.Current.Request.QueryString.Get("TypeId");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, or row commands and site
            // changes would not fire.
            RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            if (!IsPostBack)
            {
                Save_TempUrl(Request.Url.PathAndQuery);
                ShowSiteDrp();
                repMain_Bind();
            }

        }

        /// <summary>
        /// 站点选择变更
        /// </summary>
        void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            repMain_Bind();
        }

        #region RepMain_ItemCommand
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // CommandArgument picks the action and CommandName carries the template identifier: 0
            // sets the default PicList template and 1 deletes it. Other numbers only rebind, and a
            // non-numeric argument throws.
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                case 0:
                    Templates.SetTempDefaultAct(e.CommandName, Templates.TempType.PicList);
                    break;
                case 1:
                    Templates.TempDelete(e.CommandName);
                    break;
            }
            // Rebinding refreshes the default markers and drops deleted rows.
            repMain_Bind();
        }
        #endregion


        #region RepMain_ItemDataBound
        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows carry no data item, so only data rows are filled.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                //-----------------------------------------------绑定站点名称
                int SiteID = ((Template_Ent)e.Item.DataItem).SiteID;
                string SiteName = WebSite.Get_WebSite_Info(SiteID, "SiteName").SiteName;
                ((Literal)e.Item.FindControl("lit_SiteName")).Text = SiteName;
                //-----------------------------------------------------默认模板设置
                int DefaultAct = ((Template_Ent)e.Item.DataItem).DefaultAct;

                // DefaultAct 1 shows the enable icon and disables Button1, so the current default
                // cannot be set again. Any other value shows the disable icon and enables the
                // button.
                if (DefaultAct == 1)
                {
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = SysRootUrl + "/SyleLor_Manager/images/enable.gif";
                    ((Button)e.Item.FindControl("Button1")).Enabled = false;
                }
                else
                {
                    ((Button)e.Item.FindControl("Button1")).Enabled = true;
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = SysRootUrl + "/SyleLor_Manager/images/disable.gif";
                }
            }
        }
        #endregion

        /// <summary>
        /// 模板列表——绑定
        /// </summary>
        private void repMain_Bind()
        {
            // With the placeholder selected, site id 0 is passed.
            TempCollection items = Templates.GetTemplatesItems(Templates.TempType.PicList, Convert.ToInt32(drp_SiteList.SelectedValue));
            RepMain.DataSource = items;
            RepMain.DataBind();
        }

        /// <summary>
        /// 站点选择
        /// </summary>
        private void ShowSiteDrp()
        {
            int UseState = 1;
            WebSite_Collection obj = WebSite.Get_WebSiteList(UseState, "SiteID", "SiteName");

            for (int i = 0; i < obj.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = obj[i].SiteID.ToString();
                item.Text = obj[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // The items must exist before this line runs, and the setter throws if the default
            // site's id is not among them.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
           
        } 
    }
}
