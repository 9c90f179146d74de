/*
 * Reads and maintains the template-tag tables: content tags in TempTAG grouped by the TagLBID
 * category table, variable tags in VarTAG grouped by VarTAGLB, and description tags in DescTAG
 * grouped by DescTAGLB. Every reader builds its query by passing a FROM clause, with any integer
 * filter formatted into it, to Access.Get_DbSQL. It then copies each row from an OleDbDataReader
 * into an entity and closes the reader before disposing Access. The single-item getters return a
 * newly constructed entity, not null, when no row matches. Each category delete first counts the
 * items in that category and throws an Exception instead of deleting while any remain.
 */
using System;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


using IxriZa.Collection.Tag;
using IxriZa.Entities.Tag;

namespace IxriZa.DAL.Tag
{
    /// <summary>
    /// 内容标签数据访问类
    /// </summary>
    public class TagTEMP
    {
        #region 内容签标

        /// <summary>
        /// 得到标签存储包
        /// </summary>
        /// <param name="TagLBID"></param>
        /// <returns></returns>
        public static TagTempCollection GetTagTempItems(int TagLBID)
        {
            Access solmerex = new Access();
            // The category ID is an int formatted into the SQL text; a TagLBID with no tags yields
            // an empty collection.
            string strSQL = solmerex.Get_DbSQL(string.Format("from TempTAG where TagLbID={0}", TagLBID.ToString()));
            TagTempCollection colls = new TagTempCollection();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            while (dr.Read())
            {
                TagTEMP_ent tag = new TagTEMP_ent();
                // Each numeric column is read as text and parsed. A NULL column becomes "" through
                // ToString, and Convert.ToInt32("") throws FormatException, so TagID, TagLbID,
                // TitleLEN, DocLEN and UtimeFormat must all hold numbers.
                tag.TagID = Convert.ToInt32(dr["TagID"].ToString());
                tag.TagLbID = Convert.ToInt32(dr["TagLbID"].ToString());
                tag.TagName = dr["TagName"].ToString();
                tag.ContentTAG = dr["ContentTAG"].ToString();
                tag.ListTAG = dr["ListTAG"].ToString();
                tag.TitleLEN = Convert.ToInt32(dr["TitleLEN"].ToString());
                tag.DocLEN = Convert.ToInt32(dr["DocLEN"].ToString());
                tag.UtimeFormat = Convert.ToInt32(dr["UtimeFormat"].ToString());

                colls.Add(tag);
            }
            // The reader is closed and disposed before Access is disposed, the order every reader
            // method here follows.
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return colls;
        }

