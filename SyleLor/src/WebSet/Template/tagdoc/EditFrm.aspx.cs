/*
 * Edits one tag description record picked by the TagID query value. On the first request
 * Get_TagData reads the record, fills the category list and copies the stored values into the
 * controls, then SetControl hands label texts and their controls to the base class. On a postback
 * the button handler sends four values, matched by position to four column names, to
 * TagTEMP.TagDESC_Update. It then shows a modal message whose script returns to DescList.aspx for
 * the chosen category. The click handler is attached on every load because ASP.NET keeps no event
 * wiring between requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxriZa.DAL.Tag;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tagdoc
{
    public class EditFrm :IxriZa.WebPage.FrmControl
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.TextBox txt_TagName;
        protected System.Web.UI.WebControls.Label lable1;
        protected System.Web.UI.WebControls.DropDownList UtimeFormat;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.DropDownList drp_TempLB;
        protected System.Web.UI.HtmlControls.HtmlTextArea txt_TagDesc;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.Label Label18;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Button OkBtn;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        /// <summary>
        /// Read once when the page object is built; a missing TagID gives null, which
        /// Convert.ToInt32 turns into 0, while non-numeric text throws a FormatException.
        /// </summary>
        string TagId = System.Web.HttpContext.Current.Request.QueryString.Get("TagID");
        protected void Page_Load(object sender, EventArgs e)
        {
            this.OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!this.IsPostBack)
            {
                this.Get_TagData();
                this.SetControl();
            }
        }
        private void OkBtn_Click(object sender,EventArgs e)
        {
            // Each entry lines up with the column name at the same index in _field below, so the
            // two arrays must always be changed together.
            string[] _value = { this.drp_TempLB.SelectedValue, this.txt_TagName.Text.Trim(), this.txt_TagDesc.Value.Trim(), this.UtimeFormat.SelectedValue};
            int _id = Convert.ToInt32(this.TagId);
            string[] _field = { "LBID", "TagName", "DescTAG", "uTimeFormat" };
            TagTEMP.TagDESC_Update(_id,_value,_field);
            // If the placeholder category was left selected, the return link carries lbid=0.
            this.ShowMsgModal("修改成功！", "location.href='DescList.aspx?lbid=" + drp_TempLB.SelectedValue + "';");
        }
        private void Get_TagData()
        {
            TagDESC_ent _tag  = TagTEMP.Get_TagDESC(Convert.ToInt32(this.TagId));
            this.txt_TagName.Text = _tag.TagName;
            this.txt_TagDesc.Value = _tag.ContentTAG;
            // The list is filled before the stored category is selected, since SelectedValue can
            // only pick an item that already exists in the list.
            this.ShowDrpLB();
            this.drp_TempLB.SelectedValue=_tag.TagLbID.ToString();
            this.UtimeFormat.SelectedValue = _tag.uTimeFormat.ToString();
        }

        private void ShowDrpLB()
        {
            TagDescLBCollection LB = TagTEMP.Get_TagDescLBItems();
            foreach (TagDESCLB_ent lb in LB)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                item.Value = lb.LBID.ToString();
                item.Text = lb.LBNAME;
                drp_TempLB.Items.Add(item);
            }
            // Inserted at index 0 after the loop so the placeholder with value 0 stays first
            // whatever the collection returned.
            drp_TempLB.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择所属类别", "0"));
        }
        private void SetControl()
        {
            // Each text is paired by position with the control at the same index of _obj, so both
            // arrays must keep the same length and order.
            string[] _setValue = { "所属分类~!", "标签名称~!" };
            object[] _obj = { this.drp_TempLB, this.txt_TagName };
            this.Set_Control(_setValue, _obj);
        }
    }
}
