/*
 * Reads and writes rows of the Users table through the Access helper. Each DataSet row is turned
 * into a UsersEntity column by column through GetField, which also resolves the comma-separated
 * role IDs into role names with one extra query per ID. The lookup by name in Get_UserInfo
 * underlies Login, Chk_UserAct, Set_UserAction and User_Delete, which decide from the password,
 * Act and isAdmin values it returns. Each method that touches the database directly opens its own
 * Access instance and disposes it on the normal path, so no connection is shared between calls.
 */
using IxriZa.Collection;
using IxriZa.Common;
using IxriZa.Entities;

namespace IxriZa.DAL
{
    public class Users
    {
        #region private Method
        /// <summary>
        /// Copies one named column of Row onto the matching UsersEntity property; a column name not
        /// listed in the switch is skipped.
        /// </summary>
        private static void GetField(System.Data.DataRow Row, string FieldName, ref UsersEntity Users)
        {
            string fieldvalue = Row[FieldName].ToString();
            switch (FieldName)
            {
                case "UserId":
                    Users.UserId = fieldvalue;
                    break;
                case "UserName":
                    Users.UserName = fieldvalue;
                    break;
                case "UserPwd":
                    Users.UserPwd = fieldvalue;
                    break;
                case "YourName":
                    Users.YourName = fieldvalue;
                    break;
                case "Email":
                    Users.Email = fieldvalue;
                    break;
                case "UserRole":
                    Users.UserRole = fieldvalue;
                    if (!string.IsNullOrEmpty(fieldvalue) && fieldvalue != "")
                    {
                        // UserRole holds comma-separated role IDs, and each non-empty ID costs one
                        // query on Role whose RoleName plus a comma is appended to RoleNameList.
                        // Example: "1,3," splits into "1", "3" and "", the empty part is skipped,
                        // and RoleNameList gains the names of roles 1 and 3, each followed by a
                        // comma.
                        Access ac = new Access();
                        string[] id = fieldvalue.Split(',');
                        for (int i=0;i<id.Length;i++)
                        {
                            if (!string.IsNullOrEmpty(id[i]))
                            {
                                Users.RoleNameList +=ac.getFieldValue("select RoleName from Role where RoleId=" + id[i]) + "," ;
                            }
                        }
                        ac.Dispose();
                    }
                    break;
                case "isAdmin":
                    // isAdmin and Act are parsed from text, so a NULL column, which becomes an
                    // empty string, throws FormatException.
                    Users.isAdmin = System.Convert.ToInt32(fieldvalue);
                    break;
                case "Act":
                    Users.Act = System.Convert.ToInt32(fieldvalue);
                    break;
            }

        }
        #endregion

