/*
 * A collection class whose constructor only calls the base constructor.
 */
namespace IxriZa.Collection.Product
{
    public class ProductField2Collection : BaseCollection
    {
        public ProductField2Collection() : base()
        {
        }
    }
}
