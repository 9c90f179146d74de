/*
 * Adds a feedback category. On first load it registers the validation condition for the name box
 * through Set_Control. On OK it inserts the trimmed name into the LbName column, then shows a
 * success message whose script reloads the parent document.
 */
using System;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.WebPage;
using IxriZa.DAL.Feeback;

namespace SyleLor.SyleLor_Manager.Manager.Feeback.lb
{
    public class AddFrm:FrmControl
    {
        #region 窗体对象
        protected HtmlForm form1;

        protected ScriptManager ScriptManager1;

        protected UpdatePanel UpdatePanel1;

        protected TextBox txt_LbName;

        protected Button OkBtn;

        protected UpdateProgress UpdateProgress1;
        #endregion
        #region 事件处理
        protected void Page_Load(object sender, EventArgs e)
        {
            // The click handler is attached on every load, postbacks included, because the page
            // object is rebuilt per request; without this the button click would go unhandled.
            OkBtn.Click += OkBtn_Click;
            if (!IsPostBack)
            {
                string[] arrCondition = new string[] {"类别名称~!"};
                Set_Control(arrCondition, new Control[] {txt_LbName});
              
            }
        }
        void OkBtn_Click(object sender, EventArgs e)
        {
            string[] arrValue = new string[] {txt_LbName.Text.Trim()};
            Ly.Lylb_Insert(arrValue , new string[] {"LbName"});
            ShowMsgModal("增加成功！","parent.document.location.reload();");
        }
        #endregion

    }
}
