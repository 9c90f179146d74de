/*
 * Reads and writes link categories (table LinkLB) and links (table Flink) through static methods.
 * Each method opens its own Access object, runs statements built from a "from ..." clause via
 * Get_DbSQL or an Access Data* helper, and disposes it before returning. The link readers fill
 * each row's category name by calling Get_LinkLbInfo, so one list read costs one extra query per
 * row while the outer reader is still open. Deleting a category is refused while any Flink row
 * still points at it. Deleting a link first removes its logo file when the stored path is local.
 */
using System;
using System.Data.OleDb;
using IxriZa.Entities.Link;
using IxriZa.Collection.Link;
using System.Text;

namespace IxriZa.DAL.Link
{
    public class FLink
    {
        #region LinkLB(链接类别)
        /// <summary>
        /// 取链接类别
        /// </summary>
        /// <returns></returns>
        public static LinkLBCollection Get_LinkLB_Items()
        {
            Access acc = new Access();
            // Rows come back ordered by SortNo ascending; an empty table yields an empty
            // collection rather than null.
            string cmdText = acc.Get_DbSQL("from LinkLB order by SortNo asc");
            LinkLBCollection items = new LinkLBCollection();
            OleDbDataReader drx = acc.ExecuteDataReader(cmdText);
            while (drx.Read())
            {
                LinkLB item = new LinkLB();
                // A NULL column reads as an empty string here, and Convert.ToInt32 rejects that
                // with a FormatException, so these columns must hold numbers.
                item.LbID = Convert.ToInt32(drx["LbID"].ToString());
                item.LbName = drx["LbName"].ToString();
                item.SortNo = Convert.ToInt32(drx["SortNo"].ToString());
                items.Add(item);
            }
            drx.Close();
            drx.Dispose();
            acc.Dispose();
            return items;
        }
        /// <summary>
        /// 取链接类别详细信息
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static LinkLB Get_LinkLbInfo(int Id)
        {
            Access acc = new Access();
            // Id is an int, so the clause is always a plain number comparison, for example "from
            // LinkLB where LbID=7".
            string Wheresql = "from LinkLB where LbID=" + Id;
            string cmdText = acc.Get_DbSQL(Wheresql);
            LinkLB item = new LinkLB();
            OleDbDataReader drx = acc.ExecuteDataReader(cmdText);
            // Only the first matching row is read. When no row matches, the caller still gets a
            // new LinkLB whose fields were never set from the database.
            if (drx.Read())
            {
                item.LbID = Convert.ToInt32(drx["LbID"].ToString());
                item.LbName = drx["LbName"].ToString();
                item.SortNo = Convert.ToInt32(drx["SortNo"].ToString());
            }
            drx.Close();
            drx.Dispose();
            acc.Dispose();
            return item;
        }
        /// <summary>
        /// 添加链接类别
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int LinkLB_Insert(string[] data, params string[] Fields)
        {
            Access acc = new Access();
            // The value arrays and the table name go straight to Access.DataInsert, and its
            // integer result is returned unchanged.
            int lbid = acc.DataInsert(data, "LinkLB", Fields);
            acc.Dispose();
            return lbid;
        }
        /// <summary>
        /// 修改链接类别
        /// </summary>
        /// <param name="id"></param>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int LinkLB_Update(int id, string[] data, params string[] Fields)
        {
            int rtResult = 0;
            Access acc = new Access();
            // Only the LinkLB row whose LbID equals id is targeted. The result is whatever
            // DataUpdate reports.
            rtResult = acc.DataUpdate("LinkLB", "LbID", id, data, Fields);
            acc.Dispose();
            return rtResult;
        }
        /// <summary>
        /// 删除链接类别
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static int LinkLB_delete(int id)
        {
            Access acc = new Access();
            // Counts the links in Flink that still use this category; getFieldValue returns the
            // count as a string, which is converted before the check.
            string vResult = acc.getFieldValue("select count(LinkID) as id from Flink where LbID=" + id);
            // For example, a category with 3 links gives "3", so the method throws and nothing is
            // deleted. Only a count of 0 reaches DataDelete.
            if (Convert.ToInt32(vResult) > 0) 
            {
                // The Access object is disposed before throwing, because the exception skips the
                // normal dispose further down.
                acc.Dispose();
                throw new Exception("此类别存在相关链接，不能直接删除！");
            }
            int rtResult = acc.DataDelete("LinkLB", "LbID", id);
            acc.Dispose();
            return rtResult;
        }
        #endregion

