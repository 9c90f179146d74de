/*
 * Manages product categories stored in ProductLB, which form a tree through ParentID, with 0
 * marking a root. Readers fetch a DataSet holding only the requested field names, then GetField
 * copies each returned column onto a ProLB_Ent by column name, so only the requested properties
 * are filled. The path helpers walk up the tree recursively with one Get_ProLbInfo query per
 * level. Delete walks down the tree with GetAny_SubLbID, checks for products along the category's
 * ancestor chain, removes image files, and finally deletes the rows in one statement.
 */
using System;
using IxriZa.Entities.Product;
using IxriZa.Collection.Product;
using System.Web;
using System.Data;

namespace IxriZa.DAL.Product
{
    /// <summary>
    ///  产品的大类管理
    /// </summary>
    public class ProLB
    {
        /// <summary>
        /// 取得字段
        /// </summary>
        /// <param name="row"></param>
        /// <param name="FieldName"></param>
        /// <param name="ProLb"></param>
        public static void GetField(DataRow row, string FieldName, ref ProLB_Ent ProLb)
        {
            // Every value is read as a string first, and numeric columns are then parsed. A NULL
            // numeric column becomes "" and makes Convert.ToInt32 throw.
            string fieldvalue = row[FieldName].ToString();
            switch (FieldName)
            {
                // Column names not listed in this switch are ignored, so extra selected columns do
                // no harm.
                case "LbID":
                    ProLb.LbID = Convert.ToInt32(fieldvalue);
                    break;
                case "ParentID":
                    ProLb.ParentID = Convert.ToInt32(fieldvalue);
                    break;
                case "LbName":
                    ProLb.LbName = fieldvalue;
                    break;
                case "LbIMG":
                    ProLb.LbIMG = fieldvalue;
                    break;
                case "TypeID":
                    ProLb.TypeID = Convert.ToInt32(fieldvalue);
                    // Selecting TypeID costs an extra ProductType lookup per row, which also fills
                    // TypeName, Fields1 and Fields2 from the matching product type.
                    ProductType_Ent productType = ProductType.GetProductTypeInfo(fieldvalue);
                    ProLb.TypeName = productType.TypeName;
                    ProLb.Fields1 = productType.Field1List;
                    ProLb.Fields2 = productType.Field2List;
                    break;
                case "SiteID":
                    ProLb.SiteID = Convert.ToInt32(fieldvalue);
                    break;
                case "MenuID":
                    ProLb.MenuID = Convert.ToInt32(fieldvalue);
                    break;
                case "SortNo":
                    ProLb.SortNo = Convert.ToInt32(fieldvalue);
                    break;
                case "IsTJ":
                    ProLb.IsTJ = Convert.ToInt32(fieldvalue);
                    break;
                case "Alias":
                    ProLb.Alias = fieldvalue;
                    break;
                // Only a column named exactly "MataKey" fills MateKey.
                case "MataKey":
                    ProLb.MateKey = fieldvalue;
                    break;
                case "MateDesc":
                    ProLb.MateDesc = fieldvalue;
                    break;
                // TempID is the last mapped column. Any later additions to the table need a case
                // here before they reach the entity.
                case "TempID":
                    ProLb.TempID = Convert.ToInt32(fieldvalue);
                    break;
            }
        }
        #region 取产品大类列表
        /// <summary>
        /// 取产品大类列表
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">站点栏目ID</param>
        /// <param name="ParentId">产品类别父ID</param>
        /// <param name="Fields">所要提取的字段名称</param>
        /// <returns>返回该类下所有的ProLB_Ent链表</returns>
        public static ProLBCollection Get_ProLBList(int SiteId, int MenuId, int ParentId, params string[] Fields)
        {
            Access acc = new Access();
            // All three ids must match exactly, so ParentId 0 lists a site menu's root categories.
            // Fields is passed with the clause to Get_DbSQL, and the loop below maps whatever
            // columns come back.
            string sql = acc.Get_DbSQL(string.Format("from ProductLB where SiteID={0} and MenuID={1} and ParentID={2} order by SortNo asc", SiteId.ToString(), MenuId.ToString(), ParentId.ToString()), Fields);
            ProLBCollection items = new ProLBCollection();
            DataSet drx = acc.ExecuteDataSet(sql);
            foreach (DataRow row in drx.Tables[0].Rows)
            {
                //  给产品类别Model对象分配内存空间
                ProLB_Ent ProLb = new ProLB_Ent();
                //  对选择的每一个字段进行赋值 //  要选择几个字段，就执行几次循环
                for (int i = 0; i < drx.Tables[0].Columns.Count; i++)
                {
                    // Iterating the returned columns rather than Fields means the mapping follows
                    // the actual result set.
                    string fieldname = drx.Tables[0].Columns[i].ColumnName;
                    GetField(row, fieldname, ref ProLb);
                }
                //   将ProLB_Ent对象添加至 链表ProLBCollection的对象 
                items.Add(ProLb);
            }
            drx.Dispose();
            acc.Dispose();
            return items;
        }
        /// <summary>
        /// 按父类别ID取下级类别
        /// </summary>
        /// <param name="ParentId"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static ProLBCollection Get_ProLBList(int ParentId, params string[] Fields)
        {
            Access acc = new Access();
            // This overload has no SiteID or MenuID filter, so it returns the direct children of
            // ParentId across all sites. HasSublb, Delete and GetAny_SubLbID rely on that.
            string sql = acc.Get_DbSQL(string.Format("from ProductLB where ParentID={0} order by SortNo asc", ParentId.ToString()), Fields);
            ProLBCollection items = new ProLBCollection();
            DataSet drx = acc.ExecuteDataSet(sql);
            foreach (DataRow row in drx.Tables[0].Rows)
            {
                //  给产品类别Model对象分配内存空间
                ProLB_Ent ProLb = new ProLB_Ent();
                //  对选择的每一个字段进行赋值 //  要选择几个字段，就执行几次循环
                for (int i = 0; i < drx.Tables[0].Columns.Count; i++)
                {
                    string fieldname = drx.Tables[0].Columns[i].ColumnName;
                    GetField(row, fieldname, ref ProLb);
                }
                //   将ProLB_Ent对象添加至 链表ProLBCollection的对象 
                items.Add(ProLb);
            }
            drx.Dispose();
            acc.Dispose();
            return items;
        }
        #endregion

