/*
 * Reads and updates the single system registration record kept in the Regedit table. Get_UnitInfo
 * queries the requested columns. It then walks the result's columns and has GetField copy each
 * known one from the first row into a UserUnit. Update writes named fields back to the row chosen
 * by its ID column. Each public method creates its own Access object and disposes it before
 * returning.
 */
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
    /// 系统注册信息
    /// </summary>
    public class Regedit
    {
        /// <summary>
        /// 内部调用
        /// </summary>
        /// <param name="Row"></param>
        /// <param name="FieldName"></param>
        /// <param name="Unit"></param>
        private static void GetField(DataRow Row, string FieldName, ref UserUnit Unit)
        {
            // Row[FieldName].ToString() turns a database null into an empty string, so an unset
            // registration field comes back as "" rather than null.
            string Data = Row[FieldName].ToString();
            // Column names must match these labels exactly, including case; any returned column
            // not listed here is skipped without error.
            switch (FieldName)
            {
                case "ID":
                    Unit.ID = Data;
                    break;
                case "WEBTITLE":
                    Unit.WEBTITLE = Data;
                    break;
                case "SOFTNAME":
                    Unit.SOFTNAME = Data;
                    break;
                case "COMNAME":
                    Unit.COMNAME = Data;
                    break;
                case "TEL":
                    Unit.TEL = Data;
                    break;
                case "FAX":
                    Unit.FAX = Data;
                    break;
                case "ZIP":
                    Unit.ZIP = Data;
                    break;
                case "ADDRESS":
                    Unit.ADDRESS = Data;
                    break;
                case "URL":
                    Unit.URL = Data;
                    break;
                case "IBM_CODE":
                    Unit.IBM_CODE = Data;
                    break;
                case "REG_CODE":
                    Unit.REG_CODE = Data;
                    break;
                case "EMAIL":
                    Unit.EMAIL = Data;
                    break;

            }
        }

        /// <summary>
        /// 得到用户基本
        /// </summary>
        /// <returns></returns>
        public static UserUnit Get_UnitInfo(params string[] Fields)
        {
            Access solmerex = new Access();
            string strSQL = solmerex.Get_DbSQL("from Regedit", Fields);
            DataSet ds = solmerex.ExecuteDataSet(strSQL.ToString());
            UserUnit unns = new UserUnit();
            // Only the first row is read; when the table is empty the caller gets a UserUnit with
            // none of these fields assigned.
            if (ds.Tables[0].Rows.Count > 0)
            {
                // Driving the loop by the columns actually returned means GetField is asked only
                // for fields present in the query result; properties for other columns keep their
                // defaults.
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string FieldName = ds.Tables[0].Columns[i].ColumnName;
                    GetField(ds.Tables[0].Rows[0], FieldName, ref unns);
                }
            }
            ds.Dispose();
            solmerex.Dispose();
            return unns;
        }
        
        /// <summary>
        /// 修改系统设置
        /// </summary>
        /// <param name="FieldsValue"></param>
        /// <param name="FieldNames"></param>
        /// <param name="LoadID"></param>
        /// <returns></returns>
        public static int Update(string[] FieldsValue, int LoadID, params string[] FieldNames)
        {
            Access solmerex = new Access();
            // FieldsValue and FieldNames pair up by position and are applied to the Regedit row
            // whose ID equals LoadID; the returned count comes straight from DataUpdate.
            int ret = solmerex.DataUpdate("Regedit", "ID", LoadID, FieldsValue, FieldNames);
            solmerex.Dispose();
            return ret;
        }
    }
}
