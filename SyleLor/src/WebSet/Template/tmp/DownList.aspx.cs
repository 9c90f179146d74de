/*
 * Manages download-list templates for a selected site. It shows them in a repeater, marks the
 * default one, and lets the user make a template the default or delete it. On first load it
 * records the current URL through Save_TempUrl, fills the site list with the base DefaultSite
 * preselected, and binds that site's templates. Repeater commands carry the template key in
 * CommandName and the action in CommandArgument. The repeater is rebound after either action and
 * after a site change. While binding, each row looks up its site name and sets its image and
 * button from the template's DefaultAct flag.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public partial class DownList : IxriZa.WebPage.ValidationPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DropDownList drp_SiteList;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Repeater RepMain;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        protected string TypeId = HttpContext.Current.Request.QueryString.Get("TypeId");
        protected void Page_Load(object sender, EventArgs e)
        {
            RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            if (Page.IsPostBack == false)
            {
                Save_TempUrl(Request.Url.PathAndQuery);
                ShowSiteDrp();
                repMain_Bind();
            }
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            repMain_Bind();
        }

        /// <summary>
        /// 执行命令数据
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // Argument 0 makes the template named in CommandName the default for the DownList
            // type. Argument 1 deletes it. Any other value changes nothing, but the list is still
            // rebound.
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                case 0:
                    Templates.SetTempDefaultAct(e.CommandName, Templates.TempType.DownList);
                    break;
                case 1:
                    Templates.TempDelete(e.CommandName);
                    break;
            }
            repMain_Bind();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows carry a Template_Ent; header, footer and separator rows are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                int SiteID = ((IxriZa.Entities.Template_Ent)e.Item.DataItem).SiteID;

                string[] GetItem = { "SiteName" };
                // One site lookup per row, so binding n templates makes n extra lookups.
                string SiteName = IxriZa.DAL.WebSite.Get_WebSite_Info(SiteID, GetItem).SiteName;

                ((System.Web.UI.WebControls.Literal)e.Item.FindControl("lit_SiteName")).Text = SiteName;

                int DefaultAct = ((IxriZa.Entities.Template_Ent)e.Item.DataItem).DefaultAct;
                // The default template (DefaultAct 1) gets enable.gif and a disabled Button1, so
                // it cannot be made default again. Any other value gets disable.gif and an enabled
                // button.
                if (DefaultAct == 1)
                {
                    ((System.Web.UI.WebControls.ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = base.SysRootUrl + "/SyleLor_Manager/images/enable.gif";
                    ((System.Web.UI.WebControls.Button)e.Item.FindControl("Button1")).Enabled = false;
                }
                else
                {
                    ((System.Web.UI.WebControls.Button)e.Item.FindControl("Button1")).Enabled = true;
                    ((System.Web.UI.WebControls.ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = base.SysRootUrl + "/SyleLor_Manager/images/disable.gif";
                }
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void repMain_Bind()
        {
            // The "0" placeholder site is passed on as 0.
            var TempList = Templates.GetTemplatesItems(Templates.TempType.DownList, Convert.ToInt32(drp_SiteList.SelectedValue));
            RepMain.DataSource = TempList;
            RepMain.DataBind();
        }

        private void ShowSiteDrp()
        {
            int SiteAct = 1;
            string[] GetItem = { "SiteID", "SiteName" };
            var siteList = IxriZa.DAL.WebSite.Get_WebSiteList(SiteAct, GetItem);
            for (int i = 0; i < siteList.Count; i++)
            {
                var Item = new System.Web.UI.WebControls.ListItem();
                Item.Value = siteList[i].SiteID.ToString();
                Item.Text = siteList[i].SiteName;
                drp_SiteList.Items.Add(Item);
            }
            drp_SiteList.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择站点", "0"));
            // Set after the placeholder insert, so the base class's default site is selected
            // rather than the placeholder at index 0.
            drp_SiteList.SelectedValue = base.DefaultSite.SiteID.ToString();
        }
    }
}
