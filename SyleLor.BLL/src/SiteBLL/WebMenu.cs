/*
 * Handles site navigation entries and hands storage to an IWebMenu data object chosen from DBType.
 * Add pulls SiteID and MenuDiy out of parallel name and value arrays and refuses a duplicate
 * before inserting. The list methods fix the filter and the SortNo ordering and pass the requested
 * columns through.
 */
using System;
using System.Web;
using System.Data;
using SyleLor.Model.SiteModel;
using SyleLor.DAL;


namespace SyleLor.BLL.SiteBLL
{
    /// <summary>
    /// 站点导航对象
    /// </summary>
    [Serializable]
    public class WebMenu : BaseBLL
    {
        /// <summary>
        /// Set in the constructor only when DBType is "1".
        /// </summary>
        IWebMenu IWebMenuDAL;

        public WebMenu()
        {
            if (DBType == "1")
                IWebMenuDAL = new SyleLor.DAL.OleDB.WebMenu();
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="FieldValues"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public void Add(string[] FieldValues, params string[] FieldNames)
        {
            string strSiteID = "";
            string strMenuDiy = "";

            // Names and values are paired by index, and a later duplicate name overrides an
            // earlier one. SiteID must be present with an integer value, or int.Parse throws
            // before anything is stored.
            for (int i = 0; i < FieldNames.Length; i++)
            {
                if (FieldNames[i] == "SiteID") strSiteID = FieldValues[i];
                if (FieldNames[i] == "MenuDiy") strMenuDiy = FieldValues[i];
            }

            //检测目录是否重复
            bool isExist = IWebMenuDAL.Exists(int.Parse(strSiteID), strMenuDiy);
            // The data layer is asked with the site ID and MenuDiy together. On a match the method
            // throws and no row is written.
            if (isExist)
            {
                throw new System.Exception("文件目录已存在！");
            }
            IWebMenuDAL.Add(FieldValues, FieldNames);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="MenuId"></param>
        public void Delete(int MenuId)
        {

            IWebMenuDAL.Delete(MenuId);
        }

       

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="IndexId">索引ID</param>
        /// <param name="FieldNames">修改字段名称</param>
        /// <param name="FieldValues">修改字段数据</param>
        /// <returns></returns>
        public void Update( string [] FieldValues,int IndexId, params string[] FieldNames)
        {
            // Values are written to FieldNames by position for the row IndexId.
            IWebMenuDAL.Update( FieldValues, IndexId, FieldNames);
           
        }


        #region 查询方法


        /// <summary>
        /// 获取对象信息
        /// </summary>
        /// <param name="MenuID"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public SyleLor.Model.SiteModel.WebMenu GetModel(int MenuID, params string[] FieldNames)
        {
            return IWebMenuDAL.GetModel(MenuID, FieldNames);
        }

        /// <summary>
        /// 全部列表
        /// </summary>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public DataSet Get_AllList( params string[] FieldNames)
        {
  
               // Returns every entry of every site, active or not, in ascending SortNO order.
               return IWebMenuDAL.GetList( string.Empty, "SortNO asc", 0, FieldNames);
        }

        /// <summary>
        /// 获取有效列表
        /// </summary>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public DataSet Get_ActList(params string[] FieldNames)
        {
           // Returns only Act=1 entries, still across all sites.
           return IWebMenuDAL.GetList("Act=1", "SortNo asc", 0,FieldNames);
        }

        /// <summary>
        /// 获取站点菜单
        /// </summary>
        /// <param name="SiteId"></param>
        /// <param name="Act"></param>
        /// <returns></returns>
        public DataSet Get_SiteMenuList(int SiteId,int Act,params string[] FieldNames)
        {
            DataSet ds=null;

            // Act -1 returns every entry of the site, and 0 or 1 filters on Act. Any other value,
            // such as 2, leaves ds null.
            if(Act==-1) ds= IWebMenuDAL.GetList(string.Format("SiteID={0}",SiteId), "SortNo asc", 0, FieldNames);
            if(Act==0) ds= IWebMenuDAL.GetList(string.Format("SiteID={0} and Act=0",SiteId), "SortNo asc", 0, FieldNames);
            if(Act==1) ds= IWebMenuDAL.GetList(string.Format("SiteID={0} and Act=1", SiteId), "SortNo asc", 0, FieldNames);
            
            return ds;
        }

         #endregion
    }
}
