/*
 * Lists the single-page templates (TempType.uPage) of the site picked in a dropdown and lets an
 * admin make one the default or delete it. The first request saves its path and query via
 * Save_TempUrl, fills the site list with the default site preselected, then binds. After that,
 * switching sites or clicking a row command both end in repMain_Bind, which fetches the templates
 * for the selected site again. While binding, each row is filled in with its site name and a
 * marker showing whether it is the default.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public class uPage : ValidationPage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_SiteList;
        protected Panel Panel1;
        protected Repeater RepMain;
        protected UpdateProgress UpdateProgress1;

        /// <summary>
        /// 获取新闻大类ID
        /// </summary>
        protected string TypeId = HttpContext.Current.Request.QueryString.Get("TypeId");

        protected void Page_Load(object sender, EventArgs e)
        {

            // Event wiring sits outside the IsPostBack check so that the handlers exist when
            // postback events fire.
            RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);

            //0设置默认模版（单页模版）、1 删除
            if (!Page.IsPostBack)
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

        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // CommandArgument is parsed as the action code and CommandName is the template key. A
            // non-numeric argument makes Convert.ToInt32 throw before anything is changed.
            switch (Convert.ToInt32(e.CommandArgument.ToString()))
            {
                //设置默认模版（单页模版）
                case 0:
                    // The template type is passed along with the key, so the default is set within
                    // the uPage type.
                    Templates.SetTempDefaultAct(e.CommandName, Templates.TempType.uPage);
                    break;
                case 1:
                    Templates.TempDelete(e.CommandName);
                    break;
 
            }

            repMain_Bind();
        }

        private void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                int SiteID = ((IxriZa.Entities.Template_Ent)e.Item.DataItem).SiteID;
                // The site name is fetched per row from the SiteID on the bound Template_Ent.
                string SiteName = IxriZa.DAL.WebSite.Get_WebSite_Info(SiteID, "SiteName").SiteName;
                ((Literal)e.Item.FindControl("lit_SiteName")).Text = SiteName;

               int defaultAct = ((IxriZa.Entities.Template_Ent)e.Item.DataItem).DefaultAct;
               // Only a DefaultAct of 1 counts as default. Any other value shows the disable image
               // and leaves Button1 clickable.
               if (defaultAct == 1)
               {
                   ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = SysRootUrl +
                                  "/SyleLor_Manager/images/enable.gif";
                   ((Button)e.Item.FindControl("Button1")).Enabled = false;
               }
               else
               {
                   ((Button)e.Item.FindControl("Button1")).Enabled = true;
                    ((ImageButton)e.Item.FindControl("ImageButton1")).ImageUrl = SysRootUrl +
                                 "/SyleLor_Manager/images/disable.gif";
               }
            }
        }

        #region 获取资料库列表

        private void repMain_Bind()
        {
            // Site ID 0 reaches this call whenever the placeholder entry is selected.
            TempCollection tempCollection = Templates.GetTemplatesItems(
                Templates.TempType.uPage, Convert.ToInt32(drp_SiteList.SelectedValue) );

            RepMain.DataSource = tempCollection;
            RepMain.DataBind();
        }


        /// <summary>
        /// 绑定站点列表
        /// </summary>
        private void ShowSiteDrp()
        {
            int WebType = 1;//正式站点
            WebSite_Collection _col = WebSite.Get_WebSiteList(WebType, "SiteID", "SiteName");
            for (int i = 0; i < _col.Count; i++)
            {
                ListItem mItem = new ListItem();
                mItem.Value = _col[i].SiteID.ToString();
                mItem.Text = _col[i].SiteName;
                drp_SiteList.Items.Add(mItem);
            }
            // The placeholder with value 0 is put first, after the site items have been added.
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // Preselection must come after the items are in the list so the value can match one of
            // them.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
        }

      
        #endregion
    }
}
