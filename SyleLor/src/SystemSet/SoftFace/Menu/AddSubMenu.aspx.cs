/*
 * Adds a sub-menu under a parent menu whose code arrives in the query string. On first load the
 * parent code is put into a read-only box, and validation rules are attached. The save button is
 * enabled only for administrators. Saving joins the parent code and the typed suffix into the new
 * menu ID, inserts the row, and returns to the parent's sub-menu list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using IxriZa.DAL;
namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public partial class AddSubMenu : IxriZa.WebPage.FrmControl 
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            Button1.Click += new EventHandler(Button1_Click);

            if (!IsPostBack)
            {
                //设置验证

                Set_Validator();
                // Set only on the first load; later postbacks keep this state.
                Button1.Enabled = this.isAdmin;
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(500);
            // The new ID is the parent code followed by the typed suffix; for example, parent "01"
            // and suffix "05" give "0105".
            string MenuId = sMENU_ID.Text + MENU_ID.Text.Trim();

            string[] col_val ={ MenuId, MENU_NAME.Text.Trim(), MENU_CODE.Text.Trim(), MENU_IMAGE.Text.Trim() };
            // These names pair with col_val by index, so both arrays must keep the same order.
            string[] col_name ={"MENU_ID","MENU_NAME","MENU_CODE","MENU_IMAGE"};
            SysMenu.SubMenu_Insert(col_val, col_name);
            // The parent code is JavaScript-encoded because it is placed inside a quoted string in
            // the redirect script.
            ShowMsgModal("增加成功！", "location.href='SubMenuList.aspx?MenuId=" + HttpUtility.JavaScriptStringEncode(sMENU_ID.Text.Trim()) + "';");
        }
        //设置验证
        private void Set_Validator()
        {

            sMENU_ID.Text = Request.QueryString.Get("MenuId");//菜单代码
            sMENU_ID.ReadOnly = true;
            //设置验证变量
            string[] TipT_Array ={ "菜单代码~4:int!","菜单名称~!" ,"菜单图标~noChinese!" 
                ,"模块地址~noChinese!"
            };
            //变量定义
            object[] Control_Array ={ MENU_ID, MENU_NAME, MENU_IMAGE
                , MENU_CODE
            };
            // Rules pair with controls by position, which puts the icon rule on MENU_IMAGE and the
            // module address rule on MENU_CODE.
            Set_Control(TipT_Array, Control_Array);

        }
    }
}
