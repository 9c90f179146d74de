/*
 * Applies the rules for sites and stores them through an IWebSite data object picked from DBType.
 * Both Add overloads reject a SiteVer that the data layer already reports. Delete refuses the
 * default site and any site that still has navigation entries. The remaining methods pass calls
 * straight through, and the list methods add the SiteACT filter and SortNO ordering.
 */
using System;
using System.Web;
using System.Data;
using SyleLor.Model.SiteModel;
using SyleLor.DAL;

namespace SyleLor.BLL.SiteBLL
{
    /// <summary>
    /// 站点对象
    /// </summary>
    [Serializable]
    public class WebSite : BaseBLL
    {
        IWebSite iWebSiteDAL;

        public WebSite()
        {
            // Unlike the menu classes, any DBType other than "1" selects the SqlDB implementation,
            // so this field is always set.
            if (DBType == "1")
                iWebSiteDAL = new SyleLor.DAL.OleDB.WebSite();
            else
                iWebSiteDAL = new SyleLor.DAL.SqlDB.WebSite();
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public int Add(SyleLor.Model.SiteModel.WebSite Model)
        {
            //检测站点版本是否重复
            bool isExist = iWebSiteDAL.Exists(Model.SiteVer);
            // SiteVer uniqueness is checked before the insert. On a clash nothing is added and the
            // caller gets an exception.
            if (isExist)
            {
                throw new System.Exception("创建站点失败，站点版本重复！");
            }
            return iWebSiteDAL.Add(Model);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="FieldValues"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public void Add(string[] FieldValues, params string[] FieldNames)
        {
            string SiteVer="";
        
            // Names and values are paired by index. If several entries are named SiteVer the last
            // one wins, and if none is, the check runs with the initial value.
            for (int i = 0; i < FieldNames.Length; i++ )
            {
                if (FieldNames[i] == "SiteVer")
                {
                    SiteVer=FieldValues[i];
                }
            }
   
            bool isExist = iWebSiteDAL.Exists(SiteVer);
            if (isExist)
            {
                throw new System.Exception("创建站点失败，站点版本重复！");
            }
            iWebSiteDAL.Add(FieldValues, FieldNames);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="SiteId"></param>
        public void Delete(int SiteId)
        {
            //检测是否默认站点
            bool isDefault = iWebSiteDAL.GetModel(SiteId, "DefaultSite").DefaultSite == 1;
            // The model was loaded with only the DefaultSite column, and only the value 1 blocks
            // deletion.
            if (isDefault) throw new System.Exception("禁止删除默认站点！");
            //检测是否设置了导航    
            WebMenu iWebMenuBLL = new WebMenu();
            // Act -1 counts all of the site's entries whatever their Act state, fetching only
            // MenuID. A single inactive entry is enough to block deletion.
            bool IsExistsMenu = iWebMenuBLL.Get_SiteMenuList(SiteId, -1, "MenuID").Tables[0].Rows.Count > 0;
            if (IsExistsMenu) throw new System.Exception("站点已设置了导航,禁止删除！");

            // Reached only after both checks pass, so a blocked delete changes nothing.
            iWebSiteDAL.Delete(SiteId);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Model"></param>
        public void Update(SyleLor.Model.SiteModel.WebSite Model)
        {
            iWebSiteDAL.Update(Model);
        }


        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="FieldValues"></param>
        /// <param name="FieldNames"></param>
        public void Update(string[] FieldValues, int SiteId, params string[] FieldNames)
        {
            // FieldValues are written to the listed FieldNames by position for SiteId.
            iWebSiteDAL.Update(FieldValues, SiteId, FieldNames);
        }

        /// <summary>
        /// 设检测为默认站点
        /// </summary>
        /// <param name="SiteId"></param>
        public void Set_DefaultSite(int SiteId)
        {
            iWebSiteDAL.Set_DefaultSite(SiteId);
        }


        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="SiteId"></param>
        /// <returns></returns>
        public bool Exists(int SiteId)
        {
            return iWebSiteDAL.Exists(SiteId);
        }

        /// <summary>
        /// 获取最大栏目编号
        /// </summary>
        /// <returns></returns>
        public int GetMaxId()
        {
            return iWebSiteDAL.GetMaxId();
        }


        /// <summary>
        /// 更据ID获取数据
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <returns></returns>
        public SyleLor.Model.SiteModel.WebSite GetModel(int SiteId, params string[] FieldName)
        {
            return iWebSiteDAL.GetModel(SiteId, FieldName);
        }

        /// <summary>
        /// 获取全部列表
        /// </summary>
        /// <param name="FieldName">字段名称</param>
        /// <returns></returns>
        public DataSet Get_AllList( params string[] FieldName)
        {
            // Returns all sites, active or not, in ascending SortNO order. FieldName picks the
            // columns.
            return iWebSiteDAL.GetList(string.Empty, "SortNO asc", 0, FieldName);
        }


        /// <summary>
        /// 获取有效的列表
        /// </summary>
        /// <param name="FieldName">字段名称</param>
        /// <returns></returns>
        public DataSet Get_ActList( params string[] FieldName)
        {
            // Returns only sites with SiteACT=1, in the same order.
            return iWebSiteDAL.GetList("SiteACT=1", "SortNO asc", 0, FieldName);
        }

    }
}
