/*
 * Declares no members and behaves exactly as the inherited BaseCollection does.
 */
namespace IxriZa.Collection.Tag
{
    public class VarTAGCollection : BaseCollection
    {
    }
}
