using System.Data;
using SyleLor.Model.SiteModel;
using SyleLor.DAL;

namespace SyleLor.BLL.SiteBLL
{
    /// <summary>
    /// 主菜单 逻辑层类
    /// </summary>
    public class SysMenu:BaseBLL
    {
        ISysMenu ISysMenu;
        public SysMenu()
        {
            // The data layer is assigned only when DBType is "1".
            if (DBType == "1")
            { ISysMenu = new DAL.OleDB.SysMenu(); }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public int  Add(SyleLor.Model.SiteModel.SysMenu Model)
        {
            return ISysMenu.Add(Model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="Menu_Id"></param>
        public void Delete(string Menu_Id)
        {
            ISysMenu.Delete(Menu_Id);
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="Model"></param>
        public void Update(SyleLor.Model.SiteModel.SysMenu Model)
        {
            ISysMenu.Update(Model);
        }

        /// <summary>
        /// 根据Id获取数据
        /// </summary>
        /// <param name="Menu_id"></param>
        /// <returns></returns>
        public SyleLor.Model.SiteModel.SysMenu GetModel(string Menu_id)
        {
            // An empty field list is passed explicitly because this overload takes none.
            return ISysMenu.GetModel(Menu_id, new string[0]);
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <returns></returns>
        public DataSet GetList()
        {
            // No filter, no ordering and Top 0; AdminPri walks these rows to build the user's
            // top-level menus.
            return ISysMenu.GetList(string.Empty, string.Empty, 0, new string[0]);
        }

        /// <summary>
        /// 获取列表数据集
        /// </summary>
        /// <param name="strWhere"></param>
        /// <param name="StrOrderBy"></param>
        /// <param name="Top"></param>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public DataSet GetList(string strWhere, string StrOrderBy, int Top, params string[] FieldNames)
        {
            // strWhere is passed unescaped; isHasQX doubles quotes in the URL before it builds the
            // filter.
            return ISysMenu.GetList(strWhere, StrOrderBy, Top, FieldNames);
        }


        /// <summary>
        /// 是否存在
        /// </summary>
        /// <param name="Menu_id"></param>
        /// <returns></returns>
        public bool Exists(string Menu_id)
        {
            return ISysMenu.Exists(Menu_id);

        }
    }
}
