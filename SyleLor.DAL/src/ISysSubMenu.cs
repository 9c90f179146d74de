using System.Data;
using System.Data.SqlClient;
using SyleLor.Model.SiteModel;
using LordeRix.DBUtility;
namespace SyleLor.DAL
{
	/// <summary>
	/// 数据访问接口
	/// </summary>
	public interface ISysSubMenu
	{
		#region  BasicMethod
        /// <summary>
        /// 增加一条数据
        /// </summary>
        int Add(SyleLor.Model.SiteModel.SysSubMenu Model);
		/// <summary>
		/// 更新一条数据
		/// </summary>
        void Update(SyleLor.Model.SiteModel.SysSubMenu Model);
		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(string Menu_Id);
		
       /// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(string strWhere,string OrderBy,int Top,params string[] FieldNames);
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        bool Exists(string Menu_Code);

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        SyleLor.Model.SiteModel.SysSubMenu GetModel(int id,params string[] FieldNames);
        /// <summary>
        /// A string argument selects this overload and an int selects the one above, so a numeric
        /// key held in a string never reaches the int lookup.
        /// </summary>
        SyleLor.Model.SiteModel.SysSubMenu GetModel(string Menu_Id,params string[] FieldNames);
		#endregion  BasicMethod

	}
}
