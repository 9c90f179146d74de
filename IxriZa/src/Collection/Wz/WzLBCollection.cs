/*
 * Declares no members and behaves exactly as the inherited BaseCollection does.
 */
namespace IxriZa.Collection.Wz
{
    public class WzLBCollection : BaseCollection
    {
    }
}
