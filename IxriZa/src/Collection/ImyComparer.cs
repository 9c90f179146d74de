namespace IxriZa.Collection
{
    /// <summary>
    /// 集合排序比较器
    /// </summary>
    public interface ImyComparer : System.Collections.IComparer
    {
    }
}
