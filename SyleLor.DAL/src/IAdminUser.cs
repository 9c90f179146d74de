namespace SyleLor.DAL
{
	/// <summary>
	/// 管理员信息数据访问层
	/// </summary>
	public interface IAdminUser
	{
		/// <summary>
		/// 获取管理员的角色ID列表
		/// </summary>
		string GetUserRole(string UserId);
	}
}
