using System.Data;
using System.Data.SqlClient;
using SyleLor.Model.SiteModel;

namespace SyleLor.DAL
{
	/// <summary>
	/// 角色信息数据访问层
	/// </summary>
	public interface IRole
	{
		/// <summary>
		/// 增加一条角色信息
		/// </summary>
		int Add(SyleLor.Model.SiteModel.AdminRole Model);

		/// <summary>
		/// 删除角色信息
		/// </summary>
		void Delete(int RoleId);

		/// <summary>
		/// 更新角色信息
		/// </summary>
		void Update(string[] FieldValues,int RoleId,params string[] FieldNames);

		/// <summary>
		/// 获取角色信息列表
		/// </summary>
		DataSet GetList(params string[] FieldNames);
		
		/// <summary>
		/// 获取角色信息实体
		/// </summary>
		SyleLor.Model.SiteModel.AdminRole GetModel(int RoleId);
	}
}
