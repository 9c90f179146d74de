/*
 * Reads and writes messages in LyINFO and their categories in LyLB. Each public static method
 * creates an Access object, runs its commands, disposes the object and returns the result. Message
 * reads fill a DataSet and copy each returned column into an LyEnt through GetField, so only the
 * requested Fields are set. Category reads use a data reader and always read LbID, LbName and
 * IsSys. Writes return the value from DataInsert, DataUpdate or DataDelete unchanged.
 */
using System;
using IxriZa.Entities.Feeback;
using IxriZa.Collection.Feeback;
using System.Data.OleDb;
using System.Data;
namespace IxriZa.DAL.Feeback
{
    public class Ly
    {
        /// <summary>
        /// Copies one column of Row into item, chosen by name. The value first becomes a string, so
        /// a DBNull turns into an empty string. For the int columns and LyTime, an empty value
        /// makes Convert throw FormatException. ReTime is skipped when empty and keeps what the new
        /// LyEnt holds. Names not listed are ignored.
        /// </summary>
        private static void GetField(DataRow Row, string FieldName, ref LyEnt item)
        {
            string FieldValue = Row[FieldName].ToString();
            switch (FieldName)
            {
                case "LyID": item.LyID = Convert.ToInt32(FieldValue); break;
                case "LbID": item.LbID = Convert.ToInt32(FieldValue); break;
                case "SiteID":item.SiteID=Convert.ToInt32(FieldValue); break;
                case "CName":item.CName=FieldValue;break;
                case "Attn":item.Attn=FieldValue;break;
                case "Tel":item.Tel=FieldValue;break;
                case "Fax":item.Fax=FieldValue;break;
                case "Email":item.Email=FieldValue;break;
                case "Addr":item.Addr=FieldValue;break;
                case "LyTitle":item.LyTitle=FieldValue;break;
                case "LyContent":item.LyContent=FieldValue;break;
                case "ReContent":item.ReContent=FieldValue;break;
                case "LyTime":item.LyTime=Convert.ToDateTime(FieldValue);break;
                case "ReTime": if (!string.IsNullOrEmpty(FieldValue)) item.ReTime = Convert.ToDateTime(FieldValue); break;
                case "IP": item.IP = FieldValue; break;
            }
        }
        /// <summary>
        /// 获得留言列表
        /// </summary>
        public static LyListCollection GetLyList(int SiteId, int LbId, params string[] Fields)
        {
            // Get_DbSQL builds the select from the SiteID clause and Fields. The LbID filter and
            // the ordering are then appended, which assumes the text still ends inside that where
            // clause.
            Access ado = new Access();
            string DbSQL = ado.Get_DbSQL(string.Format("from LyINFO where SiteID={0}", SiteId.ToString()), Fields);
            // An LbId of 0 means no category filter. For example, SiteId 3 and LbId 0 return every
            // message of site 3, newest LyTime first.
            if (LbId != 0)
                DbSQL += " and LbID=" + LbId;
            DbSQL += " order by LyTime desc";
            LyListCollection items = new LyListCollection();
            DataSet ds = ado.ExecuteDataSet(DbSQL);
            // Each row becomes a new LyEnt filled only from the returned columns. Properties whose
            // columns were left out of Fields keep the entity's defaults.
            foreach (DataRow Lyrow in ds.Tables[0].Rows)
            {
                LyEnt Titem = new LyEnt();
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string name = ds.Tables[0].Columns[i].ColumnName;
                    GetField(Lyrow, name, ref Titem);
                }
                items.Add(Titem);
            }
            ds.Dispose();
            ado.Dispose();
            return items;
        }
        public static LyEnt Get_LyInfo(int LyID,params string[] Fields)
        {
            Access ado = new Access();
            string DbSQL = ado.Get_DbSQL(string.Format("from LyINFO where LyID={0}", LyID), Fields);
            // All rows are copied into this one LyEnt, so if several come back the last one wins.
            // With no row, an unfilled LyEnt is returned rather than null.
            LyEnt Titem = new LyEnt();
            DataSet ds = ado.ExecuteDataSet(DbSQL);
            foreach (DataRow Lyrow in ds.Tables[0].Rows)
            {
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string name = ds.Tables[0].Columns[i].ColumnName;
                    GetField(Lyrow, name, ref Titem);
                }
            }
            ds.Dispose();
            ado.Dispose();
            return Titem;
        }
        /// <summary>
        /// 前台添加用户留言
        /// </summary>
        public static int ClientLy(string[] data, params string[] Fields)
        {
            Access ado = new Access();
            int rs = ado.DataInsert(data, "LyINFO", Fields);
            ado.Dispose();
            return rs;
        }
        /// <summary>
        /// 回复
        /// </summary>
        public static int Reply(int LyID,string Content)
        {
            Access ado = new Access();
            // The values line up with the column names passed after them: Content goes to
            // ReContent and the current time goes to ReTime. The time is stored as current-culture
            // text, which GetField reads back with Convert.ToDateTime.
            string[] Fields={Content,DateTime.Now.ToString()};
            int rs= ado.DataUpdate("LyINFO", "LyID", LyID, Fields, "ReContent", "ReTime");
            ado.Dispose();
            return rs;
        }
        public static int Lydelete(int LyID)
        {
            Access ado = new Access();
            int rs = ado.DataDelete("LyINFO", "LyID", LyID); ado.Dispose(); return rs;
        }
        /// <summary>
        /// 获得留言分类列表
        /// </summary>
        public static LyLbCollection Get_LyLBitems()
        {
            Access ado = new Access();
            string DbSQL = ado.Get_DbSQL(string.Format("from LyLB"));
            LyLbCollection LyLBs = new LyLbCollection();
            // Get_DbSQL gets no Fields here, yet LbID, LbName and IsSys are read by name. The
            // select it builds must return all three, or the reader indexer throws.
            OleDbDataReader objReader = ado.ExecuteDataReader(DbSQL);
            while (objReader.Read())
            {
                LyLbEnt LytItem = new LyLbEnt();
                LytItem.LbID = Convert.ToInt32(objReader["LbID"].ToString());
                LytItem.LbName = objReader["LbName"].ToString();
                LytItem.isSys = Convert.ToInt32(objReader["IsSys"].ToString());
                LyLBs.Add(LytItem);
            }
            objReader.Close(); objReader.Dispose(); ado.Dispose();
            return LyLBs;
        }
        /// <summary>
        /// 获得留言分类信息
        /// </summary>
        public static LyLbEnt Get_LyLbInfo(int Lbid)
        {
            Access ado = new Access();
            string DbSQL = ado.Get_DbSQL(string.Format("from LyLB where LbID={0}", Lbid.ToString()));
            LyLbEnt item = new LyLbEnt();
            OleDbDataReader objReader = ado.ExecuteDataReader(DbSQL);
            // Only the first matching row is read. If Lbid matches nothing, an LyLbEnt holding no
            // table values is returned.
            if (objReader.Read())
            {
                item.LbID = Convert.ToInt32(objReader["LbID"].ToString());
                item.LbName = objReader["LbName"].ToString();
                item.isSys = Convert.ToInt32(objReader["IsSys"].ToString());
            }
            objReader.Close(); objReader.Dispose(); ado.Dispose();
            return item;
        }
        /// <summary>
        /// 留言分类添加
        /// </summary>
        public static int Lylb_Insert(string[] data, params string[] Fields)
        {
            Access ado = new Access();
            int rs = ado.DataInsert(data, "LyLB", Fields);
            ado.Dispose();
            return rs;
        }
        /// <summary>
        /// 留言分类修改
        /// </summary>
        public static int Lylb_Update(int Lbid, string[] data, params string[] Fields)
        {
            Access ado = new Access();
            // Updates the LyLB row whose LbID equals Lbid, writing data into the columns named in
            // Fields.
            int rs= ado.DataUpdate("LyLB", "LbID", Lbid, data, Fields);
            ado.Dispose();
            return rs;
        }
        /// <summary>
        /// 留言分类删除
        /// </summary>
        public static int Lylb_delete(int lbid)
        {
            Access ado = new Access();
            // Messages of the category are deleted before the category itself. The count from this
            // first delete is dropped, so the method returns only the number of LyLB rows removed.
            ado.DataDelete("LyINFO", "LbID", lbid);
            int rs = ado.DataDelete("LyLB", "LbID", lbid); ado.Dispose(); return rs;
        }
    }
}
