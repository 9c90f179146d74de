/*
 * Lists the pages of one site and menu and deletes a page together with its generated file. Only
 * the site drop-down is filled on the first request; picking a site rebuilds the menu drop-down
 * through ShowMenu, and picking a menu binds the repeater. A row command reads the page's file
 * name, site and menu, builds the file path from the site's SiteVer and the menu's MenuDiy values,
 * deletes that file, removes the record and rebinds. Handlers are attached on every load because
 * event wiring is not kept between requests.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.WebSet.upage
{
    public class uPageList : IxriZa.WebPage.ValidationPage
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DropDownList drp_SiteId;
        protected System.Web.UI.WebControls.DropDownList drp_MenuId;
        protected System.Web.UI.WebControls.Repeater repMain;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
    
        protected void Page_Load(object sender, EventArgs e)
        {
            this.drp_SiteId.SelectedIndexChanged += new EventHandler(drp_SiteId_SelectedIndexChanged);
            this.drp_MenuId.SelectedIndexChanged += new EventHandler(drp_MenuId_SelectedIndexChanged);
            this.repMain.ItemCommand+=new RepeaterCommandEventHandler(repMain_ItemCommand);
            if (!this.IsPostBack)
            {
                // Only the site list is filled here; the menu list stays empty and the repeater
                // unbound until a site and then a menu are chosen.
                this.Set_Control();
            }
        }
        private void repMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The configured extension is appended directly to the file name, so any leading dot
            // has to be part of the configured value.
            string _ext = IxriZa.Common.Funcs.GetConfigValue("htmlext");
            // CommandName carries the record id; non-numeric text throws before anything is
            // deleted.
            int _lmid=Convert.ToInt32(e.CommandName);
            string _upage;
            // Reads uPageFile, SiteID and MenuID before the record is deleted below, because they
            // are needed to build the path.
            WebLm_ent _wml=WebLM.Get_WebLMInfo(_lmid,new string[]{"uPageFile","SiteID","MenuID"});
            Access _access = new Access();
            string _sitepath, _menupath, _path;
            int _siteid, _menuid;
            // The page's own site and menu give the folders; the drop-downs may show another site
            // by now.
            _siteid = _wml.SiteID;
            _menuid = _wml.MenuID;
            // Each query returns one field value used as a folder name: SiteVer for the site,
            // MenuDiy for the menu.
            _sitepath = _access.getFieldValue(string.Format("select SiteVer from WebSite where SiteID={0}", _siteid));
            _menupath = _access.getFieldValue(string.Format("select MenuDiy from WebMenu where MenuID={0}", _menuid));
            // For example root /web, SiteVer cn, MenuDiy news, file about and extension .html give
            // /web/cn/news/about.html.
            _path = SysRootUrl + "/" + _sitepath + "/" + _menupath + "/"+_wml.uPageFile+ _ext;
            _access.Dispose();
            // Server.MapPath turns the virtual path into a disk path; the file is removed first,
            // then the record.
            IxriZa.Common.Funcs.DeleteFile(Server.MapPath(_path));
            WebLM.Delete(e.CommandName);
            // Rebinding uses the current drop-down choices, not the deleted page's site and menu.
            repMain_bind();
        }
        private void drp_MenuId_SelectedIndexChanged(object sender, EventArgs e)
        {
            repMain_bind();
        }
        private void drp_SiteId_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Only the menu list is rebuilt here; the repeater keeps its last rows until a menu is
            // chosen.
            this.ShowMenu(this.drp_SiteId.SelectedValue);
        }
        private void repMain_bind()
        {
            // Binds only when both drop-downs are non-zero, so a placeholder selection leaves the
            // repeater as it was.
            if (!(Convert.ToInt32(this.drp_SiteId.SelectedValue)==0||Convert.ToInt32(this.drp_MenuId.SelectedValue)==0))
            {
                this.repMain.DataSource = WebLM.Get_LMList(Convert.ToInt32(this.drp_SiteId.SelectedValue), Convert.ToInt32(this.drp_MenuId.SelectedValue), new string[] { "LmID", "LmName" });
                this.repMain.DataBind();
            }
        }
        private void Set_Control()
        {
            ShowSiteDrp();
        }
        private void ShowSiteDrp()
        {
            int siteAct = 1;
            string[] colInfo = { "SiteID", "SiteName" };
            WebSite_Collection siteList = WebSite.Get_WebSiteList(siteAct, colInfo);
            for (int i = 0; i < siteList.Count; i++)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                item.Value = siteList[i].SiteID.ToString();
                item.Text = siteList[i].SiteName;
                this.drp_SiteId.Items.Add(item);
            }
            this.drp_SiteId.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择站点", "0"));
        }
        private void ShowMenu(string SiteID)
        {
            // Cleared so menus of the previously chosen site do not pile up.
            this.drp_MenuId.Items.Clear();
            int _siteid = Convert.ToInt32(SiteID);
            int _act = 1;
            int _attrib = 0;
            WebMenuCollection menuList = IxriZa.DAL.WebMenu.Get_MenuList(_siteid,_act, _attrib, new string[] { "MenuID", "MenuName" });
            for (int i = 0; i < menuList.Count; i++)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                item.Value = menuList[i].MenuID.ToString();
                item.Text = menuList[i].MenuName;
                this.drp_MenuId.Items.Add(item);
            }
            // The value-0 placeholder goes first, which keeps repMain_bind from binding until a
            // real menu is picked.
            this.drp_MenuId.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择导航", "0"));
        }
    }
}
