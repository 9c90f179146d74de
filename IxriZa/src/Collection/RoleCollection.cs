namespace IxriZa.Collection
{
    /// <summary>
    /// 角色集合
    /// </summary>
    public class RoleCollection : BaseCollection
    {
    }
}
