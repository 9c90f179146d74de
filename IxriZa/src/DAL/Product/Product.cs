/*
 * Static data access for products and for their rows in the PostField, DescField, ProductPic and
 * ProductFile tables. Most public methods create their own Access, do their work and dispose it
 * before returning. List queries go through GetProductItems and GetProducts, which build a
 * parameterised clause, run it with GetDataSet and map each DataRow column by column through
 * GetField. Picture and attachment deletes remove the files from disk before their rows, and
 * copies duplicate the product row, its picture files and its parameter and description rows.
 * Category filters rely on LbID holding a comma-separated ancestor path such as "1,4,3,".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Web;
using IxriZa.Common;
using IxriZa.Entities.Product;
using IxriZa.Collection.Product;

namespace IxriZa.DAL.Product
{
    /// <summary>
    /// 产品数据访问类(Products)
    /// </summary>
    public class Product
    {
        /// <summary>
        /// 取得字段
        /// </summary>
        public static void GetField(DataRow row, string FieldName, ref Product_Ent Pro)
        {
            // ToString turns DBNull into an empty string, so string properties become empty while
            // the Convert.ToInt32 and Convert.ToDateTime cases throw FormatException on a null
            // column. Column names missing from the switch fall through and are ignored.
            string fieldvalue = row[FieldName].ToString();
            switch (FieldName)
            {
                case "ProID":
                    Pro.ProID = Convert.ToInt32(fieldvalue);
                    break;
                case "SiteID":
                    Pro.SiteID = Convert.ToInt32(fieldvalue);
                    break;
                case "MenuID":
                    Pro.MenuID = Convert.ToInt32(fieldvalue);
                    break;
                case "LbID":
                    Pro.LbID = fieldvalue;
                    break;
                case "ProNo":
                    Pro.ProNo = fieldvalue;
                    break;
                case "ProName":
                    Pro.ProName = fieldvalue;
                    break;
                case "Pic1":
                    Pro.Pic1 = fieldvalue;
                    break;
                case "Pic2":
                    Pro.Pic2 = fieldvalue;
                    break;
                case "Pic3":
                    Pro.Pic3 = fieldvalue;
                    break;
                case "ProDoc":
                    Pro.ProDoc = fieldvalue;
                    break;
                case "uTime":
                    Pro.uTime = Convert.ToDateTime(fieldvalue);
                    break;
                case "IsNew":
                    Pro.IsNew = Convert.ToInt32(fieldvalue);
                    break;
                case "IsTj":
                    Pro.IsTj = Convert.ToInt32(fieldvalue);
                    break;
                case "IsHot":
                    Pro.IsHot = Convert.ToInt32(fieldvalue);
                    break;
                case "SortNo":
                    Pro.SortNo = Convert.ToInt32(fieldvalue);
                    break;
                case "MateKey":
                    Pro.MateKey = fieldvalue;
                    break;
                case "MateDesc":
                    Pro.MateDesc = fieldvalue;
                    break;
                case "FileName":
                    Pro.FileName = fieldvalue;
                    break;
                case "TempID":
                    Pro.TempID = Convert.ToInt32(fieldvalue);
                    break;
            }
        }

        /// <summary>
        /// 在 ac 的连接上查询并把行集合转换为产品集合, 然后关闭 ac
        /// </summary>
        private static ProductCollection GetProducts(Access ac, string sql, string[] ParaNames, object[] ParaValues)
        {
            // The DataSet is filled before ac is disposed, so its rows stay usable after the
            // connection is gone; callers hand ownership of ac to this method.
            DataSet ds = GetDataSet(ac, sql, ParaNames, ParaValues);
            ac.Dispose();
            ProductCollection Items = new ProductCollection();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                Product_Ent Item = new Product_Ent();
                // Only the columns actually selected are mapped, so properties for fields not
                // requested keep their Product_Ent defaults.
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    GetField(row, col.ColumnName, ref Item);
                }
                Items.Add(Item);
            }
            return Items;
        }

        /// <summary>
        /// 取得某类别(含下级类别)的产品
        /// </summary>
        /// <param name="LbIdPath">类别路径,如 "1,4,3"</param>
        /// <param name="Attrib">0:全部</param>
        public static ProductCollection GetProductList(string LbIdPath, int Attrib, params string[] Fields)
        {
            Access ac = new Access();
            string sql = ac.Get_DbSQL("from Products where LbID like @LbID order by SortNo", Fields);
            // Trimming trailing commas and appending ",%" turns both "1,4,3" and "1,4,3," into
            // "1,4,3,%", which matches category 3 and deeper paths such as "1,4,3,7," but not
            // "1,4,30,".
            return GetProducts(ac, sql, new string[] { "@LbID" }, new object[] { LbIdPath.TrimEnd(',') + ",%" });
        }

        /// <summary>
        /// 取得某类别(含下级类别)在站点栏目下的前 TopNum 个产品
        /// </summary>
        /// <param name="LbIdPath">类别路径,如 "1,4,3"</param>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID,0:全部栏目</param>
        /// <param name="TopNum">提取条数</param>
        /// <param name="Attrib">0:全部 1:最新 2:推荐 3:热门</param>
        public static ProductCollection GetProductList(string LbIdPath, int SiteId, int MenuId, int TopNum, int Attrib, params string[] Fields)
        {
            return GetProductItems(LbIdPath, SiteId, MenuId, null, TopNum, Attrib, Fields);
        }

        /// <summary>
        /// 取得站点栏目下的前 TopNum 个产品
        /// </summary>
        /// <param name="Attrib">0:全部 1:最新 2:推荐 3:热门</param>
        public static ProductCollection GetProductList(int SiteId, int MenuId, int TopNum, int Attrib, params string[] Fields)
        {
            return GetProductItems(null, SiteId, MenuId, null, TopNum, Attrib, Fields);
        }

        /// <summary>
        /// 取得站点栏目下某类别(含下级类别)的产品
        /// </summary>
        /// <param name="LbIdPath">类别路径,如 "1,4,3"; null:全部类别</param>
        /// <param name="Attrib">0:全部 1:最新 2:推荐 3:热门</param>
        public static ProductCollection GetProductList(string LbIdPath, int SiteId, int MenuId, int Attrib, params string[] Fields)
        {
            // TopNum 0 means no row limit, so every matching product is returned.
            return GetProductItems(LbIdPath, SiteId, MenuId, null, 0, Attrib, Fields);
        }

        /// <summary>
        /// 按产品名称关键字查找站点的产品
        /// </summary>
        /// <param name="KeyWord">产品名称关键字; null:全部</param>
        /// <param name="Attrib">0:全部 1:最新 2:推荐 3:热门</param>
        public static ProductCollection GetProductList(int SiteId, string KeyWord, int Attrib, params string[] Fields)
        {
            // MenuId 0 drops the menu condition, so the keyword search spans every menu of the
            // site.
            return GetProductItems(null, SiteId, 0, KeyWord, 0, Attrib, Fields);
        }

        /// <summary>
        /// 按产品名称关键字查找站点栏目下的产品
        /// </summary>
        /// <param name="KeyWord">产品名称关键字; null:全部</param>
        /// <param name="Attrib">0:全部 1:最新 2:推荐 3:热门</param>
        public static ProductCollection GetProductList(int SiteId, int MenuId, string KeyWord, int Attrib, params string[] Fields)
        {
            return GetProductItems(null, SiteId, MenuId, KeyWord, 0, Attrib, Fields);
        }

        /// <summary>
        /// 按条件取产品列表; MenuId 为 0、LbIdPath 与 KeyWord 为空、TopNum 为 0 时不作该条件
        /// </summary>
        private static ProductCollection GetProductItems(string LbIdPath, int SiteId, int MenuId, string KeyWord, int TopNum, int Attrib, string[] Fields)
        {
            // Names and values are kept in parallel lists and appended in the same order as their
            // placeholders appear in the clause, which is the order GetDataSet binds them in.
            List<string> ParaNames = new List<string>();
            List<object> ParaValues = new List<object>();
            string where = "from Products where SiteID=@SiteID";
            ParaNames.Add("@SiteID");
            ParaValues.Add(SiteId);
            // MenuId 0 adds no menu condition.
            if (MenuId != 0)
            {
                where += " and MenuID=@MenuID";
                ParaNames.Add("@MenuID");
                ParaValues.Add(MenuId);
            }
            if (!string.IsNullOrEmpty(LbIdPath))
            {
                where += " and LbID like @LbID";
                ParaNames.Add("@LbID");
                // The same trailing-comma pattern as the single-category overload, so
                // subcategories are included.
                ParaValues.Add(LbIdPath.TrimEnd(',') + ",%");
            }
            if (!string.IsNullOrEmpty(KeyWord))
            {
                where += " and ProName like @ProName";
                ParaNames.Add("@ProName");
                // The keyword is wrapped in % on both sides so it matches anywhere in ProName, and
                // it travels as a parameter rather than inside the SQL text.
                ParaValues.Add("%" + KeyWord + "%");
            }
            // Any Attrib other than 1, 2 or 3, including 0, adds no flag filter.
            switch (Attrib)
            {
                case 1:
                    where += " and IsNew=1";
                    break;
                case 2:
                    where += " and IsTj=1";
                    break;
                case 3:
                    where += " and IsHot=1";
                    break;
            }
            where += " order by SortNo";
            Access ac = new Access();
            // Example: SiteId 2, MenuId 0, KeyWord "tea", TopNum 0 and Attrib 2 give "from
            // Products where SiteID=@SiteID and ProName like @ProName and IsTj=1 order by SortNo"
            // with values 2 and "%tea%", passed to the Get_DbSQL overload that takes no row count.
            string sql = TopNum > 0 ? ac.Get_DbSQL(where, TopNum, Fields) : ac.Get_DbSQL(where, Fields);
            return GetProducts(ac, sql, ParaNames.ToArray(), ParaValues.ToArray());
        }

        /// <summary>
        /// 执行带参数的查询; 参数按顺序对应 SQL 中的占位符
        /// </summary>
        private static DataSet GetDataSet(Access ac, string sql, string[] ParaNames, object[] ParaValues)
        {
            // The loop walks ParaNames and indexes ParaValues with the same i, so ParaValues needs
            // at least as many entries or IndexOutOfRangeException is thrown.
            OleDbCommand cmd = new OleDbCommand(sql, ac.dbconn);
            for (int i = 0; i < ParaNames.Length; i++)
            {
                cmd.Parameters.AddWithValue(ParaNames[i], ParaValues[i]);
            }
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            DataSet ds = new DataSet();
            // Fill opens the connection itself when it is closed and closes it again afterwards;
            // an open connection is left open.
            da.Fill(ds);
            cmd.Dispose();
            return ds;
        }

        /// <summary>
        /// 执行带参数的更新语句
        /// </summary>
        private static int ExecuteSql(Access ac, string sql, string[] ParaNames, object[] ParaValues)
        {
            OleDbCommand cmd = new OleDbCommand(sql, ac.dbconn);
            for (int i = 0; i < ParaNames.Length; i++)
            {
                cmd.Parameters.AddWithValue(ParaNames[i], ParaValues[i]);
            }
            // Unlike Fill, ExecuteNonQuery needs ac.dbconn to be open already.
            int rt = cmd.ExecuteNonQuery();
            cmd.Dispose();
            return rt;
        }

        /// <summary>
        /// 取产品详细信息; 不指定字段时同时取出 TypeID(所属类别的产品类型)、自定义参数和描述
        /// </summary>
        /// <param name="ProId">产品ID</param>
        /// <param name="Fields">所要提取的字段名称</param>
        public static Product_Ent GetProductInfo(int ProId, params string[] Fields)
        {
            Access ac = new Access();
            string sql = ac.Get_DbSQL("from Products where ProID=@ProID", Fields);
            DataSet ds = GetDataSet(ac, sql, new string[] { "@ProID" }, new object[] { ProId });
            ac.Dispose();
            Product_Ent Pro = new Product_Ent();
            // When no row matches, an empty Product_Ent with default values is returned rather
            // than null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataColumn col in ds.Tables[0].Columns)
                {
                    GetField(ds.Tables[0].Rows[0], col.ColumnName, ref Pro);
                }
                // With an explicit field list, TypeID, PostFieldItems and DescFieldItems are left
                // unset.
                if (Fields.Length == 0)
                {
                    // 类别路径 "1,4,3," 的最后一段是产品所属类别
                    string lbid = Pro.LbID.TrimEnd(',');
                    // Example: LbID "1,4,3," trims to "1,4,3", LastIndexOf(",") is 3 and
                    // Substring(4) gives "3", so category 3 is looked up; a path with no comma,
                    // such as "5", is used whole because LastIndexOf returns -1, and an empty LbID
                    // throws FormatException.
                    Pro.TypeID = ProLB.Get_ProLbInfo(Convert.ToInt32(lbid.Substring(lbid.LastIndexOf(",") + 1)), "TypeID").TypeID;
                    // Each of these helpers opens its own connection, since ac has already been
                    // disposed.
                    Pro.PostFieldItems = GetPostFieldList(ProId.ToString());
                    Pro.DescFieldItems = GetDescFieldList(ProId.ToString());
                }
            }
            return Pro;
        }

        /// <summary>
        /// 添加产品
        /// </summary>
        /// <param name="FieldsValue">要添加的内容列表</param>
        /// <param name="FieldNames">要添加的字段名称列表</param>
        public static int Product_Insert(string[] FieldsValue, params string[] FieldNames)
        {
            // Inserts and updates pass the field names and values to Access unchanged; each call
            // uses its own connection and disposes it before returning the count.
            Access ac = new Access();
            int rt = ac.DataInsert(FieldsValue, "Products", FieldNames);
            ac.Dispose();
            return rt;
        }

        /// <summary>
        /// 修改产品
        /// </summary>
        /// <param name="FieldsValue">要修改的内容列表</param>
        /// <param name="ProId">产品ID</param>
        /// <param name="FieldNames">要修改的字段列表</param>
        public static int Product_Update(string[] FieldsValue, int ProId, params string[] FieldNames)
        {
            Access ac = new Access();
            int rt = ac.DataUpdate("Products", "ProID", ProId, FieldsValue, FieldNames);
            ac.Dispose();
            return rt;
        }

        /// <summary>
        /// 删除产品,连同其自定义参数、描述、图片和附件(含图片和附件文件)
        /// </summary>
        /// <param name="ProIds">产品ID列表</param>
        public static int Products_delete(string[] ProIds)
        {
            int rt = 0;
            foreach (string ProId in ProIds)
            {
                // The ID is converted before anything is deleted, so a non-numeric entry throws
                // before that product is touched; products earlier in the array stay deleted
                // because nothing is rolled back.
                int proid = Convert.ToInt32(ProId);
                // Pictures and attachments go through their own delete methods so that their files
                // are removed from disk before the rows; each of those calls opens a separate
                // connection.
                foreach (ProductPic_Ent pic in GetProductPics(ProId))
                {
                    ProductPic_delete(pic.PicID);
                }
                foreach (ProductFile_Ent file in GetProductFiles(ProId))
                {
                    ProductFile_delete(file.DownID);
                }
                Access ac = new Access();
                // Parameter and description rows go before the product row, and only the Products
                // deletions are added to rt.
                ac.DataDelete("PostField", "ProID", proid);
                ac.DataDelete("DescField", "ProID", proid);
                rt += ac.DataDelete("Products", "ProID", proid);
                ac.Dispose();
            }
            return rt;
        }

        /// <summary>
        /// 把产品移到另一站点、栏目和类别
        /// </summary>
        /// <param name="ProIds">产品ID列表</param>
        /// <param name="SiteId">目标站点ID</param>
        /// <param name="MenuId">目标栏目ID</param>
        /// <param name="LbIdPath">目标类别路径,如 "1,4,3,"</param>
        public static int ProductMoveTo(string[] ProIds, string SiteId, string MenuId, string LbIdPath)
        {
            int rt = 0;
            foreach (string ProId in ProIds)
            {
                // A fresh connection for each product; rt sums the results of DataUpdate over all
                // IDs.
                Access ac = new Access();
                // LbIdPath is stored as given, and the list queries match it with a pattern like
                // "1,4,3,%", so a path stored without its trailing comma is not found by a filter
                // on its own category.
                rt += ac.DataUpdate("Products", "ProID", Convert.ToInt32(ProId), new string[] { SiteId, MenuId, LbIdPath }, "SiteID", "MenuID", "LbID");
                ac.Dispose();
            }
            return rt;
        }

        /// <summary>
        /// 把产品复制到另一站点、栏目和类别,连同其自定义参数和描述;复制品的图片是其自己的文件(新文件名)
        /// </summary>
        /// <param name="ProIds">产品ID列表</param>
        /// <param name="SiteId">目标站点ID</param>
        /// <param name="MenuId">目标栏目ID</param>
        /// <param name="LbIdPath">目标类别路径,如 "1,4,3,"</param>
        public static int ProductCopyTo(string[] ProIds, string SiteId, string MenuId, string LbIdPath)
        {
            int rt = 0;
            foreach (string ProId in ProIds)
            {
                Access ac = new Access();
                // The insert-select copies every column except ProID from the source row and
                // substitutes the target site, menu and category. The parameter array follows the
                // order of the placeholders, with @ProID last because it sits in the where clause.
                // rt counts only these Products inserts.
                rt += ExecuteSql(ac, "insert into Products(SiteID,MenuID,LbID,ProNo,ProName,Pic1,Pic2,Pic3,ProDoc,uTime,IsNew,IsTj,IsHot,SortNo,MateKey,MateDesc,FileName,TempID) select @SiteID,@MenuID,@LbID,ProNo,ProName,Pic1,Pic2,Pic3,ProDoc,uTime,IsNew,IsTj,IsHot,SortNo,MateKey,MateDesc,FileName,TempID from Products where ProID=@ProID",
                    new string[] { "@SiteID", "@MenuID", "@LbID", "@ProID" }, new object[] { Convert.ToInt32(SiteId), Convert.ToInt32(MenuId), LbIdPath, Convert.ToInt32(ProId) });
                // @@IDENTITY is read on the same connection straight after the insert because its
                // value is kept per connection; another insert on ac in between would change it.
                int newid = Convert.ToInt32(ac.getFieldValue("select @@IDENTITY"));
                // The source product's picture paths are read over a separate connection; at this
                // point the new row still points at the source files.
                Product_Ent Pics = GetProductInfo(Convert.ToInt32(ProId), "Pic1", "Pic2", "Pic3");
                // One base name serves all three pictures, and each keeps its own extension.
                string NewName = DateTime.Now.ToString("yyyyMMddHHmmss") + Funcs.Rnd();
                // The new row is pointed at the copied files, so deleting either product later
                // does not remove the other's pictures.
                ExecuteSql(ac, "update Products set Pic1=@Pic1,Pic2=@Pic2,Pic3=@Pic3 where ProID=@NewID",
                    new string[] { "@Pic1", "@Pic2", "@Pic3", "@NewID" }, new object[] { CopyPic(Pics.Pic1, NewName), CopyPic(Pics.Pic2, NewName), CopyPic(Pics.Pic3, NewName), newid });
                // PostField and DescField rows are duplicated under the new ID; ProductPic and
                // ProductFile rows are not copied.
                ExecuteSql(ac, "insert into PostField(ProID,FieldName,FieldValue,InputType) select @NewID,FieldName,FieldValue,InputType from PostField where ProID=@ProID",
                    new string[] { "@NewID", "@ProID" }, new object[] { newid, Convert.ToInt32(ProId) });
                ExecuteSql(ac, "insert into DescField(ProID,FieldName,FieldValue) select @NewID,FieldName,FieldValue from DescField where ProID=@ProID",
                    new string[] { "@NewID", "@ProID" }, new object[] { newid, Convert.ToInt32(ProId) });
                ac.Dispose();
            }
            return rt;
        }

        /// <summary>
        /// 把图片复制为同一目录下的新文件名,返回新的虚拟路径;路径为空或文件不存在时原样返回
        /// </summary>
        private static string CopyPic(string PicPath, string NewName)
        {
            // A null or empty path skips MapPath and is returned unchanged.
            string FilePath = string.IsNullOrEmpty(PicPath) ? null : HttpContext.Current.Server.MapPath(PicPath);
            if (FilePath == null || !File.Exists(FilePath))
                return PicPath;
            // Example: "/upload/pro/a.jpg" with NewName N becomes "/upload/pro/N.jpg": the
            // directory up to the last "/" is kept and the extension comes from the old path.
            string NewPath = PicPath.Substring(0, PicPath.LastIndexOf('/') + 1) + NewName + Path.GetExtension(PicPath);
            // File.Copy without an overwrite flag throws IOException when the target file already
            // exists.
            File.Copy(FilePath, HttpContext.Current.Server.MapPath(NewPath));
            return NewPath;
        }

        #region 产品自定义参数和描述
        /// <summary>
        /// 添加产品自定义参数(ProID, FieldName, FieldValue, InputType)
        /// </summary>
        public static int PostField_Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            int rt = ac.DataInsert(FieldsValue, "PostField", FieldNames);
            ac.Dispose();
            return rt;
        }

        /// <summary>
        /// 添加产品描述(ProID, FieldName, FieldValue)
        /// </summary>
        public static int DescField_Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            int rt = ac.DataInsert(FieldsValue, "DescField", FieldNames);
            ac.Dispose();
            return rt;
        }

        /// <summary>
        /// 取产品的自定义参数,按添加顺序
        /// </summary>
        /// <param name="ProId">产品ID</param>
        public static PostFieldCollection GetPostFieldList(string ProId)
        {
            Access ac = new Access();
            // ProId goes through Convert.ToInt32, so a non-numeric string throws FormatException
            // before any query runs.
            DataSet ds = GetDataSet(ac, "select * from PostField where ProID=@ProID order by ID", new string[] { "@ProID" }, new object[] { Convert.ToInt32(ProId) });
            ac.Dispose();
            PostFieldCollection Items = new PostFieldCollection();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                PostField_Ent Item = new PostField_Ent();
                Item.FieldName = row["FieldName"].ToString();
                Item.FieldValue = row["FieldValue"].ToString();
                // InputType is parsed from its string form, so a null value throws
                // FormatException.
                Item.InputType = Convert.ToInt32(row["InputType"].ToString());
                Items.Add(Item);
            }
            return Items;
        }

        /// <summary>
        /// 取产品的描述,按添加顺序
        /// </summary>
        /// <param name="ProId">产品ID</param>
        public static DescFieldCollection GetDescFieldList(string ProId)
        {
            Access ac = new Access();
            DataSet ds = GetDataSet(ac, "select * from DescField where ProID=@ProID order by ID", new string[] { "@ProID" }, new object[] { Convert.ToInt32(ProId) });
            ac.Dispose();
            DescFieldCollection Items = new DescFieldCollection();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DescField_Ent Item = new DescField_Ent();
                Item.FieldName = row["FieldName"].ToString();
                Item.FieldValue = row["FieldValue"].ToString();
                Items.Add(Item);
            }
            return Items;
        }
        #endregion

        #region 产品图片
        /// <summary>
        /// 取产品图片,按排序号
        /// </summary>
        /// <param name="ProId">产品ID</param>
        public static ProductPicCollection GetProductPics(string ProId)
        {
            Access ac = new Access();
            DataSet ds = GetDataSet(ac, "select * from ProductPic where ProID=@ProID order by SortNo", new string[] { "@ProID" }, new object[] { Convert.ToInt32(ProId) });
            ac.Dispose();
            ProductPicCollection Items = new ProductPicCollection();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ProductPic_Ent Item = new ProductPic_Ent();
                Item.PicID = Convert.ToInt32(row["PicID"].ToString());
                Item.PicName = row["PicName"].ToString();
                Item.Pic1 = row["Pic1"].ToString();
                Item.Pic2 = row["Pic2"].ToString();
                Item.Pic3 = row["Pic3"].ToString();
                Item.SortNo = Convert.ToInt32(row["SortNo"].ToString());
                Items.Add(Item);
            }
            return Items;
        }

        /// <summary>
        /// 添加产品图片(ProID, PicName, Pic1, Pic2, Pic3, SortNo)
        /// </summary>
        public static int ProductPic_Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            int rt = ac.DataInsert(FieldsValue, "ProductPic", FieldNames);
            ac.Dispose();
            return rt;
        }

        /// <summary>
        /// 修改产品图片
        /// </summary>
        /// <param name="IndexField">主键字段名(PicID)</param>
        /// <param name="PicId">图片ID</param>
        public static int ProductPic_Update(string IndexField, int PicId, string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            int rt = ac.DataUpdate("ProductPic", IndexField, PicId, FieldsValue, FieldNames);
            ac.Dispose();
            return rt;
        }

        /// <summary>
        /// 删除产品图片及其三个图片文件
        /// </summary>
        /// <param name="PicId">图片ID</param>
        public static int ProductPic_delete(int PicId)
        {
            Access ac = new Access();
            // The three paths are read first because they are gone once the row is deleted; the
            // same connection serves both steps.
            DataSet ds = GetDataSet(ac, "select Pic1,Pic2,Pic3 from ProductPic where PicID=@PicID", new string[] { "@PicID" }, new object[] { PicId });
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                // Funcs.DeleteFile does nothing for a file that no longer exists, so a missing
                // picture does not stop the row deletion.
                Funcs.DeleteFile(HttpContext.Current.Server.MapPath(row["Pic1"].ToString()));
                Funcs.DeleteFile(HttpContext.Current.Server.MapPath(row["Pic2"].ToString()));
                Funcs.DeleteFile(HttpContext.Current.Server.MapPath(row["Pic3"].ToString()));
            }
            int rt = ac.DataDelete("ProductPic", "PicID", PicId);
            ac.Dispose();
            return rt;
        }
        #endregion

        #region 产品附件
        /// <summary>
        /// 取产品附件,按排序号
        /// </summary>
        /// <param name="ProId">产品ID</param>
        public static ProductFileCollection GetProductFiles(string ProId)
        {
            Access ac = new Access();
            DataSet ds = GetDataSet(ac, "select * from ProductFile where ProID=@ProID order by SortNo", new string[] { "@ProID" }, new object[] { Convert.ToInt32(ProId) });
            ac.Dispose();
            ProductFileCollection Items = new ProductFileCollection();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                ProductFile_Ent Item = new ProductFile_Ent();
                // The numeric and date columns are parsed from strings, so a null DownID,
                // FileSize, uTime or SortNo throws FormatException.
                Item.DownID = Convert.ToInt32(row["DownID"].ToString());
                Item.FileName = row["FileName"].ToString();
                Item.FilePath = row["FilePath"].ToString();
                Item.FileSize = Convert.ToInt32(row["FileSize"].ToString());
                Item.uTime = Convert.ToDateTime(row["uTime"].ToString());
                Item.SortNo = Convert.ToInt32(row["SortNo"].ToString());
                Items.Add(Item);
            }
            return Items;
        }

        /// <summary>
        /// 添加产品附件(ProID, FileName, FilePath, FileSize, uTime, SortNo)
        /// </summary>
        public static int ProductFile_Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            int rt = ac.DataInsert(FieldsValue, "ProductFile", FieldNames);
            ac.Dispose();
            return rt;
        }

        /// <summary>
        /// 修改产品附件
        /// </summary>
        /// <param name="IndexField">主键字段名(DownID)</param>
        /// <param name="DownId">附件ID</param>
        public static int ProductFile_Update(string IndexField, int DownId, string[] FieldsValue, params string[] FieldNames)
        {
            Access ac = new Access();
            int rt = ac.DataUpdate("ProductFile", IndexField, DownId, FieldsValue, FieldNames);
            ac.Dispose();
            return rt;
        }

        /// <summary>
        /// 删除产品附件及其文件
        /// </summary>
        /// <param name="DownId">附件ID</param>
        public static int ProductFile_delete(int DownId)
        {
            Access ac = new Access();
            // As with pictures, the path is fetched and the file removed before the row is
            // deleted.
            DataSet ds = GetDataSet(ac, "select FilePath from ProductFile where DownID=@DownID", new string[] { "@DownID" }, new object[] { DownId });
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                Funcs.DeleteFile(HttpContext.Current.Server.MapPath(row["FilePath"].ToString()));
            }
            int rt = ac.DataDelete("ProductFile", "DownID", DownId);
            ac.Dispose();
            return rt;
        }
        #endregion
    }
}
