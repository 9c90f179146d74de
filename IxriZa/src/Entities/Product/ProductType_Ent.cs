using System.Web;

using IxriZa.Collection.Product;

namespace IxriZa.Entities.Product
{
	/// <summary>
	/// 产品分类表
	/// </summary>
	public class ProductType_Ent : BaseEntity
	{
		/// <summary>
		/// id
		/// </summary>
		private int _typeid;
		/// <summary>
		/// id
		/// </summary>
		public int TypeID
		{
			get{ return _typeid; }
			set{ _typeid=value; }
		}
		/// <summary>
		/// 标题
		/// </summary>
		private string _typename;
		/// <summary>
		/// 标题
		/// </summary>
		public string TypeName
		{
			get{ return _typename; }
			set{ _typename=value; }
		}
		/// <summary>
		/// 添加字段类型1 分类类型 2 内容
		/// </summary>
		private int _issys;
		/// <summary>
		/// 添加字段类型1 分类类型 2 内容
		/// </summary>
		public int IsSys
		{
			// The setter does not restrict IsSys to 1 or 2, so any other value is stored
			// unchanged.
			get{ return _issys; }
			set{ _issys=value; }
		}
		/// <summary>
		/// 分类自定义字段集合
		/// </summary>
		private ProductField1Collection _field1list;
		/// <summary>
		/// 分类自定义字段集合
		/// </summary>
		public ProductField1Collection Field1List
		{
			get{ return _field1list; }
			set{ _field1list=value; }
		}
		/// <summary>
		/// 内容自定义字段集合
		/// </summary>
		private ProductField2Collection _field2list;
		/// <summary>
		/// 内容自定义字段集合
		/// </summary>
		public ProductField2Collection Field2List
		{
			get{ return _field2list; }
			set{ _field2list=value; }
		}
		/// <summary>
		/// No collection is created here, so Field1List and Field2List stay null until assigned;
		/// check them before enumerating.
		/// </summary>
		public ProductType_Ent()
		{
			
		}
	} // End ProductType_Ent
} // End IxriZa.Entities.Product
