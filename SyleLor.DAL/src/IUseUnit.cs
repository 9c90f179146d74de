using SyleLor.Model.SiteModel;

namespace SyleLor.DAL
{
    /// <summary>
    /// 使用单位
    /// </summary>
    public interface IUseUnit
    {
        /// <summary>
        /// 修改
        /// </summary>
        void Update(string FieldValues, int Id, params string[] FieldNames);
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        SyleLor.Model.SiteModel.UseUnit GetModel(int Id, params string[] FieldNames);
    }
}
