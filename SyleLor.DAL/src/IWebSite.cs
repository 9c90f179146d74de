using System.Data;
using SyleLor.Model.SiteModel;
namespace SyleLor.DAL
{
	/// <summary>
	/// 接口层WebSite
	/// </summary>
	public interface IWebSite
	{
		#region  成员方法

		/// <summary>
		/// 增加一条数据
		/// </summary>
		int  Add(WebSite Model);
		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(string[] FieldValues, params string[] FieldNames);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int SiteId);

		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(WebSite Model);

		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(string[] FieldsValues, int SiteId, params string[] FieldNames);

		/// <summary>
		/// 默认站点设置
		/// </summary>
		void Set_DefaultSite(int SiteId);

		/// <summary>
		/// 判断记录是否存在
		/// </summary>
		bool Exists(int Id);

		/// <summary>
		/// 根据SiteVer判断纪录是否存在
		/// </summary>
		bool Exists(string SiteVer);

		/// <summary>
		/// 获得指定列数据
		/// </summary>
		DataSet GetList(string strWhere, string OrderBy, int Top, params string[] FieldName);

		/// <summary>
		/// 获取当前数据的最大Id
		/// </summary>
		int GetMaxId();

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		WebSite GetModel(int id, params string[] FieldName);
		#endregion  成员方法
	}
}
