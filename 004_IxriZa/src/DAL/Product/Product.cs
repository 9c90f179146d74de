using System;
using System.Data;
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
        /// 行集合转换为产品集合
        /// </summary>
        private static ProductCollection GetProducts(string sql)
        {
            Access ac = new Access();
            DataSet ds = ac.ExecuteDataSet(sql);
            ac.Dispose();
            ProductCollection Items = new ProductCollection();
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                Product_Ent Item = new Product_Ent();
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
            string sql = ac.Get_DbSQL("from Products where LbID like '" + LbIdPath.TrimEnd(',').Replace("'", "''") + ",%' order by SortNo", Fields);
            ac.Dispose();
            return GetProducts(sql);
        }
    }
}
