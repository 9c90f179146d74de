/*
 * Shows the items from FLink.Get_LinkLB_Items in repMain. A row command deletes one item, and
 * btn_Del saves the edited sort numbers of the checked rows. Each change handler writes through
 * FLink and then calls RepMain_Bind, so the repeater shows the stored data after every postback.
 */
using System;
using IxriZa.DAL;
using IxriZa.DAL.Link;
using IxriZa.Entities;
using IxriZa.Collection;


namespace SyleLor.SyleLor_Manager.Manager.Link.lb
{
	public class LbList : IxriZa.WebPage.ValidationPage
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.WebControls.Panel Panel1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.Repeater repMain;
		protected System.Web.UI.WebControls.Button btn_Del;
		protected System.Web.UI.WebControls.Literal PageInfo;
		protected System.Web.UI.UpdateProgress UpdateProgress1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			// Handlers are attached on every request, postbacks included, because ASP.NET raises
			// control events after Page_Load and they must be wired by then.
			this.repMain.ItemCommand+=new System.Web.UI.WebControls.RepeaterCommandEventHandler(repMain_ItemCommand);
			this.btn_Del.Click += new EventHandler(btn_Del_Click);
			if (!IsPostBack)
			{
				RepMain_Bind();
			}
		}
		
		private void btn_Del_Click(object sender, EventArgs e)
		{
			string chxString = Request.Form.Get("chxbox");
			if (!String.IsNullOrEmpty(chxString))
			{
				// Checked boxes that share the name chxbox post as one comma-joined string, e.g.
				// "3,7". Each id then reads its own SortNo_3 or SortNo_7 field and updates only
				// the SortNo column.
				string[] chxStr = chxString.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries);
				foreach (string s in chxStr)
				{
					string sortNo = Request.Form.Get("SortNo_" + s);
					string[] values = new string[]{ sortNo };
					FLink.LinkLB_Update(Convert.ToInt32(s), values, new string[] {"SortNo"});
				}
			}
			RepMain_Bind();
		}
		
		private void repMain_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
		{
			// The row's CommandName carries the item id; a non-numeric value makes Convert.ToInt32
			// throw.
			FLink.LinkLB_delete(Convert.ToInt32(e.CommandName));
			RepMain_Bind();
		}
		
		private void RepMain_Bind()
		{
			repMain.DataSource = FLink.Get_LinkLB_Items();
			repMain.DataBind();
		}

	}
}
