/*
 * Edits an existing article category whose id comes from the LbID query string. On first load it
 * fills the site, menu and template dropdowns in dependency order and copies the stored record
 * into the fields. Changing the site reloads the menus and templates, and changing the menu
 * recomputes the suggested sort number. Saving first deletes the pages generated under the old
 * file name if that name changed, then writes every field back through WzLB.Wzlb_Update.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage; using IxriZa;
using IxriZa.DAL;
using IxriZa.Common;
using IxriZa.Entities;
using IxriZa.Entities.Wz;
using IxriZa.Collection;
using IxriZa.DAL.Wz;
namespace SyleLor.SyleLor_Manager.WebContent.wz.wzlb
{
    public partial class EditFrm : FrmControl
    {
        /// <summary>
        /// Convert.ToInt32 turns a missing value into 0 and throws on non-numeric text.
        /// </summary>
        private string lbid = HttpContext.Current.Request.QueryString.Get("LbID");

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are wired on every request so postback events from the dropdowns and the
            // button reach them.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                Get_lbinfo();  //取该类别的信息
            }
        }

        /// <summary>
        /// 取该类别的信息
        /// </summary>
        private void Get_lbinfo()
        {
            WzLB_Ent lb_ent = WzLB.Get_WzlbInfo(Convert.ToInt32(lbid));
            ShowSiteDrp();
            drp_SiteList.SelectedValue = lb_ent.SiteID.ToString();
            // The menu list depends on the selected site, so the site must be selected before its
            // menus are loaded and the stored menu chosen.
            ShowMenuDrp(drp_SiteList.SelectedValue);
            drp_MenuList.SelectedValue = lb_ent.MenuID.ToString();
            Set_Control();  // before the stored SortNo is shown, as Set_Control suggests count+1 for a new place
            txt_LbName.Text = lb_ent.LbName;
            txt_MateKey.Text = lb_ent.MateKey;
            txt_MateDesc.Text = lb_ent.MateDesc;
            txt_SortNo.Text = lb_ent.SortNo.ToString();
            txt_FileName.Text = lb_ent.FileName;
            // The hidden field keeps the file name as loaded, so a later save can tell whether the
            // user renamed it.
            FileName.Value = lb_ent.FileName;
            // Templates are filtered by site. The stored template is selected after the list is
            // built, replacing any default that ShowDrpTempList picked.
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
            drp_TempList.SelectedValue = lb_ent.TempID.ToString();
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            if (FileName.Value.ToLower() != txt_FileName.Text.Trim().ToLower())  //如果修改了生成文件名,删除旧的生成文件
            {
                string cfgStr = Funcs.GetConfigValue("htmlext");
                int siteid = Convert.ToInt32(drp_SiteList.SelectedValue);
                string SiteVer = WebSite.Get_WebSite_Info(siteid, "SiteVer").SiteVer;  //站点目录
                string Diy = "/";
                int menuid = Convert.ToInt32(drp_MenuList.SelectedValue);
                string MenuDiy = WebMenu.Get_WebMenuInfo(menuid, "MenuDiy").MenuDiy;  //导航目录
                string mPath = SiteVer + Diy + MenuDiy;
                string visitPath = SysRootUrl + "/" + mPath;
                // The directory comes from the site and menu currently selected in the form. The
                // pattern matches the old name, then anything, then the configured extension. With
                // old name news and extension .html, both news.html and news_2.html are removed.
                string[] fileNames = Directory.GetFiles(Server.MapPath(visitPath), FileName.Value.Trim() + "*" + cfgStr);
                foreach (string file in fileNames)
                {
                    File.Delete(file);
                }
            }
            // Values line up by position with the column names passed on the next line.
            string[] value = { drp_SiteList.SelectedValue, drp_MenuList.SelectedValue, txt_LbName.Text.Trim(), txt_SortNo.Text.Trim(), txt_MateKey.Text.Trim(), txt_MateDesc.Text.Trim(), txt_FileName.Text.Trim(), drp_TempList.SelectedValue };
            WzLB.Wzlb_Update(Convert.ToInt32(lbid), value, "SiteID", "MenuID", "LbName", "SortNo", "MateKey", "MateDesc", "FileName", "TempID");
            ShowMsgModal("修改成功！");
        }

        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set_Control();
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp(drp_SiteList.SelectedValue);
            Set_Control();
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }

        private void ShowSiteDrp()
        {
            int IsAct = 1;  //是否启用
            WebSite_Collection list = WebSite.Get_WebSiteList(IsAct,"SiteID", "SiteName");
            for (int i = 0; i < list.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = list[i].SiteID.ToString();
                item.Text = list[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            // The placeholder goes in at index 0 with value 0 after the real sites are added, so
            // it shows first.
            drp_SiteList.Items.Insert(0, new ListItem("请选择所属站点", "0"));
        }

        /// <summary>
        /// 根据站点得到导航
        /// </summary>
        /// <param name="SiteId"></param>
        private void ShowMenuDrp(string SiteId)
        {
            // Cleared first because this runs again on each site change and would otherwise append
            // the menus twice.
            drp_MenuList.Items.Clear();
            int siteid = Convert.ToInt32(SiteId);
            int IsAct = 1;  //是否启用
            int AttRib = 2; //栏目属性: 2 文章
            WebMenuCollection list = WebMenu.Get_MenuList(siteid, IsAct, AttRib, "MenuID", "MenuName");
            for (int i = 0; i < list.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = list[i].MenuID.ToString();
                item.Text = list[i].MenuName;
                drp_MenuList.Items.Add(item);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选择所属导航", "0"));
        }

        private void Set_Control()
        {
            // Rules are matched to controls by position in the two arrays.
            string[] validation = { "所属站点~!", "所属导航~!", "类别名称~!", "生成文件~noChinese!" };
            object[] Control = { drp_SiteList, drp_MenuList, txt_LbName, txt_FileName };
            base.Set_Control(validation, Control);
            txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
            // Suggests the next sort number as the count of categories under the selected site and
            // menu plus one. For example, 4 existing categories gives 5.
            txt_SortNo.Text = (WzLB.Get_WzLbCollection(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), "LbID").Count + 1).ToString();
        }

        private void ShowDrpTempList(int SiteId)
        {
            // Cleared because each site change calls this again.
            drp_TempList.Items.Clear();
            TempCollection tempItems = Templates.GetTemplatesItems(Templates.TempType.WzList, SiteId);
            foreach (Template_Ent tempItem in tempItems)
            {
                ListItem item = new ListItem();
                item.Value = tempItem.TempID.ToString();
                item.Text = tempItem.TempName;
                // A template flagged DefaultAct 1 starts selected, and inserting the placeholder
                // afterwards keeps that selection.
                if (tempItem.DefaultAct == 1) item.Selected = true;
                drp_TempList.Items.Add(item);
            }
            drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
    }
}
