/*
 * Adds a template variable tag under a chosen tag category. The first load sets the validation
 * rules and fills the category list, which starts on a "0" placeholder. On OK, four values, each
 * matched by position to a column, are inserted with the tag name wrapped in its marker. The page
 * then shows a modal that opens the variable list for the same category.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxriZa.DAL;
using IxriZa.Collection.Tag;
using IxriZa.Entities.Tag;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    /// <summary>
    /// 模板变量标签增加
    /// </summary>
  public  partial class AddVarTAG : IxriZa.WebPage.FrmControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                //设置控件
              SetControl();
              ShowdrpVarlblist();
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {
            // The variable tag is stored wrapped as "<!-solmerex.NAME-!>"; for an input of "title"
            // the stored value is "<!-solmerex.title-!>".
            string[] Tagvalue = { this.drp_Lblist.SelectedValue, this.txt_TagName.Text.Trim(), "<!-solmerex." + this.txt_VarTAG.Text.Trim() + "-!>", this.txt_TagContent.Value};
            // The values and the column names pair by position.
            IxriZa.DAL.Tag.TagTEMP.VarTAG_Insert(Tagvalue, "TagLBID", "TagName", "VarTAG", "TagContent");
            // Passing lbid makes the list page open on the category the tag was just added to.
            this.ShowMsgModal("增加成功！", "location.href='VarTAGLIST.aspx?lbid="+this.drp_Lblist.SelectedValue+"';");
        }

        private void ShowdrpVarlblist()
        {
        VarLBTAGCollection vltag=IxriZa.DAL.Tag.TagTEMP.GetVarLBTAGCollection();
            foreach (VarLBTAG lb in vltag)
        {
            ListItem ltm = new ListItem();
            ltm.Value = lb.VarLBID.ToString();
            ltm.Text = lb.VarNAME;
            this.drp_Lblist.Items.Add(ltm);
        }
          // No item is selected explicitly, so the placeholder inserted at index 0 is what shows
          // first.
          drp_Lblist.Items.Insert(0, new ListItem("请选择所属类别！", "0"));
        }

        private void SetControl()
        {
            // The rules pair by position with the four controls. The tag itself gets the noChinese
            // rule, and the fourth control is an HTML text area, not a TextBox.
            string[] Set = { "选择所属分类~!", "变量标识~!", "变量标签~noChinese!", "标签内容~!" };
            this.Set_Control(Set, drp_Lblist,txt_TagName, txt_VarTAG, txt_TagContent);
        }
    }
}
