/*
 * Lets a role's menu permissions be edited: the first request renders the three-level menu tree as
 * HTML checkboxes, pre-checked from the role's stored permissions. The OK postback reads the
 * checked boxes back from the form, saves them as a comma-separated id list and renders the tree
 * again. ShowMenu and the click handler share a naming scheme. Each top-level box is named
 * MENU_<id>, and every box beneath it is named by the bare top-level id, so the handler can
 * collect a whole column by name.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SolvoVel;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;
using System.Threading;

namespace SyleLor.SyleLor_Manager.SystemSet.Users.role
{
    /// <summary>
    /// 权限编辑..
    /// </summary>
    public partial class SetRole : ValidationPage
    {
        /// <summary>
        /// Assigned from the query string in the click handler; Page_Load uses a local int of the
        /// same name instead.
        /// </summary>
        protected string RoleId = null;
        /// <summary>
        /// Built up by ShowMenu as one MENU_&lt;id&gt;=&lt;id&gt;| entry per top-level menu,
        /// listing the form keys the click handler must read.
        /// </summary>
        protected string CheckBoxNameAndValue = null;

        /// <summary>
        /// 载入..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Wired on every request, since handlers attached in code are not kept across
            // postbacks.
            this.OkBtn.Click += new EventHandler(OkBtn_Click);
            // Encode mode HTML-encodes the role name, which comes straight from the query string.
            this.LitTitle.Mode = LiteralMode.Encode;
            if (!IsPostBack)
            {
                this.LitTitle.Text = Server.UrlDecode(Request.QueryString.Get("RoleName"));
                // Convert.ToInt32 yields 0 when RoleId is absent and throws on non-numeric text.
                int RoleId = Convert.ToInt32(Request.QueryString.Get("RoleId"));
                this.LitMenu.Text = ShowMenu(RoleId);
            }
        }

        /// <summary>
        /// 确定按钮..
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OkBtn_Click(object sender, EventArgs e)
        {
            Thread.Sleep(1000); 
            RoleId = Request.QueryString.Get("RoleId");
            // Read from the posted form rather than the field, which is still null here because
            // ShowMenu has not run on this postback.
            string CheckBoxNameAndValue = Request.Form.Get("CheckBoxNameAndValue");
            string MENU_IDs = null;
            // When this value is empty, nothing is saved, the tree is not re-rendered and no
            // message appears.
            if (!string.IsNullOrEmpty(CheckBoxNameAndValue))
            {
                string[] MENUIDS = CheckBoxNameAndValue.Split('|');
                for (int i = 0; i < MENUIDS.Length; i++)
                {
                    if (!string.IsNullOrEmpty(MENUIDS[i]))
                    {
                        // Example: for the entry MENU_5=5 with the top box and sub-boxes 12 and 13
                        // checked, Form.Get("MENU_5") gives 5 and Form.Get("5") gives the
                        // comma-joined 12,13. MENU_IDs therefore gains 5,12,13 plus a separating
                        // comma.
                        string[] MENUID = MENUIDS[i].Split('=');
                        if (!string.IsNullOrEmpty(Request.Form.Get(MENUID[0]))) MENU_IDs += Request.Form.Get(MENUID[0]) + ",";
                        if (!string.IsNullOrEmpty(Request.Form.Get(MENUID[1]))) MENU_IDs += Request.Form.Get(MENUID[1]);
                        if (!string.IsNullOrEmpty(MENU_IDs)) MENU_IDs += ",";
                    }
                }
                RoleEntity role = new RoleEntity();
                role.RoleId = Convert.ToInt32(RoleId);
                // The title literal was set from the query string on the first load and is reused
                // here as the role name.
                role.RoleName = LitTitle.Text;
                role.RunCode = MENU_IDs;
                Role.SetPermissions(role);
                // Rendered again so the checkboxes reflect the permissions just stored.
                LitMenu.Text = ShowMenu(Convert.ToInt32(RoleId));
                //显示提示信息..
                ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "SuccessMsg", "alert(\"更新成功！\");", true);
            }
        }


        /// <summary>
        /// 绑定前台管理菜单..
        /// </summary>
        /// <param name="RoleId">权限Id</param>
        private string ShowMenu(int RoleId)
        {
            // Each top-level menu becomes one column of the outer table. Its header holds a
            // MENU_<id> box wired to check_all. The rows below hold its second-level menus, each
            // followed by its third-level menus on indented lines.
            SysMenuCollection FtMenuList = SysMenu.Get_SysMasterMenu();//菜单列表..  
            string strTable = "<table  border=\"0\" cellspacing=\"0\" cellpadding=\"3\">\r\n";//菜单表格..
            string strTd = "<td valign=\"top\">\r\n";
            string strTableRow = "<table width=\"20\" border=\"0\" cellspacing=\"1\" cellpadding=\"2\" class=\"TableBorder\">\r\n";
            string strTr = "<tr><td nowrap bgcolor=\"#FFFFFF\">\r\n";
            string AllMenu = null;
            foreach (SysMenuEntity Items in FtMenuList)
            {
                CheckBoxNameAndValue += "MENU_" + Items.MENU_ID + "=" + Items.MENU_ID + "|"; //全选选项名称
                string Menu_Row = null;
                string Menu1 = "<tr><td nowrap class=\"TableHeader\" style=\"text-align:left\"><input type=\"checkbox\" name=\"MENU_" + Items.MENU_ID + "\" value=\"" + Items.MENU_ID + "\" onClick=\"check_all(this,'" + Items.MENU_ID + "');\">";
                // isShowMenu decides whether each box is rendered pre-checked for this role.
                if (SysMenu.isShowMenu(RoleId, Items.MENU_ID))
                {
                    Menu1 = "<tr><td nowrap class=\"TableHeader\" style=\"text-align:left\"><input type=\"checkbox\" name=\"MENU_" + Items.MENU_ID + "\" value=\"" + Items.MENU_ID + "\" onClick=\"check_all(this,'" + Items.MENU_ID + "');\" checked>";
                }

                string MENU_IMAGE = "<img src=\"" + SysRootUrl + "/SyleLor_Manager/images/menu/" + Items.MENU_IMAGE + ".gif\"  align=\"absbottom\" /> ";
                Menu1 += MENU_IMAGE + " " + Items.MENU_NAME + "</td></tr>\r\n";
                SysMenuCollection CollectionList1 = SysMenu.Get_ModelMenu(Items.MENU_ID);
                foreach (SysMenuEntity SubItems1 in CollectionList1)
                {
                    // Second- and third-level boxes all take the top-level id as their name, so
                    // the browser posts them as one comma-joined value under that key.
                    string Menu2 = "<input type=\"checkbox\" name=\"" + Items.MENU_ID + "\" value=\"" + SubItems1.MENU_ID + "\">";
                    if (SysMenu.isShowMenu(RoleId, SubItems1.MENU_ID))
                    {
                        Menu2 = "<input type=\"checkbox\" name=\"" + Items.MENU_ID + "\" value=\"" + SubItems1.MENU_ID + "\" checked>";
                    }
                    MENU_IMAGE = "<img src=\"" + SysRootUrl + "/SyleLor_Manager/images/menu/" + SubItems1.MENU_IMAGE + ".gif\"  align=\"absbottom\" /> ";
                    Menu2 += MENU_IMAGE + " " + SubItems1.MENU_NAME;
                    SysMenuCollection CollectionList = SysMenu.Get_SubMenu(SubItems1.MENU_ID);
                    foreach (SysMenuEntity SubItems in CollectionList)
                    {
                        if (SysMenu.isShowMenu(RoleId, SubItems.MENU_ID))
                        {
                            Menu2 += "<br>&nbsp;&nbsp;<input type=\"checkbox\" name=\"" + Items.MENU_ID + "\" value=\"" + SubItems.MENU_ID + "\" checked>";
                        }
                        else
                        {
                            Menu2 += "<br>&nbsp;&nbsp;<input type=\"checkbox\" name=\"" + Items.MENU_ID + "\" value=\"" + SubItems.MENU_ID + "\">";
                        }
                        MENU_IMAGE = "<img src=\"" + SysRootUrl + "/SyleLor_Manager/images/menu/" + SubItems.MENU_IMAGE + ".gif\"  align=\"absbottom\" /> ";
                        Menu2 += MENU_IMAGE + " " + SubItems.MENU_NAME;
                    }
                    Menu2 += "</td></tr>\r\n";
                    Menu_Row += strTr + Menu2;
                }
                // The header row is placed before the accumulated second-level rows.
                Menu_Row = Menu1 + Menu_Row;
                AllMenu += strTd + strTableRow + Menu_Row + "</table>\r\n</td>\r\n";
            }
            // With no top-level menus, AllMenu stays null and the result is a table with one empty
            // row.
            strTable += "<tr>\r\n" + AllMenu + "</tr></table>";
            return strTable;
        }
    }
}
