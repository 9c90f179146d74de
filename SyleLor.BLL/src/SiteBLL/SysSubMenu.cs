using System;
using System.Data;
using SyleLor.Model.SiteModel;
using SyleLor.DAL;

namespace SyleLor.BLL.SiteBLL
{
    /// <summary>
    /// 子菜单 逻辑类
    /// </summary>
    public class SysSubMenu:BaseBLL
    {
        /// <summary>
        /// Assigned only when DBType is "1"; every method below calls through it.
        /// </summary>
        ISysSubMenu ISubMenu;
        public SysSubMenu()
        {
            if (DBType == "1")
            { ISubMenu = new DAL.OleDB.SysSubMenu(); }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public int Add(SyleLor.Model.SiteModel.SysSubMenu Model)
        {
           return ISubMenu.Add(Model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="MENU_ID"></param>
        public void Delete(string MENU_ID)
        {
            ISubMenu.Delete(MENU_ID);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Model"></param>
        public void Update(SyleLor.Model.SiteModel.SysSubMenu Model)
        {
            ISubMenu.Update(Model);
        }

        /// <summary>
        /// 获取子菜单数据集
        /// </summary>
        /// <param name="Mid"></param>
        /// <returns></returns>
        public DataSet Get_SubMenuList(string Mid)
        {
            // Prefix match: Mid "01" returns every row whose MENU_ID starts with "01", including a
            // row equal to "01". Single quotes are doubled so the value stays inside the SQL
            // literal; a null Mid formats as nothing, giving LIKE '%' and so every row.
            return ISubMenu.GetList(string.Format("MENU_ID like '{0}%'", Mid == null ? null : Mid.Replace("'", "''")), string.Empty, 0);
        }

        /// <summary>
        /// 获取列表数据集
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="Orderby"></param>
        /// <param name="Top"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public DataSet GetList(string strWhere,string Orderby,int Top,params string[] FieldNames)
        {
            // strWhere reaches the data layer as written, so callers must escape any values they
            // put into it.
            return ISubMenu.GetList(strWhere, Orderby, Top, FieldNames);
        }

        /// <summary>
        /// 获取一个对象
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public SyleLor.Model.SiteModel.SysSubMenu GetModel(int ID)
        {
            return ISubMenu.GetModel(ID);
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="MENU_CODE"></param>
        /// <returns></returns>
        public bool Exists(string MENU_CODE)
        {
            // Checks by MENU_CODE, not by the numeric ID that GetModel(int) takes.
            return ISubMenu.Exists(MENU_CODE);
        }

        /// <summary>
        /// 根据Id获取数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public SyleLor.Model.SiteModel.SysSubMenu GetModel(int id, params string[] FieldNames)
        {
            return ISubMenu.GetModel(id, FieldNames);
        }

        /// <summary>
        /// 根据Menu_Id获取数据
        /// </summary>
        /// <param name="Menu_ID"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public SyleLor.Model.SiteModel.SysSubMenu GetModel(string Menu_ID, params string[] FieldNames)
        {
            // Looks up by the string MENU_ID; AdminPri uses this overload for rows listed by
            // Get_SubMenuList.
            return ISubMenu.GetModel(Menu_ID, FieldNames);
        }
    }
}
