/*
 * Loads and changes navigation menu rows in the WebMenu table. Each read creates an Access object,
 * builds a select with Get_DbSQL and the requested Fields, and fills a DataSet. It then copies
 * every returned column into a WebMenu_ent through GetField and disposes both objects. The
 * Get_MenuList overloads differ only in their where clause, and all sort by SortNo ascending.
 * Insert and Update pass their arrays straight to DataInsert and DataUpdate. Delete throws instead
 * of deleting while WebLM.Get_LMList returns items for the menu or rows in ProductLB or WzLB point
 * at it.
 */
using System;
using IxriZa.Entities;
using System.Web;
using IxriZa.Collection;
using IxriZa.DAL;
using System.Data;
using System.Data.OleDb;

namespace IxriZa.DAL
{
    /// <summary>
    /// 数据访问层:网站导航管理
    /// </summary>
    public class WebMenu
    {
        /// <summary>
        /// Works like the message reader: the value becomes a string, then is converted by column
        /// name. Every non-text column goes through Convert.ToInt32, so an empty (DBNull) value in
        /// any of them throws FormatException. Unknown names are skipped.
        /// </summary>
        private static void GetField(DataRow Row, string FieldName, ref WebMenu_ent WebMenu)
        {
            string FieldValue = Row[FieldName].ToString();
            switch (FieldName)
            {
                case "MenuID": WebMenu.MenuID = Convert.ToInt32(FieldValue); break;
                case "SiteID": WebMenu.SiteID = Convert.ToInt32(FieldValue); break;
                case "MenuName": WebMenu.MenuName = FieldValue; break;
                case "MenuDiy": WebMenu.MenuDiy = FieldValue; break;
                case "GoUrl": WebMenu.GoUrl = FieldValue; break;
                case "IsOutUrl": WebMenu.IsOutUrl = Convert.ToInt32(FieldValue); break;
                case "GoLmID": WebMenu.GoLmID = Convert.ToInt32(FieldValue); break;
                case "MateKey": WebMenu.MateKey = FieldValue; break;
                case "MateDesc": WebMenu.MateDesc = FieldValue; break;
                case "Act": WebMenu.Act = Convert.ToInt32(FieldValue); break;
                case "AttRib": WebMenu.AttRib = Convert.ToInt32(FieldValue); break;
                case "SortNo": WebMenu.SortNo = Convert.ToInt32(FieldValue); break;
                case "TempID": WebMenu.TempID = Convert.ToInt32(FieldValue); break;
                case "IsShow": WebMenu.IsShow = Convert.ToInt32(FieldValue); break;
            }
        }
        /// <summary>
        /// 取得导航菜单信息
        /// </summary>
        public static WebMenuCollection Get_MenuList(int SiteID, params string[] Fields)
        {
            Access ado = new Access();
            // Returns every menu of the site, whatever its Act, AttRib or IsShow, in ascending
            // SortNo order.
            string DbSQL = ado.Get_DbSQL(string.Format("from WebMenu where SiteID={0} order by SortNo asc", SiteID), Fields);

            DataSet ds = ado.ExecuteDataSet(DbSQL);
            WebMenuCollection webMenus = new WebMenuCollection();
            foreach (DataRow smenu in ds.Tables[0].Rows)
            {
                WebMenu_ent WebMenu = new WebMenu_ent();
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string name = ds.Tables[0].Columns[i].ColumnName;
                    GetField(smenu, name, ref WebMenu);
                }
                webMenus.Add(WebMenu);
            }
            ds.Dispose();
            ado.Dispose();
            return webMenus;
        }
        /// <summary>
        /// 根据参数是否显示取得导航菜单信息
        /// </summary>
        public static WebMenuCollection Get_MenuList(int SiteID, bool IsShow, params string[] Fields)
        {
            Access ado = new Access();
            string DbSQL = string.Empty;
            // True keeps rows with IsShow=1 and false keeps rows with IsShow=0, so one call never
            // returns both. Because this parameter is bool, Get_MenuList(2, true) lands here while
            // Get_MenuList(2, 1) picks the Act overload.
            if (IsShow)
                DbSQL = ado.Get_DbSQL(string.Format("from WebMenu where SiteID={0} and IsShow=1 order by SortNo asc", SiteID), Fields);
            else
                DbSQL = ado.Get_DbSQL(string.Format("from WebMenu where SiteID={0} and IsShow=0 order by SortNo asc", SiteID), Fields);
            DataSet ds = ado.ExecuteDataSet(DbSQL);
            WebMenuCollection webMenus = new WebMenuCollection();
            foreach (DataRow smenu in ds.Tables[0].Rows)
            {
                WebMenu_ent WebMenu = new WebMenu_ent();
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string name = ds.Tables[0].Columns[i].ColumnName;
                    GetField(smenu, name, ref WebMenu);
                }
                webMenus.Add(WebMenu);
            }
            ds.Dispose();
            ado.Dispose();
            return webMenus;
        }
        /// <summary>
        /// 取得导航菜单信息
        /// </summary>
        public static WebMenuCollection Get_MenuList(int SiteID, int Action, params string[] Fields)
        {
            Access ado = new Access();
            // Adds an Act filter to the site filter. For example, SiteID 2 and Action 1 return the
            // rows with SiteID=2 and Act=1.
            string DbSQL = ado.Get_DbSQL(string.Format("from WebMenu where SiteID={0} and Act={1} order by SortNo asc", SiteID, Action), Fields);
            DataSet ds = ado.ExecuteDataSet(DbSQL);
            WebMenuCollection webMenus = new WebMenuCollection();
            foreach (DataRow smenu in ds.Tables[0].Rows)
            {
                WebMenu_ent WebMenu = new WebMenu_ent();
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string name = ds.Tables[0].Columns[i].ColumnName;
                    GetField(smenu, name, ref WebMenu);
                }
                webMenus.Add(WebMenu);
            }
            ds.Dispose();
            ado.Dispose();
            return webMenus;
        }
        /// <summary>
        /// 取得属性和所属导航菜单
        /// </summary>
        public static WebMenuCollection Get_MenuList(int SiteID, int Action, int Attrib, params string[] Fields)
        {
            Access ado = new Access();
            // Besides matching Act and AttRib, this drops rows whose IsOutUrl is 1. Any other
            // value, such as 0, passes, while a NULL IsOutUrl fails the <> test under SQL null
            // rules.
            string DbSQL = ado.Get_DbSQL(string.Format("from WebMenu where SiteID={0} and Act={1} and AttRib={2} and IsOutUrl<>1 order by SortNo asc", SiteID, Action, Attrib.ToString()), Fields);
            DataSet ds = ado.ExecuteDataSet(DbSQL);
            WebMenuCollection webMenus = new WebMenuCollection();
            foreach (DataRow smenu in ds.Tables[0].Rows)
            {
                WebMenu_ent WebMenu = new WebMenu_ent();
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string name = ds.Tables[0].Columns[i].ColumnName;
                    GetField(smenu, name, ref WebMenu);
                }
                webMenus.Add(WebMenu);
            }
            ds.Dispose();
            ado.Dispose();
            return webMenus;
        }
        public static WebMenu_ent Get_WebMenuInfo(int MenuId, params string[] Fields)
        {
            Access ado = new Access();
            string strSql = ado.Get_DbSQL(string.Format("from WebMenu where MenuId={0}", MenuId), Fields);
            DataSet ds = ado.ExecuteDataSet(strSql);
            WebMenu_ent Webmenu = new WebMenu_ent();
            // Only the first row is copied. When MenuId matches nothing, a WebMenu_ent with no
            // database values is returned, never null.
            if (ds.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < ds.Tables[0].Columns.Count; i++)
                {
                    string name = ds.Tables[0].Columns[i].ColumnName;
                    GetField(ds.Tables[0].Rows[0], name, ref Webmenu);
                }
            }
            ds.Dispose(); ado.Dispose();
            return Webmenu;
        }
        public static int Insert(string[] FieldsValue, params string[] FieldNames)
        {
            Access adoObj = new Access();
            // Values and names are paired by position, as in Ly.Reply, so both arrays must have the
            // same order and length.
            int rs = adoObj.DataInsert(FieldsValue, "WebMenu", FieldNames);
            adoObj.Dispose();
            return rs;
        }
        public static int Update(string[] FieldsValue, int LoadID, params string[] FieldNames)
        {
            Access adoObj = new Access();
            // LoadID is the MenuId of the row to change, and FieldsValue is written into the
            // columns named in FieldNames.
            int rs = adoObj.DataUpdate("WebMenu", "MenuId", LoadID, FieldsValue, FieldNames);
            adoObj.Dispose();
            return rs;
        }
        public static int Delete(string LoadID)
        {
            // The id arrives as text and is parsed first, so a non-numeric LoadID throws
            // FormatException before any check or delete runs.
            int iId = Convert.ToInt32(LoadID);
            // Any item that WebLM.Get_LMList returns for this id blocks the delete. This check
            // throws before an Access object exists, so nothing needs disposing.
            IxriZa.Collection.WebLmCollection lmitems = WebLM.Get_LMList(iId, "LmID");
            if (lmitems.Count > 0)
            {
                throw new Exception("对不起，该项导航存在下属栏目，不能直接删除！");
            }
            Access adoObj = new Access();
            // The checks run in order and the first hit throws, so a row is deleted only when
            // there are no LM items, no ProductLB rows and no WzLB rows. adoObj is disposed before
            // each throw because the exception skips the Dispose at the end.
            if (Convert.ToInt32(adoObj.getFieldValue(string.Format("select count(*) as id from ProductLB where MenuID={0}", LoadID))) > 0)
            {
                adoObj.Dispose();
                throw new Exception("对不起，该项导航属产品栏目，它已存在产品分类信息，不能直接删除！");
            }
            if (Convert.ToInt32(adoObj.getFieldValue(string.Format("select count(*) as id from WzLB where MenuID={0}", LoadID))) > 0)
            {
                adoObj.Dispose();
                throw new Exception("对不起，该项导航属文章栏目，它已存在文章分类信息，不能直接删除！");
            }
            // Reached only when all three checks found nothing; it returns the DataDelete count
            // for the matching MenuId.
            int ret = adoObj.DataDelete("WebMenu", "MenuId", Convert.ToInt32(LoadID));
            adoObj.Dispose();
            return ret;
        }
    }
}