        #region 取产品大类的详细信息
        /// <summary>
        /// 取产品大类的详细信息
        /// </summary>
        /// <param name="LbID"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static ProLB_Ent Get_ProLbInfo(int LbID, params string[] Fields)
        {
            Access acc = new Access();
            // When no row matches, the returned entity is new and unfilled. The recursive path
            // helpers then read its ParentID as the stop value.
            string sql = acc.Get_DbSQL(string.Format("from ProductLB where LbID={0}", LbID.ToString()), Fields);
            DataSet drx = acc.ExecuteDataSet(sql);
            ProLB_Ent ProLb = new ProLB_Ent();
            // Only the first row is mapped, which matches LbID being the lookup key.
            if (drx.Tables[0].Rows.Count > 0)
            {
                //  对选择的每一个字段进行赋值 //  要选择几个字段，就执行几次循环
                for (int i = 0; i < drx.Tables[0].Columns.Count; i++)
                {
                    string fieldname = drx.Tables[0].Columns[i].ColumnName;
                    GetField(drx.Tables[0].Rows[0], fieldname, ref ProLb);
                }
            }
            drx.Dispose();
            acc.Dispose();
            return ProLb;
        }
        #endregion

        #region 产品路径

        /// <summary>
        /// 添加产品大类
        /// </summary>
        /// <param name="FieldsValue">要添加的内容列表</param>
        /// <param name="FieldNames">要添加的字段名称列表</param>
        public static int Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access acc = new Access();
            // FieldsValue and FieldNames are handed unchanged to DataInsert for table ProductLB,
            // and its integer result is returned.
            int lbid = acc.DataInsert(FieldsValue, "ProductLB", FieldNames);
            acc.Dispose();
            return lbid;
        }
        /// <summary>
        /// 修改产品大类
        /// </summary>
        /// <param name="FieldsValue">要修改的内容列表</param>
        /// <param name="FieldNames">要修改的字段列表</param>
        public static int Update(string[] FieldsValue, int LbID, params string[] FieldNames)
        {
            Access acc = new Access();
            // The update is keyed on LbID.
            int rt = acc.DataUpdate("ProductLB", "LbID", LbID, FieldsValue, FieldNames);
            acc.Dispose();
            return rt;
        }

