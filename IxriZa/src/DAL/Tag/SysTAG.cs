/*
 * Reads and writes system tags in the SysTAG table and their categories in the SysTAGLB table.
 * Each query is built from a from-clause through Access.Get_DbSQL, and reader rows are mapped onto
 * SysTAG_ent and SysTAGLB_ent. Each query or write opens its own Access object. Deleting a
 * category first lists its tags through GetSysTagItems and refuses while any remain, so tags must
 * be deleted or moved before their category.
 */
using System.Data.OleDb;

using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;

namespace IxriZa.DAL.Tag
{
	/// <summary>
	/// SysTAG 的摘要说明
	/// </summary>
	public class SysTAG
	{
		#region 系统标签
		/// <summary>
		/// 获得标签集合
		/// </summary>
		/// <returns></returns>
		public static SysTAGCollection GetSysTagItems(int SysLBID =0)
		{
			Access DA =new Access();
			// A category id of 0 means no filter: the filtered query is replaced by one over the
			// whole table, so 0 cannot select only the tags whose TagLBID is 0.
			string SQL=DA.Get_DbSQL("from SysTAG where TagLBID=" + SysLBID);
			if (SysLBID==0)
				SQL = DA.Get_DbSQL("from SysTAG");

			SysTAGCollection SysColl = new SysTAGCollection();
			OleDbDataReader dr = DA.ExecuteDataReader(SQL);
			while(dr.Read())
			{
				SysTAG_ent SysEnt=new SysTAG_ent();
				// Convert.ToInt32 on the column text requires TagID and TagLBID to hold integers;
				// a NULL becomes an empty string and throws FormatException.
				SysEnt.TagID =System.Convert.ToInt32(dr["TagID"].ToString());
				SysEnt.TagLBID =System.Convert.ToInt32(dr["TagLBID"].ToString());
				SysEnt.TagName =dr["TagName"].ToString();
				SysEnt.SysTAG =dr["SysTAG"].ToString();
				SysEnt.TagDESC=dr["TagDESC"].ToString();
				SysColl.Add(SysEnt);
			}
			dr.Close();
			dr.Dispose();
			DA.Dispose();
			return SysColl;
		}
		/// <summary>
		/// 获得系统标签实体
		/// </summary>
		/// <param name="TagID"></param>
		/// <returns></returns>
		public static SysTAG_ent GetSystagInfo(int TagID)
		{	
			Access DA =new Access();		
			string SQL=DA.Get_DbSQL("from SysTAG where TagID=" + TagID);
			SysTAG_ent SysEnt=new SysTAG_ent();
			
			OleDbDataReader dr = DA.ExecuteDataReader(SQL);
			// When no tag has this id, the entity comes back with TagID 0 and its string
			// properties null.
			if (dr.Read())
			{				
				
				SysEnt.TagID =System.Convert.ToInt32(dr["TagID"].ToString());
				SysEnt.TagLBID =System.Convert.ToInt32(dr["TagLBID"].ToString());
				SysEnt.TagName =dr["TagName"].ToString();
				SysEnt.SysTAG =dr["SysTAG"].ToString();
				SysEnt.TagDESC=dr["TagDESC"].ToString();
			}
			dr.Close();
			dr.Dispose();
			DA.Dispose();
			return SysEnt;
		}
		/// <summary>
		/// 插入系统标签
		/// </summary>
		/// <param name="Data"></param>
		/// <param name="Fields"></param>
		/// <returns></returns>
		public static int SysTAG_Insert(string[] Data, params string[] Fields)
		{
			Access DA =new Access();
			int Rst=DA.DataInsert(Data,"SysTAG",Fields);
			DA.Dispose();
			return Rst;
		}
		/// <summary>
		///修改系统标签
		/// </summary>
		/// <param name="TagID"></param>
		/// <param name="Data"></param>
		/// <param name="Fields"></param>
		/// <returns></returns>
		public static int SysTAG_Update(int TagID, string[] Data, params string[] Fields)
		{
			Access DA =new Access();
			int Rst=DA.DataUpdate("SysTAG","TagID",TagID,Data,Fields);
			DA.Dispose();
			return Rst;
		}
		/// <summary>
		/// 删除系统标签
		/// </summary>
		/// <param name="TagID"></param>
		/// <returns></returns>
		public static int  SysTAG_Delete(int TagID)
		{
			Access DA =new Access();
			// Deleting a tag has no check of its own, unlike deleting a category.
			int Rst=DA.DataDelete("SysTAG","TagID",TagID);
			DA.Dispose();
			return Rst;
		}
		#endregion
		#region 系统标签类别
		/// <summary>
		/// 获得系统标签类别集合
		/// </summary>
		/// <returns></returns>
		public static SysTAGLBCollection GetSysTAGLB_Items()
		{
			Access DA =new Access();
			string SQL=DA.Get_DbSQL("from SysTAGLB");
			OleDbDataReader dr = DA.ExecuteDataReader(SQL);
			SysTAGLBCollection SysLBColl = new SysTAGLBCollection();
			while(dr.Read())
			{
				SysTAGLB_ent SysLBEnt=new SysTAGLB_ent();	
				SysLBEnt.SysLBID=System.Convert.ToInt32(dr["SysLBID"].ToString());
				SysLBEnt.LbNAME=dr["LbNAME"].ToString();
				SysLBColl.Add(SysLBEnt);
			}
			dr.Close();
			dr.Dispose();
			DA.Dispose();
			return SysLBColl;

		}
		/// <summary>
		/// 获得系统标签类别实体
		/// </summary>
		/// <param name="SysLBID"></param>
		/// <returns></returns>
		public static SysTAGLB_ent GetSysTAGLBInfo(int SysLBID)
		{
			Access DA =new Access();
			string SQL=DA.Get_DbSQL("from SysTAGLB where SysLBID=" + SysLBID);
			SysTAGLB_ent SysLBEnt=new SysTAGLB_ent();
			OleDbDataReader dr = DA.ExecuteDataReader(SQL);
			// As with tags, a missing category yields an entity with SysLBID 0 and a null LbNAME.
			if(dr.Read())
			{	
				SysLBEnt.SysLBID=System.Convert.ToInt32(dr["SysLBID"].ToString());
				SysLBEnt.LbNAME=dr["LbNAME"].ToString();
			}
			dr.Close();
			dr.Dispose();
			DA.Dispose();
			return SysLBEnt;

		}
		/// <summary>
		/// 插入系统标签类别
		/// </summary>
		public static int SysTAGLB_Insert(string[] Data, params string[] Fields)	
		{
			Access DA =new Access();
			int Rst=DA.DataInsert(Data,"SysTAGLB",Fields);
			DA.Dispose();
			return Rst;
		}
		/// <summary>
		///修改系统标签类别
		/// </summary>
		public static int SysTAGLB_Update( int SysLBID , string[] Data, params string[] Fields)	
		{
			Access DA =new Access();
			int Rst=DA.DataUpdate("SysTAGLB","SysLBID",SysLBID,Data,Fields);
			DA.Dispose();
			return Rst;
		}
		/// <summary>
		/// 删除系统标签类别
		/// </summary>
		public static int SysTAGLB_delete(int SysLBID)
		{		
			// Because GetSysTagItems treats 0 as every tag, deleting category 0 is refused
			// whenever the SysTAG table has any row at all.
			SysTAGCollection SysTagColl=GetSysTagItems(SysLBID);
			if( SysTagColl.Count>0 )
			{
				throw new System.Exception("操作错误！,些类别存在系统标签不能直接删除！"); 
			}
			else
			{
				// The Access object for the delete is opened only after the check has passed.
				Access DA =new Access();
				int Rst=DA.DataDelete("SysTAGLB","SysLBID",SysLBID);
				DA.Dispose();
				return Rst;
			}
		}
		#endregion
	}
}
