/*
 * Holds LyEnt items and sorts them by CName, LyTitle or LyTime. Sort passes one of three private
 * comparers to the inherited Sort, and each comparer orders ascending by calling CompareTo on its
 * field. When a descending order is wanted, Sort calls Reverse after sorting.
 */
using System;
using System.Collections.Generic;
using IxriZa.Entities.Feeback;

namespace IxriZa.Collection.Feeback
{
    public class LyListCollection : BaseCollection
    {
        public enum SortFields
        {
            Cname,
            LyTitle,
            Lytime
        }
        public void Sort(SortFields SortField, bool isAscending)
        {
            switch (SortField)
            {
                case SortFields.Cname: base.Sort(new Cname_Comparer()); break;
                case SortFields.LyTitle: base.Sort(new LyTitle_Comparer()); break;
                case SortFields.Lytime: base.Sort(new Lytime_Comparer()); break;
            }
            // Reverse runs even when SortField matched no case, so (SortFields)9 with isAscending
            // false skips sorting and only flips the current order.
            if (!(isAscending)) Reverse();
        }
        class Cname_Comparer : ImyComparer, System.Collections.IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                // Both items must be LyEnt, or the cast throws InvalidCastException; the same
                // holds in the other two comparers.
                LyEnt a = (LyEnt)x; LyEnt b = (LyEnt)y;
                return a.CName.CompareTo(b.CName);
            }

            #endregion
        }
        class LyTitle_Comparer : ImyComparer, System.Collections.IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                LyEnt a = (LyEnt)x; LyEnt b = (LyEnt)y;
                return a.LyTitle.CompareTo(b.LyTitle);
            }

            #endregion
        }
        class Lytime_Comparer : ImyComparer, System.Collections.IComparer
        {
            #region IComparer Members

            public int Compare(object x, object y)
            {
                LyEnt a = (LyEnt)x; LyEnt b = (LyEnt)y;
                return a.LyTime.CompareTo(b.LyTime);
            }

            #endregion
        }
    }

}
