using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
using IxriZa.Common;
using IxriZa.WebPage;
using IxriZa.Entities;
using IxriZa.Collection;
namespace SyleLor.SyleLor_Manager.WebSet.WebMenu
{
    public partial class AddMenu : FrmControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Wired on every request so postback events reach the handlers.
            drp_SiteList.SelectedIndexChanged += new EventHandler(drp_SiteList_SelectedIndexChanged);
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                Set_Control();
            }
        }

        private void drp_SiteList_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Trimmed and lowercased, so the duplicate check, the stored value and the created
            // folder all use the lowercase form.
            string MenuDiy = txt_MenuDiy.Text.Trim().ToLower();
            int siteId = Convert.ToInt32(drp_SiteList.SelectedValue);
            string SiteVer = WebSite.Get_WebSite_Info(siteId, "SiteVer").SiteVer;
            if (chx_IsOutUrl.Checked)
            {
                if (!txt_GoUrl.Text.StartsWith("/") && (txt_GoUrl.Text.ToLower().IndexOf("http://") == -1))
                {
                    throw (new ExecutionEngineException("如果是外部链接，此处应该是绝对路径\"/\"或\"http://\"开头的。"));
                }
                MenuDiy = ""; //外部链接不用创建文件下
            }
            else
            {
                // An empty directory skips the containment check. Otherwise both paths are
                // resolved on disk, so input such as ../other, which leaves the site folder, is
                // rejected.
                if (MenuDiy != "" && !IsInsideDir(Server.MapPath("~/" + SiteVer), Server.MapPath("~/" + SiteVer + "/" + MenuDiy)))
                {
                    throw (new ExecutionEngineException("文件目录不正确！"));
                }
                Access acc = new Access();
                // Single quotes are doubled because the name is embedded in the SQL text. A count
                // above 0 means this site already has a menu with the same directory.
                if (Convert.ToInt32(acc.getFieldValue(string.Format("select count(*) as row from WebMenu where SiteID={0} and MenuDiy='{1}'", siteId, MenuDiy.Replace("'", "''")))) > 0)
                {
                    throw (new ExecutionEngineException("文件目录已存在！"));
                }
            }
            string IsOutUrl = chx_IsOutUrl.Checked ? "1" : "0";
            string Act = chx_Act.Checked ? "1" : "0";
            string IsShow = chx_IsShow.Checked ? "1" : "0";
            // Values match the column names on the next line by position, and GoLmID is always
            // inserted as 0 here.
            string[] Val = { drp_SiteList.SelectedValue, txt_MenuName.Text.Trim(), txt_MateKey.Text.Trim(), txt_MateDesc.Text.Trim(), MenuDiy, txt_GoUrl.Text.Trim(), IsOutUrl, "0", RadioButtonList1.SelectedValue, Act, txt_SortNo.Text.Trim(), drp_TempList.SelectedValue, IsShow };
            IxriZa.DAL.WebMenu.Insert(Val, "SiteID", "MenuName", "MateKey", "MateDesc", "MenuDiy", "GoUrl", "IsOutUrl", "GoLmID", "AttRib", "Act", "SortNo", "TempID", "IsShow");
            // Runs only after the insert. A nonempty MenuDiy means an internal menu that passed
            // the directory checks.
            if (MenuDiy != "" && !string.IsNullOrEmpty(MenuDiy))
            {
                Funcs.CreateDir(Server.MapPath("~/" + SiteVer + "/" + MenuDiy));  //创建栏目目录
            }
            ShowMsgModal("增加成功！", "parent.document.location.reload();");
        }

        /// <summary>
        /// Normalizes both paths with a single trailing separator, then requires path to be
        /// strictly longer and to start with baseDir, ignoring case. With base C:\site,
        /// C:\site\news passes, while C:\site itself and C:\sitex fail.
        /// </summary>
        private static bool IsInsideDir(string baseDir, string path)
        {
            string root = Path.GetFullPath(baseDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string full = Path.GetFullPath(path).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return full.Length > root.Length && full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Runs only on first load. It fills the sites and adds client handlers for the
        /// external-link checkbox and the digits-only sort box.
        /// </summary>
        private void Set_Control()
        {
            ShowSiteDrp();
            chx_IsOutUrl.Attributes.Add("onclick", "onClickOutLink();");
            txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
        }

        private void ShowSiteDrp()
        {
            int IsAct = 1;
            WebSite_Collection list = WebSite.Get_WebSiteList(IsAct, "SiteID","SiteName");
            for (int i = 0; i < list.Count; i++)
            {
                ListItem item = new ListItem();
                item.Value = list[i].SiteID.ToString();
                item.Text = list[i].SiteName;
                drp_SiteList.Items.Add(item);
            }
            drp_SiteList.Items.Insert(0, new ListItem("请选择站点", "0"));
            // With the placeholder first and nothing else selected, this lists templates for site
            // id 0 until a site is chosen.
            ShowDrpTempList(Convert.ToInt32(drp_SiteList.SelectedValue));
        }

        private void ShowDrpTempList(int SiteId)
        {
            drp_TempList.Items.Clear();
            TempCollection tempItems = Templates.GetTemplatesItems(Templates.TempType.LmPage, SiteId);
            foreach (Template_Ent tempItem in tempItems)
            {
                ListItem item = new ListItem();
                item.Value = tempItem.TempID.ToString();
                item.Text = tempItem.TempName;
                // A template flagged DefaultAct 1 starts selected.
                if (tempItem.DefaultAct == 1) item.Selected = true;
                drp_TempList.Items.Add(item);
            }
            drp_TempList.Items.Insert(0, new ListItem("请选择模板", "0"));
        }
    }
}
