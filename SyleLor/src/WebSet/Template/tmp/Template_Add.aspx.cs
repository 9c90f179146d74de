/*
 * Adds a template. On first load it lists active sites under a placeholder. On OK it inserts the
 * chosen site, the trimmed name, the untrimmed textarea content, the TypeId query value and
 * DefaultAct "0". It then redirects to the URL that Get_TempUrl builds from the current path and
 * query.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tmp
{
    public class Template_Add : ValidationPage
    {
        #region 窗体对象
        protected HtmlForm form1;

        protected ScriptManager ScriptManager1;

        protected UpdatePanel UpdatePanel1;

        protected DropDownList drp_SiteList;

        protected TextBox txt_TempName;

        protected HtmlTextArea txt_TempContent;

        protected Button OkBtn;

        protected UpdateProgress UpdateProgress1;
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click += OkBtn_Click;
            if (!IsPostBack)
            {
                ShowSiteDrp();
            }
        }

        void OkBtn_Click(object sender, EventArgs e)
        {
            // Values and column names are matched by position; the content is taken as posted, so
            // its surrounding whitespace is kept.
            string[] Value = new string[] { drp_SiteList.SelectedValue, txt_TempName.Text.Trim(), txt_TempContent.Value, Request.QueryString.Get("TypeId"),"0" };
            Templates.TempInsert(Value, new string[] { "SiteID", "TempName", "TempContent", "TempType", "DefaultAct" });
            ShowMsgModal("增加成功！", "location.href='"+Get_TempUrl(Request.Url.PathAndQuery)+"';");

        }
        //显示站点选择
        private void ShowSiteDrp()
        {


            const int IsUse = 1;
            WebSite_Collection arrSiteItem = WebSite.Get_WebSiteList(IsUse, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < arrSiteItem.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = arrSiteItem[i].SiteID.ToString();
                item.Text = arrSiteItem[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            // No default site is preselected here, so the placeholder with value "0" stays
            // selected until the user picks a site.
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
        }


    }
}
