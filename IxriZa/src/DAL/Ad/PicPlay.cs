/*
 * Reads and writes picture playback groups in table PicPlay and the pictures that belong to them
 * in table PicPlayList, which are linked by AdID, through the Access helper. Read methods copy
 * reader columns onto PicPlay_Ent or PicEnt objects and collections. Insert and update methods
 * pass paired value and field arrays straight to Access. Deleting a group first deletes each of
 * its pictures, and each picture delete removes the picture file from the web server's disk before
 * removing its row. Each method opens its own Access instance and, on the normal path, disposes it
 * before returning.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Web;
using IxriZa.Collection.Ad;
using IxriZa.Entities.Ad;
using IxriZa.Common;
namespace IxriZa.DAL.Ad
{
    /// <summary>
    /// 图片播放Access数据层
    /// </summary>
    public class PicPlay
    {
        #region PicPlay

        /// <summary>
        /// Returns every PicPlay row as a PicPlay_Ent in reader order; an empty table gives an
        /// empty collection.
        /// </summary>
        public static PicPlayCollection Get_PicPlayItems()
        {
            Access ac = new Access();
            string sql = ac.Get_DbSQL("from PicPlay");
            PicPlayCollection PicItems = new PicPlayCollection();
            OleDbDataReader Rd = ac.ExecuteDataReader(sql);
            try
            {
                while (Rd.Read())
                {
                    PicPlay_Ent PicItem = new PicPlay_Ent();
                    // Numeric columns go through ToString and Convert.ToInt32, so a NULL value
                    // (which becomes an empty string) throws FormatException and stops the read.
                    PicItem.AdID = Convert.ToInt32(Rd["AdID"].ToString());
                    PicItem.AdName = Rd["AdName"].ToString();
                    PicItem.PicH = Convert.ToInt32(Rd["PicH"].ToString());
                    PicItem.PicW = Convert.ToInt32(Rd["PicW"].ToString());
                    PicItem.ExeFile = Rd["ExeFile"].ToString();
                    PicItems.Add(PicItem);
                }
            }
            finally
            {
                // The finally block closes the reader and disposes Access even when a conversion
                // throws part way through the loop.
                Rd.Close();
                Rd.Dispose();
                ac.Dispose();
            }
            return PicItems;
        }

        /// <summary>
        /// 读取图片播放信息
        /// </summary>
        /// <param name="AdID">图片播放ID</param>
        /// <returns>返回图片播放实体类</returns>
        public static PicPlay_Ent Get_PicPlayInfo(int AdID)
        {
            Access ac = new Access();
            string sql = ac.Get_DbSQL("from PicPlay where AdID=" + AdID);
            OleDbDataReader Rd = ac.ExecuteDataReader(sql);
            PicPlay_Ent PicItem = new PicPlay_Ent();
            // Only the first matching row is used; when none matches, the freshly constructed
            // entity is returned with no field read from the database, so callers get an object
            // rather than null.
            if (Rd.Read())
            {
                PicItem.AdID = Convert.ToInt32(Rd["AdID"].ToString());
                PicItem.AdName = Rd["AdName"].ToString();
                PicItem.PicH = Convert.ToInt32(Rd["PicH"].ToString());
                PicItem.PicW = Convert.ToInt32(Rd["PicW"].ToString());
                PicItem.ExeFile = Rd["ExeFile"].ToString();
            }
            Rd.Close();
            Rd.Dispose();
            ac.Dispose();
            return PicItem;
        }
        /// <summary>
        /// 添加图片播放
        /// </summary>
        /// <param name="Data">字段值数组</param>
        /// <param name="Fields">对应的字段数组</param>
        public static int PicPlay_Insert(string[] Data,params string[] Fields)
        {
            Access ac = new Access();
            // Data and Fields are passed through unchanged and in the same order, and the result
            // is whatever Access.DataInsert reports.
            int result = ac.DataInsert(Data,"PicPlay", Fields);
            ac.Dispose();
            return result;
        }

        /// <summary>
        /// 编辑图片播放
        /// </summary>
        /// <param name="Adid">图片播放ID</param>
        /// <param name="Data">字段值数组</param>
        /// <param name="Fields">对应的字段数组</param>
        public static int PicPlay_Update(int Adid, string[] Data, params string[] Fields)
        {
            Access ac = new Access();
            // Updates the PicPlay row whose AdID equals Adid, writing each Data value into the
            // field at the same position in Fields.
            int result = ac.DataUpdate("PicPlay", "AdID", Adid, Data, Fields);
            ac.Dispose();
            return result;
        }
        
        /// <summary>
        /// 删除图片播放及相关图片内容
        /// </summary>
        /// <param name="Adid"></param>
        /// <returns></returns>
        public static int PicPlay_Delete(int Adid)
        {
            Access ac = new Access();
            // Each picture of the group is removed through PicPlayList_Delete, so its file on disk
            // goes along with its row; only afterwards is the group row itself deleted.
            PicCollection pics = Get_PicPlay_PicList(Adid);
            foreach (PicEnt pic in pics)
            {
                PicPlayList_Delete(pic.PicID);
            }
            // The returned count comes only from the PicPlay delete; rows removed from PicPlayList
            // are not added to it.
            int result = ac.DataDelete("PicPlay", "AdID", Adid);
            ac.Dispose();
            return result;
        }
        #endregion

        #region  PicPlayList

        /// <summary>
        /// 获取播放组图片集合
        /// </summary>
        /// <param name="Adid"></param>
        /// <returns></returns>
        public static PicCollection Get_PicPlay_PicList(int Adid)
        {
            Access ac = new Access();
            // Pictures come back lowest SortNo first; for example, SortNo values 3, 1, 2 are
            // returned in the order 1, 2, 3.
            string sql = ac.Get_DbSQL(string.Format( "from PicPlayList where AdID={0} order by SortNo asc",Adid.ToString()));
            PicCollection pics = new PicCollection();
            OleDbDataReader Rd = ac.ExecuteDataReader(sql);
            while(Rd.Read())
            {
                PicEnt pic = new PicEnt();
                pic.PicID = Convert.ToInt32(Rd["PicID"].ToString());
                pic.AdTitle = Rd["AdTitle"].ToString();
                pic.PicPath = Rd["PicPath"].ToString();
                pic.LinkUrl = Rd["LinkUrl"].ToString();
                pic.SortNo = Convert.ToInt32(Rd["SortNo"].ToString());
                // AdID is taken from the argument instead of the column, since the WHERE clause
                // makes the two equal.
                pic.AdID = Adid;
                pics.Add(pic);
            }
            Rd.Close();
            Rd.Dispose();
            ac.Dispose();
            return pics;
        }


        public static PicEnt Get_PicInfo(int PicId)
        {
            Access ac = new Access();
            PicEnt pic = new PicEnt();
            string sql = ac.Get_DbSQL(string.Format( "from PicPlayList where PicID={0}",PicId.ToString()));
            OleDbDataReader Rd = ac.ExecuteDataReader(sql);
            // As with Get_PicPlayInfo, a PicID with no row yields an unpopulated PicEnt rather
            // than null.
            if (Rd.Read())
            {
                pic.PicID = Convert.ToInt32(Rd["PicID"].ToString());
                pic.AdTitle = Rd["AdTitle"].ToString();
                pic.PicPath = Rd["PicPath"].ToString();
                pic.LinkUrl = Rd["LinkUrl"].ToString();
                pic.SortNo = Convert.ToInt32(Rd["SortNo"].ToString());
                pic.AdID = Convert.ToInt32(Rd["AdID"].ToString());
            }
            Rd.Close();
            Rd.Dispose();
            ac.Dispose();
            return pic;
        }
        /// <summary>
        /// 添加图片
        /// </summary>
        /// <param name="Data"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int Pic_Insert(string[] Data, params string[] Fields)
        {
            Access ac = new Access();
            // For the new picture to be listed by Get_PicPlay_PicList, AdID must be among the
            // supplied fields, because that method selects by the AdID column.
            int result = ac.DataInsert(Data, "PicPlayList", Fields);
            ac.Dispose();
            return result;
        }


        public static int Pic_Update(int PicId, string[] Data, params string[] Fields)
        {
            Access ac = new Access();
            // Updates the PicPlayList row whose PicID equals PicId.
            int result = ac.DataUpdate("PicPlayList", "PicID", PicId, Data, Fields);
            ac.Dispose();
            return result;
        }
        /// <summary>
        /// 删除播放组中图片
        /// </summary>
        /// <param name="PicID"></param>
        /// <returns></returns>
        public static int PicPlayList_Delete(int PicID)
        {
            Access ac = new Access();
            // The stored PicPath is read first, while the row still exists, because the row is
            // deleted just below.
            string picpath = ac.getFieldValue(string.Format("select PicPath from PicPlayList where PicID={0}", PicID.ToString()));
            // MapPath turns the stored virtual path into a physical one through
            // HttpContext.Current, so this method only works while a web request is being handled;
            // the file is removed before the row.
            Funcs.DeleteFile(HttpContext.Current.Server.MapPath(picpath));
            int result =ac.DataDelete("PicPlayList", "PicID", PicID);
            ac.Dispose();
            return result;
        }
        #endregion
    }
}
