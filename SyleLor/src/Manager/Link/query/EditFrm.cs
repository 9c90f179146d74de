/*
 * Edits one link, chosen by the Linkid query value. On the first load, GetLinkinfo fills the site,
 * menu and category dropdowns, the text boxes and the checkboxes from the stored record, and
 * SetControl then registers the required fields. Changing the site rebuilds the menu list for that
 * site. OkBtn_Click deletes the old logo file when the logo was changed and is a local path. It
 * then writes nine form values to the columns named in the same order.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa;
using IxriZa.DAL;
using IxriZa.Common;
using IxriZa.WebPage;
using IxriZa.Collection;
using IxriZa.Collection.Link;
using IxriZa.Entities;
using IxriZa.DAL.Link;
using IxriZa.Entities.Link;

namespace SyleLor.SyleLor_Manager.Manager.Link.query
{
    /// <summary>
    ///友链编辑
    /// </summary>
    public partial class EditFrm : FrmControl
    {
        /// <summary>
        /// The field initializer reads the query string each time the page object is built, so the
        /// id is available on postbacks too; a non-numeric value makes the later Convert.ToInt32
        /// calls throw.
        /// </summary>
        private string Linkid = HttpContext.Current.Request.QueryString.Get("Linkid");
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handlers are wired on every request so that postback events fire.
            drp_SiteList.SelectedIndexChanged +=new EventHandler(drp_SiteList_SelectedIndexChanged);
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                GetLinkinfo();
                SetControl();
            }

        }

        #region 确认提交操作——————————————————————————

        /// <summary>
        /// 确认提交
        /// </summary>
        void OkBtn_Click(object sender, EventArgs e)
        {
            //删除Logo文件(网址形式的Logo不是本站文件)
            string oldLogo = FLink.Get_LinkInfo(Convert.ToInt32(Linkid)).LogoUrl ?? "";
            if (oldLogo.ToLower() != txt_Logo.Text.Trim().ToLower() && oldLogo.IndexOf("://") == -1)
            {
                Funcs.DeleteFile(Server.MapPath(oldLogo));
            }
            // The checkboxes are saved as "1" or "0", which GetLinkinfo reads back by comparing
            // with 1.
            string act = chk_Act.Checked ? "1" : "0";
            string IsHome = chk_isHome.Checked ? "1" : "0";
            // Values are positional: each one goes to the column name at the same index in
            // Link_Update, so the first value, the category dropdown, is written to "LbID".
            string[] KeyValue = { drp_LbList.SelectedValue,drp_SiteList.SelectedValue, drp_MenuList.SelectedValue, 
                    txt_SiteName.Text.Trim(),txt_LinkName.Text.Trim(),txt_LinkUrl.Text.Trim(),txt_Logo.Text.Trim(),
                    act,IsHome};
            FLink.Link_Update(
               Convert.ToInt32(Linkid),
               KeyValue,
               "LbID",
                "SiteID",
                "MenuID",
                "SiteName",
                "LinkName",
                "LinkUrl",
                "LogoUrl",
                "Act",
                "isHome"
                );
            ShowMsgModal("修改成功！");


        }
        #endregion

        #region 站点选择变更
        protected void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {

            ShowMenuDrp(drp_SiteList.SelectedValue);
        }
        #endregion
        #region 获取编辑内容
        private void GetLinkinfo()
        {
            LinkEnt ent = FLink.Get_LinkInfo(Convert.ToInt32(Linkid));
            // The order matters. The site list is filled and given the link's site before the menu
            // list is built for that site, and each list must hold its items before SelectedValue
            // is set, because setting a value that is not in the list throws.
            ShowSiteDrp();
            drp_SiteList.SelectedValue = ent.SiteID.ToString();
            ShowMenuDrp(drp_SiteList.SelectedValue);
            drp_MenuList.SelectedValue = ent.MenuID.ToString();
            ShowLBdrp();
            drp_LbList.SelectedValue = ent.LbID.ToString();
            txt_SiteName.Text = ent.SiteName;
            txt_LinkName.Text = ent.LinkName;
            txt_LinkUrl.Text = ent.LinkUrl;
            txt_Logo.Text = ent.LogoUrl;
            chk_Act.Checked = ent.Act == 1;
            chk_isHome.Checked = ent.isHome == 1;
            logofile.Value = ent.LogoUrl;
        }
        #endregion
        private void ShowSiteDrp()
        {
            // Only sites with use state 1 are requested, and only their SiteID and SiteName
            // columns.
            int UseState = 1;
            WebSite_Collection obj = WebSite.Get_WebSiteList(UseState, "SiteID", "SiteName");
            for (int i = 0; i < obj.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = obj[i].SiteID.ToString();
                item.Text = obj[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            // The placeholder with value "0" is inserted at the top after the loop. The default
            // site is preselected here, and GetLinkinfo then replaces that choice with the link's
            // own site.
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
        } 

        /// <summary>
        /// 导航下拉框
        /// </summary>
        private void ShowMenuDrp(string SiteId)
        {
            // The list is cleared because it is rebuilt on every site change; without this, the
            // menus of each site visited would pile up.
            drp_MenuList.Items.Clear(); 
            int siteid = Convert.ToInt32(SiteId);
            WebMenuCollection obj = WebMenu.Get_MenuList(siteid,"MenuID", "MenuName");
            foreach(WebMenu_ent ent in obj)
            {
                ListItem item = new ListItem();
                item.Value = ent.MenuID.ToString();
                item.Text = ent.MenuName;
                drp_MenuList.Items.Add(item);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选择所属导航", "0"));
        }

        /// <summary>
        /// 友链类别下拉框
        /// </summary>
        private void ShowLBdrp()
        {
            // No placeholder is added here, so whenever categories exist, one of them is always
            // selected.
            drp_LbList.Items.Clear();
            LinkLBCollection obj = FLink.Get_LinkLB_Items();
            foreach (LinkLB ent in obj)
            {
                ListItem item = new ListItem();
                item.Value = ent.LbID.ToString();
                item.Text = ent.LbName;
                drp_LbList.Items.Add(item);
            }
        }

        #region 设置验证控件


        /// <summary>
        /// 设置验证控件
        /// </summary>
        private void SetControl()
        {
            // The four labels are paired by index with the four controls: the menu dropdown, site
            // name, link name and link URL.
            Set_Control(new string[] { "所属导航~!", "网站名称~!", "链接名称~!", 
                "链接地址~!"
            }, new object[] { drp_MenuList,txt_SiteName,txt_LinkName,
                txt_LinkUrl
            });
        }
        #endregion
    }
}
