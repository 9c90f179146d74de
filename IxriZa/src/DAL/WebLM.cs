/*
 * Maps the WebLM table to WebLm_ent objects and back through Access. Each query method hands
 * Get_DbSQL a "from WebLM where …" tail plus the requested field names, runs the resulting SQL
 * into a DataSet, and copies every returned column of a row onto a new entity by calling GetField
 * once per column name. Lists come back in a WebLmCollection ordered by SortNo; a lookup by LmID
 * returns a single entity. Insert, Update and Delete pass straight to Access and return its
 * integer result. Every method creates and disposes its own Access instance, so calls share no
 * state.
 */
using System;
using System.Data;
using IxriZa.Collection;

namespace IxriZa.DAL
{
    public class WebLM
    {
        /// <summary>
        /// Copies one column of Row into the matching property, chosen by exact, case-sensitive
        /// column name; any other column is ignored. Every value goes through ToString first, so
        /// numeric columns are parsed back with Convert.ToInt32: a SortNo of 3 becomes "3" and then
        /// 3.
        /// </summary>
        private static void GetField(DataRow Row, string FieldName, ref IxriZa.Entities.WebLm_ent WebLM)
        {
            string tStr = Row[FieldName].ToString();
            switch (FieldName)
            { 
                case "LmID":
                    WebLM.LmID=Convert.ToInt32(tStr);
                    break;
                case "SiteID":
                    WebLM.SiteID = Convert.ToInt32(tStr);
                    break;
                case "MenuID":
                    WebLM.MenuID = Convert.ToInt32(tStr);
                    break;
                case "LmName":
                    WebLM.LmName = tStr;
                    break;
                case "Content":
                    WebLM.Content = tStr;
                    break;
                case "uPageFile":
                    WebLM.uPageFile = tStr;
                    break;
                case "MateKey":
                    WebLM.MateKey = tStr;
                    break;
                case "MateDesc":
                    WebLM.MateDesc = tStr;
                    break;
                case "SortNo":
                    WebLM.SortNo = Convert.ToInt32(tStr);
                    break;
                case "Act":
                    WebLM.Act = Convert.ToInt32(tStr);
                    break;
                case "TempID":
                    WebLM.TempID = Convert.ToInt32(tStr);
                    break;
            }
        }

        /// <summary>
        /// Lists the WebLM rows for one MenuID on any site, ordered by SortNo ascending.
        /// </summary>
        public static IxriZa.Collection.WebLmCollection Get_LMList(int MenuID,params string[] Fields)
        {
            Access ac = new Access();
            string tSQL = ac.Get_DbSQL(string.Format("from WebLM where MenuID={0} order by SortNo asc", MenuID),Fields);
            DataSet DS = ac.ExecuteDataSet(tSQL);
            Collection.WebLmCollection ret=new WebLmCollection(); 
            IxriZa.Entities.WebLm_ent ret1;
            // Only the columns actually returned are mapped, so properties for fields not
            // requested keep the entity's constructor values. A query with no matching rows yields
            // an empty collection.
            foreach (DataRow tRows in DS.Tables[0].Rows)
            {
                ret1=new IxriZa.Entities.WebLm_ent();
                for (int i = 0; i < DS.Tables[0].Columns.Count; i++)
                {
                    string tFName = DS.Tables[0].Columns[i].ColumnName;
                    GetField(tRows, tFName, ref ret1);
                }
                ret.Add(ret1);
            }

            DS.Dispose();
            ac.Dispose();
            return ret;
        }

