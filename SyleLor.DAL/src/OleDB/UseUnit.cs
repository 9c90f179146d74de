/*
 * Reads and updates records of the Regedit table through the shared OleDB_Helper. Update passes
 * the value text, the column names and the Id straight to the helper. GetModel builds a
 * parameterised select for one ID, then walks the returned columns and lets GetField copy each
 * recognised one onto a fresh UseUnit model. Callers choose which columns to load through
 * FieldNames, and only those columns reach the model.
 */
using System;
using System.Data;
using System.Text;
using System.Data.OleDb;
using SyleLor.DAL.SqlDB;
using SyleLor.Model.SiteModel;
using LordeRix.DBUtility;

namespace SyleLor.DAL.OleDB
{
	/// <summary>
	/// Regedit
	/// </summary>
	[Serializable]
	public class UseUnit:IUseUnit
	{
        #region Update
        /// <summary>
        /// 更新使用单位信息
        /// </summary>
        public void Update(string FieldValues, int Id, params string[] FieldNames)
        {
            // Unlike the WebLM and WebMenu updates, no key column name is given here and
            // FieldValues is a single string rather than an array, so this call uses the helper
            // form that takes an extra, empty string array.
            OleDB_Helper.DataUpdate("Regedit", Id.ToString(), FieldValues, FieldNames, new string[0]);
        }
        #endregion
        #region 获取数据

        #region 根据Id获取使用单位信息
        /// <summary>
        /// 根据Id获取使用单位信息
        /// </summary>
        public SyleLor.Model.SiteModel.UseUnit GetModel(int Id, params string[] FieldNames)
        {
            SyleLor.Model.SiteModel.UseUnit model = new SyleLor.Model.SiteModel.UseUnit();

            StringBuilder strSql = new StringBuilder();
            strSql.Append(OleDB_Helper.Get_SelectFieldName(0, FieldNames));
            // Only the ID filter is a parameter; which columns come back depends entirely on the
            // FieldNames passed in.
            strSql.Append(" from Regedit where ID=@id");
            OleDbParameter[] p ={ 
			    new OleDbParameter("@id",OleDbType.Integer)
			    };
            p[0].Value = Id;

            DataSet ds = OleDB_Helper.Query(strSql.ToString(), p);
            // When no row matches, the new model is returned with every property at its default,
            // so a missing record is never signalled by null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Every column of the first row is offered to GetField; requesting WEBTITLE and
                // TEL, for example, fills only WebTitle and Tel.
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string strField = ds.Tables[0].Columns[i].ColumnName;
                    GetField(ds.Tables[0].Rows[0], strField, ref model);
                }
            }
            return model;
        }
        #endregion

        #region 获取类
        /// <summary>
        /// 获取类
        /// </summary>
        private void GetField(DataRow Row, string FieldName, ref SyleLor.Model.SiteModel.UseUnit Unit)
        {
            // A DBNull value becomes an empty string here, and every case below assigns the text
            // as is, so no conversion can fail in this class.
            string strValue = Row[FieldName].ToString();
            // Matching is case-sensitive on the column name the query returns; any column with no
            // case label is ignored.
            switch (FieldName)
            {
                case "ID":
                    Unit.ID = strValue;
                    break;
                case "WEBTITLE":
                    Unit.WebTitle = strValue;
                    break;
                case "SOFTNAME":
                    Unit.SoftName = strValue;
                    break;
                case "COMNAME":
                    Unit.ComName = strValue;
                    break;
                case "TEL":
                    Unit.Tel = strValue;
                    break;
                case "FAX":
                    Unit.Fax = strValue;
                    break;
                case "ZIP":
                    Unit.Zip = strValue;
                    break;
                case "ADDRESS":
                    Unit.Address = strValue;
                    break;
                case "URL":
                    Unit.Url = strValue;
                    break;
                case "IBM_CODE":
                    Unit.IBM_Code = strValue;
                    break;
                case "REG_CODE":
                    Unit.Reg_Code = strValue;
                    break;
                case "EMAIL":
                    Unit.Email = strValue;
                    break;
            }
        }
        #endregion
        #endregion


	}
}
