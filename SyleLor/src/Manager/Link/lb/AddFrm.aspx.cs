/*
 * Adds a link category. On first load it registers validation for the name and sort-number boxes.
 * The OK button inserts their trimmed text and reloads the parent page.
 */
using System;
using IxriZa.DAL;
using IxriZa.DAL.Link;

namespace SyleLor.SyleLor_Manager.Manager.Link.lb
{
	public class AddFrm : IxriZa.WebPage.FrmControl
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected System.Web.UI.ScriptManager ScriptManager1;
		protected System.Web.UI.UpdatePanel UpdatePanel1;
		protected System.Web.UI.WebControls.TextBox txt_LbName;
		protected System.Web.UI.WebControls.TextBox txt_SortNo;
		protected System.Web.UI.WebControls.Button OkBtn;
		protected System.Web.UI.UpdateProgress UpdateProgress1;
		protected void Page_Load(object sender, System.EventArgs e)
		{
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			if (!IsPostBack)
			{
				SetControl();
			}
		}
		
		#region 确定按钮
		private void OkBtn_Click(object sender, EventArgs e)
		{
			string[] values ={
					txt_LbName.Text.Trim(),
					txt_SortNo.Text.Trim()
				 };
			// The value and column-name arrays are matched by position. The sort number goes in as
			// trimmed text, not as a parsed int.
			FLink.LinkLB_Insert(values, new string[]{ "LbName", "SortNo" });
			ShowMsgModal("增加成功！", "parent.document.location.reload();");
		}
		#endregion
		
		#region 设置控件
		private void SetControl()
		{
			string[] verifylist ={
									"类别名称~!",
									"排序~int!"
								 };
			Set_Control(verifylist, txt_LbName, txt_SortNo);
			// Calls the page's IsDigit script on every keydown in the sort-number box.
			this.txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
		}
		#endregion
	}
}
