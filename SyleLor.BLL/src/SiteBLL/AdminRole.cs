using System.Data;
using SyleLor.Model.SiteModel;
using SyleLor.DAL;

namespace SyleLor.BLL.SiteBLL
{
    /// <summary>
    /// 角色管理类
    /// </summary>
    public class AdminRole:BaseBLL
    {
        IRole IRole;
        /// <summary>
        /// 构建函数
        /// </summary>
        public AdminRole()
        {
            if (DBType == "1")
            { IRole = new DAL.OleDB.AdminRole(); }
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="Model"></param>
        public  int Add(SyleLor.Model.SiteModel.AdminRole Model)
        {
           return IRole.Add(Model);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="RoleId"></param>
        public void Delete(int RoleId)
        {
            IRole.Delete(RoleId);
        }


        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="RoleId"></param>
        /// <param name="NewName"></param>
        public void ReName(int RoleId,string NewName)
        {
            string[] FieldValues = new string[] { NewName };
            // Only the RoleName column of this role is updated.
            IRole.Update(FieldValues, RoleId, "RoleName");
        }

        /// <summary>
        /// 修改权限
        /// </summary>
        /// <param name="RoleId"></param>
        /// <param name="AuthStr"></param>
        public void SetAuth(int RoleId, string AuthStr)
        {
            string[] FieldValues = new string[] { AuthStr };
            // RunCode holds the role's rights as a comma-separated list of MENU_IDs, which is how
            // AdminPri.IsShowMenu reads it. AuthStr replaces the whole list.
            IRole.Update(FieldValues, RoleId, "RunCode");
        }

        /// <summary>
        /// 获取数据集
        /// </summary>
        /// <param name="FieldNames"></param>
        /// <returns></returns>
        public DataSet GetList(params string[] FieldNames)
        {
            return IRole.GetList(FieldNames);
        }

        /// <summary>
        /// 获取单个
        /// </summary>
        /// <param name="RoleId"></param>
        /// <returns></returns>
        public SyleLor.Model.SiteModel.AdminRole GetModel(int RoleId)
        {
            return IRole.GetModel(RoleId);
        }
    }
}
