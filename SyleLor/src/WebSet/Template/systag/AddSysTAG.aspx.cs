/*
 * Adds a system tag. On first load it fills the category drop-down and registers required-field
 * checks through the inherited Set_Control, enabling save only when isAdmin is set. On save it
 * inserts the four form values and redirects to the tag list filtered by the chosen category.
 */
using System;
using IxriZa.WebPage;
using IxriZa.DAL.Tag;
using IxriZa.Entities.Tag;
using System.Web.UI.WebControls;
using IxriZa.Collection.Tag;
 

namespace SyleLor.SyleLor_Manager.WebSet.Template.systag
{
    public partial class AddSysTAG : FrmControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every request, postbacks included, so the click is
            // handled when the form posts back.
            OkBtn.Click += new EventHandler(OkBtn_Click); 
            if (!IsPostBack)
            { 
                ShowDrpLB();//显示所属分类[绑定下拉框]
                SetControl();//设置表单中的相关选项，保存按钮的状态控制权限，必须得是管理员才能操作按钮
            }  
        } 
        private void OkBtn_Click(object sender, EventArgs e)
        {
            string[] arrvalue =
            { 
                drp_Lblist.SelectedValue, 

                txt_TagName.Text.Trim(),

                txt_SysTAG.Text.Trim(),

                txt_TagContent.Value 
            };
            // Paired by index with arrvalue, so both arrays must keep the same order.
            string[] arrfield =
            { 
                "TagLBID", 

                "TagName",

                "SysTAG",

                "TagDESC"
            };
            SysTAG.SysTAG_Insert(arrvalue, arrfield); 
            Response.Redirect("SystagList.aspx?lbid=" + drp_Lblist.SelectedValue);
        }

        //显示所属分类
        private void ShowDrpLB()
        { 
            SysTAGLBCollection sysTAGLBCollection = SysTAG.GetSysTAGLB_Items();
            foreach (SysTAGLB_ent sysTAGLB_Ent in sysTAGLBCollection)
            {
                ListItem li = new ListItem();
                li.Value = sysTAGLB_Ent.SysLBID.ToString();
                li.Text = sysTAGLB_Ent.LbNAME;
                drp_Lblist.Items.Add(li);
            }
            // The placeholder with value "0" is inserted after binding so it sits first.
            drp_Lblist.Items.Insert(0, new ListItem("所属分类", "0"));
        }

        //设置表单中的相关选项，保存按钮的状态控制权限，必须得是管理员才能操作按钮
        private void SetControl()
        {
            // Each expression is paired with the control at the same index in Need_Control_Items.
            string[] Need_Check_Items_Exps = new string[] { "所属分类~!", "标签标识~!", "系统标签~!" };
            Object[] Need_Control_Items = new Object[] { drp_Lblist, txt_TagName, txt_SysTAG };
            Set_Control(Need_Check_Items_Exps, Need_Control_Items);
            OkBtn.Enabled = isAdmin;
        }
    }
}
