/*
 * Edits one tag template record identified by the TagID query value. On the first request
 * GetTagTemp fills the category list, selects the stored category and copies name, lengths,
 * content, list markup and time format into the controls. SetControl then passes four label texts
 * with their controls to the base class. On a postback the button handler reads TagID again and
 * sends seven values with seven matching column names to TagTEMP.TagTemp_Update. It then shows a
 * modal message whose script goes to TagTempList.aspx for the selected category. The click handler
 * is attached on every load because event wiring is not kept between requests.
 */
using System;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.DAL.Tag;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tagtmp
{
    public class TagTEMP_edit : IxriZa.WebPage.FrmControl
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DropDownList drp_TempLB;
        protected System.Web.UI.WebControls.TextBox txt_TagName;
        protected System.Web.UI.WebControls.TextBox txt_TitleLen;
        protected System.Web.UI.WebControls.TextBox txt_DocLEN;
        protected System.Web.UI.WebControls.DropDownList UtimeFormat;
        protected System.Web.UI.HtmlControls.HtmlTextArea txt_TagContent;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.HtmlControls.HtmlTextArea txt_TagList;
        protected System.Web.UI.WebControls.Label Label4;
        protected System.Web.UI.WebControls.Label Label14;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.Label Label7;
        protected System.Web.UI.WebControls.Label Label8;
        protected System.Web.UI.WebControls.Label Label13;
        protected System.Web.UI.WebControls.Label Label9;
        protected System.Web.UI.WebControls.Label Label10;
        protected System.Web.UI.WebControls.Label Label11;
        protected System.Web.UI.WebControls.Label Label12;
        protected System.Web.UI.WebControls.Label Label15;
        protected System.Web.UI.WebControls.Label Label16;
        protected System.Web.UI.WebControls.Label Label17;
        protected System.Web.UI.WebControls.Button OkBtn;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {   
            this.OkBtn.Click +=new EventHandler(OkBtn_Click);
            if (!this.IsPostBack)
            {
                GetTagTemp();
                SetControl();
            }
           
        }
        private void OkBtn_Click(object sender,EventArgs e)
        {
            // Read again here rather than kept in a field; a missing value makes _id 0 through
            // Convert.ToInt32, and non-numeric text throws.
            string _TagID = Request.QueryString.Get("TagID");
            // Values match _field by index; the two lengths go as trimmed text with no numeric
            // check in this method, and the content and list text are sent untrimmed.
            string[] _value ={drp_TempLB.SelectedValue,txt_TagName.Text.Trim(),txt_TagContent.Value ,txt_TagList.Value,txt_TitleLen.Text.Trim(),txt_DocLEN.Text.Trim(),UtimeFormat.SelectedValue};
            int _id = Convert.ToInt32(_TagID);
            string[] _field = { "TagLbID", "TagName", "ContentTAG", "ListTAG", "TitleLEN", "DocLEN", "UtimeFormat" };
            TagTEMP.TagTemp_Update(_id, _value, _field);
            // If the placeholder was left selected, the return link carries lbid=0.
            this.ShowMsgModal("修改成功！", "location.href='TagTempList.aspx?lbid=" + drp_TempLB.SelectedValue + "';");
        }
        private void GetTagTemp()
        {
            string _TagID = Request.QueryString.Get("TagID");
            TagTEMP_ent _tpl = TagTEMP.Get_TagTEMP(Convert.ToInt32(_TagID));
            // Filling the list first lets SelectedValue find the stored category id among the
            // items.
            this.ShowdrpList();
            this.drp_TempLB.SelectedValue = _tpl.TagLbID.ToString();
            this.txt_TagName.Text = _tpl.TagName;
            // The numeric lengths are shown as text and come back as text in OkBtn_Click.
            this.txt_DocLEN.Text = _tpl.DocLEN.ToString();
            this.txt_TitleLen.Text = _tpl.TitleLEN.ToString();
            this.txt_TagContent.Value = _tpl.ContentTAG;
            this.txt_TagList.Value = _tpl.ListTAG;
            this.UtimeFormat.SelectedValue = _tpl.UtimeFormat.ToString();
        }
        private void ShowdrpList()
        {
            TagTempLBCollection LB = TagTEMP.TagTempLBItems();
            foreach (TagTEMPLB_ent lb in LB)
            {
                System.Web.UI.WebControls.ListItem item = new System.Web.UI.WebControls.ListItem();
                item.Value = lb.TagLBID.ToString();
                item.Text = lb.TagLBNAME;
                drp_TempLB.Items.Add(item);
            }
            // Added after the loop at index 0, so the value-0 placeholder is always the first
            // entry.
            drp_TempLB.Items.Insert(0, new System.Web.UI.WebControls.ListItem("请选择所属分类", "0"));
        }
        private void SetControl()
        {
            // Labels pair by index with the controls in _obj; the two entries ending in ~int! go
            // with txt_TitleLen and txt_DocLEN.
            string[] _setValue = {  "所属分类~!", "标签名称~!", "标题长度~int!", "简介长度~int!" };
            object[] _obj = { drp_TempLB, txt_TagName, txt_TitleLen, txt_DocLEN };
            this.Set_Control(_setValue, _obj);
        }
    }
}