        #region Link(友情链接)
        #region 取链接
        /// <summary>
        /// 取链接
        /// </summary>
        /// <param name="SiteId"></param>
        /// <param name="MenuId"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public static LinkCollection Get_Link_Items(int SiteId,int MenuId, LinkType Type)
        {
            Access acc = new Access();
            // The clause always filters by SiteID, and further conditions are appended to it. For
            // example, SiteId 2, MenuId 0 and ActLink give "from Flink where SiteID=2 and Act=1
            // order by SortNo asc".
            StringBuilder Wheresql = new StringBuilder("from Flink where SiteID=" + SiteId);
            // A MenuId of 0 or below means no menu filter, so links from every menu of the site
            // are returned.
            if (MenuId > 0) Wheresql.Append(" and MenuID=" + MenuId);
            switch (Type)
            {
                // allLink adds no Act condition, and neither does any other integer cast to
                // LinkType, since the switch has no default.
                case LinkType.allLink:
                    break;
                case LinkType.ActLink:
                    Wheresql.Append(" and Act=1");
                    break;
                case LinkType.NoActLink:
                    Wheresql.Append(" and Act=0");
                    break;
            }
            Wheresql.Append(" order by SortNo asc");
            string cmdText = acc.Get_DbSQL(Wheresql.ToString());
            OleDbDataReader drx = acc.ExecuteDataReader(cmdText);
            LinkCollection items = new LinkCollection();
            while (drx.Read())
            {
                LinkEnt item = new LinkEnt();
                item.LinkID = Convert.ToInt32(drx["LinkID"].ToString());
                item.LbID = Convert.ToInt32(drx["LbID"].ToString());
                item.SiteID = Convert.ToInt32(drx["SiteID"].ToString());
                item.MenuID = Convert.ToInt32(drx["MenuID"].ToString());
                item.SiteName = drx["SiteName"].ToString();
                item.LinkName = drx["LinkName"].ToString();
                item.LinkUrl = drx["LinkUrl"].ToString();
                item.LogoUrl = drx["LogoUrl"].ToString();
                item.SortNo = Convert.ToInt32(drx["SortNo"].ToString());
                item.Act = Convert.ToInt32(drx["Act"].ToString());
                item.isHome = Convert.ToInt32(drx["isHome"].ToString());
                // Each row triggers a separate Get_LinkLbInfo call with its own Access object,
                // made while this reader is still open. A link whose LbID has no category row gets
                // the LbName of an unfilled LinkLB.
                item.LbName = Get_LinkLbInfo(item.LbID).LbName;
                items.Add(item);
            }
            drx.Close();
            drx.Dispose();
            acc.Dispose();
            return items;
        }
        /// <summary>
        /// 取链接
        /// </summary>
        /// <param name="SiteId"></param>
        /// <param name="MenuId"></param>
        /// <param name="LType"></param>
        /// <param name="TopNum"></param>
        /// <returns></returns>
        public static LinkCollection Get_Link_Items(int SiteId, int MenuId, Ltype LType,int TopNum)
        {
            Access acc = new Access();
            StringBuilder Wheresql = new StringBuilder("from Flink where SiteID=" + SiteId);
            if (MenuId > 0) Wheresql.Append(" and MenuID=" + MenuId);
            switch (LType)
            {
                case Ltype.logoLink:
                    // logoLink and wzLink filter only on LogoUrl, not on Act, so inactive links
                    // are included. Under SQL comparison rules, a NULL LogoUrl matches neither
                    // filter.
                    Wheresql.Append(" and LogoUrl<>''");
                    break;
                case Ltype.wzLink:
                    Wheresql.Append(" and LogoUrl=''");
                    break;
                // Despite its name, All keeps only active links (Act=1). Remd further requires
                // isHome=1.
                case Ltype.All:
                    Wheresql.Append(" and Act=1");
                    break;
                case Ltype.Remd:
                    Wheresql.Append(" and Act=1 and isHome=1");
                    break;
            }
            Wheresql.Append(" order by SortNo asc");
            // TopNum goes to the two-argument Get_DbSQL overload together with the same clause.
            // Row mapping below is identical to the LinkType overload.
            string cmdText = acc.Get_DbSQL(Wheresql.ToString(),TopNum);
            OleDbDataReader drx = acc.ExecuteDataReader(cmdText);
            LinkCollection items = new LinkCollection();
            while (drx.Read())
            {
                LinkEnt item = new LinkEnt();
                item.LinkID = Convert.ToInt32(drx["LinkID"].ToString());
                item.LbID = Convert.ToInt32(drx["LbID"].ToString());
                item.SiteID = Convert.ToInt32(drx["SiteID"].ToString());
                item.MenuID = Convert.ToInt32(drx["MenuID"].ToString());
                item.SiteName = drx["SiteName"].ToString();
                item.LinkName = drx["LinkName"].ToString();
                item.LinkUrl = drx["LinkUrl"].ToString();
                item.LogoUrl = drx["LogoUrl"].ToString();
                item.SortNo = Convert.ToInt32(drx["SortNo"].ToString());
                item.Act = Convert.ToInt32(drx["Act"].ToString());
                item.isHome = Convert.ToInt32(drx["isHome"].ToString());
                item.LbName = Get_LinkLbInfo(item.LbID).LbName;
                items.Add(item);
            }
            drx.Close();
            drx.Dispose();
            acc.Dispose();
            return items;
        }
        #endregion

