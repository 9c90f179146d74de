/*
 * Builds the admin side menu as one HTML table string and assigns it to the LitMenu literal. The
 * menu group comes from the MenuId query value and defaults to "03". Top-level entries, and then
 * the children of each entry, are loaded for the signed-in user's name. An entry without children
 * becomes a title cell that calls OpenUrl with its MENU_CODE. An entry with children becomes a
 * title that toggles a hidden cell holding its sub-entries. A startup script can open the first
 * entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;


using IxriZa.Common;
using IxriZa.Entities;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.Ipanel
{
    public class Menu_Outlook : IxriZa.WebPage.BasePage
    {
        protected HtmlForm form1;
        protected Panel Panel1;
        protected Literal LitMenu;

        protected string MenuId = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            MenuId = Request.QueryString.Get("MenuId");
            if (string.IsNullOrEmpty(MenuId))
                MenuId ="03";
            ShowMenu(MenuId);
        }
        private void ShowMenu(string ID)
        {
            string MenuText = null;
            string CellText = null;

            string divStr = "<table width=\"100%\" border=\"0\" align=\"center\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
                   "<tbody>\r\n<tr>\r\n";
            // Both menu queries receive User.Identity.Name, so the result depends on who is signed
            // in. There is one Get_SubMenu call per top-level entry.
            SysMenuCollection submr = SysMenu.Get_ModelMenu(ID, User.Identity.Name);
            int i = 0;
            string ExpandScript = string.Empty;
            foreach (SysMenuEntity mr in submr)
            {
                SysMenuCollection SubList = SysMenu.Get_SubMenu(mr.MENU_ID,User.Identity.Name);
                if (SubList.Count == 0)  //说明没有下级菜单
                {
                    divStr += "<td>\r\n";
                    MenuText = "<td class=\"left_menu_title1\" OnClick=\"OpenUrl('" + mr.MENU_CODE + "');\"><img src=\"" + SysRootUrl + "/SyleLor_Manager/images/menu/" + mr.MENU_IMAGE +
                              ".gif\" align=\"absmiddle\" /> " + mr.MENU_NAME + "</td>\r\n";
                    CellText = "<td align=\"center\">\r\n";
                }
                else
                {
                    //////////////////需要默认展开的项
                    string ID1 = mr.MENU_ID;
                    // i counts every top-level entry, not only those with children, so
                    // ExpandScript is set only when the very first entry has sub-entries. For
                    // example, if entry 0 is a leaf and entry 1 has children, i is 1 at entry 1
                    // and nothing is expanded.
                    if (i == 0)
                    {
                        ExpandScript = "toggle('submenu" + ID1 + "','" + ID1 + "',false);";
                    }


                    divStr += "<td  onClick=\"toggle('submenu" + ID1 + "','" + ID1 + "',false);\" >\r\n";
                    MenuText = "<td class=\"left_menu_title2\" id=\"" + ID1 + "\"><img src=\"" + SysRootUrl + "/SyleLor_Manager/images/menu/" + mr.MENU_IMAGE +
                                  ".gif\" align=\"absmiddle\" /> " + mr.MENU_NAME + "</td>\r\n";
                    // The id "submenu" + MENU_ID must match the first argument passed to toggle on
                    // the row above. The cell starts hidden with display:none.
                    CellText = "<td align=\"center\" id=\"submenu" + ID1 + "\" style=\"display:none\">\r\n";
                }
                divStr += "<table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">\r\n<tr>\r\n" +
                    MenuText + "</tr>\r\n</table>\r\n</td>\r\n</tr><tr>" + CellText;
                string CTab = " <table width=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"3\">\r\n";
                // For a leaf entry, SubList is empty, so CTab stays an empty inner table.
                foreach (SysMenuEntity Sub in SubList)
                {
                    // The cell id "Dt" + MENU_ID is passed to onSelect directly and to the mouse
                    // handlers through this.id, so these names must stay in step.
                    CTab += "<tr><td id=\"Dt" + Sub.MENU_ID + "\" class=\"left_submenu\" OnClick=\"OpenUrl('" + Sub.MENU_CODE + "');onSelect('Dt" + Sub.MENU_ID + "');\" onmouseover=\"onMouseover(this.id);\" onmouseout=\"onMouseout(this.id);\">" +
                                  "<img src=\"" + SysRootUrl + "/SyleLor_Manager/images/menu/" + Sub.MENU_IMAGE +
                                  ".gif\" align=\"absmiddle\" /> " + Sub.MENU_NAME + "</td>";
                    CTab += "</tr>\r\n";

                }
                CTab += "</table>";
                divStr = divStr + CTab + "</td><tr>";
                i++;
            }
            divStr += "</tr></tbody></table>";
            LitMenu.Text = divStr;
            if (!string.IsNullOrEmpty(ExpandScript))
            {
                // Registered only when the first entry has children, with an empty key and script
                // tags added, so the toggle runs once the page loads in the browser.
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "", ExpandScript, true);
            }
        }
    }
}
