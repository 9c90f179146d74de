/*
 * Finds a menu entity by MENU_ID inside a given collection, returning the first match or null.
 */
using IxriZa.Entities;

namespace IxriZa.Collection
{
    public class SysMenuCollection : BaseCollection
    {
        /// <summary>
        /// 在集合内查询子栏目
        /// </summary>
        public Entities.SysMenuEntity FindMenuItem(SysMenuCollection MenuCollection, string MenuId)
        {
            Entities.SysMenuEntity entMenu = null;
            // Scans the collection passed in, not this instance, and compares IDs by exact string
            // equality.
            foreach (Entities.SysMenuEntity ent in MenuCollection)
            {
                if (ent.MENU_ID == MenuId)
                {
                    entMenu = ent;
                    break;
                }
            }

            return entMenu;
        }
    }
}
