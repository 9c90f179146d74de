namespace IxriZa.Collection.Product
{
    /// <summary>
    /// 产品描述字段集合
    /// </summary>
    public class DescFieldCollection : BaseCollection
    {
    }
}
