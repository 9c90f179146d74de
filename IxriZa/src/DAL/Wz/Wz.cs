using System;
using System.Data.OleDb;
using System.Text;
using System.Data;
using IxriZa.Entities.Wz;
using IxriZa.Collection.Wz;
namespace IxriZa.DAL.Wz
{
	/// <summary>
	/// 本类提供文章(WzList)的基本操作
	/// </summary>
	public class Wz
	{
		/// <summary>
		/// Copies one column onto the entity by its name; columns not listed here are ignored.
		/// </summary>
		private static void GetField(DataRow Row, string FieldName, ref Wz_Ent WzEnt)
		{
			string FieldValue = Row[FieldName].ToString();
			switch (FieldName)
			{
				case "WzID":
					WzEnt.WzID = Convert.ToInt32(FieldValue);
					break;
				case "SiteID":
					WzEnt.SiteID = Convert.ToInt32(FieldValue);
					break;
				case "MenuID":
					WzEnt.MenuID = Convert.ToInt32(FieldValue);
					break;
				case "LbID":
					WzEnt.LbID = Convert.ToInt32(FieldValue);
					break;
				case "WzTitle":
					WzEnt.WzTitle = FieldValue;
					break;
				case "WzContent":
					WzEnt.WzContent = FieldValue;
					break;
				case "WzPic":
					WzEnt.WzPic = FieldValue;
					break;
				case "WzPic1":
					WzEnt.WzPic1 = FieldValue;
					break;
				case "WzDoc":
					WzEnt.WzDoc = FieldValue;
					break;
				case "IsNew":
					WzEnt.IsNew = Convert.ToInt32(FieldValue);
					break;
				case "IsTj":
					WzEnt.IsTj = Convert.ToInt32(FieldValue);
					break;
				case "IsHot":
					WzEnt.IsHot = Convert.ToInt32(FieldValue);
					break;
				case "SortNo":
					WzEnt.SortNo = Convert.ToInt32(FieldValue);
					break;
				case "uTime":
					WzEnt.uTime = Convert.ToDateTime(FieldValue);
					break;
				case "MateKey":
					WzEnt.MateKey = FieldValue;
					break;
				case "MateDesc":
					WzEnt.MateDesc = FieldValue;
					break;
				case "FileName":
					WzEnt.FileName = FieldValue;
					break;
				case "TempID":
					WzEnt.TempID = Convert.ToInt32(FieldValue);
					break;
			}
		}
		/// <summary>
		/// 执行查询并生成文章实体集合; the command's parameters must already be added in the order
		/// of their placeholders.
		/// </summary>
		private static WzCollection Get_WzCollection(Access aa, OleDbCommand Cmd)
		{
			OleDbDataAdapter Da = new OleDbDataAdapter(Cmd);
			DataSet Ds = new DataSet();
			Da.Fill(Ds);
			WzCollection WzColl = new WzCollection();
			foreach (DataRow Row in Ds.Tables[0].Rows)
			{
				Wz_Ent WzEnt = new Wz_Ent();
				for (int J = 0; J < Ds.Tables[0].Columns.Count; J++)
				{
					string FName = Ds.Tables[0].Columns[J].ColumnName;
					GetField(Row, FName, ref WzEnt);
				}
				WzColl.Add(WzEnt);
			}
			Ds.Dispose();
			Cmd.Dispose();
			aa.Dispose();
			return WzColl;
		}
		/// <summary>
		/// 属性与图片条件: Attrib 1 最新(IsNew=1), 2 推荐(IsTj=1), 3 精品(IsHot=1), any other value
		/// adds no flag filter; HasPic keeps only articles whose WzPic is not empty.
		/// </summary>
		private static void Append_Attrib(StringBuilder SB, int Attrib, bool HasPic)
		{
			switch (Attrib)
			{
				case 1:
					SB.Append(" and IsNew=1");
					break;
				case 2:
					SB.Append(" and IsTj=1");
					break;
				case 3:
					SB.Append(" and IsHot=1");
					break;
			}
			if (HasPic)
				SB.Append(" and WzPic<>''");
		}
		/// <summary>
		/// 获得文章实体信息; when no article matches, an entity with default values is returned.
		/// </summary>
		/// <param name="WzId">文章ID</param>
		/// <param name="Fields">字段集,为空时取全部字段</param>
		/// <returns></returns>
		public static Wz_Ent Get_WzInfo(int WzId, params string[] Fields)
		{
			Access aa = new Access();
			OleDbCommand Cmd = new OleDbCommand(aa.Get_DbSQL("from WzList where WzID=@WzID", Fields), aa.dbconn);
			Cmd.Parameters.AddWithValue("@WzID", WzId);
			WzCollection WzColl = Get_WzCollection(aa, Cmd);
			if (WzColl.Count > 0)
				return (Wz_Ent)WzColl[0];
			return new Wz_Ent();
		}
		/// <summary>
		/// 获得文章实体集合(按排序号)
		/// </summary>
		/// <param name="SiteId">站点ID</param>
		/// <param name="MenuId">菜单ID,为0时不限</param>
		/// <param name="LbId">类别ID,为0时不限</param>
		/// <param name="SubMenu">every caller passes false; it changes nothing, as neither menus nor
		/// article categories have sub-levels</param>
		/// <param name="Fields">字段集</param>
		/// <returns></returns>
		public static WzCollection Get_WzList(int SiteId, int MenuId, int LbId, bool SubMenu, params string[] Fields)
		{
			return Get_WzList(SiteId, MenuId, LbId, 0, false, Fields);
		}
		/// <summary>
		/// 按标题关键字搜索站点内的文章(按排序号)
		/// </summary>
		/// <param name="Keyword">标题关键字</param>
		/// <param name="SiteId">站点ID</param>
		/// <param name="Fields">字段集</param>
		/// <returns></returns>
		public static WzCollection Get_WzList(string Keyword, int SiteId, params string[] Fields)
		{
			Access aa = new Access();
			OleDbCommand Cmd = new OleDbCommand(aa.Get_DbSQL("from WzList where SiteID=@SiteID and WzTitle like @Keyword order by SortNo asc", Fields), aa.dbconn);
			Cmd.Parameters.AddWithValue("@SiteID", SiteId);
			Cmd.Parameters.AddWithValue("@Keyword", "%" + Keyword + "%");
			return Get_WzCollection(aa, Cmd);
		}
		/// <summary>
		/// 取某类别的前 TopNum 篇文章(按排序号)
		/// </summary>
		/// <param name="LbId">类别ID</param>
		/// <param name="Attrib">0 全部,1 最新,2 推荐,3 精品</param>
		/// <param name="HasPic">只取有图片的文章</param>
		/// <param name="TopNum">篇数</param>
		/// <param name="Fields">字段集</param>
		/// <returns></returns>
		public static WzCollection Get_WzList(int LbId, int Attrib, bool HasPic, int TopNum, params string[] Fields)
		{
			Access aa = new Access();
			StringBuilder SB = new StringBuilder();
			SB.Append("from WzList where LbID=@LbID");
			Append_Attrib(SB, Attrib, HasPic);
			SB.Append(" order by SortNo asc");

			OleDbCommand Cmd = new OleDbCommand(aa.Get_DbSQL(SB.ToString(), TopNum, Fields), aa.dbconn);
			Cmd.Parameters.AddWithValue("@LbID", LbId);
			return Get_WzCollection(aa, Cmd);
		}
		/// <summary>
		/// 取站点(栏目)的前 TopNum 篇文章(按排序号)
		/// </summary>
		/// <param name="SiteId">站点ID</param>
		/// <param name="MenuId">菜单ID,为0时不限</param>
		/// <param name="Attrib">0 全部,1 最新,2 推荐,3 精品</param>
		/// <param name="HasPic">只取有图片的文章</param>
		/// <param name="TopNum">篇数</param>
		/// <param name="Fields">字段集</param>
		/// <returns></returns>
		public static WzCollection Get_WzList(int SiteId, int MenuId, int Attrib, bool HasPic, int TopNum, params string[] Fields)
		{
			Access aa = new Access();
			StringBuilder SB = new StringBuilder();
			SB.Append("from WzList where SiteID=@SiteID");
			if (MenuId != 0)
				SB.Append(" and MenuID=@MenuID");
			Append_Attrib(SB, Attrib, HasPic);
			SB.Append(" order by SortNo asc");

			OleDbCommand Cmd = new OleDbCommand(aa.Get_DbSQL(SB.ToString(), TopNum, Fields), aa.dbconn);
			Cmd.Parameters.AddWithValue("@SiteID", SiteId);
			if (MenuId != 0)
				Cmd.Parameters.AddWithValue("@MenuID", MenuId);
			return Get_WzCollection(aa, Cmd);
		}
		/// <summary>
		/// 取站点(栏目、类别)的全部文章(按排序号),供分页列表使用
		/// </summary>
		/// <param name="SiteId">站点ID</param>
		/// <param name="MenuId">菜单ID,为0时不限</param>
		/// <param name="LbId">类别ID,为0时不限</param>
		/// <param name="Attrib">0 全部,1 最新,2 推荐,3 精品</param>
		/// <param name="HasPic">只取有图片的文章</param>
		/// <param name="Fields">字段集</param>
		/// <returns></returns>
		public static WzCollection Get_WzList(int SiteId, int MenuId, int LbId, int Attrib, bool HasPic, params string[] Fields)
		{
			Access aa = new Access();
			StringBuilder SB = new StringBuilder();
			SB.Append("from WzList where SiteID=@SiteID");
			if (MenuId != 0)
				SB.Append(" and MenuID=@MenuID");
			if (LbId != 0)
				SB.Append(" and LbID=@LbID");
			Append_Attrib(SB, Attrib, HasPic);
			SB.Append(" order by SortNo asc");

			OleDbCommand Cmd = new OleDbCommand(aa.Get_DbSQL(SB.ToString(), Fields), aa.dbconn);
			Cmd.Parameters.AddWithValue("@SiteID", SiteId);
			if (MenuId != 0)
				Cmd.Parameters.AddWithValue("@MenuID", MenuId);
			if (LbId != 0)
				Cmd.Parameters.AddWithValue("@LbID", LbId);
			return Get_WzCollection(aa, Cmd);
		}
		/// <summary>
		/// 插入文章
		/// </summary>
		/// <param name="Data">插入数据源</param>
		/// <param name="Fields">插入字段集</param>
		/// <returns></returns>
		public static int Wz_Insert(string[] Data, params string[] Fields)
		{
			Access DA = new Access();
			int Rst = DA.DataInsert(Data, "WzList", Fields);
			DA.Dispose();
			return Rst;
		}
		/// <summary>
		/// 修改文章信息
		/// </summary>
		/// <param name="WzId">文章ID</param>
		/// <param name="Data">更新数据源</param>
		/// <param name="Fields">更新字段集</param>
		/// <returns></returns>
		public static int Wz_Update(int WzId, string[] Data, params string[] Fields)
		{
			Access DA = new Access();
			int Rst = DA.DataUpdate("WzList", "WzID", WzId, Data, Fields);
			DA.Dispose();
			return Rst;
		}
		/// <summary>
		/// 删除文章
		/// </summary>
		/// <param name="WzId">文章ID</param>
		/// <returns></returns>
		public static int Wz_Delete(int WzId)
		{
			Access DA = new Access();
			int Rst = DA.DataDelete("WzList", "WzID", WzId);
			DA.Dispose();
			return Rst;
		}
	}
}
