/*
 * Declares UsersCollection, a BaseCollection subtype with no members of its own.
 */
namespace IxriZa.Collection
{
    public class UsersCollection:BaseCollection
    {
    }
}
