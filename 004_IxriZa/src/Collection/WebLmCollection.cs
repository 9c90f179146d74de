using IxriZa.Entities;
namespace IxriZa.Collection
{
    public class WebLmCollection:BaseCollection
    {
        public WebLmCollection()
            : base()
        {
        }
    }
}
