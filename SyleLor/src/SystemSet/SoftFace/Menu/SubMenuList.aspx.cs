/*
 * Shows one master menu's header and a two-level table of its module menus and their submenus, and
 * can delete a submenu first. On the first load only, Page_Load reads MenuId from the query string
 * and handles DelMenuId; a non-admin gets an exception. It then calls ShowSubMenu, which sets the
 * header image and name and builds every row as one HTML string for Literal1. Module rows come
 * from Get_ModelMenu, and under each one its submenus come from Get_SubMenu.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public partial class SubMenuList : ValidationPage
    {


        /// <summary>
        /// Read from the query string on every request, postbacks included. It is passed as the
        /// second argument to every DelMenu call, so each delete link carries the master menu id.
        /// </summary>
        protected string  MenuId;

        protected void Page_Load(object sender, EventArgs e)
        {
            MenuId = Request.QueryString.Get("MenuId");
            if (!IsPostBack)
            {
                //删除菜单
                string del = Request.QueryString.Get("DelMenuId");
                // The delete runs before ShowSubMenu, so the rows built below are read after the
                // deletion.
                if (!string.IsNullOrEmpty(del))
                {
                    //只有管理员才可以删除
                    if (!base.isAdmin)
                        throw new Exception("对不起！只有管理员才可以删除菜单！");
                    SysMenu.SubMenu_Delete(del);
                }

                ShowSubMenu();
            }
        }


        /// <summary>
        /// 显示子菜单
        /// </summary>
        private void ShowSubMenu()
        {
            //获取所有的模块菜单集合
            SysMenuCollection MMc = SysMenu.Get_SysMasterMenu();
            // FindMenuItem looks up MenuId in the master menu collection; the header image and
            // name below come from the entry it returns.
            SysMenuEntity Me = new SysMenuCollection().FindMenuItem(MMc, MenuId);
            imgFunc.ImageUrl = SysRootUrl + "/SyleLor_Manager/images/menu/" + Me.MENU_IMAGE + ".gif";
            litFuncName.Text = Me.MENU_NAME;

            string html = string.Empty;
            // Module rows and submenu rows all share this opening row tag with the gray class.
            string tr = "<tr class=\"TableTd_Gray\">\r\n";
            string td = string.Empty;
            string manageLinks = string.Empty;

            foreach(SysMenuEntity MMe in SysMenu.Get_ModelMenu(MenuId))
            {
                
                string mId = MMe.MENU_ID;
                manageLinks = "<a href=\"EditSubMenu.aspx?MenuId=" + mId + "\">修改</a>";
                // Module rows get a delete link only for admins, while submenu rows further down
                // always get both links.
                if (base.isAdmin)
                    manageLinks += "   |   <a href=\"javascript:\" OnClick=\"var t=confirm('真的删除（" + MMe.MENU_NAME + "）么？');if(t){DelMenu('" + mId + "','" + MenuId + "');}\">删除</a>";

                td = "<td nowrap>";
                td += "<img src=\"" + SysRootUrl + "/SyleLor_Manager/images/menu/" + MMe.MENU_IMAGE + ".gif\" align=\"absmiddle\" /> ";
                td += MMe.MENU_ID + "  " + MMe.MENU_NAME + "</td>";
                td += "<td nowrap>" + manageLinks + "</td>";
                html += tr + td + "</tr>\r\n";
                /////////循环子菜单
                foreach(SysMenuEntity sm in SysMenu.Get_SubMenu(MMe.MENU_ID))
                {
                    //子菜单ID
                    mId = sm.MENU_ID;
                    manageLinks = "<a href=\"EditSubMenu.aspx?MenuId=" + mId + "\">修改</a>" +
                                            "   |    <a href=\"javascript:\" OnClick=\"var t=confirm('真的删除（" + sm.MENU_NAME + "）么？');if(t){DelMenu('" + mId + "','" + MenuId + "');}\">删除</a>";
                    //显示基本信息
                    td = "<td nowrap>";
                    // Submenu rows are indented by a 30px div so they sit under their module row.
                    td += "<div style=\"padding-left:30px\"><img src=\"" + SysRootUrl + "/SyleLor_Manager/images/menu/" + sm.MENU_IMAGE + ".gif\" align=\"absmiddle\" /> ";
                    td += sm.MENU_ID + "  " + sm.MENU_NAME + "</div></td>";
                    td += "<td nowrap>" + manageLinks + "</td>";
                    html += tr + td + "</tr>\r\n";

                }
                /////////End子菜单
            }
            // The whole table body is assigned at once; if there are no module menus, the literal
            // is set to an empty string.
            Literal1.Text = html;

        }







       
    }
}
