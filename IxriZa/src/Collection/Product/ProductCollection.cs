/*
 * Sorts a collection of Product_Ent items by one of five fields. Each field has a private comparer
 * that casts both items and compares the chosen property. Sort passes the matching comparer to the
 * base collection's Sort, and for descending order it reverses the sorted result, so one comparer
 * serves both directions. The file also declares two empty collection types for product files and
 * pictures that add nothing to BaseCollection.
 */
using System;
using System.Collections;
using IxriZa.Entities.Product;

namespace IxriZa.Collection.Product
{
	/// <summary>
	/// 产品信息集合
	/// </summary>
	public class ProductCollection : BaseCollection
	{
		/// <summary>
		///排序字段
		/// </summary>
		public enum SortFields
        {
            LbID = 0,//按招桂址类别ID排序
            ProNo = 1,//按产品编号排序
            ProName = 2,//按产品名称排序
            uTime = 3,//按时间排序
            SortNo = 4,//自定义序号排序
        }
		/// <summary>
		/// Descending order comes from reversing the ascending result, which also flips the
		/// relative order of items whose keys are equal.
		/// </summary>
		public void Sort( SortFields SortField, bool isAscending )
        {
            switch ( SortField )
            {
                case SortFields.LbID:
                    base.Sort( new LbID_Comparer() );
                    break;
                case SortFields.ProNo:
                    base.Sort( new ProNo_Comparer() );
                    break;
                case SortFields.ProName:
                    base.Sort( new ProName_Comparer() );
                    break;
                case SortFields.uTime:
                    base.Sort( new uTime_Comparer() );
                    break;
                case SortFields.SortNo:
                    base.Sort( new SortNo_Comparer() );
                    break;
            }

            // A value outside the five named fields matches no case, so nothing is sorted, yet
            // passing isAscending false still reverses the current order.
            if ( isAscending == false ) 
				base.Reverse();
        }

		#region 内部类
        //按招桂址类别ID排序
        private sealed class LbID_Comparer : ImyComparer, IComparer
        {
            public int Compare( Object x, Object y )
            {
				// Every item in the collection must be a Product_Ent; any other object makes this
				// cast throw InvalidCastException during the sort.
				Product_Ent entity1 = (Product_Ent)x;
				Product_Ent entity2 = (Product_Ent)y;
                return entity1.LbID.CompareTo( entity2.LbID );
            }
        }
        //按产品编号排序
		private sealed class ProNo_Comparer : ImyComparer, IComparer
        {
            public int Compare( Object x, Object y )
            {
				Product_Ent entity1 = (Product_Ent)x;
				Product_Ent entity2 = (Product_Ent)y;
				return entity1.ProNo.CompareTo( entity2.ProNo );
            }
        }
  
        //按产品名称排序
		private sealed class ProName_Comparer : ImyComparer, IComparer
        {
            public int Compare( Object x, Object y )
            {
				Product_Ent entity1 = (Product_Ent)x;
				Product_Ent entity2 = (Product_Ent)y;
				return entity1.ProName.CompareTo( entity2.ProName );
            }
        }
    
        //按时间排序
        private sealed class uTime_Comparer : ImyComparer, IComparer
        {
            public int Compare( Object x, Object y )
            {
				Product_Ent entity1 = (Product_Ent)x;
				Product_Ent entity2 = (Product_Ent)y;
				return entity1.uTime.CompareTo( entity2.uTime );
            }
        }
     
        //按序号排序
        private sealed class SortNo_Comparer : ImyComparer, IComparer
        {
            public int Compare( Object x, Object y )
            {
				Product_Ent entity1 = (Product_Ent)x;
				Product_Ent entity2 = (Product_Ent)y;
				return entity1.SortNo.CompareTo( entity2.SortNo );
            }
        }
		#endregion

		
	}

	/// <summary>
	/// 产品附加文件集合类
	/// </summary>
	public class ProductFileCollection : BaseCollection
	{
	}
	/// <summary>
	/// 产品图片集合类
	/// </summary>
	public class ProductPicCollection : BaseCollection
	{
	}
}
