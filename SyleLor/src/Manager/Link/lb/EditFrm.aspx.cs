/*
 * Edits one link category, chosen by the LbID query parameter. The first load fills the name and
 * sort-number boxes from the stored record and sets validation. The OK button writes the trimmed
 * values back and reloads the parent page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.DAL.Link;
using IxriZa.Entities;
using IxriZa.Entities.Link;
using IxriZa.Collection;

namespace SyleLor.SyleLor_Manager.Manager.Link.lb
{
    public partial class EditFrm : FrmControl
    {


        /// <summary>
        /// Evaluated while the page object is constructed. A missing LbID becomes 0 through
        /// Convert.ToInt32.
        /// </summary>
        string lbid = System.Web.HttpContext.Current.Request.QueryString.Get("LbID");

        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click += new EventHandler(OkBtn_Click);

            if (!IsPostBack)
            {
                // Loading only outside postbacks keeps the user's edits from being overwritten
                // before the click handler reads them.
                GetInfo();
                SetControl();
            }
        }
        private void OkBtn_Click(Object sender, EventArgs e)
        {

            // The trailing column names pair by position with the two values.
            FLink.LinkLB_Update(Convert.ToInt32(lbid),
                            new string[] { txt_LbName.Text.Trim(), txt_SortNo.Text.Trim() }, 
                            "LbName", "SortNo");

            ShowMsgModal("修改成功！", "parent.document.location.reload();");

        }
        /// <summary>
        /// 进行控件验证设置
        /// </summary>
        private void SetControl()
        {
            base.Set_Control(new string[] { "类别名称~!", "排序~int!" }, new object[] { txt_LbName, txt_SortNo });
            txt_SortNo.Attributes.Add("onkeydown", "IsDigit();");
        }
        /// <summary>
        /// 获取详细信息
        /// </summary>
        private void GetInfo()
        {
            LinkLB model = FLink.Get_LinkLbInfo(Convert.ToInt32(lbid));

            txt_LbName.Text = model.LbName;
            txt_SortNo.Text = model.SortNo.ToString();
        }

    }

}
