/*
 * Stores and reads records of the WebMenu table, keyed by MenuID, through OleDB_Helper, following
 * the same pattern as the WebLM access class. Add and Update hand value and name arrays to the
 * helper. Delete and both Exists checks build their own parameterised statements. GetList
 * concatenates caller text for filtering and sorting. GetModel selects the requested columns of
 * one MenuID row and feeds each of them to GetField, which fills a new WebMenu model and converts
 * the numeric columns to int. The second Exists looks up a record by site and directory value.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using SyleLor.Model.SiteModel;
using SyleLor.DAL.SqlDB;
using LordeRix.DBUtility;

namespace SyleLor.DAL.OleDB
{
    [Serializable]
    public class WebMenu : IWebMenu
    {
        #region Add
        public void Add(string[] FieldValues, params string[] FieldNames)
        {
            // Values and names are passed through unchanged; nothing here checks that the two
            // arrays agree in length or order.
            OleDB_Helper.DataInsert("WebMenu", FieldValues, FieldNames);
        }
        #endregion

        #region Delete
        /// <summary>
        /// 删除栏目
        /// </summary>
        /// <param name="id">栏目Id</param>
        public void Delete(int id)
        {
            StringBuilder strSql = new StringBuilder();
            // Only rows of WebMenu are deleted; nothing in this method touches other tables that
            // hold a MenuID.
            strSql.Append("delete from WebMenu where MenuID=@id");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer)
			};
            parameters[0].Value = id;

            OleDB_Helper.ExecuteSql(strSql.ToString(), parameters);
        }
        #endregion

        #region Update
        public void Update(string[] FieldValues, int IndexId, params string[] FieldNames)
        {
            // IndexId is the MenuID value and travels to the helper as text together with the key
            // column name.
            OleDB_Helper.DataUpdate("WebMenu", "MenuID", IndexId.ToString(), FieldValues, FieldNames);
        }
        #endregion

        #region 获取数据

        #region 根据MenuId获取栏目信息
        /// <summary>
        /// 根据MenuId获取栏目信息
        /// </summary>
        public SyleLor.Model.SiteModel.WebMenu GetModel(int id, params string[] FieldNames)
        {
            SyleLor.Model.SiteModel.WebMenu model = new SyleLor.Model.SiteModel.WebMenu();

            StringBuilder strSql = new StringBuilder();
            // GetModel passes 0 where GetList passes its Top argument; only the MenuID filter is a
            // parameter.
            strSql.Append(OleDB_Helper.Get_SelectFieldName(0, FieldNames));
            strSql.Append(" from WebMenu where MenuID=@ID");
            OleDbParameter[] p ={ 
			    new OleDbParameter("@ID",OleDbType.Integer)
			    };
            p[0].Value = id;

            DataSet ds = OleDB_Helper.Query(strSql.ToString(), p);
            // With no matching row, the caller gets a model whose properties are all defaults,
            // never null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Each returned column of the first row goes through GetField; asking for MenuName
                // and SortNo, for example, sets only those two properties.
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string strField = ds.Tables[0].Columns[i].ColumnName;
                    GetField(ds.Tables[0].Rows[0], strField, ref model);
                }
            }
            return model;
        }
        #endregion

        #region GetList
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataSet GetList(string strWhere, string OrderBy, int Top, params string[] FieldNames)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(OleDB_Helper.Get_SelectFieldName(Top, FieldNames));
            strSql.Append(" from WebMenu");
            // A null or empty strWhere or OrderBy drops its clause; anything else is appended
            // verbatim after the keyword, so callers pass bare fragments such as SiteID=1 and
            // SortNo.
            if (!string.IsNullOrEmpty(strWhere))
            {
                strSql.Append(" where " + strWhere);
            }
            if (!string.IsNullOrEmpty(OrderBy))
            {
                strSql.Append(" order by " + OrderBy);
            }
            return OleDB_Helper.Query(strSql.ToString());
        }
        #endregion

        #region Exists
        /// <summary>
        /// 判断指定Id栏目是否存在
        /// </summary>
        public bool Exists(int Id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from WebMenu");
            strSql.Append(" where MenuID=@id ");
            OleDbParameter[] parameters = {
					new OleDbParameter("@id", OleDbType.Integer)
			};
            parameters[0].Value = Id;

            return OleDB_Helper.Exists(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 判断指定目录的栏目是否存在
        /// </summary>
        public bool Exists(int SiteId, string MenuDir)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from WebMenu");
            // The directory is compared against the MenuDiy column; OLE DB binds by position, so
            // SiteId must stay first and MenuDiy second in both this text and the array below.
            strSql.Append(" where SiteID=@SiteId and MenuDiy=@MenuDiy ");
            OleDbParameter[] parameters = { 
					new OleDbParameter("@SiteId", OleDbType.Integer),
					new OleDbParameter("@MenuDiy",OleDbType.VarChar,50)};
            parameters[0].Value = SiteId;
            parameters[1].Value = MenuDir;

            return OleDB_Helper.Exists(strSql.ToString(), parameters);
        }
        #endregion

        #region GetMaxId
        /// <summary>
        /// 获得最大Id
        /// </summary>
        public int GetMaxId()
        {
            // MenuID is the column handed to the helper, matching the key used by Delete, Update
            // and GetModel.
            return OleDB_Helper.GetMaxID("MenuID", "WebMenu");
        }
        #endregion

        #region 获得类

        /// <summary>
        /// 获得类
        /// </summary>
        private void GetField(DataRow Row, string FieldName, ref SyleLor.Model.SiteModel.WebMenu WebMenu)
        {
            // A DBNull column becomes an empty string, and Convert.ToInt32 throws a
            // FormatException on it, so a null value in any of the integer columns below makes
            // GetModel fail.
            string strValue = Row[FieldName].ToString();
            // Matching is case-sensitive on the returned column name; columns with no case label
            // are ignored.
            switch (FieldName)
            {
                case "MenuID":
                    WebMenu.MenuID = Convert.ToInt32(strValue);
                    break;
                case "SiteID":
                    WebMenu.SiteID = Convert.ToInt32(strValue);
                    break;
                case "MenuName":
                    WebMenu.MenuName = strValue;
                    break;
                // The MenuDiy column feeds MenuDir, and MateKey and MateDesc below feed MetaKey
                // and MetaDesc, so these labels must follow the table's column names, not the
                // property names.
                case "MenuDiy":
                    WebMenu.MenuDir = strValue;
                    break;
                case "GoUrl":
                    WebMenu.GoUrl = strValue;
                    break;
                case "IsOutUrl":
                    WebMenu.IsOutUrl = Convert.ToInt32(strValue);
                    break;
                case "GoLmID":
                    WebMenu.GoLmID = Convert.ToInt32(strValue);
                    break;
                case "MateKey":
                    WebMenu.MetaKey = strValue;
                    break;
                case "MateDesc":
                    WebMenu.MetaDesc = strValue;
                    break;
                case "Act":
                    WebMenu.Act = Convert.ToInt32(strValue);
                    break;
                case "AttRib":
                    WebMenu.AttRib = Convert.ToInt32(strValue);
                    break;
                case "SortNo":
                    WebMenu.SortNo = Convert.ToInt32(strValue);
                    break;
                case "TempID":
                    WebMenu.TempID = Convert.ToInt32(strValue);
                    break;
                // IsShow, like IsOutUrl and AttRib above, is read as an int.
                case "IsShow":
                    WebMenu.IsShow = Convert.ToInt32(strValue);
                    break;

            }
        }
        #endregion
        #endregion


    }
}