        /// <summary>
        /// 删除产品大类
        /// </summary>
        /// <param name="LbID"></param>
        /// <param name="DeleteSub"></param>
        /// <returns></returns>
        public static int Delete(string LbID, bool DeleteSub)
        {
            // ids collects descendant ids, each followed by a comma, when DeleteSub is true.
            string ids = string.Empty;
            if (!DeleteSub)
            {
                //  先判断是否有子类别
              ProLBCollection List1 = Get_ProLBList(Convert.ToInt32(LbID), new string[1] { "LbID" });
                if (List1.Count > 0)
                {
                    throw new Exception("对不起！当前类别有下级分类，为保证数据完整性，不能直删除。");
                }
            }
            else
            {
                //  如果有的话，就得到所有子类别ID
                GetAny_SubLbID(LbID, ref ids);
            }

            //  再判断类别下有没有产品，如果没有，则可以直接删除，如果有，则不允许删除
            string CurrentLBIds = string.Empty; ;
            // This builds the ancestor chain of LbID, such as "1,4,3". That chain string, not the
            // descendant list, is what goes to Product.GetProductList, and any product returned
            // blocks the delete.
            GetAny_ParentLBID(LbID, ref CurrentLBIds);
            ProductCollection webProduct = Product.GetProductList(CurrentLBIds, 0, new string[1] { "ProID" });
            if (webProduct.Count > 0)
            {
                throw new Exception("对不起！当前类别存在产品信息，为保证数据完整性，不能直删除。");
            }
          

            //  加上当前这个类别ID
            ids += LbID;
            #region //取对应图。并删除
            Access acc = new Access();
            string sql = string.Empty;
            // A comma appears only when descendants were collected. With DeleteSub true but no
            // children, ids is just "3" and the single-row branch runs.
            if (ids.IndexOf(",") != -1)
            {
                string[] TempID = ids.Split(new string[1] { "," }, StringSplitOptions.RemoveEmptyEntries);
                //  遍历所有的当前类别及它的子类别ID，删除对应的图片
                //   备注：多个参数列表用逗号分隔
                for (int i = 0; i < TempID.Length; i++)
                {
                    string id = TempID[i];
                    // Each category's image path is read before its row is deleted. A stored path
                    // that is empty, or whose file does not exist, is simply skipped.
                    string ImgPath = acc.getFieldValue(string.Format("select LbIMG from ProductLB where LbID={0}", id));
                    if (!string.IsNullOrEmpty(ImgPath) && ImgPath != "")
                        if (System.IO.File.Exists(HttpContext.Current.Server.MapPath(ImgPath)))
                            System.IO.File.Delete(HttpContext.Current.Server.MapPath(ImgPath));
                }
                //   批量
                sql = "LbID in(" + ids + ")";
            }
            else
            {
                string ImgPath = acc.getFieldValue(string.Format("select LbIMG from ProductLB where LbID={0}", LbID));
                if (!string.IsNullOrEmpty(ImgPath) && ImgPath != "")
                    if (System.IO.File.Exists(HttpContext.Current.Server.MapPath(ImgPath)))
                        System.IO.File.Delete(HttpContext.Current.Server.MapPath(ImgPath));
                sql = "LbID=" + LbID;
            }
            //   然后删除
            int rt = acc.ExecuteSql(string.Format("delete from ProductLB where {0}", sql));
            acc.Dispose();
            #endregion
            return rt;
        }
        /// <summary>
        /// 取所有子类别
        /// </summary>
        /// <param name="CurrentLBID"></param>
        /// <param name="ids"></param>
        /// <returns></returns>
        private static void GetAny_SubLbID(string CurrentLBID, ref string ids)
        {
            // Walks the tree depth first, appending each child before descending into it. This
            // costs one query per visited category, and a ParentID cycle in the data would recurse
            // without end.
            int pid = Convert.ToInt32(CurrentLBID);
            ProLBCollection List = Get_ProLBList(pid, new string[1] { "LbID" });
            foreach (ProLB_Ent drx in List)
            {
                ids += drx.LbID.ToString() + ",";
                //  递归取下级类别ID
                GetAny_SubLbID(drx.LbID.ToString(), ref ids);
            }
        }
        /// <summary>
        /// 按当前类别Id取所有父类别Id
        /// </summary>
        /// <param name="CurrentLBID"></param>
        /// <param name="ids"></param>
        public static void GetAny_ParentLBID(string CurrentLBID, ref string ids)
        {
            int current_lbid = Convert.ToInt32(CurrentLBID);
            // Recursion stops at ParentID 0. For 7 under 4 under 1, the calls build ",7", then
            // ",4,7", and finally "1,4,7".
            int parentid = Get_ProLbInfo(current_lbid, new string[1] { "ParentID" }).ParentID;
            if (parentid == 0)
                ids = CurrentLBID + ids;
            else
            {
                ids = "," + CurrentLBID + ids;
                GetAny_ParentLBID(parentid.ToString(), ref ids);
            }
        }

