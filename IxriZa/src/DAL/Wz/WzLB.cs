/*
 * Loads article categories from the WzLB table into WzLB_Ent objects, and inserts, updates and
 * deletes them. Queries pass Fields to Access.Get_DbSQL along with a from-clause, and GetField
 * copies each column the result actually contains onto the matching property, so a property whose
 * column is absent keeps its default value. Deletion is refused while any row in WzList still uses
 * the category.
 */
using System;
using System.Data.OleDb;
using System.Text;
using System.Data;
using IxriZa.Entities.Wz;
using IxriZa.Collection.Wz;
namespace IxriZa.DAL.Wz
{
	/// <summary>
	/// 本类提供文章类别的基本操作
	/// </summary>
	public class WzLB
	{
		/// <summary>
		/// Column names are matched case-sensitively against the nine listed ones, and an unlisted
		/// name is ignored. Integer columns are parsed from their text, so a NULL there, which
		/// becomes an empty string, throws FormatException.
		/// </summary>
		private static void GetField(DataRow Row, string FieldName, ref WzLB_Ent WzLB)
		{ 
			string FieldValue = Row[FieldName].ToString();
			switch (FieldName)
			{
				case "LbID":
					WzLB.LbID= Convert.ToInt32(FieldValue);
					break;
				case "SiteID":
					WzLB.SiteID= Convert.ToInt32(FieldValue);
					break;
				case "MenuID":
					WzLB.MenuID = Convert.ToInt32(FieldValue);
					break;
                case "LbName":
					WzLB.LbName= FieldValue;
					break;
				case "SortNo":
					WzLB.SortNo =Convert.ToInt32(FieldValue);
					break;
				case "MateKey":
					WzLB.MateKey = FieldValue;
					break;
				case "MateDesc":
					WzLB.MateDesc = FieldValue;
					break;
				case "FileName":
					WzLB.FileName = FieldValue;
					break;
				case "TempID":
					WzLB.TempID= Convert.ToInt32(FieldValue);
					break;

			}

		}
		/// <summary>
		/// 获得文章类别实体集合
		/// </summary>
		/// <param name="SiteId">站点ID</param>
		/// <param name="MenuId">菜单ID</param>
		/// <returns></returns>
		public static WzLBCollection Get_WzLbCollection(int SiteId,int MenuId,params string[] Fields)
		{
			Access aa = new Access();			
			StringBuilder SB = new StringBuilder();
			// MenuId 0 leaves out the menu filter, so every category of the site is returned,
			// ordered by SortNo ascending.
			SB.Append("from WzLB where SiteID="+SiteId);		
			if(MenuId!=0)
				SB.Append(" and MenuID="+MenuId);
			SB.Append(" order by SortNo asc");
			
			string SQL=aa.Get_DbSQL(SB.ToString(),Fields);
			WzLBCollection WzLBColl = new WzLBCollection();

			DataSet Ds = aa.ExecuteDataSet(SQL);
			foreach (DataRow Row in Ds.Tables[0].Rows)
			{
				WzLB_Ent WzLB = new WzLB_Ent();
				for (int J = 0; J < Ds.Tables[0].Columns.Count; J++)
				{
					string FName = Ds.Tables[0].Columns[J].ColumnName;
					GetField(Row, FName, ref WzLB);
				}
			
				WzLBColl.Add(WzLB);
			}
			
			Ds.Dispose();			
			aa.Dispose();
			
			return WzLBColl;
		}
		/// <summary>
		/// 获得类别实体信息
		/// </summary>
		/// <param name="lbid">类别Id</param>
		/// <returns></returns>
		public static WzLB_Ent Get_WzlbInfo(int lbid,params string[] Fields)
		{
			Access aa = new Access();			
			string SQL = aa.Get_DbSQL("from WzLB where LbID="+lbid,Fields);
			WzLB_Ent  WzLB = new WzLB_Ent();

			DataSet Ds = aa.ExecuteDataSet(SQL);
			// With no matching row, the entity is returned with its defaults, including LbID 0.
			if (Ds.Tables[0].Rows.Count > 0)
			{				
				for (int J = 0; J < Ds.Tables[0].Columns.Count; J++)
				{
					string FName = Ds.Tables[0].Columns[J].ColumnName;					
					GetField(Ds.Tables[0].Rows[0], FName, ref WzLB);
				}
			}
			Ds.Dispose();
			aa.Dispose();
			return WzLB;
		}
		/// <summary>
		/// 插入类别
		/// </summary>
		/// <param name="Data">插入数据源</param>
		/// <param name="Fields">插入字段集</param>
		/// <returns></returns>
		public static int Wzlb_Insert(string[] Data, params string[] Fields) 
		{
			Access DA = new Access();
			int Rst =DA.DataInsert(Data,"WzLB",Fields);
			DA.Dispose();
			return Rst;
		}
		/// <summary>
		/// 修改类别信息
		/// </summary>
		/// <param name="lbid">类别ID</param>
		/// <param name="Data">更新数据源</param>
		/// <param name="Fields">更新字段集</param>
		/// <returns></returns>
		public static int Wzlb_Update(int lbid,string[] Data, params string[] Fields) 
		{
			Access DA = new Access();
			int Rst =DA.DataUpdate("WzLB","LbID",lbid,Data,Fields);
			DA.Dispose();
			return Rst;				
		}
		/// <summary>
		/// 删除类别
		/// </summary>
		/// <param name="lbid">类别ID</param>
		/// <returns></returns>
		public static int Wzlb_Delete(int lbid)
		{
			Access aa =new Access();			
			// The count of WzList rows in this category decides the delete. The Access object is
			// disposed before throwing because the exception leaves the method.
			int Rst =Convert.ToInt32(aa.getFieldValue("select count(LbID) as id from WzList where LbID=" + lbid));
			if (Rst > 0 )
			{
				aa.Dispose();
				throw new System.Exception("操作错误，此类下存在着相关文章，不能直接删除！");
			}
			else
			{
				// With no articles left, the category row is removed and the result of DataDelete
				// is returned.
				int id = aa.DataDelete("WzLB", "LbID", lbid);
				aa.Dispose();
				return id;
			}
		}
	}
}
