/*
 * Edits an existing system tag identified by the TagID query value. On first load it fills the
 * category list, loads the tag and copies its fields into the form. On submit it writes the four
 * fields back and redirects to the tag list with the chosen category. The save button is enabled
 * only when the base class's isAdmin is true.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
using IxriZa.DAL.Tag;
using IxriZa.Entities.Tag;
namespace SyleLor.SyleLor_Manager.WebSet.Template.systag
{
    public partial class EditSysTAG : IxriZa.WebPage.FrmControl
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DropDownList drp_Lblist;
        protected System.Web.UI.WebControls.TextBox txt_TagName;
        protected System.Web.UI.WebControls.TextBox txt_SysTAG;
        protected System.Web.UI.HtmlControls.HtmlTextArea txt_TagContent;
        protected System.Web.UI.WebControls.Button OkBtn;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        /// <summary>
        /// Read from the query string when the page object is created and kept as a string;
        /// Convert.ToInt32 turns a missing value into 0 and throws on non-numeric text.
        /// </summary>
        private string TagID = HttpContext.Current.Request.QueryString.Get("TagID");

        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (Page.IsPostBack == false)
            {
                GetSysTAG();
                SetControl();
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Values and column names pair by position, so both arrays must stay in the same
            // order.
            string[] Item_Value = {
                                      drp_Lblist.SelectedValue,
                                      txt_TagName.Text.Trim(),
                                      txt_SysTAG.Text.Trim(),
                                      txt_TagContent.Value
                                  };
            string[] Item_Name = { "TagLBID", "TagName", "SysTAG", "TagDESC" };
            IxriZa.DAL.Tag.SysTAG.SysTAG_Update(System.Convert.ToInt32(TagID), Item_Value, Item_Name);

            // The chosen category travels as lbid to the list page.
            Response.Redirect("SystagList.aspx?lbid=" + drp_Lblist.SelectedValue);
        }

        /// <summary>
        /// 获取当前信息
        /// </summary>
        private void GetSysTAG()
        {
            var SysInfo = SysTAG.GetSystagInfo(Convert.ToInt32(TagID));
            // Categories must be loaded before SelectedValue is set, because assigning a value not
            // among the items fails.
            ShowDrpLB();
            drp_Lblist.SelectedValue = SysInfo.TagLBID.ToString();
            txt_TagName.Text = SysInfo.TagName;
            txt_SysTAG.Text = SysInfo.SysTAG;
            txt_TagContent.Value = SysInfo.TagDESC;
        }

        private void ShowDrpLB()
        {
            var SysTagLBInfo = SysTAG.GetSysTAGLB_Items();
            foreach (SysTAGLB_ent item in SysTagLBInfo)
            {
                var Item = new System.Web.UI.WebControls.ListItem();
                Item.Value = item.SysLBID.ToString();
                Item.Text = item.LbNAME;
                drp_Lblist.Items.Add(Item);
            }
            // Placeholder with value "0" for when no category is chosen.
            drp_Lblist.Items.Insert(0, new System.Web.UI.WebControls.ListItem("所属分类", "0"));
        }

        private void SetControl()
        {
            string[] Form_Item = { "所属分类~!", "标签标识~!", "系统标签~!" };
            Control[] Form_Control = { drp_Lblist, txt_TagName, txt_SysTAG };
            base.Set_Control(Form_Item, Form_Control);
            // Non-admin users see the form but cannot save.
            OkBtn.Enabled = isAdmin;
        }
    }
}
