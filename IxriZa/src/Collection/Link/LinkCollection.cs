/*
 * Declares no members and behaves exactly as the inherited BaseCollection does.
 */
namespace IxriZa.Collection.Link
{
    public class LinkCollection : BaseCollection
    {

    }
}
