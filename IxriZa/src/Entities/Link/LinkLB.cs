/*
 * Holds one link category as a plain property bag with an id, a name and a SortNo value, each
 * stored in a backing field without validation; LinkEnt also carries an LbID and LbName.
 */
using IxriZa.Entities;
using IxriZa.DAL;
namespace IxriZa.Entities.Link
{
    /// <summary>
    /// 友情链接类别对象
    /// </summary>
    public class LinkLB : BaseEntity
    {
        private int _LbID;
        private string _LbName;
        private int _SortNo;

        /// <summary>
        /// 链接类别Id
        /// </summary>
        public int LbID
        {
            get { return _LbID; }
            set { _LbID = value; }
        }

        /// <summary>
        /// 链接类别名称
        /// </summary>
        public string LbName
        {
            get { return _LbName; }
            set { _LbName = value; }
        }

        /// <summary>
        /// 排序
        /// </summary>
        public int SortNo
        {
            get { return _SortNo; }
            set { _SortNo = value; }
        }
    }
}
