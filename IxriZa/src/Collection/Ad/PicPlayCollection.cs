/*
 * Declares a collection type that adds nothing to BaseCollection.
 */
namespace IxriZa.Collection.Ad
{
   public class PicPlayCollection : BaseCollection
    {
    }
}
