/*
 * Wraps BaseCollection so indexed reads return each item as WebSite_ent.
 */
namespace IxriZa.Collection
{
    /// <summary>
    /// Typed indexer over BaseCollection.
    /// </summary>
    public class WebSite_Collection:BaseCollection
    {
        public new Entities.WebSite_ent this[int index]
        {
            // Reading an item stored under another type makes this cast throw.
            get { return (Entities.WebSite_ent)base[index]; }
            set { base[index] = value; }
        }
    }
}
