/*
 * Declares a collection type that adds nothing to BaseCollection.
 */
namespace IxriZa.Collection.Product
{
  public  class ProductTypeCollection:BaseCollection
    {
    }
}
