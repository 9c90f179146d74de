/*
 * Form that creates a tag template. The first load fills the category drop-down, with a leading
 * prompt entry whose value is "0", and registers client-side checks for the category, the name and
 * the two length boxes. OkBtn gathers seven field values and passes them to TagTEMP.TagTemp_Insert
 * together with a parallel array of column names. It then redirects the browser to the template
 * list for the chosen category.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL.Tag;
using IxriZa.DAL;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.Common;

namespace SyleLor.SyleLor_Manager.WebSet.Template.tagtmp
{
    public class AddTagTEMP : FrmControl
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_TempLB;
        protected TextBox txt_TagName;
        protected TextBox txt_TitleLen;
        protected TextBox txt_DocLEN;
        protected DropDownList UtimeFormat;
        protected HtmlTextArea txt_TagContent;
        protected Label Label1;
        protected Label Label2;
        protected Label Label3;
        protected HtmlTextArea txt_TagList;
        protected Label Label4;
        protected Label Label14;
        protected Label Label5;
        protected Label Label6;
        protected Label Label7;
        protected Label Label8;
        protected Label Label13;
        protected Label Label9;
        protected Label Label10;
        protected Label Label11;
        protected Label Label12;
        protected Label Label15;
        protected Label Label16;
        protected Label Label17;
        protected Button OkBtn;
        protected UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Wired on every request, so the handler exists on the postback that fires it.
            OkBtn.Click += new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            {
                ShowdrpList();
                SetControl();
            }
        }

        void OkBtn_Click(object sender, EventArgs e)
        {
            // TagValue and ParameName must keep the same length and order: index i of one names
            // index i of the other. For example, txt_TitleLen.Text goes with "TitleLEN" and
            // UtimeFormat.SelectedValue goes with "UtimeFormat".
            string [] TagValue = {
                                  drp_TempLB.SelectedValue,
                                  txt_TagName.Text.Trim(),
                                  txt_TagContent.Value,
                                  txt_TagList.Value,
                                  txt_TitleLen.Text.Trim(),
                                  txt_DocLEN.Text.Trim(),
                                  UtimeFormat.SelectedValue
                                  };
             string []ParameName={
                                   "TagLbID",
                                   "TagName",
                                    "ContentTAG",
                                    "ListTAG",
                                    "TitleLEN",
                                    "DocLEN",
                                    "UtimeFormat"                                
                                 };
             // The length boxes are passed as trimmed text. Any numeric conversion is left to
             // TagTemp_Insert or to the client-side check.
             TagTEMP.TagTemp_Insert(TagValue, ParameName);

             // The list page gets the selected category id as lbid. If the prompt entry were still
             // selected, this would be "0".
             ShowMsgModal("增加成功！", "location.href='TagTempList.aspx?lbid=" + this.drp_TempLB.SelectedValue + "';");
        }
        /// <summary>
        /// 显示类别下拉框
        /// </summary>
        private void ShowdrpList()
        {
            TagTempLBCollection LBList = TagTEMP.TagTempLBItems();
            foreach (TagTEMPLB_ent Solmerex in LBList)
            {
                ListItem Item = new ListItem();
                Item.Value = Solmerex.TagLBID.ToString();
                Item.Text = Solmerex.TagLBNAME;
                this.drp_TempLB.Items.Add(Item);
            }
            // Inserted at index 0 after the loop, so the prompt with value "0" sits above every
            // category and is the default selection.
            this.drp_TempLB.Items.Insert(0, new ListItem("请选择所属分类", "0"));
        }
        /// <summary>
        /// 控件验证
        /// </summary>
        private void SetControl()
        {
            // The four rule strings pair by position with the four controls below. txt_TagContent,
            // txt_TagList and UtimeFormat get no client-side check.
            string[] CheckControl ={ "所属分类~!", "标签名称~!", "标题长度~int!", "简介长度~int!" };
            Set_Control(CheckControl, new object[] { drp_TempLB, txt_TagName, txt_TitleLen, txt_DocLEN
                          
                          });
        }

    }
}
