/*
 * Typed indexer over BaseCollection; reading casts the stored item to WebMenu_ent, throwing
 * InvalidCastException for other types.
 */
using IxriZa.Entities;
namespace IxriZa.Collection
{
    /// <summary>
    /// 网站菜单集合
    /// </summary>
    public class WebMenuCollection : BaseCollection
    {
        public new WebMenu_ent this[int index]
        {
            get { return (WebMenu_ent)base[index]; }
            set { base[index] = value; }
        }
    }
}
