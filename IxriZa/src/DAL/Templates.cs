/*
 * Reads and changes rows of the WebTEMP table, which hold page templates tagged with a site, a
 * numeric template type and a DefaultAct flag. Every public method creates its own Access instance
 * and builds query text from a fragment that starts at "from". It maps any returned row column by
 * column into a Template_Ent and disposes the Access before returning. The TempType enum members
 * are numbered 0 to 12 in declaration order, and each switch pairs a member with that same number
 * in the TempType column. SetTempDefaultAct clears DefaultAct for one site and type and then sets
 * it on one template; GetDefaultTemplate reads back the DefaultAct=1 row for a site and type.
 */
using System;
using System.Web;
using IxriZa.Entities;
using IxriZa.Collection;

namespace IxriZa.DAL
{
    /// <summary>
    /// 模板数据库访问类
    /// </summary>
    public class Templates
    {
        /// <summary>
        /// 模板类型
        /// </summary>
        public enum TempType { HomePage, LmPage, uPage, ProList, ProContent, WzList, WzContent, PicList, PicContent, DownList, DownContent, Link, SiteMap };

        /// <summary>
        /// 获取模板列表
        /// </summary>
        /// <param name="TType"></param>
        /// <returns></returns>
        public static TempCollection GetTemplatesItems(TempType TType)
        {
            string SqlStr = string.Empty;

            Access Acc = new Access();

            // Each case hard-codes the enum member's numeric value into the filter. For example,
            // TempType.WzList is the sixth member, value 5, so the fragment becomes "from WebTEMP
            // where TempType=5". The fragment goes to Get_DbSQL, whose returned text is the query
            // that is executed.
            switch (TType)
            {
                case TempType.HomePage:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=0");
                    break;
                case TempType.LmPage:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=1");
                    break;
                case TempType.uPage:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=2");
                    break;
                case TempType.ProList:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=3");
                    break;
                case TempType.ProContent:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=4");
                    break;
                case TempType.WzList:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=5");
                    break;
                case TempType.WzContent:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=6");
                    break;
                case TempType.PicList:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=7");
                    break;
                case TempType.PicContent:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=8");
                    break;
                case TempType.DownList:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=9");
                    break;
                case TempType.DownContent:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=10");
                    break;
                case TempType.Link:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=11");
                    break;
                case TempType.SiteMap:
                    SqlStr = Acc.Get_DbSQL("from WebTEMP where TempType=12");
                    break;
                // A TType outside the thirteen named members, possible by casting an int to the
                // enum, matches no case, so SqlStr stays the empty string it was initialised with.
                default:
                    break;
            }

            TempCollection Result = new TempCollection();
            // The reader is consumed row by row below and closed before Acc is disposed, so every
            // row must be copied into an entity inside the loop; nothing can be read from it
            // afterwards.
            System.Data.OleDb.OleDbDataReader OleDbReader = Acc.ExecuteDataReader(SqlStr);

            Template_Ent Entity;

            // Every matching row becomes a new Template_Ent; when no rows match, the loop never
            // runs and an empty TempCollection is returned.
            while (OleDbReader.Read())
            {
                Entity = new Template_Ent();
                // Numeric columns go through ToString and Convert.ToInt32, so a NULL value
                // (DBNull, which prints as an empty string) makes Convert.ToInt32 throw
                // FormatException; the text columns TempName and TempContent simply become empty
                // strings.
                Entity.TempID = Convert.ToInt32(OleDbReader["TempID"].ToString());
                Entity.SiteID = Convert.ToInt32(OleDbReader["SiteID"].ToString());
                Entity.TempName = OleDbReader["TempName"].ToString();
                Entity.TempContent = OleDbReader["TempContent"].ToString();
                Entity.TempType = Convert.ToInt32(OleDbReader["TempType"].ToString());
                Entity.DefaultAct = Convert.ToInt32(OleDbReader["DefaultAct"].ToString());
                Result.Add(Entity);
            }
            // Resources are released in this order: the reader first, then the Access instance
            // that produced it.
            OleDbReader.Close();
            OleDbReader.Dispose();
            Acc.Dispose();
            return Result;
        }
        /// <summary>
        /// 获取站点下的模板列表
        /// </summary>
        /// <param name="TType"></param>
        /// <param name="SiteId"></param>
        /// <returns></returns>
        public static TempCollection GetTemplatesItems(TempType TType,int SiteId)
        {
            string SqlStr = string.Empty;

            Access Acc = new Access();

            // Same mapping as the single-argument overload, with SiteID added as a second
            // condition; for example TType WzContent (value 6) and SiteId 3 give "from WebTEMP
            // where TempType=6 and SiteID=3".
            switch (TType)
            {
                case TempType.HomePage:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=0 and SiteID={0}",SiteId.ToString()));
                    break;
                case TempType.LmPage:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=1 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.uPage:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=2 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.ProList:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=3 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.ProContent:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=4 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.WzList:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=5 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.WzContent:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=6 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.PicList:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=7 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.PicContent:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=8 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.DownList:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=9 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.DownContent:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=10 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.Link:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=11 and SiteID={0}", SiteId.ToString()));
                    break;
                case TempType.SiteMap:
                    SqlStr = Acc.Get_DbSQL(string.Format("from WebTEMP where TempType=12 and SiteID={0}", SiteId.ToString()));
                    break;
                // An unmatched TType leaves SqlStr empty, as in the overload above.
                default:
                    break;
            }

            TempCollection Result = new TempCollection();
            System.Data.OleDb.OleDbDataReader OleDbReader = Acc.ExecuteDataReader(SqlStr);

            Template_Ent Entity;

            // Row-to-entity mapping is identical to the other overload, including the
            // FormatException on a NULL numeric column.
            while (OleDbReader.Read())
            {
                Entity = new Template_Ent();
                Entity.TempID = Convert.ToInt32(OleDbReader["TempID"].ToString());
                Entity.SiteID = Convert.ToInt32(OleDbReader["SiteID"].ToString());
                Entity.TempName = OleDbReader["TempName"].ToString();
                Entity.TempContent = OleDbReader["TempContent"].ToString();
                Entity.TempType = Convert.ToInt32(OleDbReader["TempType"].ToString());
                Entity.DefaultAct = Convert.ToInt32(OleDbReader["DefaultAct"].ToString());
                Result.Add(Entity);
            }
            OleDbReader.Close();
            OleDbReader.Dispose();
            Acc.Dispose();
            return Result;
        }
        /// <summary>
        /// 获取模板信息
        /// </summary>
        /// <param name="TempId"></param>
        /// <returns></returns>
        public static Template_Ent GetTemplate(string TempId)
        {
            Access Acc = new Access();
            // This new, unfilled entity is what the caller gets back when no row matches, so a
            // missing template does not show up as a null result.
            Template_Ent Result = new Template_Ent();
            int Id;
            // The TryParse result is ignored: a TempId that is null, empty or not an integer, such
            // as "abc", leaves Id at 0, so the query asks for TempID=0.
            int.TryParse(TempId, out Id);
            string SqlStr =Acc.Get_DbSQL( string.Format("from WebTEMP where TempID={0}", Id));
            System.Data.OleDb.OleDbDataReader OleDbReader = Acc.ExecuteDataReader(SqlStr);
            // Only the first returned row is read; any further rows are ignored.
            if (OleDbReader.Read())
            {
                Result.TempID = Convert.ToInt32(OleDbReader["TempID"].ToString());
                Result.SiteID = Convert.ToInt32(OleDbReader["SiteID"].ToString());
                Result.TempName = OleDbReader["TempName"].ToString();
                Result.TempContent = OleDbReader["TempContent"].ToString();
                Result.TempType = Convert.ToInt32(OleDbReader["TempType"].ToString());
                Result.DefaultAct = Convert.ToInt32(OleDbReader["DefaultAct"].ToString());
            }
            OleDbReader.Close();
            OleDbReader.Dispose();
            Acc.Dispose();
            return Result;
        }
        /// <summary>
        /// 获取站点下指定类型的默认模板
        /// </summary>
        /// <param name="TType"></param>
        /// <param name="SiteId"></param>
        /// <returns></returns>
        public static Template_Ent GetDefaultTemplate(TempType TType,int SiteId)
        {
            Access Acc = new Access();
            Template_Ent Result = new Template_Ent();
            // Get_DefaultSQL supplies a fragment that adds DefaultAct=1 to the type and site
            // filter; for an unmatched TType it returns an empty string instead.
            string SqlStr = Acc.Get_DbSQL(Get_DefaultSQL(TType, SiteId.ToString()));
            System.Data.OleDb.OleDbDataReader OleDbReader = Acc.ExecuteDataReader(SqlStr);
            // If several templates of the site and type have DefaultAct=1, only the first row
            // returned is used; if there are none, the empty Template_Ent created above is
            // returned.
            if (OleDbReader.Read())
            {
                Result.TempID = Convert.ToInt32(OleDbReader["TempID"].ToString());
                Result.SiteID = Convert.ToInt32(OleDbReader["SiteID"].ToString());
                Result.TempName = OleDbReader["TempName"].ToString();
                Result.TempContent = OleDbReader["TempContent"].ToString();
                Result.TempType = Convert.ToInt32(OleDbReader["TempType"].ToString());
                Result.DefaultAct = Convert.ToInt32(OleDbReader["DefaultAct"].ToString());
            }
            OleDbReader.Close();
            OleDbReader.Dispose();
            Acc.Dispose();
            return Result;
        }
        /// <summary>
        /// 插入模板信息
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TempInsert(string[] data, params string[] Fields)
        {
            Access Acc = new Access();
            // The values in data and the column names in Fields are passed through unchanged
            // together with the table name; the returned int is whatever Access.DataInsert
            // reports.
            int result = Acc.DataInsert(data, "WebTEMP", Fields);
            Acc.Dispose();
            return result;
        }
        /// <summary>
        /// 更新模板信息
        /// </summary>
        /// <param name="loadID"></param>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TempUpdate(int loadID, string[] data, params string[] Fields)
        {
            Access Acc = new Access();
            // Updates the WebTEMP row whose TempID equals loadID, setting the columns named in
            // Fields from the matching entries of data.
            int result = Acc.DataUpdate("WebTEMP", "TempID", loadID, data, Fields);
            Acc.Dispose();
            return result;
        }
        /// <summary>
        /// 删除数据库中的模板
        /// </summary>
        /// <param name="TempId"></param>
        /// <returns></returns>
        public static int TempDelete(string TempId)
        {
            Access Acc = new Access();
            // Reads the template's DefaultAct flag before deleting; Convert.ToInt32 on TempId
            // throws FormatException for non-numeric text before any query runs.
            int isdefault =Convert.ToInt32(Acc.getFieldValue(string.Format("select DefaultAct from WebTEMP where TempID={0}", Convert.ToInt32(TempId))));
            // A template flagged 1 is refused: Acc is disposed and then an exception is thrown, so
            // nothing is deleted. Any other flag value lets the delete go ahead.
            if (isdefault == 1)
            {
                Acc.Dispose();
                throw new Exception("操作错误，禁止删除系统默认模板！");
            }
            // Returns what Access.DataDelete reports for the row whose TempID matches.
            int result = Acc.DataDelete("WebTEMP", "TempID", System.Convert.ToInt32(TempId));
            Acc.Dispose();
            return result;
        }
        /// <summary>
        /// 设置模板是否为默认模板
        /// </summary>
        /// <param name="TempId">模板id号</param>
        /// <param name="TType"></param>
        /// <returns></returns>
        public static int SetTempDefaultAct(string TempId, TempType TType)
        {
            Access Acc = new Access();
            // The site is read from the template row itself rather than taken from the caller, so
            // the reset below only touches templates of that same site. The type used below comes
            // from TType, not from the template's stored TempType column.
            string SiteId = Acc.getFieldValue(string.Format("select SiteID from WebTEMP where TempID={0}", Convert.ToInt32(TempId)));
            string sqlstr=string.Empty;
            // Builds an update that sets DefaultAct=0 on every template of that site with TType's
            // number; for example template 7 on site 2 with TType HomePage gives "update WebTEMP
            // set DefaultAct=0 where SiteID=2 and TempType=0". An unmatched TType leaves sqlstr
            // empty.
            switch (TType)
            {
                case TempType.HomePage:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=0", SiteId);
                    break;
                case TempType.LmPage:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=1", SiteId);
                    break;
                case TempType.uPage:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=2", SiteId);
                    break;
                case TempType.ProList:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=3", SiteId);
                    break;
                case TempType.ProContent:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=4", SiteId);
                    break;
                case TempType.WzList:
                    sqlstr= string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=5", SiteId);
                    break;
                case TempType.WzContent:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=6", SiteId);
                    break;
                case TempType.PicList:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=7", SiteId);
                    break;
                case TempType.PicContent:
                    sqlstr =string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=8", SiteId);
                    break;
                case TempType.DownList:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=9", SiteId);
                    break;
                case TempType.DownContent:
                    sqlstr =  string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=10", SiteId);
                    break;
                case TempType.Link:
                    sqlstr =string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=11", SiteId);
                    break;
                case TempType.SiteMap:
                    sqlstr = string.Format("update WebTEMP set DefaultAct=0 where SiteID={0} and TempType=12", SiteId);
                    break;
                default:
                    break;
            }
            // The reset runs as an OleDbCommand on Acc.dbconn rather than through an Access
            // helper. It must come before the update below: when the template's stored type
            // matches TType, reversing the two steps would clear the flag that was just set.
            System.Data.OleDb.OleDbCommand OleDbCmd = new System.Data.OleDb.OleDbCommand(sqlstr, Acc.dbconn);
            OleDbCmd.ExecuteNonQuery();
            OleDbCmd.Dispose();
            // A single value paired with the single field name "DefaultAct", so DataUpdate sets
            // only that column, to 1, on the row whose TempID matches.
            string[] DataValue = { "1" };
            int result = Acc.DataUpdate("WebTEMP", "TempID", System.Convert.ToInt32(TempId), DataValue, "DefaultAct");
            Acc.Dispose();
            return result;
        }
        /// <summary>
        /// 生成SQL语句
        /// </summary>
        /// <param name="TType"></param>
        /// <param name="SiteId"></param>
        /// <returns></returns>
        private static string Get_DefaultSQL(TempType TType,string SiteId)
        {
            // Returns only the from/where fragment, which callers pass on to Access.Get_DbSQL.
            // SiteId is already text and is inserted as given; for example SiteMap (value 12) and
            // SiteId "4" give "from WebTEMP where DefaultAct=1 and TempType=12 and SiteID=4".
            string SqlStr = string.Empty;
            switch (TType)
            {
                case TempType.HomePage:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=0 and SiteID={0}",SiteId);
                    break;
                case TempType.LmPage:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=1 and SiteID={0}", SiteId);
                    break;
                case TempType.uPage:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=2 and SiteID={0}", SiteId);
                    break;
                case TempType.ProList:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=3 and SiteID={0}", SiteId);
                    break;
                case TempType.ProContent:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=4 and SiteID={0}", SiteId);
                    break;
                case TempType.WzList:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=5 and SiteID={0}", SiteId);
                    break;
                case TempType.WzContent:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=6 and SiteID={0}", SiteId);
                    break;
                case TempType.PicList:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=7 and SiteID={0}", SiteId);
                    break;
                case TempType.PicContent:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=8 and SiteID={0}", SiteId);
                    break;
                case TempType.DownList:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=9 and SiteID={0}", SiteId);
                    break;
                case TempType.DownContent:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=10 and SiteID={0}", SiteId);
                    break;
                case TempType.Link:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=11 and SiteID={0}", SiteId);
                    break;
                case TempType.SiteMap:
                    SqlStr = string.Format("from WebTEMP where DefaultAct=1 and TempType=12 and SiteID={0}", SiteId);
                    break;
                // An unmatched TType returns the empty string.
                default:
                    break;
            }

            return SqlStr;
        }
    }
}