        #region 取链接详细信息
        public static LinkEnt Get_LinkInfo(int FLinkId)
        {
            Access acc = new Access();
            // Looks up a single link by primary key. When the key is unknown, the returned LinkEnt
            // is new and unfilled, and no category lookup is made.
            string Wheresql = "from Flink where LinkID=" + FLinkId;
            string cmdText = acc.Get_DbSQL(Wheresql);
            OleDbDataReader drx = acc.ExecuteDataReader(cmdText);
            LinkEnt item = new LinkEnt();
            if (drx.Read())
            {
                item.LinkID = Convert.ToInt32(drx["LinkID"].ToString());
                item.LbID = Convert.ToInt32(drx["LbID"].ToString());
                item.SiteID = Convert.ToInt32(drx["SiteID"].ToString());
                item.MenuID = Convert.ToInt32(drx["MenuID"].ToString());
                item.SiteName = drx["SiteName"].ToString();
                item.LinkName = drx["LinkName"].ToString();
                item.LinkUrl = drx["LinkUrl"].ToString();
                item.LogoUrl = drx["LogoUrl"].ToString();
                item.SortNo = Convert.ToInt32(drx["SortNo"].ToString());
                item.isHome = Convert.ToInt32(drx["isHome"].ToString());
                item.Act = Convert.ToInt32(drx["Act"].ToString());
                // The category name is filled by a second query through Get_LinkLbInfo, not by a
                // join.
                item.LbName = Get_LinkLbInfo(item.LbID).LbName;
            }
            drx.Close();
            drx.Dispose();
            acc.Dispose();
            return item;
        }
        #endregion

        #region 添加链接
        /// <summary>
        /// 添加链接
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int Link_Insert(string[] data, params string[] Fields)
        {
            Access acc = new Access();
            // Writes into Flink. The returned integer is DataInsert's result, passed through.
            int FLinkId = acc.DataInsert(data, "Flink", Fields);
            acc.Dispose();
            return FLinkId;
        }
        #endregion
        #region 修改链接
        /// <summary>
        /// 修改链接
        /// </summary>
        /// <param name="LinkId"></param>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int Link_Update(int LinkId, string[] data, params string[] Fields)
        {
            int rtResult = 0;
            Access acc = new Access();
            // Updates the row whose LinkID matches LinkId.
            rtResult = acc.DataUpdate("FLink", "LinkID", LinkId, data, Fields);
            acc.Dispose();
            return rtResult;
        }
        #endregion
        #region 删除链接
        /// <summary>
        /// 删除链接
        /// </summary>
        /// <param name="LinkId"></param>
        /// <returns></returns>
        public static int Link_delete(int LinkId)
        {
            // The link is read first, before any delete, so that its LogoUrl is known. An unknown
            // LinkId yields whatever an unfilled LinkEnt holds.
            string vResult = Get_LinkInfo(LinkId).LogoUrl;
            if (!string.IsNullOrEmpty(vResult) && vResult != "") 
            {
                // Only values without "://" are treated as site paths and mapped with
                // Server.MapPath, so a value like "/upload/a.gif" removes a file while full URLs
                // are left alone. This needs HttpContext.Current, so it only works during a web
                // request.
                if(vResult.IndexOf("://")==-1)
                Common.Funcs.DeleteFile(System.Web.HttpContext.Current.Server.MapPath(vResult));
            }
            // The file is removed before the row, so if the row delete fails the logo file is
            // already gone.
            Access acc = new Access();
            int rtResult = acc.DataDelete("FLink", "LinkID", LinkId);
            acc.Dispose();
            return rtResult;
        }
        #endregion
        #endregion

        /// <summary>
        /// 链接状态
        /// </summary>
        public enum LinkType : int
        {
            /// <summary>
            /// allLink adds no filter, ActLink adds Act=1 and NoActLink adds Act=0 in
            /// Get_Link_Items.
            /// </summary>
            allLink = 0,
            ActLink = 1,
            NoActLink = 2,
        }

        /// <summary>
        /// 链接形式（图片链接/文字链接）
        /// </summary>
        public enum Ltype : int
        {
            /// <summary>
            /// logoLink and wzLink select by whether LogoUrl is empty; Remd and All filter on Act
            /// (and, for Remd, isHome) in the TopNum overload of Get_Link_Items.
            /// </summary>
            logoLink = 0,
            wzLink = 1,
            Remd = 2,
            All = 3,
        }
    }
}