        /// <summary>
        /// 得到单个Tag
        /// </summary>
        /// <param name="TagID"></param>
        /// <returns></returns>
        public static TagTEMP_ent Get_TagTEMP(int TagID)
        {
            Access solmerex = new Access();
            string strSQL = solmerex.Get_DbSQL(string.Format("from TempTAG where TagID={0}", TagID.ToString()));
            TagTEMP_ent tag = new TagTEMP_ent();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            // Only the first matching row is used. When TagID matches nothing, the caller receives
            // a freshly constructed TagTEMP_ent rather than null, so a miss has to be detected
            // from its field values.
            if (dr.Read())
            {
                tag.TagID = Convert.ToInt32(dr["TagID"].ToString());
                tag.TagLbID = Convert.ToInt32(dr["TagLbID"].ToString());
                tag.TagName = dr["TagName"].ToString();
                tag.ContentTAG = dr["ContentTAG"].ToString();
                tag.ListTAG = dr["ListTAG"].ToString();
                tag.TitleLEN = Convert.ToInt32(dr["TitleLEN"].ToString());
                tag.DocLEN = Convert.ToInt32(dr["DocLEN"].ToString());
                tag.UtimeFormat = Convert.ToInt32(dr["UtimeFormat"].ToString());
            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return tag;
        }

        /// <summary>
        /// 得到TAG类别列表
        /// </summary>
        /// <returns></returns>
        public static TagTempLBCollection TagTempLBItems()
        {
            Access solmerex = new Access();
            // Lists every row of the TagLBID category table; the FROM clause carries no filter or
            // ORDER BY.
            string strSQL = solmerex.Get_DbSQL("from TagLBID");
            TagTempLBCollection colls = new TagTempLBCollection();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            // Both columns are parsed or copied per row; a NULL TagLBID makes Convert.ToInt32
            // throw FormatException.
            while (dr.Read())
            {
                TagTEMPLB_ent tag = new TagTEMPLB_ent();
                tag.TagLBID = Convert.ToInt32(dr["TagLBID"].ToString());
                tag.TagLBNAME = dr["TagLBNAME"].ToString();
                colls.Add(tag);
            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return colls;
        }

        /// <summary>
        /// 内容标签类别添加
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TagLB_insert(string[] data, params string[] Fields)
        {
            Access solmerex = new Access();
            // The category table is itself named TagLBID, the same as its key column; data[i] goes
            // into column Fields[i].
            int ret = solmerex.DataInsert(data, "TagLBID", Fields);
            solmerex.Dispose();
            return ret;
        }


        /// <summary>
        /// 内容签标类别修改
        /// </summary>
        /// <param name="loadID"></param>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TagLB_Update(int loadID, string[] data, params string[] Fields)
        {
            Access solmerex = new Access();
            // Table and key column share the name TagLBID; loadID picks the row to change.
            int ret = solmerex.DataUpdate("TagLBID", "TagLBID", loadID, data, Fields);
            solmerex.Dispose();
            return ret;
        }


        /// <summary>
        /// 内容签标类别删除
        /// </summary>
        /// <param name="loadID"></param>
        /// <returns></returns>
        public static int TagLB_Delete(int loadID)
        {
            Access solmerex = new Access();
            // Refuses to delete a category that still holds content tags. The check runs its own
            // query through GetTagTempItems, and solmerex is disposed before the throw.
            if (DAL.Tag.TagTEMP.GetTagTempItems(loadID).Count > 0)
            {
                solmerex.Dispose();
                throw (new Exception("操作错误！,此类型中存在签标！"));
            }
            // Reached only when GetTagTempItems(loadID) returned no tags; the category row is then
            // removed by its TagLBID key and the affected-row count returned.
            int ret = solmerex.DataDelete("TagLBID", "TagLBID", loadID);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 内容标签添加
        /// </summary>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TagTemp_Insert(string[] data, params string[] Fields)
        {
            Access solmerex = new Access();
            // Positional pairing again: data[i] is stored in TempTAG column Fields[i].
            int ret = solmerex.DataInsert(data, "TempTAG", Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 内容签标修改
        /// </summary>
        /// <param name="loadID"></param>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TagTemp_Update(int loadID, string[] data, params string[] Fields)
        {
            Access solmerex = new Access();
            // loadID is matched against TempTAG.TagID, not against the category ID.
            int ret = solmerex.DataUpdate("TempTAG", "TagID", loadID, data, Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 内容签标删除
        /// </summary>
        /// <param name="loadID"></param>
        /// <returns></returns>
        public static int TagTemp_Delete(int loadID)
        {
            Access solmerex = new Access();
            // Deleting a single content tag has no guard; its category is left as it is.
            int ret = solmerex.DataDelete("TempTAG", "TagID", loadID);
            solmerex.Dispose();
            return ret;
        }


        #endregion

        #region 变量标签
        /// <summary>
        /// 得到变量标签类型
        /// </summary>
        /// <returns></returns>
        public static VarLBTAGCollection GetVarLBTAGCollection()
        {
            Access solmerex = new Access();
            // Every variable-tag category in VarTAGLB, with no filter.
            string strSQL = solmerex.Get_DbSQL("from VarTAGLB");
            VarLBTAGCollection colls = new VarLBTAGCollection();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            while (dr.Read())
            {
                VarLBTAG tag = new VarLBTAG();
                tag.VarLBID = Convert.ToInt32(dr["VarLBID"].ToString());
                tag.VarNAME = dr["VarNAME"].ToString();
                colls.Add(tag);
            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return colls;
        }

        /// <summary>
        /// 得到变量标签类型
        /// </summary>
        /// <param name="VarLBID"></param>
        /// <returns></returns>
        public static VarLBTAG GetVarLBTAG(int VarLBID)
        {
            Access solmerex = new Access();
            // VarLBID is formatted into the filter; a miss returns a new VarLBTAG carrying only
            // its defaults.
            string strSQL = solmerex.Get_DbSQL(string.Format("from VarTAGLB where VarLBID={0}", VarLBID.ToString()));
            VarLBTAG tag = new VarLBTAG();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            if (dr.Read())
            {
                tag.VarLBID = Convert.ToInt32(dr["VarLBID"].ToString());
                tag.VarNAME = dr["VarNAME"].ToString();
            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return tag;
        }

        /// <summary>
        /// 变量标签类型添加
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int VarLBTAG_Insert(string[] Data, params string[] Fields)
        {
            Access solmerex = new Access();
            // Data[i] pairs with column Fields[i] in VarTAGLB.
            int ret = solmerex.DataInsert(Data, "VarTAGLB", Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 变量标签类型修改
        /// </summary>
        /// <param name="loadID"></param>
        /// <param name="data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int VarLBTAG_Update(int loadID, string[] data, params string[] Fields)
        {
            Access solmerex = new Access();
            int ret = solmerex.DataUpdate("VarTAGLB", "VarLBID", loadID, data, Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 变量标签类型删除
        /// </summary>
        /// <param name="loadID"></param>
        /// <returns></returns>
        public static int VarLBTAG_Delete(int loadID)
        {
            Access solmerex = new Access();
            // The guard counts VarTAG rows whose TagLBID equals loadID. Because
            // GetVarTAGCollection treats 0 as "all", loadID 0 is refused whenever any variable tag
            // exists at all. solmerex is disposed before the throw.
            if (DAL.Tag.TagTEMP.GetVarTAGCollection(loadID).Count > 0)
            {
                solmerex.Dispose();
                throw (new Exception("操作错误！,此类型中存在签标！"));
            }
            int ret = solmerex.DataDelete("VarTAGLB", "VarLBID", loadID);
            solmerex.Dispose();
            return ret;
        }



        /// <summary>
        /// 得到指定变量类型的标签列表,VarLBID为0时为所有
        /// </summary>
        /// <param name="VarLBID"></param>
        /// <returns></returns>
        public static VarTAGCollection GetVarTAGCollection(int VarLBID = 0)
        {
            Access solmerex = new Access();
            // The filtered query is built first and then replaced when VarLBID is 0, so
            // GetVarTAGCollection() or GetVarTAGCollection(0) returns every variable tag, while 3
            // returns only rows with TagLBID = 3. The VarTAG column is named TagLBID even though
            // the category table's key is VarLBID.
            string strSQL = solmerex.Get_DbSQL(string.Format("from VarTAG where TagLBID={0}",VarLBID.ToString()));
            if (VarLBID == 0)
                strSQL = solmerex.Get_DbSQL(string.Format("from VarTAG"));
            VarTAGCollection colls = new VarTAGCollection();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            while (dr.Read())
            {
                VarTAG_ent tag = new VarTAG_ent();
                tag.TagID = Convert.ToInt32(dr["TagID"].ToString());
                // TagLBID here holds the VarTAGLB category ID and must be numeric for
                // Convert.ToInt32.
                tag.TagLBID = Convert.ToInt32(dr["TagLBID"].ToString());
                tag.TagName = dr["TagName"].ToString();
                tag.VarTAG = dr["VarTAG"].ToString();
                tag.TagContent = dr["TagContent"].ToString();
                colls.Add(tag);
            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return colls;
        }

        /// <summary>
        /// 得到单一变量类型
        /// </summary>
        /// <param name="TagID"></param>
        /// <returns></returns>
        public static VarTAG_ent GetVarTAG(int TagID)
        {
            Access solmerex = new Access();
            // Fetches a single variable tag by TagID; a miss returns a new VarTAG_ent rather than
            // null.
            string strSQL = solmerex.Get_DbSQL(string.Format("from VarTAG where TagID={0}", TagID.ToString()));
            VarTAG_ent tag = new VarTAG_ent();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            if (dr.Read())
            {
                tag.TagID = Convert.ToInt32(dr["TagID"].ToString());
                tag.TagLBID = Convert.ToInt32(dr["TagLBID"].ToString());
                tag.TagName = dr["TagName"].ToString();
                tag.VarTAG = dr["VarTAG"].ToString();
                tag.TagContent = dr["TagContent"].ToString();
            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return tag;
        }
        /// <summary>
        /// 变量标签添加
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int VarTAG_Insert(string[] Data, params string[] Fields)
        {
            Access solmerex = new Access();
            int ret = solmerex.DataInsert(Data, "VarTAG", Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 变量标签修改
        /// </summary>
        /// <param name="loadID"></param>
        /// <param name="Data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int VarTAG_Update(int loadID, string[] Data, params string[] Fields)
        {
            Access solmerex = new Access();
            // loadID is the VarTAG.TagID of the tag to change.
            int ret = solmerex.DataUpdate("VarTAG", "TagID", loadID, Data, Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 变量标签删除
        /// </summary>
        /// <param name="TagID"></param>
        /// <returns></returns>
        public static int VarTAG_Delete(int TagID)
        {
            Access solmerex = new Access();
            // Removes one VarTAG row by TagID with no check on its category.
            int ret = solmerex.DataDelete("VarTAG", "TagID", TagID);
            solmerex.Dispose();
            return ret;
        }

        #endregion


        #region 其他橘标签

        /// <summary>
        /// 得到相关标签
        /// </summary>
        /// <returns></returns>
        
        public static TagDescCollection Get_TagDescItems(int LbID)
        {
            Access solmerex = new Access();
            // Description tags are filtered by their LBID category column.
            string strSQL = solmerex.Get_DbSQL(string.Format("from DescTAG where LBID={0}", LbID.ToString()));
            TagDescCollection colls = new TagDescCollection();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            while (dr.Read())
            {
                TagDESC_ent tag = new TagDESC_ent();
                tag.TagID = Convert.ToInt32(dr["TagID"].ToString());
                // TagLbID comes from the LbID argument rather than the row. Every returned row
                // matched LBID = LbID, so the two agree.
                tag.TagLbID = LbID;
                tag.TagName = dr["TagName"].ToString();
                // The DescTAG column holds the tag text and is stored in ContentTAG.
                tag.ContentTAG = dr["DescTAG"].ToString();
                // uTimeFormat is not read for list items, so they keep the entity's default value;
                // Get_TagDESC is the method that loads it.
                colls.Add(tag);
            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return colls;
        }

        /// <summary>
        /// 得到相关标签
        /// </summary>
        /// <param name="TagId"></param>
        /// <returns></returns>
        public static TagDESC_ent Get_TagDESC(int TagId)
        {
            Access solmerex = new Access();
            string strSQL = solmerex.Get_DbSQL(string.Format("from DescTAG where TagID={0}",TagId.ToString()));
            TagDESC_ent tag = new TagDESC_ent();
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            if (dr.Read())
            {
                tag.TagID = Convert.ToInt32(dr["TagID"].ToString());
                // Unlike Get_TagDescItems, the category is read from the row's LBID column and
                // uTimeFormat is parsed too, so a NULL uTimeFormat throws FormatException here.
                tag.TagLbID = Convert.ToInt32(dr["LBID"].ToString());
                tag.TagName = dr["TagName"].ToString();
                tag.ContentTAG = dr["DescTAG"].ToString();
                tag.uTimeFormat = Convert.ToInt32(dr["uTimeFormat"].ToString());

            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return tag;
        }

        /// <summary>
        /// 内容描述标签添加
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TagDESC_Insert(string[] Data, params string[] Fields)
        {
            Access solmerex = new Access();
            // Data[i] is written to DescTAG column Fields[i].
            int ret = solmerex.DataInsert(Data, "DescTAG", Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 内容文件描述标签修改
        /// </summary>
        /// <param name="TagID"></param>
        /// <param name="Data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TagDESC_Update(int TagID, string[] Data, params string[] Fields)
        {
            Access solmerex = new Access();
            // TagID selects the DescTAG row to update.
            int ret = solmerex.DataUpdate("DescTAG", "TagID", TagID, Data, Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 内容文件描述标签删除
        /// </summary>
        /// <param name="TagID"></param>
        /// <returns></returns>
        public static int TagDESC_Delete(int TagID)
        {
            Access solmerex = new Access();
            // Deletes one description tag by TagID with no category check.
            int ret = solmerex.DataDelete("DescTAG", "TagID", TagID);
            solmerex.Dispose();
            return ret;
        }


        /// <summary>
        /// 得到相关标签类型表
        /// </summary>
        /// <returns></returns>
        public static TagDescLBCollection Get_TagDescLBItems()
        {
            Access solmerex = new Access();
            // All description-tag categories from DescTAGLB, in whatever order the database
            // returns them.
            string strSQL = solmerex.Get_DbSQL("from DescTAGLB");
            OleDbDataReader dr = solmerex.ExecuteDataReader(strSQL);
            TagDescLBCollection colls = new TagDescLBCollection();
            while (dr.Read())
            {
                TagDESCLB_ent tag = new TagDESCLB_ent();
                // A NULL LBID makes Convert.ToInt32 throw FormatException.
                tag.LBID = Convert.ToInt32(dr["LBID"].ToString());
                tag.LBNAME = dr["LBNAME"].ToString();
                colls.Add(tag);
            }
            dr.Close();
            dr.Dispose();
            solmerex.Dispose();
            return colls;
        }

        /// <summary>
        /// 删除相关标签类型
        /// </summary>
        /// <param name="LbID"></param>
        /// <returns></returns>
        public static int TagDescLB_delete(int LbID)
        {
            // The guard runs before any Access object is created in this method, so throwing
            // leaves nothing here to dispose; Get_TagDescItems uses its own Access instance.
            TagDescCollection coll = DAL.Tag.TagTEMP.Get_TagDescItems(LbID);
            // Any description tag still in category LbID blocks the delete with an Exception.
            if (coll.Count > 0)
                throw (new Exception("操作错误，此类存在内容标签，不能直接删除！"));
            Access solmerex = new Access();
            int ret = solmerex.DataDelete("DescTAGLB", "LBID", LbID);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 相关标签类型添加
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TagDescLB_Insert(string[] Data, params string[] Fields)
        {
            Access solmerex = new Access();
            // Data[i] pairs with DescTAGLB column Fields[i].
            int ret = solmerex.DataInsert(Data,"DescTAGLB", Fields);
            solmerex.Dispose();
            return ret;
        }

        /// <summary>
        /// 相关标签类型修改
        /// </summary>
        /// <param name="LbId"></param>
        /// <param name="Data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int TagDescLB_Update(int LbId, string[] Data, params string[] Fields)
        {
            Access solmerex = new Access();
            // LbId is matched against DescTAGLB.LBID.
            int ret = solmerex.DataUpdate("DescTAGLB", "LBID", LbId, Data, Fields);
            solmerex.Dispose();
            return ret;
        }

        #endregion



    }
}
