/*
 * Maintains system tag categories in a repeater. The add button and each row's button are enabled
 * only when isAdmin is true. A row command carries the category id in CommandName and the action
 * in CommandArgument: 0 renames the category from a posted field, and 1 deletes it. The repeater
 * is rebound after each add, rename or delete.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.DAL.Tag;
using IxriZa.Collection;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.WebSet.Template.systag
{
    /// <summary>
    /// 系统标签类别
    /// </summary>
    public partial class SystagLB : ValidationPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            Button3.Click += new EventHandler(Button3_Click);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            RepMain.ItemDataBound += new RepeaterItemEventHandler(RepMain_ItemDataBound);
            if (!IsPostBack)
            {
                RepMain_Bind();
                // The button's Enabled state is set only on the first load and is kept in view
                // state across postbacks.
                Button3.Enabled = isAdmin;             
            }

        }

        #region RepMain_ItemDataBound
        void RepMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                ((Button)e.Item.FindControl("Button1")).Enabled = isAdmin;
            }
        }
        #endregion

        #region RepMain_ItemCommand

        void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // For example, CommandName "5" with argument "0" reads the form field "TagLBNAME_5"
            // and saves it as the LbNAME of category 5. Any argument other than 0 or 1 only
            // rebinds.
            int commandargs = Convert.ToInt32(e.CommandArgument.ToString());
            int commandname = Convert.ToInt32(e.CommandName);
            switch (commandargs)
            {
                case 0:
                    // The markup must render each row's text input with the name "TagLBNAME_"
                    // followed by that row's id for the rename to find it.
                    SysTAG.SysTAGLB_Update(commandname, new string[] { Request.Form.Get("TagLBNAME_" + commandname.ToString()) }, "LbNAME");
                    break;
                case 1:
                    SysTAG.SysTAGLB_delete(commandname);
                    break;
            }
            RepMain_Bind();
        }
        #endregion

        #region 增加内容
        void Button3_Click(object sender, EventArgs e)
        {
            // The new name is trimmed before insert, and the rebind then shows it in the list.
            SysTAG.SysTAGLB_Insert(new string[] { txt_TagLBNAME.Text.Trim() }, "LbNAME");
            RepMain_Bind();
        } 
        #endregion
        
        #region 方法
        /// <summary>
        /// 系统标签类别列表——绑定
        /// </summary>
        private void RepMain_Bind()
        {
            RepMain.DataSource = SysTAG.GetSysTAGLB_Items();
            RepMain.DataBind();
        }
        #endregion
    }
}
