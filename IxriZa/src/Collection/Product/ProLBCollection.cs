/*
 * Declares a collection type that adds no members to BaseCollection.
 */
namespace IxriZa.Collection.Product
{
    public class ProLBCollection : BaseCollection
    {
        public ProLBCollection()
        {
        }
    }
}
