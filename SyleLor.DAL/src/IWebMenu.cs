using System.Data;
using SyleLor.Model.SiteModel;
namespace SyleLor.DAL
{
	/// <summary>
	/// 接口层WebMenu
	/// </summary>
	public interface IWebMenu
	{
		#region  成员方法

		/// <summary>
		/// 增加一条数据
		/// </summary>
		void Add(string[] FieldValues, params string[] FieldNames);

		/// <summary>
		/// 删除一条数据
		/// </summary>
		void Delete(int id);

		/// <summary>
		/// 更新一条数据
		/// </summary>
		void Update(string[] FieldValues, int IndexId, params string[] FieldNames);

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		WebMenu GetModel(int id, params string[] FieldNames);

		/// <summary>
		/// 获得指定列数据
		/// </summary>
		DataSet GetList(string strWhere, string OrderBy, int Top, params string[] FieldNames);

		/// <summary>
		/// 判断记录是否存在
		/// </summary>
		bool Exists(int Id);

		/// <summary>
		/// 根据SiteId和MenuDir判断纪录是否存在
		/// </summary>
		bool Exists(int SiteId, string MenuDir);

		/// <summary>
		/// 获取当前数据的最大Id
		/// </summary>
		int GetMaxId();
		#endregion  成员方法
	}
}