        #region Select Methods
        /// <summary>
        /// 根据用户名读取配置项信息
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns>获得用户配置项实体类</returns>
        public static UsersEntity Get_UserInfo(string UserName)
        {
            Access ac = new Access();
            // A null name becomes an empty string and each single quote is doubled before the name
            // goes inside the quoted literal; for example, ab'c becomes ab''c.
            string sql = ac.Get_DbSQL(string.Format( "from Users where UserName='{0}'",(UserName ?? "").Replace("'", "''")));
            System.Data.DataSet ds = ac.ExecuteDataSet(sql);
            UsersEntity Users = new UsersEntity();
            // Only the first returned row is mapped; if there is none, the fresh UsersEntity is
            // returned with no property set from the database.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Every result column goes through GetField, so the entity is filled by column
                // name rather than by position.
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string ColumnName = ds.Tables[0].Columns[i].ColumnName;
                    GetField(ds.Tables[0].Rows[0], ColumnName, ref Users);
                }
            }
            ds.Dispose();
            ac.Dispose();
            return Users;
        }

        /// <summary>
        /// 读取所有用户集合
        /// </summary>
        /// <returns>用户配置项的实体类的集合</returns>
        public static UsersCollection Get_UserList()
        {
            Access ac = new Access();
            // Returns one UsersEntity per Users row; each user with a UserRole value also triggers
            // one Role query per role ID inside GetField.
            string sql = ac.Get_DbSQL("from Users");
            System.Data.DataSet ds = ac.ExecuteDataSet(sql);
            UsersCollection Userslist = new UsersCollection();
            foreach (System.Data.DataRow Row in ds.Tables[0].Rows)
            {
                UsersEntity Users = new UsersEntity();
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string ColumnName = ds.Tables[0].Columns[i].ColumnName;
                    GetField(Row, ColumnName, ref Users);
                }
                Userslist.Add(Users);
            }
            ds.Dispose();
            ac.Dispose();
            return Userslist;
        }

        /// <summary>
        /// 根据角色ID获取角色下用户列表
        /// </summary>
        /// <param name="RoleId"></param>
        /// <returns></returns>
        public static UsersCollection Get_UserList(int RoleId)
        {
            Access ac = new Access();
            // The two LIKE patterns find the ID at the start of UserRole or between commas, which
            // relies on every ID being followed by a comma. For RoleId 3, "3,5," matches the first
            // pattern and "1,3," matches the second, while "13," matches neither.
            string sql = ac.Get_DbSQL(string.Format( "from Users where UserRole like '{0},%' or UserRole like '%,{0},%'" ,RoleId.ToString()));
            System.Data.DataSet ds = ac.ExecuteDataSet(sql);
            UsersCollection Userslist = new UsersCollection();
            foreach (System.Data.DataRow Row in ds.Tables[0].Rows)
            {
                UsersEntity Users = new UsersEntity();
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string ColumnName = ds.Tables[0].Columns[i].ColumnName;
                    GetField(Row, ColumnName, ref Users);
                }
                Userslist.Add(Users);
            }
            ds.Dispose();
            ac.Dispose();
            return Userslist;
        }


        public static UsersCollection Get_UserList(string RoleId)
        {
            Access ac = new Access();
            // Same as the int overload, but the text is quote-doubled and null becomes an empty
            // string, which then matches UserRole values that begin with a comma or contain ",,".
            string sql = ac.Get_DbSQL(string.Format("from Users where UserRole like '{0},%' or UserRole like '%,{0},%'" , (RoleId ?? "").Replace("'", "''")));
            System.Data.DataSet ds = ac.ExecuteDataSet(sql);
            UsersCollection Userslist = new UsersCollection();
            foreach (System.Data.DataRow Row in ds.Tables[0].Rows)
            {
                UsersEntity Users = new UsersEntity();
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string ColumnName = ds.Tables[0].Columns[i].ColumnName;
                    GetField(Row, ColumnName, ref Users);
                }
                Userslist.Add(Users);
            }
            ds.Dispose();
            ac.Dispose();
            return Userslist;
        }
        #endregion

        #region Insert Method
        /// <summary>
        /// 添加用户
        /// </summary>
        /// <param name="FieldsValue"></param>
        /// <param name="FieldNames"></param>
        public static int Users_Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            // Passes the value and field arrays to Access.DataInsert for the Users table and
            // returns its result.
            int result = ac.DataInsert(FieldsValue, "Users", FieldNames);
            ac.Dispose();
            return result;
        }
        #endregion

        #region Update Method
        /// <summary>
        /// 更改用户
        /// </summary>
        /// <param name="loadID">用户ID</param>
        /// <param name="FieldsValue"></param>
        /// <param name="FieldNames"></param>
        /// <returns>返回影响行数</returns>
        public static int Users_Update(int loadID, string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            // The key is the UserId column matched against the integer loadID, unlike the updates
            // below, which are keyed by UserName.
            int result = ac.DataUpdate("Users", "UserId",loadID, FieldsValue, FieldNames);
            ac.Dispose();
            return result;
        }

        #endregion

        #region 其它方法


        /// <summary>
        /// 用户登录
        /// </summary>
        /// <param name="UserName"></param>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public static bool Login(string UserName, string pwd)
        {
            UsersEntity Users = Get_UserInfo(UserName);
            
            // Both strings are compared with C# ordinal equality, so the stored name must match
            // UserName exactly, including case. pwd is compared as given, with no transformation
            // here.
            if (Users.UserName == UserName && Users.UserPwd == pwd)
                return true;
            else
                return false;
        }



        /// <summary>
        /// 检查用户是否允许登录
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns>是否允许登录</returns>
        public static bool Chk_UserAct(string UserName)
        {

            UsersEntity Users = Get_UserInfo(UserName);
            // Only Act == 1 allows login; 0 or any other value gives false.
            return Users.Act==1 ? true : false;
        }


        /// <summary>
        /// 设置是否允许登录
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <returns>影响行数</returns>
        public static int Set_UserAction(string UserName)
        {
            UsersEntity User = Get_UserInfo(UserName);
            // Administrators (isAdmin == 1) are never toggled, and 0 is returned without touching
            // the database.
            if (User.isAdmin == 1)
            {
                return 0;
            }
            else
            {
                Access ac = new Access();
                int act = User.Act;
                // Flips the flag: 1 becomes 0, and 0 or any other value becomes 1; for example,
                // Act 2 is written back as 1.
                act = act == 1 ? 0 : 1;
                string[] Data = { act.ToString() };
                // The update is keyed by UserName, and the single value in Data pairs with the
                // field name Act.
                int result = ac.DataUpdate("Users", "UserName", UserName, Data, "Act");
                ac.Dispose();
                return result;
            }
        }

        /// <summary>
        /// 设置用户密码
        /// </summary>
        /// <param name="UserName">用户名</param>
        /// <param name="MD5Pwd">新密码</param>
        /// <returns></returns>
        public static int Set_UserPwd(string UserName, string MD5Pwd)
        {
            Access ac = new Access();
            string[] Data = { MD5Pwd };
            // Stores MD5Pwd in UserPwd exactly as given; Login compares its pwd argument against
            // this stored text, so both sides must use the same form.
            int result = ac.DataUpdate("Users", "UserName", UserName, Data, "UserPwd");
            ac.Dispose();
            return result;
        }


        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="UserName"></param>
        /// <returns></returns>
        public static int User_Delete(string UserName)
        {
            UsersEntity user = Get_UserInfo(UserName);
            if (user.isAdmin == 1)
            {
                // Unlike Set_UserAction, an administrator here causes an exception rather than a
                // return of 0, so callers must catch it. Its message refuses deletion of an
                // administrator account.
                throw new System.Exception("对不起，您不能删除管理员帐号！");
            }
            else
            {
                Access ac = new Access();
                // Removes the Users row whose UserName matches and returns what Access.DataDelete
                // reports.
                int result = ac.DataDelete("Users", "UserName", UserName);
                ac.Dispose();
                return result;
            }
        }

        #endregion

    }
}
