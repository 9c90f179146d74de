/*
 * Lists the menus of the selected site and deletes a menu together with its folder. The first load
 * fills the sites without a placeholder, so the first site is selected, and then binds. On delete
 * it reads the menu's site, folder name and external-link flag, plus the site's folder, before
 * removing the record. For menus that are not external links it then deletes the menu folder under
 * the site folder. Every change finishes by rebinding.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa;
using IxriZa.Entities;
using IxriZa.Common;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.WebPage;
namespace SyleLor.SyleLor_Manager.WebSet.WebMenu
{
    /// <summary>
    /// 名    称：菜单列表
    /// </summary>
    public partial class MenuList : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            drp_SiteId.SelectedIndexChanged +=new EventHandler(drp_SiteId_SelectedIndexChanged);
            repMain.ItemCommand += new RepeaterCommandEventHandler(repMain_ItemCommand);
            if (!IsPostBack)
            {
                ShowSiteDrp();
                rpMain_Bind();
            }
        }

        private void repMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            int Menuid = Convert.ToInt32(e.CommandName);
            // The menu data is read before Delete because the record is gone afterwards.
            WebMenu_ent WM_Info = IxriZa.DAL.WebMenu.Get_WebMenuInfo(Menuid, "SiteID", "MenuDiy", "IsOutUrl");
            int SiteId = WM_Info.SiteID;
            WebSite_ent WS_Info = WebSite.Get_WebSite_Info(SiteId, "SiteVer");
            IxriZa.DAL.WebMenu.Delete(e.CommandName);
            //删除文件夹
            if (WM_Info.IsOutUrl != 1)
            {
                // The site path ends in exactly one separator, so the StartsWith check matches
                // only paths inside it. A sibling folder such as "site2" next to "site" does not
                // match.
                string SiteDir = System.IO.Path.GetFullPath(Server.MapPath("~/" + WS_Info.SiteVer)).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
                string MenuDir = System.IO.Path.GetFullPath(Server.MapPath("~/" + WS_Info.SiteVer + "/" + WM_Info.MenuDiy));
                // The length check leaves the site folder itself untouched, for example when
                // MenuDiy is empty and both paths are equal.
                if (MenuDir.StartsWith(SiteDir, StringComparison.OrdinalIgnoreCase) && MenuDir.Length > SiteDir.Length) Funcs.DeleteDir(MenuDir);
            }
            rpMain_Bind();
        }
        private void drp_SiteId_SelectedIndexChanged(object sender, EventArgs e)
        {
            rpMain_Bind();
        }

        private void rpMain_Bind()
        {

            // The value is empty only when no active site was listed, and binding is then skipped.
            if (!string.IsNullOrEmpty(drp_SiteId.SelectedValue))
            {
                repMain.DataSource = IxriZa.DAL.WebMenu.Get_MenuList(Convert.ToInt32(drp_SiteId.SelectedValue));
                repMain.DataBind();
            }

        }

        private void ShowSiteDrp()
        {
            int siteAct=1;
            WebSite_Collection wsc = WebSite.Get_WebSiteList(siteAct, "SiteID", "SiteName");
            for (int i = 0; i < wsc.Count; i++)
            {
                ListItem li = new ListItem();
                li.Value = wsc[i].SiteID.ToString();
                li.Text = wsc[i].SiteName;
                drp_SiteId.Items.Add(li);
            }
        }
    }
}
