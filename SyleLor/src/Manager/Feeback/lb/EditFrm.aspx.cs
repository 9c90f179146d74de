/*
 * Edits the name of one feedback category, chosen by the LbID query parameter. The first load sets
 * up validation and fills the text box with the stored name. The OK button writes the trimmed name
 * back, then reloads the parent page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL.Feeback;

namespace SyleLor.SyleLor_Manager.Manager.Feeback.lb
{
    public partial class EditFrm : IxriZa.WebPage.FrmControl
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.TextBox txt_LbName;
        protected System.Web.UI.WebControls.Button OkBtn;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        /// <summary>
        /// The field initializer reads the query string while the page object is built, before
        /// Page_Load. Convert.ToInt32 turns a missing value into 0 and throws on non-numeric text.
        /// </summary>
        private string Lbid = HttpContext.Current.Request.QueryString.Get("LbID");

        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (Page.IsPostBack == false)
            {
                string[] Form_Item = { "类别名称~!" };
                Control[] Form_Control = { txt_LbName };
                base.Set_Control(Form_Item, Form_Control);
                // Only the first request loads the stored name, so a postback keeps what the user
                // typed.
                txt_LbName.Text = Ly.Get_LyLbInfo(Convert.ToInt32(Lbid)).LbName;
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            string[] Item_Value = { txt_LbName.Text.Trim() };
            // These field names line up by position with Item_Value.
            string[] Item_Name = { "LbName" };
            Ly.Lylb_Update(Convert.ToInt32(Lbid), Item_Value, Item_Name);
            base.ShowMsgModal("修改成功！", "parent.document.location.reload();");
        }
    }
}
