/*
 * Edits one custom variable tag, identified by the TagID in the query string. On first load the
 * category list is filled and the tag's fields are shown, with the wrapper markers removed from
 * its tag text. Saving puts the markers back around the typed name, updates the row, and returns
 * to the tag list for the selected category.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxriZa.DAL.Tag ;
using IxriZa.Collection.Tag ;
using IxriZa.Entities.Tag ;

namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    public partial class EditVarTAG :IxriZa.WebPage.FrmControl 
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            OkBtn.Click +=new EventHandler(OkBtn_Click);
            if (!IsPostBack)
            { 
                //'设置验证
                SetControl();
                //获取变量

                Get_VarTag();
            }
        }

        private void OkBtn_Click(object sender, EventArgs e)
        {

            //创建自定义变量标签
            string[] col_value = {drp_Lblist.SelectedValue,txt_TagName.Text.Trim(),
                                            "<!-solmerex."+txt_VarTAG.Text.Trim()+"-!>",txt_TagContent.Value
            };
            //创建变量名称
            string[] col_name = { "TagLBID", "TagName", "VarTAG", "TagContent" };

            // TagID is read again from the query string on each request, so the postback URL must
            // still carry it.
            int VarTagID = Convert.ToInt32(TagID);
            TagTEMP.VarTAG_Update(VarTagID, col_value, col_name);
            ShowMsgModal("修改成功！", "location.href='VarTAGLIST.aspx?lbid=" + drp_Lblist.SelectedValue + "';");
        }


        /*自定义标签*/

        private string TagID = HttpContext.Current.Request.QueryString.Get("TagID");
        /// <summary>
        /// '获取变量
        /// </summary>
        private void Get_VarTag()
        {
            VarTAG_ent var_tag = TagTEMP.GetVarTAG(Convert.ToInt32(TagID));
            // The list must be filled before SelectedValue is assigned, because the assigned value
            // has to match an existing item.
            ShowdrpVarlblist();
            drp_Lblist.SelectedValue = var_tag.TagLBID.ToString();
            txt_TagName.Text = var_tag.TagName;

            // Both replacements remove every match, not only those at the ends, so any marker text
            // inside the name is removed as well.
            txt_VarTAG.Text = var_tag.VarTAG.Replace("<!-solmerex.", "").Replace("-!>", "");
            txt_TagContent.Value = var_tag.TagContent;
        }
        /// <summary>
        /// '显示栏目
        /// </summary>
        private void ShowdrpVarlblist()
        {

            VarLBTAGCollection arry = TagTEMP.GetVarLBTAGCollection();
            foreach(VarLBTAG ent in arry)
            {
                ListItem li = new ListItem();
                li.Value = ent.VarLBID.ToString();
                li.Text = ent.VarNAME;
                drp_Lblist.Items.Add(li);
            }
            // Inserted after the loop so the "0" prompt comes first; the required-field rule in
            // SetControl applies to this list.
            drp_Lblist.Items.Insert(0, new ListItem("请选择所属类别！", "0"));
        }

        private void SetControl()
        {
            //'设置验证
            string[] TipT_Array ={"选择所属分类~!" ,"变量标识~!" ,"变量标签~noChinese!" ,"标签内容~!"};
            //变量定义
            object[] Control_Array ={drp_Lblist ,txt_TagName ,txt_VarTAG ,txt_TagContent};
            Set_Control(TipT_Array, Control_Array);
        }
    }
}
