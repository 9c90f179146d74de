/*
 * Decides which admin menus and pages a user may reach by pooling the RunCode lists of that user's
 * roles. The constructor splits the role IDs once, and IsShowMenu looks up each role and tests one
 * menu ID against its comma-separated RunCode. The main-menu list, the sub-menu list under a
 * prefix, and page-path checks in isHasQX all run their candidate IDs through IsShowMenu.
 */
using System;
using System.Data;
using System.Collections.Generic;
using SyleLor.Model.SiteModel;
using SyleLor.DAL;
namespace SyleLor.BLL.SiteBLL
{
    /// <summary>
    /// 管理员权限类
    /// </summary>
    public class AdminPri
    {
        /// <summary>
        /// Role IDs kept as text and parsed one at a time in IsShowMenu; "3,,5" becomes ["3","5"]
        /// because empty entries are dropped.
        /// </summary>
        string[] RoleIds;
        AdminUser adminUser = new AdminUser();

        #region 构建函数

        /// <summary>
        /// 构建函数
        /// </summary>
        /// <param name="CurrentUserId">管理员标识</param>
        public AdminPri(string CurrentUserId)
        {
            adminUser.UserId = CurrentUserId;
            // An empty UserRole leaves no roles, so every check in this class then returns false
            // and both menu lists come back empty.
            RoleIds = adminUser.UserRole.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
        }
        #endregion


        /// <summary>
        /// 根据Menu_Id检测是否有权限菜单
        /// </summary>
        /// <param name="Menu_Id"></param>
        /// <returns></returns>
        public bool IsShowMenu(string Menu_Id)
        {
            bool flag = false;
            AdminRole dtr = new AdminRole();
            //遍历角色
            for (int i = 0; i < RoleIds.Length; i++)
            {
                // Each role is fetched again on every call, so building a menu list costs one role
                // lookup per role per menu row. A non-numeric role ID makes int.Parse throw.
                string RunCode = dtr.GetModel(int.Parse(RoleIds[i])).RunCode;

                if (!string.IsNullOrEmpty(RunCode))
                {
                    string[] rm = RunCode.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                    for (int j = 0; j < rm.Length; j++)
                    {
                        // This is an exact, case-sensitive match after trimming. " 01" in RunCode
                        // grants "01", but "01" does not grant "0101". A blank entry grants nothing.
                        if (Menu_Id == rm[j].Trim() && Menu_Id != string.Empty)
                        {
                            flag = true;
                            break;
                        }
                    }
                }
                // Stops at the first role that grants the ID. The result does not depend on role
                // order.
                if (flag) { break; }
            }
            return flag;
        }


        /// <summary>
        /// 获取权限内的一级菜单集
        /// </summary>
        /// <returns></returns>
        public List<SyleLor.Model.SiteModel.SysMenu> Get_MMenuList()
        {
            List<SyleLor.Model.SiteModel.SysMenu> list = new List<SyleLor.Model.SiteModel.SysMenu>();
            SysMenu dtr = new SysMenu();
            DataSet ds = dtr.GetList();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string menuid = dr["MENU_ID"].ToString();
                // Rows keep the data set's order, and each permitted row costs a second fetch by
                // MENU_ID to build its model.
                if (IsShowMenu(menuid))
                {
                    list.Add(dtr.GetModel(menuid));
                }
            }
            ds.Dispose();
            return list;
        }



        /// <summary>
        /// 获取权限内的二级菜单集
        /// </summary>
        /// <returns></returns>
        public List<SyleLor.Model.SiteModel.SysSubMenu> Get_SubMenuList(string Mid)
        {
            List<SyleLor.Model.SiteModel.SysSubMenu> list = new List<SyleLor.Model.SiteModel.SysSubMenu>();
            SysSubMenu dtr = new SysSubMenu();
            // Sub-menus are picked by MENU_ID starting with Mid, so Mid "01" takes in "0101", and
            // each one is then checked on its own.
            DataSet ds = dtr.Get_SubMenuList(Mid);
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                string menuid = dr["MENU_ID"].ToString();
                if (IsShowMenu(menuid))
                {
                    list.Add(dtr.GetModel(menuid));
                }
            }
            ds.Dispose();
            return list;
        }



        /// <summary>
        /// 检测是相应管理权限
        /// </summary>
        /// <param name="UrlPath"></param>
        /// <returns></returns>
        public bool isHasQX(string UrlPath)
        {
            bool flag = false;
            string Menu_ID_M = string.Empty;
            string Menu_ID_S = string.Empty;
            // Single quotes are doubled because the path is pasted into the filter text below. A
            // null path becomes empty text in both filters.
            string SafeUrlPath = UrlPath == null ? null : UrlPath.Replace("'", "''");
            SysMenu MMenu = new SysMenu();
            SysSubMenu SMenu = new SysSubMenu();
            // Main menus are matched on MENU_URL and sub-menus on MENU_CODE. Each lookup is
            // limited to one row and the MENU_ID column, so only the first match on each side
            // counts.
            DataSet ds = MMenu.GetList("MENU_URL='" + SafeUrlPath + "'", string.Empty, 1, "MENU_ID");
            DataSet ds_SMenu = SMenu.GetList(string.Format("MENU_CODE='{0}'", SafeUrlPath), string.Empty, 1, "MENU_ID");
            if (ds.Tables[0].Rows.Count > 0) Menu_ID_M = ds.Tables[0].Rows[0][0].ToString();
            if (ds_SMenu.Tables[0].Rows.Count > 0) Menu_ID_S = ds_SMenu.Tables[0].Rows[0][0].ToString();
            // A side with no match leaves its ID empty. IsShowMenu grants no empty ID, so a blank
            // RunCode entry does not open an unlisted page.
            if(IsShowMenu(Menu_ID_M) || IsShowMenu(Menu_ID_S))
            {
              flag=true;
            }

            ds.Dispose();
            ds_SMenu.Dispose();

            return flag;
        }
     }
}
