/*
 * Wraps the ArrayList-based BaseCollection with an indexer that casts each stored element to
 * WebLm_ent; an element of another type throws InvalidCastException when read through it.
 */
using IxriZa.Entities;
namespace IxriZa.Collection
{
    public class WebLmCollection:BaseCollection
    {
        public WebLmCollection()
            : base()
        {
        }

        public new WebLm_ent this[int index]
        {
            get { return (WebLm_ent)base[index]; }
            set { base[index] = value; }
        }
    }
}
