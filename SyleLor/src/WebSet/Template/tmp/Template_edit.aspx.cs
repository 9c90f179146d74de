/*
 * Edits a stored template identified by the TempId query string value. The value is read into a
 * field when the page object is created. The first load fills the site list and copies the
 * template's site, name and content into the controls. On OK the three values are written back,
 * each matched by position to a column, and a modal navigates to the URL that Get_TempUrl builds
 * from the current path and query.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxriZa;
using IxriZa.Common;
using IxriZa.DAL;
using IxriZa.WebPage;
using IxriZa.Collection;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    /// <summary>
    /// 名    称：网站模板修改
    /// </summary>
    public partial class Template_edit : IxriZa.WebPage.ValidationPage
    {
        /// <summary>
        /// 模板编号
        /// </summary>
        private string TempId = HttpContext.Current.Request.QueryString.Get("TempId");
        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                // The template is loaded only on the first request. On postback the controls keep
                // the posted edits, which are what OkBtn saves.
                ShowSiteDrp();
            }
        }


        private void OkBtn_Click(object sender, EventArgs e)
        {
           string[] Values = { drp_SiteList.SelectedValue, txt_TempName.Text.Trim(), txt_TempContent.Value};
              // TempId is parsed at save time. A missing query value is null, which
              // Convert.ToInt32 turns into 0.
              Templates.TempUpdate(Convert.ToInt32(TempId), Values,"SiteID","TempName","TempContent");
              ShowMsgModal("修改成功！", "location.href='" + this.Get_TempUrl(Request.Url.PathAndQuery) + "';");
        }

        private void ShowSiteDrp()
        {
          //显示网站下拉列表
            WebSite_Collection wsc = WebSite.Get_WebSiteList(1, "SiteID", "SiteName");
            for (int i = 0; i < wsc.Count;i++ )
            {
                ListItem li = new ListItem();
                li.Value = wsc[i].SiteID.ToString();
                li.Text = wsc[i].SiteName;
                drp_SiteList.Items.Add(li);
            }
           // The placeholder goes in before the template's site is selected by value, so the
           // selection lands on the right item. A site that is not in the active list makes the
           // setter throw.
           drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            //显示模板内容
           Template_Ent Tep = Templates.GetTemplate(TempId);
           drp_SiteList.SelectedValue = Tep.SiteID.ToString();
           txt_TempName.Text = Tep.TempName;
           txt_TempContent.Value = Tep.TempContent;
           
        }

    }
}
