/*
 * A collection class whose constructor only calls the base constructor.
 */
namespace IxriZa.Collection.Product
{
    public class ProductField1Collection : BaseCollection
    {
        public ProductField1Collection() : base()
        {
        }
    }
}
