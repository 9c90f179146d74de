/*
 * Adds a category record under a chosen site and navigation menu. On first load it fills the site
 * list with the default site preselected, then the menu and template lists for that site, and then
 * sets up validation and a suggested sort number. Changing the site rebuilds the menu list, the
 * rules and the template list, while changing the menu only recomputes the sort number. The OK
 * button inserts eight field values, each matched by position to a column name, and then shows a
 * modal that navigates to index.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxriZa.WebPage;
using IxriZa;
using IxriZa.Entities;
using IxriZa.Common;
using IxriZa.DAL;
using IxriZa.DAL.Wz;
using IxriZa.Collection;
namespace SyleLor.SyleLor_Manager.WebContent.wz.wzlb
{
    /// <summary>
    /// 名    称：增加我转类别
    /// </summary>
    public partial class AddFrm : IxriZa.WebPage.FrmControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached in code on every request, postbacks included, because the
            // control events only fire if they are wired before the event stage runs.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            drp_MenuList.SelectedIndexChanged += new EventHandler(drp_MenuList_SelectedIndexChanged);
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            { 
                //绑定站点列表
                ShowSiteDrp(); 
                //绑定站点、栏目列表
                if (!string.IsNullOrEmpty(drp_SiteList.SelectedValue) && drp_SiteList.SelectedValue!="")
                {
                    // The menu list has to be filled before Set_Control, which reads
                    // drp_MenuList.SelectedValue. Here that value is still the "0" placeholder, so
                    // the first sort number is counted for menu 0.
                    ShowMenuDrp(drp_SiteList.SelectedValue);
                    ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
                    Set_Control();//初始化页面控件
                    
                }
                
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            //添加记录
            string[] AttValue = { drp_SiteList.SelectedValue, drp_MenuList.SelectedValue,txt_LbName.Text.Trim(),txt_SortNo.Text.Trim(), txt_MateKey.Text.Trim(), txt_MateDesc.Text.Trim(), txt_FileName.Text.Trim(), drp_TempList.SelectedValue };
            // Values and column names pair by position, so adding or moving a field means changing
            // both lists in the same order.
            WzLB.Wzlb_Insert(AttValue, "SiteID", "MenuID", "LbName", "SortNo", "MateKey", "MateDesc", "FileName","TempID");
            ShowMsgModal("录入成功！", "location.href='index.aspx'");
        }

        private void drp_MenuList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Set_Control();//初始化页面控件
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            //绑定站点、栏目列表
            ShowMenuDrp(drp_SiteList.SelectedValue);
            Set_Control();//初始化页面控件
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }

        private void ShowSiteDrp()
        {
            int IsAct = 1;
            WebSite_Collection wsc = WebSite.Get_WebSiteList(IsAct, "SiteID", "SiteName");
            for (int i = 0; i < wsc.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = wsc[i].SiteID.ToString();
                li.Text = wsc[i].SiteName;
                drp_SiteList.Items.Add(li);
            }
            // The selection is stored on the ListItem itself, so inserting the placeholder at
            // index 0 afterwards still leaves the default site selected. If the default site ID is
            // not among the active sites, the setter throws.
            drp_SiteList.SelectedValue = DefaultSite.SiteID.ToString();
            drp_SiteList.Items.Insert(0, new ListItem("请选择所属站点", "0"));
        }

        private void ShowMenuDrp(string SiteId)
        {
            // Clearing is needed because this runs again on every site change, which would
            // otherwise add the new site's menus after the old ones.
            drp_MenuList.Items.Clear();
            //获取栏目列表
            int SiteID = Convert.ToInt32(SiteId);
            int IsAct = 1;
            int AttRib = 2;
            WebMenuCollection wsc = WebMenu.Get_MenuList(SiteID, IsAct, AttRib, "MenuID", "MenuName");
            for (int i = 0; i < wsc.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = wsc[i].MenuID.ToString();
                li.Text = wsc[i].MenuName;
                drp_MenuList.Items.Add(li);
            }
            drp_MenuList.Items.Insert(0, new ListItem("请选择所属导航", "0"));
        }

        private void Set_Control()
        {
            // Each entry pairs by position with a control passed in the next call. The text before
            // "~" is the field label and the text after it names an extra rule, here noChinese for
            // the file name.
            string[] Set = { "所属站点~!", "所属导航~!", "类别名称~!", "生成文件~noChinese!" };
            Set_Control(Set, drp_SiteList, drp_MenuList,txt_LbName, txt_FileName);
            txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
            // The suggested sort number is the number of existing categories for the selected site
            // and menu plus one, so four existing categories give "5".
            txt_SortNo.Text = (WzLB.Get_WzLbCollection(Convert.ToInt32(drp_SiteList.SelectedValue), Convert.ToInt32(drp_MenuList.SelectedValue), "LbID").Count+1).ToString();//获取排序号
        }

        private void ShowDrpTempList(int SiteId)
        {
            // Cleared for the same reason as the menu list, because it is rebuilt on each site
            // change.
            drp_TempList.Items.Clear();
            TempCollection Tempco = Templates.GetTemplatesItems(Templates.TempType.WzList, SiteId);
            foreach (Template_Ent Tep in Tempco)
            {

                ListItem li = new ListItem();
                li.Value = Tep.TempID.ToString();
                li.Text = Tep.TempName;
                // A template flagged DefaultAct 1 starts selected. Without one, the "0"
                // placeholder inserted below is shown.
                if (Tep.DefaultAct==1)
                 li.Selected=true;
                drp_TempList.Items.Add(li);
            }
            drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
    }
}
