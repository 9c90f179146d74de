/*
 * Reads, lists, inserts, updates, copies and deletes rows of the Role table, where each role holds
 * a name and a RunCode string that SetPermissions saves. Each database method opens its own Access
 * object. Delete consults Users.Get_UserList and refuses to remove a role that still has users.
 * CheckQx compares comma-separated role id lists without touching the database.
 */
using System.Data.OleDb;
using IxriZa.Entities;
using IxriZa.Collection;

namespace IxriZa.DAL
{
	/// <summary>
	/// Role 的摘要说明
	/// </summary>
	public class Role
	{
		public static RoleEntity Get_RoleInfo(int RoleId)
		{					
			RoleEntity RoleInfo = new RoleEntity();			
			Access DA = new Access();
			string SQL="select * from Role where RoleId=" +RoleId;
			OleDbDataReader dr = DA.ExecuteDataReader(SQL);
			if (dr.Read())
			{
				// RoleId comes from the argument rather than from the column; when no row matches,
				// the returned entity keeps its defaults, with RoleName and RunCode unset.
				RoleInfo.RoleId =RoleId ;								
				RoleInfo.RoleName=dr["RoleName"].ToString();
				RoleInfo.RunCode=dr["RunCode"].ToString();
			}
			dr.Close();
			dr.Dispose();
			DA.Dispose();
			return RoleInfo;
		}
		public static RoleCollection  Get_RoleList()
		{
			RoleCollection Coll_Role = new RoleCollection();			
			Access DA = new Access();
			string SQL="select * from Role";
			OleDbDataReader dr = DA.ExecuteDataReader(SQL);
			while(dr.Read())
			{
				RoleEntity RoleInfo = new RoleEntity();
				RoleInfo.RoleId =System.Convert.ToInt32(dr["RoleId"].ToString());												
				RoleInfo.RoleName=dr["RoleName"].ToString();
				RoleInfo.RunCode=dr["RunCode"].ToString();
				Coll_Role.Add(RoleInfo);
			}
			dr.Close();
			dr.Dispose();
			DA.Dispose();
			return Coll_Role;
		}		
		//插入角色
		public static int Role_Insert(string[] FieldsValue, params string[] FieldNames)
		{
            Access DA = new Access();
			int rst=DA.DataInsert(FieldsValue, "Role", FieldNames);
			DA.Dispose();
			return rst;
		}
		//更新角色
		public static int Role_Update(string[] FieldsValue,int loadID, params string[] FieldNames)
		{
			Access DA = new Access();
			int rst=DA.DataUpdate("Role","RoleId",loadID,FieldsValue,FieldNames);
			DA.Dispose();
			return rst;
		}
		/// <summary>
		///复制角色
		/// </summary>
		public static int Copy(RoleEntity RoleInfo)
		{			
			Access DA = new Access();					
			// The copy is a new row with the same name and RunCode; RoleId is not in the column
			// list, so the new row's id is left to the database.
			string sql = "insert into Role(RoleName,RunCode) values(@RoleName,@RunCode)";			
			OleDbCommand odc = new OleDbCommand(sql, DA.dbconn);
			// OleDb binds parameters by position, not by name, so they must be added in the same
			// order as the placeholders in the SQL.
			odc.Parameters.Add("@RoleName", OleDbType.VarChar,50).Value = RoleInfo.RoleName;
			odc.Parameters.Add("@RunCode", OleDbType.LongVarChar).Value = RoleInfo.RunCode;
		
			int iResult =0;
			try 
			{
				//执行数据库添加操作
				iResult = odc.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				// Callers receive a plain Exception carrying only the original message, after the
				// finally block has disposed the command and the connection.
				throw new System.Exception(e.Message);
			}
			finally
			{
				odc.Dispose();	
				DA.Dispose();
			}
			return iResult;
		}
		/// <summary>
		///保存角色权限菜单项
		/// </summary>
		/// <param name="RoleInfo">权限角色信息实体</param>
		public static int SetPermissions(RoleEntity RoleInfo)
		{
						
			// The role id is written into the SQL text, while RunCode, which can be long, is
			// passed as the one parameter.
			string sql = "update Role set RunCode=@RunCode where RoleId=" +RoleInfo.RoleId.ToString();			
			Access DA = new Access();
			OleDbCommand odc = new OleDbCommand(sql, DA.dbconn);
			int iResult=0;
			try 
			{
				odc.Parameters.Add("@RunCode", OleDbType.LongVarChar).Value = RoleInfo.RunCode;
				//执行数据库更新操作
				iResult = odc.ExecuteNonQuery();
			}
			catch (System.Exception e)
			{
				throw new System.Exception(e.Message);
			}
			finally
			{
				odc.Dispose();				
				DA.Dispose();
			}
			return iResult;
		}
		/// <param name="RoleId">角色Id</param>
		public static int Delete(int RoleId)
		{
			int result=0;
			Access DA = new Access();
			// If Users.Get_UserList returns any user for this role id, the delete is refused with
			// an exception and nothing is removed.
			UsersCollection Coll_Users=Users.Get_UserList(RoleId.ToString());
			if (Coll_Users.Count!=0)
			{
				throw new System.Exception("对不起，该角色包含着一些用户，不能删除！");
			}
			else
			{
				result=DA.DataDelete("Role","RoleId",RoleId);					
			}
			DA.Dispose();
			return result;
		}

        /// <summary>
        /// Returns false if either string is null or empty. Returns true if the strings are equal,
        /// if TagRoleId holds SourceRoleId as whole comma-separated items, or if it holds any
        /// comma-separated item of SourceRoleId. For example, "2,5" against "1,5,9" is true because
        /// "5" is found, but "1" against "10,21" is false.
        /// </summary>
        public static bool CheckQx(string SourceRoleId, string TagRoleId)
        {
            bool result = false;
            if (string.IsNullOrEmpty(SourceRoleId) || string.IsNullOrEmpty(TagRoleId))
            {
                return result;
            }
            else
            {
                if (SourceRoleId == TagRoleId)
                {
                    result = true;
                }
                else
                {
                    // Wrapping both sides in commas makes the search match whole items only. For
                    // example, "5,9" against "1,5,9,12" searches ",1,5,9,12," for ",5,9," and
                    // succeeds without reaching the loop.
                    if (("," + TagRoleId + ",").IndexOf("," + SourceRoleId + ",") != -1)
                    {
                        result = true;
                    }
                    else
                    {                        
                        // Blank items from ",," or a trailing comma are skipped, so a blank item
                        // never matches.
                        foreach (string s1 in SourceRoleId.Split(','))
                        {
                            if (string.IsNullOrEmpty(s1.Trim()))
                            { continue; }
                            else
                            {
                                // Each item is trimmed, so "2, 5" still finds 5 in "1,5,9", but
                                // TagRoleId is used as given, so against "1, 5" the item 5 is not
                                // found.
                                if (("," + TagRoleId + ",").IndexOf("," + s1.Trim() + ",") != -1)
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }

                    }
                }
                return result; 
            }
        }
    }
}
