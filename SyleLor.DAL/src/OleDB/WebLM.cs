/*
 * Stores and reads records of the WebLM table, keyed by LmID, through OleDB_Helper. Add and Update
 * pass value and name arrays to the helper. Delete and both Exists checks run parameterised
 * statements of their own. GetList appends caller-supplied filter and sort text to a select built
 * from the requested columns. GetModel loads one row by LmID and hands each returned column to
 * GetField, which fills a new WebLM model and converts the numeric columns to int. GetMaxId passes
 * the LmID column and table name to the helper.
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
	public class WebLM : IWebLM
	{
		#region Add
		public void Add(string[] FieldValues, params string[] FieldNames)
		{
			// The arrays go to the helper unchanged; nothing here checks that FieldValues and
			// FieldNames agree in length or order.
			OleDB_Helper.DataInsert("WebLM", FieldValues, FieldNames);
		}
		#endregion

		#region Update
		/// <summary>
		/// 更新
		/// </summary>
		public void Update(string[] FieldValues, int LmId, params string[] FieldNames)
		{
			// The key column LmID is named explicitly and the id is sent as text, so at this level
			// the key is not an OLE DB parameter.
			OleDB_Helper.DataUpdate("WebLM", "LmID", LmId.ToString(), FieldValues, FieldNames);
		}
		#endregion

		#region Delete
		public void Delete(int LmId)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("delete from WebLM");
			// OLE DB binds parameters by position rather than by name, so the single @id
			// placeholder takes the first array entry.
			strSql.Append(" where LmID=@id");
			OleDbParameter[] parameters = {
			        new OleDbParameter("@id", OleDbType.Integer)
            };
			parameters[0].Value = LmId;

			OleDB_Helper.ExecuteSql(strSql.ToString(), parameters);
		}
		#endregion

		#region 获取数据

		#region 根据ID获得数据LanMu
		/// <summary>
		/// 根据ID获得数据LanMu
		/// </summary>
		public SyleLor.Model.SiteModel.WebLM GetModel(int LmId, params string[] FieldNames)
		{
			SyleLor.Model.SiteModel.WebLM model = new SyleLor.Model.SiteModel.WebLM();
			StringBuilder strSql = new StringBuilder();
			// GetModel passes 0 where GetList passes its Top argument, and only the LmID filter is
			// parameterised.
			strSql.Append(OleDB_Helper.Get_SelectFieldName(0, FieldNames));
			strSql.Append(" from WebLM where LmID=@id");
			OleDbParameter[] p ={ 
			        	new OleDbParameter("@id",OleDbType.Integer)
				    };
			p[0].Value = LmId;

			DataSet ds = OleDB_Helper.Query(strSql.ToString(), p);
			// If no row matches, the new model is returned with default values rather than null.
			if (ds.Tables[0].Rows.Count > 0)
			{
				for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
				{
					string strField = ds.Tables[0].Columns[i].ColumnName;
					GetField(ds.Tables[0].Rows[0], strField, ref model);
				}
			}
			return model;
		}
        #endregion

        #region 获得数据列表
        /// <summary>
		/// 获得数据列表
		/// </summary>
		public DataSet GetList(string strWhere, string OrderBy, int Top, params string[] FieldNames)
		{
			StringBuilder strSql = new StringBuilder();
			// Top is forwarded to the helper untouched; nothing here checks its range.
			strSql.Append(OleDB_Helper.Get_SelectFieldName(Top, FieldNames));
			strSql.Append(" from WebLM");
			// A null or empty strWhere or OrderBy leaves out its clause; any other value is
			// appended verbatim after the keyword, so it must be a bare SQL fragment such as
			// SiteID=3 or SortNo asc.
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

        #region 栏目是否存在
        /// <summary>
		/// 栏目是否存在
		/// </summary>
		public bool Exists(int Id)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from WebLM");
			strSql.Append(" where LmID=@id ");
			OleDbParameter[] parameters = {
			        new OleDbParameter("@id", OleDbType.Integer)
            };
			parameters[0].Value = Id;

			return OleDB_Helper.Exists(strSql.ToString(), parameters);
		}
		/// <summary>
		/// 栏目是否存在
		/// </summary>
		public bool Exists(int SiteId, int MenuId, string HtmlFile)
		{
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select count(1) from WebLM");
			// With positional binding, the array order SiteId, MenuID, uPageFile must follow the
			// placeholder order in this text; changing one without the other compares the wrong
			// values.
			strSql.Append(" where SiteID=@SiteId and MenuID=@MenuID and uPageFile=@uPageFile");
			OleDbParameter[] parameters = { 
					new OleDbParameter("@SiteId", OleDbType.Integer),
					new OleDbParameter("@MenuID", OleDbType.Integer),
					new OleDbParameter("@uPageFile",OleDbType.VarChar,50)};
			parameters[0].Value = SiteId;
			parameters[1].Value = MenuId;
			parameters[2].Value = HtmlFile;

			return OleDB_Helper.Exists(strSql.ToString(), parameters);
		}
        #endregion
        #region GetMaxId
        /// <summary>
        /// 得到最大ID
        /// </summary>
        public int GetMaxId()
        {
            return OleDB_Helper.GetMaxID("LmID", "WebLM");
        }
        #endregion
        #region 获得类
        /// <summary>
		/// 获得类
		/// </summary>
		private void GetField(DataRow Row, string FieldName, ref SyleLor.Model.SiteModel.WebLM WebLM)
		{
            // A DBNull column becomes an empty string, which Convert.ToInt32 rejects with a
            // FormatException, so a null value in LmID, SiteID, MenuID, SortNo, Act or TempID
            // makes GetModel throw.
            string strValue = Row[FieldName].ToString();
            // Column names differ from property names in places: uPageFile feeds HtmlFile, and
            // MateKey and MateDesc feed MetaKey and MetaDesc, so renaming either side means
            // changing this switch too.
            switch (FieldName)
            {
                case "LmID":
                    WebLM.LmID = Convert.ToInt32(strValue);
                    break;
                case "SiteID":
                    WebLM.SiteID = Convert.ToInt32(strValue);
                    break;
                case "MenuID":
                    WebLM.MenuID = Convert.ToInt32(strValue);
                    break;
                case "LmName":
                    WebLM.LmName = strValue;
                    break;
                case "Content":
                    WebLM.Content = strValue;
                    break;
                case "uPageFile":
                    WebLM.HtmlFile = strValue;
                    break;
                case "MateKey":
                    WebLM.MetaKey = strValue;
                    break;
                case "MateDesc":
                    WebLM.MetaDesc = strValue;
                    break;
                case "SortNo":
                    WebLM.SortNo = Convert.ToInt32(strValue);
                    break;
                case "Act":
                    WebLM.Act = Convert.ToInt32(strValue);
                    break;
                case "TempID":
                    WebLM.TempID = Convert.ToInt32(strValue);
                    break;

            }
        }
        #endregion
		#endregion


	}
}