        /// <summary>
        /// 按当前类别Id取路径
        /// </summary>
        /// <param name="CurrentLBID"></param>
        /// <param name="Path"></param>
        public static void Get_LBPATH(string CurrentLBID, ref string Path)
        {
            int lbid = Convert.ToInt32(CurrentLBID);
            // Only ParentID and LbName are fetched per level. Names are prepended as the walk
            // climbs, so the path ends up like "Root/Sub/Leaf".
            ProLB_Ent Pl = Get_ProLbInfo(lbid, new string[2] { "ParentID", "LbName" });
            int parid = Pl.ParentID;
            string LbName = Pl.LbName;
            if (parid == 0)
            {
                Path = LbName + Path;
            }
            else
            {
                Path = "/" + LbName + Path;
                Get_LBPATH(parid.ToString(), ref Path);
            }
        }
        /// <summary>
        /// 按当前类别Id取类别路径（带链接）
        /// </summary>
        /// <param name="CurrentLBID"></param>
        /// <param name="UrlFile"></param>
        /// <param name="ExecuteHtml"></param>
        /// <param name="Path"></param>
        public static void Get_LBUrlPATH(string CurrentLBID, string UrlFile, int ExecuteHtml, ref string Path)
        {
            // The call for each level starts a fresh CurrentLBIds chain, so each link's ClassId
            // ends at that level's own id.
            string CurrentLBIds = string.Empty;
            // When ExecuteHtml is not 1, each level's link carries its own ancestor chain as
            // ClassId. For example, the leaf gets ClassId=1,4,3 and its parent gets 1,4. That
            // re-walks the tree once per level.
            if (ExecuteHtml != 1)
                GetAny_ParentLBID(CurrentLBID, ref CurrentLBIds);
            int lbid = Convert.ToInt32(CurrentLBID);
            ProLB_Ent Pl = Get_ProLbInfo(lbid, new string[2] { "ParentID", "LbName" });
            int parid = Pl.ParentID;
            string LbName = Pl.LbName;
            // The root level gets no separator. For example, with ExecuteHtml 1 the result reads
            // like <a href="U">Root</a> / <a href="U">Leaf</a>.
            if (parid == 0)
            {
                if (ExecuteHtml == 1)
                    Path = "<a href=\"" + HttpUtility.HtmlAttributeEncode(UrlFile) + "\">" + HttpUtility.HtmlEncode(LbName) + "</a>" + Path;
                else
                    Path = "<a href=\"" + HttpUtility.HtmlAttributeEncode(UrlFile + "&ClassId=" + CurrentLBIds) + "\">" + HttpUtility.HtmlEncode(LbName) + "</a>" + Path;
            }
            else
            {
                // Levels below the root are separated by " / ". With ExecuteHtml 1, every link
                // points at the bare UrlFile.
                if (ExecuteHtml == 1)
                    Path = " / <a href=\"" + HttpUtility.HtmlAttributeEncode(UrlFile) + "\">" + HttpUtility.HtmlEncode(LbName) + "</a>" + Path;
                else
                    Path = " / <a href=\"" + HttpUtility.HtmlAttributeEncode(UrlFile + "&ClassId=" + CurrentLBIds) + "\">" + HttpUtility.HtmlEncode(LbName) + "</a>" + Path;
                // Path is passed on by ref, so each parent's fragment is prepended to the text
                // built so far.
                Get_LBUrlPATH(parid.ToString(), UrlFile, ExecuteHtml, ref Path);
            }
        }
        #endregion

        #region 判断当前类别下是否有子类别
        /// <summary>
        /// 判断当前类别下是否有子类别
        /// </summary>
        /// <param name="CurrentLBID"></param>
        /// <returns></returns>
        public static bool HasSublb(string CurrentLBID)
        {
            // Uses the site-independent child query and fetches only LbID, so any single child in
            // ProductLB makes this true.
            int pid = Convert.ToInt32(CurrentLBID);
            return (Get_ProLBList(pid, new string[1] { "LbID" }).Count > 0 ? true : false);
        }
        #endregion
    }
}
