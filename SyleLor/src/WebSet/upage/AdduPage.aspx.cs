/*
 * Adds a new column page to a chosen site and menu. Choosing a site refreshes both the menu list
 * and the template list. On first load only the site list is filled, and templates are loaded for
 * the "0" placeholder site. Saving first counts existing rows with the same site, menu and
 * lower-cased file name. If any match, it throws instead of inserting; otherwise it inserts the
 * row and reloads the parent document.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxriZa.DAL;
using IxriZa.Collection ;
using IxriZa.Entities ;

namespace SyleLor.SyleLor_Manager.WebSet.upage
{
    public partial class AdduPage : IxriZa.WebPage.FrmControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request because event wiring done in code is not kept
            // between requests.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);

            OkBtn.Click +=new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            { Set_Control();}
        }

        //确定增加
        private void OkBtn_Click(object sender, EventArgs e)
        {

            //检查数据库是否存在相同数据

            int SiteID = Convert.ToInt32(drp_SiteList.SelectedValue);
            int MenuID = Convert.ToInt32(drp_MenuList.SelectedValue);
            Access access = new Access();
            // Trim and lower-case are applied here exactly as they are at insert time, so the
            // duplicate check compares like with like. Single quotes are doubled so the name stays
            // inside the SQL string literal.
            string result = access.getFieldValue("select count(*) as row from WebLM where SiteID=" + SiteID.ToString() +
                " and MenuID=" + MenuID.ToString() + " and uPageFile='" + txt_uPageFile.Text.Trim().ToLower().Replace("'", "''") + "'");
            access.Dispose();
            int sum = Convert.ToInt32(result);

            // A count of 1 or more aborts the save with an exception, so no row is inserted.
            if (sum > 0)
            {throw new System.ExecutionEngineException("对不起，文件已存在，请输处其它网页文件名称！");}

            // The checkbox is stored as the text "1" or "0" in the Act column.
            int ActValue = chx_Act.Checked ? 1 : 0;
            // The ten values pair with the ten names in col_name by position; Content is stored
            // empty, and the file name is lower-cased to match the duplicate check.
            string[] col_value = {drp_SiteList.SelectedValue,drp_MenuList.SelectedValue ,txt_LmName.Text.Trim()
                                            ,"",txt_uPageFile.Text.Trim().ToLower() ,txt_MateKey.Text.Trim() , txt_MateDesc.Text.Trim() 
                                            ,txt_SortNo.Text.Trim() ,ActValue.ToString(),drp_TempList.SelectedValue

            };
            string[] col_name={"SiteID","MenuID","LmName","Content","uPageFile","MateKey","MateDesc","SortNo"
                                            ,"Act","TempID"
            };
            WebLM.Insert(col_value, col_name);

            // The script reloads the parent document, so the page that hosts this form refreshes
            // to show the new row.
            ShowMsgModal("增加成功！", "parent.document.location.reload();");
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowMenuDrp(drp_SiteList.SelectedValue);//刷新菜单数据
            // Both dependent lists are rebuilt, so any earlier menu or template choice is dropped.
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));//刷新栏目模板数据
        }


        private void Set_Control()
        {
            ShowSiteDrp();
            // Attaches a client keydown handler to the sort-order box; the IsDigit script itself
            // lives on the client.
            txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
        }

        private void ShowSiteDrp()
        {
            int siteAct = 1;
            WebSite_Collection siteList = WebSite.Get_WebSiteList(siteAct, new string[] { "SiteID", "SiteName" });
            for (int i = 0; i < siteList.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = siteList[i].SiteID.ToString();
                li.Text = siteList[i].SiteName;
                drp_SiteList.Items.Add(li);
            }
            // After this insert the placeholder is the default selection, so the template list
            // below is loaded for site ID 0.
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            //读取模板列表
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }
        //显示某个站点下面所有的导航栏
        private void ShowMenuDrp(string SiteId)
        {
            drp_MenuList.Items.Clear();
            int SiteID = Convert.ToInt32(SiteId);
            int act = 1;
            int attrib = 0;

            WebMenuCollection menuList = IxriZa.DAL.WebMenu.Get_MenuList(SiteID, act, attrib, new string[] { "MenuID", "MenuName" });
            for (int i = 0; i < menuList.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = menuList[i].MenuID.ToString();
                li.Text = menuList[i].MenuName;
                drp_MenuList.Items.Add(li);
            }
            // The menu list is filled only on a site change, so until then it holds just what the
            // markup defines.
            drp_MenuList.Items.Insert(0, new ListItem("请选择导航栏", "0"));
        }

        //显示某个站点下面所有的模板
        private void ShowDrpTempList(int SiteId)
        {

            drp_TempList.Items.Clear();
            TempCollection arry = Templates.GetTemplatesItems(Templates.TempType.uPage, SiteId);
            foreach (Template_Ent ent in arry)
            {
                ListItem li = new ListItem();
                li.Value = ent.TempID.ToString();
                li.Text = ent.TempName;
                // Templates flagged as default come preselected; the placeholder is inserted
                // afterwards, which leaves that selection as it is.
                if (ent.DefaultAct == 1)
                    li.Selected = true;
                drp_TempList.Items.Add(li);
            }
            drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
    }
}