        /// <summary>
        /// Works like the MenuID overload but also limits the rows to one SiteID.
        /// </summary>
        public static IxriZa.Collection.WebLmCollection Get_LMList(int SiteID,int MenuID, params string[] Fields)
        {
            Access ac = new Access();
            string tSQL = ac.Get_DbSQL(string.Format("from WebLM where SiteID={0} and MenuID={1} order by SortNo asc", SiteID, MenuID), Fields);
            DataSet DS = ac.ExecuteDataSet(tSQL);
            Collection.WebLmCollection ret = new WebLmCollection();
            IxriZa.Entities.WebLm_ent ret1;
            foreach (DataRow tRows in DS.Tables[0].Rows)
            {
                ret1 = new IxriZa.Entities.WebLm_ent();
                for (int i = 0; i < DS.Tables[0].Columns.Count; i++)
                {
                    string tFName = DS.Tables[0].Columns[i].ColumnName;
                    GetField(tRows, tFName, ref ret1);
                }
                ret.Add(ret1);
            }

            DS.Dispose();
            ac.Dispose();
            return ret;
        }

        /// <summary>
        /// 获取栏目
        /// </summary>
        public static IxriZa.Collection.WebLmCollection Get_LMList(int SiteID, int MenuID, int Action, params string[] Fields)
        {
            Access ac = new Access();
            // Action is matched against the Act column, in addition to SiteID and MenuID.
            string tSQL = ac.Get_DbSQL(string.Format("from WebLM where SiteID={0} and MenuID={1} and Act={2} order by SortNo asc", SiteID, MenuID, Action), Fields);
            DataSet DS = ac.ExecuteDataSet(tSQL);
            Collection.WebLmCollection ret = new WebLmCollection();
            IxriZa.Entities.WebLm_ent ret1;
            foreach (DataRow tRows in DS.Tables[0].Rows)
            {
                ret1 = new IxriZa.Entities.WebLm_ent();
                for (int i = 0; i < DS.Tables[0].Columns.Count; i++)
                {
                    string tFName = DS.Tables[0].Columns[i].ColumnName;
                    GetField(tRows, tFName, ref ret1);
                }
                ret.Add(ret1);
            }

            DS.Dispose();
            ac.Dispose();
            return ret;
        }

        /// <summary>
        /// 获取一条栏目信息
        /// </summary>
        /// <param name="LmID">栏目编号</param>
        /// <param name="Fields">要获取的字段</param>
        /// <returns>对像</returns>
        public static IxriZa.Entities.WebLm_ent Get_WebLMInfo(int LmID,params string[] Fields)
        {
            Access ac = new Access();
            string tSQL = ac.Get_DbSQL(string.Format("from WebLM where LmID={0}", LmID), Fields);
            DataSet DS = ac.ExecuteDataSet(tSQL);
            IxriZa.Entities.WebLm_ent ret = new IxriZa.Entities.WebLm_ent();
            // When no row has this LmID, the freshly constructed entity is returned unchanged
            // rather than null, so a null check cannot detect absence. If several rows match, only
            // the first row returned is used.
            if (DS.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < DS.Tables[0].Columns.Count; i++)
                {
                    string tFName = DS.Tables[0].Columns[i].ColumnName;
                    GetField(DS.Tables[0].Rows[0], tFName, ref ret);
                }
            }           
            DS.Dispose();
            ac.Dispose();
            return ret;
        }

        public static int Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            // FieldsValue and FieldNames go to Access as paired arrays for the WebLM table. The
            // returned int is whatever DataInsert reports.
            int result = ac.DataInsert(FieldsValue, "WebLM", FieldNames);
            ac.Dispose();
            return result;
        }

        public static int Update(string[] FieldsValue, int LoadID, params string[] FieldNames)
        {
            Access ac = new Access();
            // The row changed is the one whose LmID equals LoadID.
            int result = ac.DataUpdate("WebLM", "LmID", LoadID, FieldsValue, FieldNames);
            ac.Dispose();
            return result;
        }
        public static int Delete(string LoadID)
        {
            Access ac = new Access();
            // LoadID is parsed with Convert.ToInt32: "12" deletes LmID 12, null becomes 0, and
            // non-numeric text throws FormatException before any delete runs.
            int result = ac.DataDelete("WebLM", "LmID", Convert.ToInt32(LoadID));
            ac.Dispose();
            return result;
        }
    }
}
