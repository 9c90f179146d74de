/*
 * Builds the back-office menu lists and maintains the SYS_MENU and SUB_MENU tables. Top-level
 * entries come from SYS_MENU and child entries from SUB_MENU, where a child's MENU_ID is its
 * parent's MENU_ID followed by more characters, so the hierarchy lives entirely in the ID text.
 * The overloads that take a user ID run every row through isShowMenu, which loads the user and
 * their roles and checks the menu ID against each role's comma-separated RunCode list. The insert,
 * update and delete methods hand table, key and field arrays to Access's DataInsert, DataUpdate
 * and DataDelete, and the delete methods also remove SUB_MENU rows by ID prefix. Every method that
 * queries directly creates and disposes its own Access object.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using IxriZa.Collection;
using IxriZa.Entities;

namespace IxriZa.DAL
{
    /// <summary>
    /// Module系统菜单操作
    /// </summary>
    public class SysMenu
    {

        #region 后台快捷菜单

        /// <summary>
        /// 系统栏目
        /// </summary>
        /// <returns></returns>
        public static SysMenuCollection Get_SysMasterMenu()
        {
            Access solmerex = new Access();
            // No permission filter here: every SYS_MENU row is returned, in MENU_ID order.
            DataSet ds = solmerex.ExecuteDataSet("select * from SYS_MENU order by MENU_ID asc");
            SysMenuCollection menus = new SysMenuCollection();
            SysMenuEntity MENU;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                MENU = new SysMenuEntity();
                MENU.MENU_ID = dr["MENU_ID"].ToString();
                MENU.MENU_NAME = dr["MENU_NAME"].ToString();
                MENU.MENU_IMAGE = dr["MENU_IMAGE"].ToString();
                // SYS_MENU keeps its link in MENU_URL while SUB_MENU rows use MENU_CODE; both land
                // in the entity's MENU_CODE property so callers read one field.
                MENU.MENU_CODE = dr["MENU_URL"].ToString();
                menus.Add(MENU);
            }
            ds.Dispose();
            solmerex.Dispose();
            return menus;
        }

        /// <summary>
        /// 系统栏目（带权限判断）
        /// </summary>
        /// <param name="CurrentUserId">登录用户的Id</param>
        /// <returns></returns>
        public static SysMenuCollection Get_SysMasterMenu(string CurrentUserId)
        {
            Access solmerex = new Access();
            DataSet ds = solmerex.ExecuteDataSet("select * from SYS_MENU order by MENU_ID asc");
            SysMenuCollection menus = new SysMenuCollection();
            bool IsShowMenu;
            string MenuId;
            SysMenuEntity MENU;
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                IsShowMenu = false;
                // An empty user ID leaves IsShowMenu false, so the caller gets an empty collection
                // rather than every menu; a null ID is not equal to "" and does go on to
                // isShowMenu.
                if (CurrentUserId != "")
                {
                    MenuId = dr["MENU_ID"].ToString();
                    // isShowMenu calls Users.Get_UserInfo and Role.Get_RoleInfo again for every
                    // row; nothing is kept between rows.
                    if (isShowMenu(CurrentUserId, MenuId))
                        IsShowMenu = true;
                }

                if (IsShowMenu)
                {
                    MENU = new SysMenuEntity();
                    MENU.MENU_ID = dr["MENU_ID"].ToString();
                    MENU.MENU_NAME = dr["MENU_NAME"].ToString();
                    MENU.MENU_IMAGE = dr["MENU_IMAGE"].ToString();
                    MENU.MENU_CODE = dr["MENU_URL"].ToString();
                    menus.Add(MENU);
                }

            }
            ds.Dispose();
            solmerex.Dispose();
            return menus;
        }


        /// <summary>
        /// 快捷模块
        /// </summary>
        /// <param name="MasterMenuId"></param>
        /// <returns></returns>
        public static SysMenuCollection Get_ModelMenu(string MasterMenuId)
        {
            Access solmerex = new Access();
            // SqlText doubles quotes in MasterMenuId before it is spliced into the LIKE pattern.
            // Each '_' matches exactly one character, so for MasterMenuId "01" the pattern '01__'
            // matches "0103" but neither "01" itself nor a deeper entry such as "010301".
            DataSet ds_solmerex = solmerex.ExecuteDataSet("select * from SUB_MENU where MENU_ID like '" + SqlText(MasterMenuId) + "__' order by MENU_ID asc");
            SysMenuCollection menus = new SysMenuCollection();
            SysMenuEntity MENU;
            foreach (DataRow dr_solmerex in ds_solmerex.Tables[0].Rows)
            {
                MENU = new SysMenuEntity();
                MENU.MENU_ID = dr_solmerex["MENU_ID"].ToString();
                MENU.MENU_NAME = dr_solmerex["MENU_NAME"].ToString();
                MENU.MENU_IMAGE = dr_solmerex["MENU_IMAGE"].ToString();
                MENU.MENU_CODE = dr_solmerex["MENU_CODE"].ToString();
                menus.Add(MENU);
            }
            ds_solmerex.Dispose();
            solmerex.Dispose();

            return menus;
        }

        /// <summary>
        /// 快捷模块（带权限判断）
        /// </summary>
        /// <param name="MasterMenuId"></param>
        /// <param name="CurrentUserId"></param>
        /// <returns></returns>
        public static SysMenuCollection Get_ModelMenu(string MasterMenuId, string CurrentUserId)
        {
            Access solmerex = new Access();
            // Same direct-children query as Get_ModelMenu; only rows that pass isShowMenu for
            // CurrentUserId are kept.
            DataSet ds_solmerex = solmerex.ExecuteDataSet("select * from SUB_MENU where MENU_ID like '" + SqlText(MasterMenuId) + "__' order by MENU_ID asc");
            SysMenuCollection menus = new SysMenuCollection();

            bool IsShowMenu;
            string MenuId;
            SysMenuEntity MENU;
            foreach (DataRow dr_solmerex in ds_solmerex.Tables[0].Rows)
            {
                IsShowMenu = false;
                if (CurrentUserId != "")
                {
                    MenuId = dr_solmerex["MENU_ID"].ToString();

                    if (isShowMenu(CurrentUserId, MenuId))
                        IsShowMenu = true;
                }
                if (IsShowMenu)
                {
                    MENU = new SysMenuEntity();
                    MENU.MENU_ID = dr_solmerex["MENU_ID"].ToString();
                    MENU.MENU_NAME = dr_solmerex["MENU_NAME"].ToString();
                    MENU.MENU_IMAGE = dr_solmerex["MENU_IMAGE"].ToString();
                    MENU.MENU_CODE = dr_solmerex["MENU_CODE"].ToString();
                    menus.Add(MENU);
                }
            }
            ds_solmerex.Dispose();
            solmerex.Dispose();


            return menus;
        }

        /// <summary>
        /// 子菜单
        /// </summary>
        /// <param name="ParentMenuId"></param>
        /// <returns></returns>
        public static SysMenuCollection Get_SubMenu(string ParentMenuId)
        {
            Access solmerex = new Access();
            // Runs the same query as Get_ModelMenu, so both return the direct children of the
            // given ID. A null ParentMenuId becomes empty in the concatenation, giving the pattern
            // '__', which matches every two-character MENU_ID.
            DataSet ds_solmerex = solmerex.ExecuteDataSet("select * from SUB_MENU where MENU_ID like '" + SqlText(ParentMenuId) + "__' order by MENU_ID asc");
            SysMenuCollection menus = new SysMenuCollection();
            SysMenuEntity MENU;
            foreach (DataRow dr_solmerex in ds_solmerex.Tables[0].Rows)
            {
                MENU = new SysMenuEntity();
                MENU.MENU_ID = dr_solmerex["MENU_ID"].ToString();
                MENU.MENU_NAME = dr_solmerex["MENU_NAME"].ToString();
                MENU.MENU_IMAGE = dr_solmerex["MENU_IMAGE"].ToString();
                MENU.MENU_CODE = dr_solmerex["MENU_CODE"].ToString();
                menus.Add(MENU);
            }
            ds_solmerex.Dispose();
            solmerex.Dispose();

            return menus;
        }

        /// <summary>
        /// 子菜单（带权限判断）
        /// </summary>
        /// <param name="ParentMenuId"></param>
        /// <param name="CurrentUserId"></param>
        /// <returns></returns>
        public static SysMenuCollection Get_SubMenu(string ParentMenuId, string CurrentUserId)
        {
            Access solmerex = new Access();
            // Permission-filtered form of Get_SubMenu; an empty CurrentUserId yields an empty
            // collection.
            DataSet ds_solmerex = solmerex.ExecuteDataSet("select * from SUB_MENU where MENU_ID like '" + SqlText(ParentMenuId) + "__' order by MENU_ID asc");
            SysMenuCollection menus = new SysMenuCollection();
            bool IsShowMenu;
            string MenuId;
            SysMenuEntity MENU;
            foreach (DataRow dr_solmerex in ds_solmerex.Tables[0].Rows)
            {
                IsShowMenu = false;
                if (CurrentUserId != "")
                {
                    MenuId = dr_solmerex["MENU_ID"].ToString();
                    if (isShowMenu(CurrentUserId, MenuId))
                        IsShowMenu = true;
                }
                if (IsShowMenu)
                {
                    MENU = new SysMenuEntity();
                    MENU.MENU_ID = dr_solmerex["MENU_ID"].ToString();
                    MENU.MENU_NAME = dr_solmerex["MENU_NAME"].ToString();
                    MENU.MENU_IMAGE = dr_solmerex["MENU_IMAGE"].ToString();
                    MENU.MENU_CODE = dr_solmerex["MENU_CODE"].ToString();
                    menus.Add(MENU);
                }
            }
            ds_solmerex.Dispose();
            solmerex.Dispose();
            return menus;
        }


        /// <summary>
        /// 所有子菜单
        /// </summary>
        /// <returns></returns>
        public static SysMenuCollection Get_AllSubMenu()
        {
            Access solmerex = new Access();
            // Unfiltered and unscoped: every SUB_MENU row at every depth, ordered by MENU_ID.
            DataSet ds_solmerex = solmerex.ExecuteDataSet("select * from SUB_MENU order by MENU_ID asc");
            SysMenuCollection menus = new SysMenuCollection();
            SysMenuEntity MENU;
            foreach (DataRow dr_solmerex in ds_solmerex.Tables[0].Rows)
            {
                MENU = new SysMenuEntity();
                MENU.MENU_ID = dr_solmerex["MENU_ID"].ToString();
                MENU.MENU_NAME = dr_solmerex["MENU_NAME"].ToString();
                MENU.MENU_IMAGE = dr_solmerex["MENU_IMAGE"].ToString();
                MENU.MENU_CODE = dr_solmerex["MENU_CODE"].ToString();
                menus.Add(MENU);
            }
            ds_solmerex.Dispose();
            solmerex.Dispose();

            return menus;
        }

        #endregion

        #region 系统菜单管理
        /// <summary>
        /// 菜单添加
        /// </summary>
        /// <param name="FieldsValue"></param>
        /// <param name="FieldNames"></param>
        public static int SysMenu_Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access solmerex = new Access();
            // FieldsValue[i] is written to column FieldNames[i] of Sys_Menu; the return value is
            // whatever DataInsert reports.
            int ret = solmerex.DataInsert(FieldsValue, "Sys_Menu", FieldNames);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 菜单修改
        /// </summary>
        /// <param name="LoadID"></param>
        /// <param name="FieldsValue"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public static int SysMenu_Update(string LoadID, string[] FieldsValue, params string[] FieldNames)
        {
            Access solmerex = new Access();
            // LoadID picks the Sys_Menu row by MENU_ID. SUB_MENU children are tied to a menu only
            // by MENU_ID prefix, so changing MENU_ID here does not move them.
            int ret = solmerex.DataUpdate("Sys_Menu", "MENU_ID", LoadID, FieldsValue, FieldNames);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 菜单删除
        /// </summary>
        /// <param name="LoadID"></param>
        /// <returns></returns>
        public static int SysMenu_Delete(string LoadID)
        {
            Access solmerex = new Access();
            int e = solmerex.DataDelete("Sys_Menu", "MENU_ID", LoadID);
            // Child cleanup runs only when the Sys_Menu row was actually removed; if no row
            // matched, SUB_MENU is left untouched and 0 is returned.
            if (e > 0)
            {
                // '%' matches any tail, so LoadID "01" removes "0101", "010203" and every deeper
                // descendant, not just direct children; e ends up as the sum of both deletions.
                string strSQL = "delete from SUB_MENU where MENU_ID like '" + SqlText(LoadID) + "%'";
                e += solmerex.ExecuteSql(strSQL);
            }
            solmerex.Dispose();
            return e;
        }


        #endregion

        #region 模块菜单管理

        /// <summary>
        /// 模块菜单添加
        /// </summary>
        /// <param name="FieldsValue"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public static int SubMenu_Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access solmerex = new Access();
            // Same positional pairing of values to column names as SysMenu_Insert, against
            // Sub_Menu.
            int ret = solmerex.DataInsert(FieldsValue, "Sub_Menu", FieldNames);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 菜单修改
        /// </summary>
        /// <param name="loadID"></param>
        /// <param name="FieldsValue"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public static int SubMenu_Update(string loadID, string[] FieldsValue, params string[] FieldNames)
        {
            Access solmerex = new Access();
            // loadID picks the Sub_Menu row by MENU_ID; values and names pair up by position as in
            // SubMenu_Insert.
            int ret = solmerex.DataUpdate("Sub_Menu", "MENU_ID", loadID, FieldsValue, FieldNames);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 菜单删除
        /// </summary>
        /// <param name="MenuId"></param>
        /// <returns></returns>
        public static int SubMenu_Delete(string MenuId)
        {
            Access solmerex = new Access();
            int e = solmerex.DataDelete("Sub_Menu", "MENU_ID", MenuId);
            // As in SysMenu_Delete, descendants go only if the row itself was deleted. '%' reaches
            // every depth below MenuId, so "0101" also clears "010101" and "01010102".
            if (e > 0)
            {
                string strSQL = "delete from SUB_MENU where MENU_ID like '" + SqlText(MenuId) + "%'";
                e += solmerex.ExecuteSql(strSQL);
            }
            solmerex.Dispose();
            return e;
        }
        #endregion
        /// <summary>
        /// 是否显示菜单
        /// </summary>
        /// <param name="CurrentUserId">当前用户ID</param>
        /// <param name="MenuId">菜单ID</param>
        /// <returns></returns>
        public static bool isShowMenu(string CurrentUserId, string MenuId)
        {
            // An administrator (isAdmin == 1) sees every menu without any role lookup; any other
            // isAdmin value falls through to the role check.
            UsersEntity UserData = Users.Get_UserInfo(CurrentUserId);
            if (UserData.isAdmin == 1)
                return true;
            else
            {
                bool isShowMenu = false;
                // UserRole is a comma-separated list of role IDs. An empty entry, such as the tail
                // of "2,5,", is skipped, while a non-numeric entry makes Convert.ToInt32 throw
                // FormatException.
                string[] temUseRole = UserData.UserRole.Split(',');

                for (int i = 0; i < temUseRole.Length; i++)
                {
                    if (!string.IsNullOrEmpty(temUseRole[i]))
                    {
                        int RoleID = Convert.ToInt32(temUseRole[i]);

                        // RunCode holds the menu IDs the role may open, separated by commas.
                        // Entries are trimmed before the exact, case-sensitive comparison, so with
                        // RunCode "0101, 0203" a MenuId of "0203" matches.
                        string minMenu = Role.Get_RoleInfo(RoleID).RunCode;
                        string[] temMenu = minMenu.Split(',');

                        for (int j = 0; j < temMenu.Length; j++)
                        {
                            string temMenuId = temMenu[j].Trim();
                            if (MenuId == temMenuId)
                            {
                                isShowMenu = true;
                                // The break ends only this role's scan; later roles are still
                                // fetched, and the result, once true, stays true.
                                break;
                            }
                        }
                    }
                }
                // False when no role lists MenuId, which includes an empty UserRole.
                return isShowMenu;
            }
        }

        /// <summary>
        /// 判断权值是否存在模块权限中
        /// </summary>
        /// <param name="MenuId">模块菜单值</param>
        /// <param name="RoleId">所属权值</param>
        /// <returns></returns>
        public static bool isShowMenu(string MenuId, params string[] RoleId)
        {
            // Returns true when any of the given roles lists MenuId in its RunCode. A call with
            // exactly two strings binds to the user-ID overload instead, so a single role reaches
            // this overload only when passed as an array, e.g. isShowMenu("0203", new[] { "4" }).
            // Empty role entries are not skipped here, and Convert.ToInt32("") throws
            // FormatException.
            bool isShowMenu = false;

            for (int i = 0; i < RoleId.Length; i++)
            {
                int RoleID = Convert.ToInt32(RoleId[i].ToString());

                string minMenu = Role.Get_RoleInfo(RoleID).RunCode;
                string[] temMenu = minMenu.Split(',');

                for (int j = 0; j < temMenu.Length; j++)
                {
                    string temMenuId = temMenu[j].Trim();
                    if (MenuId == temMenuId)
                    {
                        isShowMenu = true;
                        break;
                    }
                }
            }
            return isShowMenu;
        }


        /// <summary>
        /// 判断模块是否在用户权限中
        /// </summary>
        /// <param name="MenuId"></param>
        /// <param name="RoleID"></param>
        /// <returns></returns>
        public static bool isShowMenu(int RoleID, string MenuId)
        {
            // Single-role form of the same test: it splits the role's RunCode on commas, trims
            // each entry and compares it exactly with MenuId. The int first parameter keeps this
            // overload apart from the two-string one.
            bool isShowMenu = false;

            string minMenu = Role.Get_RoleInfo(RoleID).RunCode;
            string[] temMenu = minMenu.Split(',');

            for (int j = 0; j < temMenu.Length; j++)
            {
                string temMenuId = temMenu[j].Trim();
                if (MenuId == temMenuId)
                {
                    isShowMenu = true;
                    break;
                }
            }

            return isShowMenu;
        }

        /// <summary>
        /// SQL字符串转义
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // Doubling each single quote keeps an ID such as a'b inside the quoted SQL literal as
            // a''b. Null passes through, and string concatenation then treats it as empty.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
