/*
 * Reads and writes product types and their two sets of custom field definitions, kept in the
 * ProductType, ProductField1 and ProductField2 tables and linked by TypeID. Every method creates
 * its own Access object, runs its query or change through it and disposes it before returning. The
 * list and info readers map each row into an entity, then call GetField1List and GetField2List for
 * that type, so loading a type also loads its custom fields. The insert, update and delete methods
 * pass table and key names to Access and return its status value unchanged. Deleting a type also
 * deletes its field rows.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Entities.Product;
using IxriZa.Collection.Product;



namespace IxriZa.DAL.Product
{
    public class ProductType
    {
        /// <summary>
        /// 获取产品类型列表
        /// </summary>
        /// <returns></returns>
        public static ProductTypeCollection GetProductTypeList()
        {
            Access dataObj = new Access();
            // Access.Get_DbSQL is given only the from clause and turns it into the statement run
            // below; no filter is added, so every ProductType row is read.
            string strWhere = dataObj.Get_DbSQL("from ProductType");

            ProductTypeCollection productTypeColl = new ProductTypeCollection();

            DataSet dataSet = dataObj.ExecuteDataSet(strWhere);

            ProductType_Ent productType_Ent;
            // A NULL in TypeID or IsSys becomes an empty string through ToString, which makes
            // Convert.ToInt32 throw.
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                // For each row the columns are mapped, then both field lists are loaded, each by
                // its own query on a separate Access object; three types therefore cost 1 + 3 × 2
                // = 7 queries.
                productType_Ent = new ProductType_Ent();
                productType_Ent.TypeID = Convert.ToInt32(row["TypeID"].ToString());
                productType_Ent.TypeName = row["TypeName"].ToString();
                productType_Ent.IsSys = Convert.ToInt32(row["IsSys"].ToString());

                // 加载自定义字段列表
                productType_Ent.Field1List = GetField1List(productType_Ent.TypeID.ToString());
                productType_Ent.Field2List = GetField2List(productType_Ent.TypeID.ToString());

                productTypeColl.Add(productType_Ent);
            }
            dataSet.Dispose();
            dataObj.Dispose();

            return productTypeColl;
        }

        /// <summary>
        /// 获取产品类型实体
        /// </summary>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public static ProductType_Ent GetProductTypeInfo(string TypeID)
        {
            Access dataObj = new Access();
            // TypeID is parsed before the SQL is built, so "12" yields where TypeID=12, and
            // non-numeric text throws FormatException before any query runs.
            string strWhere = dataObj.Get_DbSQL("from ProductType where TypeID=" + Convert.ToInt32(TypeID));

            // The entity is created up front, so a TypeID with no matching row still returns a
            // non-null entity holding default values, with no field lists loaded here.
            ProductType_Ent productType_Ent = new ProductType_Ent();
            OleDbDataReader dataReader = dataObj.ExecuteDataReader(strWhere);
            if (dataReader.Read())
            {
                // Only TypeID and TypeName are read here; IsSys, which GetProductTypeList fills,
                // keeps whatever value the entity starts with.
                productType_Ent.TypeID = Convert.ToInt32(dataReader["TypeID"].ToString());
                productType_Ent.TypeName = dataReader["TypeName"].ToString();

                // 加载自定义字段列表
                productType_Ent.Field1List = GetField1List(TypeID);
                // The field lists are loaded with the caller's TypeID string, which each helper
                // parses again.
                productType_Ent.Field2List = GetField2List(TypeID);

            }
            dataReader.Close();
            dataReader.Dispose();
            dataObj.Dispose();

            return productType_Ent;
        }

        /// <summary>
        /// 获取自定义字段1列表
        /// </summary>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public static ProductField1Collection GetField1List(string TypeID)
        {
            Access dataObj = new Access();
            // Every ProductField1 row for the type is returned; when there are none the collection
            // is empty rather than null.
            string strWhere = dataObj.Get_DbSQL("from ProductField1 where TypeID=" + Convert.ToInt32(TypeID));

            ProductField1Collection prodField1Coll = new ProductField1Collection();

            DataSet dataSet = dataObj.ExecuteDataSet(strWhere);

            Field1_Ent field1_Ent;
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                field1_Ent = new Field1_Ent();
                // ProductField1 rows carry InputType, which ProductField2 rows lack; apart from
                // that the two mappings match.
                field1_Ent.FieldId = Convert.ToInt32(row["FieldId"].ToString());
                field1_Ent.TypeID = Convert.ToInt32(row["TypeID"].ToString());
                field1_Ent.FieldName = row["FieldName"].ToString();
                field1_Ent.FieldValue = row["FieldValue"].ToString();
                field1_Ent.InputType = Convert.ToInt32(row["InputType"].ToString());
                field1_Ent.SortNo = Convert.ToInt32(row["SortNo"].ToString());

                prodField1Coll.Add(field1_Ent);
            }
            dataSet.Dispose();
            dataObj.Dispose();

            return prodField1Coll;
        }

        /// <summary>
        /// 获取自定义字段2列表
        /// </summary>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public static ProductField2Collection GetField2List(string TypeID)
        {
            Access dataObj = new Access();
            string strWhere = dataObj.Get_DbSQL("from ProductField2 where TypeID=" + Convert.ToInt32(TypeID));

            ProductField2Collection prodField2Coll = new ProductField2Collection();

            DataSet dataSet = dataObj.ExecuteDataSet(strWhere);

            Field2_Ent field2_Ent;
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                field2_Ent = new Field2_Ent();
                field2_Ent.FieldId = Convert.ToInt32(row["FieldId"].ToString());
                field2_Ent.TypeID = Convert.ToInt32(row["TypeID"].ToString());
                field2_Ent.FieldName = row["FieldName"].ToString();
                field2_Ent.FieldValue = row["FieldValue"].ToString();
                field2_Ent.SortNo = Convert.ToInt32(row["SortNo"].ToString());

                prodField2Coll.Add(field2_Ent);
            }
            dataSet.Dispose();
            dataObj.Dispose();

            return prodField2Coll;
        }

        /// <summary>
        /// 产品类型添加
        /// </summary>
        /// <param name="FieldValue"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int ProductTypeInsert(string[] FieldValue, params string[] Fields)
        {
            Access dataObj = new Access();
            // FieldValue and Fields are passed to Access.DataInsert as parallel arrays for the
            // ProductType table, and Status is whatever DataInsert returns.
            int Status = dataObj.DataInsert(FieldValue, "ProductType", Fields);
            dataObj.Dispose();

            return Status;
        }

        /// <summary>
        /// 产品类型修改
        /// </summary>
        /// <param name="FieldValue"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int ProductTypeUpdate(string[] FieldValue, int loadID, params string[] Fields)
        {
            Access dataObj = new Access();
            // Changes the ProductType row whose TypeID equals loadID.
            int Status = dataObj.DataUpdate("ProductType", "TypeID", loadID, FieldValue, Fields);
            dataObj.Dispose();

            return Status;
        }

        /// <summary>
        /// 添加自定义字段1
        /// </summary>
        /// <param name="FieldValue"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int Field1_Insert(string[] FieldValue, params string[] Fields)
        {
            Access dataObj = new Access();
            int Status = dataObj.DataInsert(FieldValue, "ProductField1", Fields);
            dataObj.Dispose();

            return Status;
        }

        /// <summary>
        /// 更新自定义字段1
        /// </summary>
        /// <param name="FieldValue"></param>
        /// <param name="loadID"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int Field1_Update(string[] FieldValue, int loadID, params string[] Fields)
        {
            Access dataObj = new Access();
            // Keyed by FieldId rather than TypeID, so one field definition changes, not every
            // field of a type.
            int Status = dataObj.DataUpdate("ProductField1", "FieldId", loadID, FieldValue, Fields);
            dataObj.Dispose();

            return Status;
        }

        /// <summary>
        /// 添加自定义字段2
        /// </summary>
        /// <param name="FieldValue"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int Field2_Insert(string[] FieldValue, params string[] Fields)
        {
            Access dataObj = new Access();
            int Status = dataObj.DataInsert(FieldValue, "ProductField2", Fields);
            dataObj.Dispose();

            return Status;
        }

        /// <summary>
        /// 更新自定义字段2
        /// </summary>
        /// <param name="FieldValue"></param>
        /// <param name="loadID"></param>
        /// <param name="Fields"></param>
        /// <returns></returns>
        public static int Field2_Update(string[] FieldValue, int loadID, params string[] Fields)
        {
            Access dataObj = new Access();
            int Status = dataObj.DataUpdate("ProductField2", "FieldId", loadID, FieldValue, Fields);
            dataObj.Dispose();

            return Status;
        }

        /// <summary>
        /// 产品类型删除
        /// </summary>
        /// <param name="TypeId"></param>
        /// <returns></returns>
        public static int ProductTypeDelete(string TypeId)
        {
            Access dataObj = new Access();

            // Convert.ToInt32 runs first, so a non-numeric id throws before any row is deleted.
            // The two field-table deletes follow on the same Access object, and only this first
            // call's status is returned.
            int Status = dataObj.DataDelete("ProductType", "TypeID", Convert.ToInt32(TypeId));
            dataObj.ExecuteSql("delete from ProductField1 where TypeID="+TypeId);
            dataObj.ExecuteSql("delete from ProductField2 where TypeID=" + TypeId);
            dataObj.Dispose();

            return Status;
        }

        /// <summary>
        /// 删除自定义字段1
        /// </summary>
        /// <param name="FieldId"></param>
        /// <returns></returns>
        public static int Field1_Delete(string FieldId)
        {
            Access dataObj = new Access();

            // Removes a single field definition by FieldId; its product type is left in place.
            int Status = dataObj.DataDelete("ProductField1", "FieldId", Convert.ToInt32(FieldId));
            dataObj.Dispose();

            return Status;
        }

        /// <summary>
        /// 删除自定义字段2
        /// </summary>
        /// <param name="FieldId"></param>
        /// <returns></returns>
        public static int Field2_Delete(string FieldId)
        {
            Access dataObj = new Access();

            int Status = dataObj.DataDelete("ProductField2", "FieldId", Convert.ToInt32(FieldId));
            dataObj.Dispose();

            return Status;
        }
    }
}
