/*
 * Declares no members and behaves exactly as the inherited BaseCollection does.
 */
namespace IxriZa.Collection.Product
{
    public class PostFieldCollection : BaseCollection
    {
    }
}
