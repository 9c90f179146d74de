/*
 * Does the same job as the picture page, but for product-content templates: it lists them per
 * site, sets the default and deletes them. The first load saves the current path and query via
 * Save_TempUrl, builds the site dropdown and binds the repeater. A site change or row command
 * rebinds, and each row's data binding looks up the site name and switches the default icon and
 * Button1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public partial class ProContent : ValidationPage
    {


        /// <summary>
        /// Taken from the current request at construction time, which is before Page_Load.
        /// </summary>
        protected string TypeId = System.Web.HttpContext.Current.Request.QueryString.Get("TypeId");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Wired on every request so row commands and dropdown changes raised by a postback are
            // handled.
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
        /// 站点改变
        /// </summary>
        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            repMain_Bind();
        }


        /// <summary>
        /// 设为默认、删除模板
        /// </summary>
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The numeric CommandArgument picks the action, and CommandName is the template id.
            // With argument 0 the template becomes the ProContent default; with 1 it is deleted;
            // other numbers fall through to the rebind.
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                case 0:
                    Templates.SetTempDefaultAct(e.CommandName,IxriZa.DAL.Templates.TempType.ProContent);
                    break;
                case 1:
                    Templates.TempDelete(e.CommandName);
                    break;

            }
            // Binding again shows the new default state and removes deleted templates from the
            // list.
            repMain_Bind();
        }

        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows carry a Template_Ent; other item types are skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The site name is fetched separately for every bound row.
                string SiteName = WebSite.Get_WebSite_Info(((Template_Ent)e.Item.DataItem).SiteID, new string[] { "SiteName" }).SiteName;
                ((Literal)e.Item.FindControl("lit_SiteName")).Text = SiteName;
                int DefaultAct = ((Template_Ent)e.Item.DataItem).DefaultAct;
                // When DefaultAct is 1, Button1 is disabled and the enabled image is shown; any
                // other value re-enables it and shows the disabled image.
                if (DefaultAct==1)
                {
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl=SysRootUrl+"/SyleLor_Manager/images/enable.gif";
                    ((Button)e.Item.FindControl("Button1")).Enabled=false;
                }
                else
                {
                    ((Button)e.Item.FindControl("Button1")).Enabled = true; 
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl=SysRootUrl+"/SyleLor_Manager/images/disable.gif";
                }
                
            }
        }
        private void repMain_Bind()
        {
            // The selected dropdown value is converted to the site id; the placeholder entry sends
            // 0.
            RepMain.DataSource = Templates.GetTemplatesItems(IxriZa.DAL.Templates.TempType.ProContent, Convert.ToInt32(drp_SiteList.SelectedValue));
            RepMain.DataBind();
        }
        /// <summary>
        /// 显示网站选择下拉
        /// </summary>
        private void ShowSiteDrp()
        {
            WebSite_Collection collection = WebSite.Get_WebSiteList(1, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < collection.Count; i++)
            {
                ListItem items = new ListItem();
                items.Value = collection[i].SiteID.ToString();
                items.Text = collection[i].SiteName;
                drp_SiteList.Items.Add(items);
            }
            // Added after the site loop at index 0, so the placeholder with value 0 comes first.
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // The default site's id must match one of the added item values, or assigning
            // SelectedValue throws.
            drp_SiteList.SelectedValue = base.DefaultSite.SiteID.ToString(); 
        }
    }
}
