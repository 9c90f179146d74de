/*
 * Reads and changes rows of the WebSite table, one row per site. Read methods pass the optional
 * Fields list to Access.Get_DbSQL together with a from/where fragment and load the result into a
 * DataSet. They copy each returned column into a WebSite_ent through GetField, so an entity only
 * receives the values of columns the query returned. Insert and Update hand value and column-name
 * arrays straight to Access. Delete first refuses a site that still has menus, then removes the
 * site's rows from WebTEMP, LyINFO and FLink before the WebSite row itself.
 */
using System;
using System.Web;
using System.Data;
using IxriZa.Entities;
using IxriZa.Collection;

/// <summary>
/// 数据库访问类
/// </summary>
namespace IxriZa.DAL
{
    /// <summary>
    /// 数据库访问类
    /// </summary>
    public class WebSite
    {
        /// <summary>
        /// Copies one column of Row into the matching WebSite_ent property, chosen by column name.
        /// Matching is exact and case-sensitive, and names not listed in the switch are ignored.
        /// Integer properties go through Convert.ToInt32 on the column's text, so a NULL in SiteID,
        /// DefaultSite, SortNO, SiteACT or TempID becomes an empty string and throws
        /// FormatException.
        /// </summary>
        private static void GetField(DataRow Row, string FieldName, ref WebSite_ent WebSite)
        {
            string Value = Row[FieldName].ToString();
            switch (FieldName)
            {
                case "SiteID":
                    WebSite.SiteID = Convert.ToInt32(Value);
                    break;
                case "SiteVer":
                    WebSite.SiteVer = Value;
                    break;
                case "VerName":
                    WebSite.VerName = Value;
                    break;
                case "SiteName":
                    WebSite.SiteName = Value;
                    break;
                case "SiteTitle":
                    WebSite.SiteTitle = Value;
                    break;
                case "MateKey":
                    WebSite.MateKey = Value;
                    break;
                case "MateDesc":
                    WebSite.MateDesc = Value;
                    break;
                case "CopyRight":
                    WebSite.CopyRight = Value;
                    break;
                case "DefaultSite":
                    WebSite.DefaultSite = Convert.ToInt32(Value);
                    break;
                case "SortNO":
                    WebSite.SortNO = Convert.ToInt32(Value);
                    break;
                case "SiteACT":
                    WebSite.SiteACT = Convert.ToInt32(Value);
                    break;
                case "TempID":
                    WebSite.TempID = Convert.ToInt32(Value);
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// 获取所有站点信息
        /// </summary>
        /// <param name="Fields">字段列表</param>
        /// <returns></returns>
        public static WebSite_Collection Get_WebSiteList(params string[] Fields)
        {
            Access Acc = new Access();
            // With no filter, every site row is returned, sorted by sortno ascending.
            string DbSql = Acc.Get_DbSQL("from WebSite order by sortno asc", Fields);//SQL与DB相关

            DataSet dataSql = Acc.ExecuteDataSet(DbSql);

            WebSite_Collection Result = new WebSite_Collection();
            WebSite_ent obj;

            foreach (DataRow row in dataSql.Tables[0].Rows)
            {
                obj = new WebSite_ent();

                // Loops over only the columns the query actually returned, so a narrower Fields
                // list leaves the other entity properties at their defaults.
                for (int i = 0; i < dataSql.Tables[0].Columns.Count; i++)
                {
                    string fieldName = dataSql.Tables[0].Columns[i].ColumnName;
                    GetField(row, fieldName, ref obj);
                }

                Result.Add(obj);
            }
            dataSql.Dispose();
            Acc.Dispose();

            return Result;
        }
        /// <summary>
        /// 获取所有站点信息
        /// </summary>
        /// <param name="Fields">字段列表</param>
        /// <returns></returns>
        public static WebSite_Collection Get_WebSiteList(int Action,params string[] Fields)
        {
            Access Acc = new Access();
            // Action is compared with SiteACT, so only sites with that value are listed; for
            // example Action 1 gives "from WebSite where SiteACT=1 order by sortno asc".
            string DbSql = Acc.Get_DbSQL(string.Format("from WebSite where SiteACT={0} order by sortno asc",Action.ToString()), Fields);//SQL与DB相关

            DataSet dataSql = Acc.ExecuteDataSet(DbSql);

            WebSite_Collection Result = new WebSite_Collection();
            WebSite_ent obj;

            foreach (DataRow row in dataSql.Tables[0].Rows)
            {
                obj = new WebSite_ent();

                for (int i = 0; i < dataSql.Tables[0].Columns.Count; i++)
                {
                    string fieldName = dataSql.Tables[0].Columns[i].ColumnName;
                    GetField(row, fieldName, ref obj);
                }

                Result.Add(obj);
            }
            dataSql.Dispose();
            Acc.Dispose();

            return Result;
        }
        /// <summary>
        /// 根据站点id号获取信息
        /// </summary>
        /// <param name="SiteId">站点id号</param>
        /// <param name="Fields">字段列表</param>
        /// <returns></returns>
        public static WebSite_ent Get_WebSite_Info(int SiteId, params string[] Fields)
        {
            Access Acc = new Access();
            string DbSql = Acc.Get_DbSQL(string.Format("from WebSite where SiteId={0}", SiteId.ToString()), Fields);//SQL与DB相关

            DataSet dataSql = Acc.ExecuteDataSet(DbSql);

            WebSite_ent obj = new WebSite_ent();
            // When no site has the given id, the loop is skipped and an empty WebSite_ent is
            // returned rather than null; if several rows come back, only the first is used.
            if (dataSql.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dataSql.Tables[0].Columns.Count; i++)
                {
                    string fieldName = dataSql.Tables[0].Columns[i].ColumnName;
                    GetField(dataSql.Tables[0].Rows[0], fieldName, ref obj);
                }
            }

            dataSql.Dispose();
            Acc.Dispose();

            return obj;
        }
        /// <summary>
        /// 获取默认站点配置信息
        /// </summary>
        /// <param name="Fields">字段列表</param>
        /// <returns></returns>
        public static WebSite_ent Get_DefaultSite(params string[] Fields)
        {
            Access Acc = new Access();
            // Both DefaultSite=1 and SiteACT=1 are required. The query has no ordering, so if
            // several rows qualify, whichever comes first in the result is used.
            string DbSql = Acc.Get_DbSQL("from WebSite where DefaultSite=1 and SiteACT=1", Fields);//SQL与DB相关

            DataSet dataSql = Acc.ExecuteDataSet(DbSql);

            WebSite_ent obj = new WebSite_ent();
            if (dataSql.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < dataSql.Tables[0].Columns.Count; i++)
                {
                    string fieldName = dataSql.Tables[0].Columns[i].ColumnName;
                    GetField(dataSql.Tables[0].Rows[0], fieldName, ref obj);
                }
            }

            dataSql.Dispose();
            Acc.Dispose();

            return obj;
        }
        /// <summary>
        /// 插入站点信息
        /// </summary>
        /// <param name="FieldsValue">插入的数据值</param>
        /// <param name="FieldNames">插入的数据字段名称</param>
        /// <returns></returns>
        public static int Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access Acc = new Access();
            // FieldsValue and FieldNames are passed through unchanged with the table name; the
            // return value is whatever Access.DataInsert reports.
            int result=Acc.DataInsert(FieldsValue, "WebSite", FieldNames);
            Acc.Dispose();
            return result;
        }
        /// <summary>
        /// 更新一条站点信息
        /// </summary>
        /// <param name="FieldsValue">需要更新的数值</param>
        /// <param name="LoadID">更新的站点编号</param>
        /// <param name="FieldNames">需要更新的字段</param>
        /// <returns></returns>
        public static int Update(string[] FieldsValue, int LoadID, params string[] FieldNames)
        {
            Access Acc = new Access();
            // Targets the WebSite row whose SiteID equals LoadID.
            int result=Acc.DataUpdate("WebSite", "SiteID", LoadID, FieldsValue, FieldNames);
            Acc.Dispose();
            return result;
        }
        /// <summary>
        /// 删除站点信息
        /// 包含子节点不能删除
        /// </summary>
        /// <param name="LoadID">站点ID</param>
        /// <returns></returns>
        public static int Delete(string LoadID)
        {
            // Convert.ToInt32 throws FormatException for non-numeric LoadID before any database
            // work.
            int Site_Id = Convert.ToInt32(LoadID);

            // Only the count of the returned collection is used: any menu under the site blocks
            // the delete with an exception, and nothing is removed.
            WebMenuCollection MenuList = WebMenu.Get_MenuList(Site_Id, "MenuID");
            if (MenuList.Count > 0)
            {
                throw (new Exception("对不起，该站点已设置下属拦目，不能直接删除！"));
            }

            Access Acc = new Access();
            // Dependent rows are removed by SiteID before the WebSite row; their delete counts are
            // discarded, and only the WebSite delete result is returned.
            Acc.DataDelete("WebTEMP", "SiteID", Convert.ToInt32(LoadID));
            Acc.DataDelete("LyINFO", "SiteID", Convert.ToInt32(LoadID));
            Acc.DataDelete("FLink", "SiteID", Convert.ToInt32(LoadID));
            int result=Acc.DataDelete("WebSite", "SiteID", Convert.ToInt32(LoadID));
            Acc.Dispose();
            return result;
        }
    }
}
