using System.Collections;

using IxriZa.Entities;
using IxriZa.DAL;
namespace IxriZa.Collection
{
    /// <summary>
    /// 基础集合类
    /// </summary>
    public class BaseCollection : ArrayList
    {
        /// <summary>
        /// 基础集合类 - 构造方法
        /// </summary>
        public BaseCollection()
        { 
        }
    }
}
