using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL.Tag;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tagdoc
{
    /// <summary>
    /// 增加标签库..
    /// </summary>
    public partial class AddFRM : FrmControl
    {

        /// <summary>
        ///初始化等..
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers wired in code must be attached on every request, postbacks included, or the
            // button click never fires.
            this.OkBtn.Click += new EventHandler(this.OkBtn_Click);
            if (!Page.IsPostBack)
            {
                // Fill the list before SetControl so the validation set up there sees the category
                // list with its placeholder.
                ShowDrpLB();
                this.SetControl();
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // Values line up by position with the keys in ParamsKey, so both arrays must keep the
            // same order and length.
            string[] ParamsValue = new string[] { this.drp_TempLB.SelectedValue, this.txt_TagName.Text.Trim(), this.txt_TagDesc.Value.Trim(), UtimeFormat.SelectedValue };
            string[] ParamsKey = new string[] { "LBID", "TagName", "DescTAG", "uTimeFormat" };
            TagTEMP.TagDESC_Insert(ParamsValue, ParamsKey);
            // After inserting, the page returns to the description list filtered by the category
            // that was just used.
            ShowMsgModal("增加成功！", "location.href='DescList.aspx?lbid=" + this.drp_TempLB.SelectedValue + "';");
        }

        /// <summary>
        /// 解档所有的标签类型。

        /// </summary>
        private void ShowDrpLB()
        {
            TagDescLBCollection LBlist = TagTEMP.Get_TagDescLBItems();
            foreach (TagDESCLB_ent ent in LBlist)
            {
                ListItem Ls = new ListItem();
                Ls.Value = ent.LBID.ToString();
                Ls.Text = ent.LBNAME;
                this.drp_TempLB.Items.Add(Ls);
            }
            // The placeholder is inserted at index 0 after the loop, so it always sits above the
            // real categories and carries the value "0".
            this.drp_TempLB.Items.Insert(0, new ListItem("请选择所属类别", "0"));
        }

        private void SetControl()
        {
            // Each message is paired by position with the control at the same index in ControlList.
            string[] CustomMsg = { "所属分类~!", "标签名称~!" };
            object[] ControlList = { this.drp_TempLB, this.txt_TagName };
            Set_Control(CustomMsg, ControlList);
        }
    }
}
