using System.Data;
using SyleLor.Model.SiteModel;
namespace SyleLor.DAL
{
    /// <summary>
    /// 数据访问接口
    /// </summary>
	public interface IWebLM
	{
		#region  BasicMethod

        /// <summary>
        ///增加一条信息
        /// </summary>
		void Add(string[] FieldValues,params string[] FieldNames);
		/// <summary>
		/// 更新一条信息
		/// </summary>
        void Update(string[] FieldValues, int LmId, params string[] FieldNames);
		/// <summary>
		/// 删除一信息
		/// </summary>
		void Delete(int LmId);
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        SyleLor.Model.SiteModel.WebLM GetModel(int LmId,params string[] FieldNames);
		/// <summary>
		/// 获得数据列表
		/// </summary>
		DataSet GetList(string strWhere,string OrderBy,int Top,params string[] FieldNames);
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		bool Exists(int Id);
        /// <summary>
        /// 栏目名是否存在
        /// </summary>
        bool Exists(int SiteId, int MenuId, string HtmlFile);
        /// <summary>
		/// 得到最大ID
		/// </summary>
		int GetMaxId();
		#endregion  BasicMethod
	}
}
