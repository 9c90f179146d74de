namespace IxriZa.Entities
{
    /// <summary>
    /// 实体基类
    /// </summary>
    public class BaseEntity
    {
    }
}
