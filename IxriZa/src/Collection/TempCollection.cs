namespace IxriZa.Collection
{
    /// <summary>
    /// 模板集合
    /// </summary>
    public class TempCollection : BaseCollection
    {
    }
}
