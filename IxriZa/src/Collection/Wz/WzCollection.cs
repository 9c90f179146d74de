/*
 * Sorts the Wz_Ent items held in the collection by LbID, WzTitle, uTime or SortNo. Sort chooses a
 * private comparer that compares the chosen property with CompareTo and passes it to the inherited
 * Sort. For descending order it calls Reverse afterwards.
 */
using System;
using System.Collections.Generic;
using IxriZa.Entities.Wz;
using IxriZa.Collection;

namespace IxriZa.Collection.Wz
{
    public class WzCollection : BaseCollection
    {
        public void Sort(SortFields SortField, bool isAscending)
        {
            switch (SortField)
            {
                case SortFields.LbID: base.Sort(new LbID_Comparer()); break;
                case SortFields.WzTitle: base.Sort(new WzTitle_Comparer()); break;
                case SortFields.uTime: base.Sort(new uTime_Comparer()); break;
                case SortFields.SortNo: base.Sort(new SortNo_Comparer()); break;
            }
            // Descending order is ascending order reversed. For example, SortNo values 3, 1, 2
            // sort to 1, 2, 3 and then become 3, 2, 1. A SortField that matches no case skips
            // sorting but still reverses.
            if (!(isAscending)) Reverse();
        }
        public enum SortFields
        {
            LbID, WzTitle, uTime, SortNo
        }
        class LbID_Comparer : ImyComparer, System.Collections.IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                // Every element must be a Wz_Ent, or the cast throws InvalidCastException; this
                // holds in all four comparers.
                Wz_Ent a = (Wz_Ent)x; Wz_Ent b = (Wz_Ent)y;
                return a.LbID.CompareTo(b.LbID);
            }

            #endregion
        }
        class WzTitle_Comparer : ImyComparer, System.Collections.IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                Wz_Ent a = (Wz_Ent)x; Wz_Ent b = (Wz_Ent)y;
                return a.WzTitle.CompareTo(b.WzTitle);
            }

            #endregion
        }
        class uTime_Comparer : ImyComparer, System.Collections.IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                Wz_Ent a = (Wz_Ent)x; Wz_Ent b = (Wz_Ent)y;
                return a.uTime.CompareTo(b.uTime);
            }

            #endregion
        }
        class SortNo_Comparer : ImyComparer, System.Collections.IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                Wz_Ent a = (Wz_Ent)x; Wz_Ent b = (Wz_Ent)y;
                return a.SortNo.CompareTo(b.SortNo);
            }

            #endregion
        }
    }
}
