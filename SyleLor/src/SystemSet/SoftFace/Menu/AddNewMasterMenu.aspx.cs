/*
 * Form for adding a master menu entry. On first load it registers client validation for the id,
 * name and image boxes, and enables the save button only for administrators. On save it passes the
 * four trimmed text values, with their column names, to SysMenu.SysMenu_Insert and then reloads
 * the parent page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Collection;
using IxriZa.DAL;

namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public partial class AddNewMasterMenu : IxriZa.WebPage.FrmControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            this.Button1.Click += new EventHandler(this.Button1_Click);
            if(!this.IsPostBack)
            {
                this.Set_Validator();
                Button1.Enabled = this.isAdmin;
              
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(500);
            // The value array and the column-name array are matched by position, so any change to
            // one must be made to the other.
            string[] info = new string[] { this.MENU_ID.Text.Trim()
				,this.MENU_NAME.Text.Trim()
				,this.MENU_IMAGE.Text.Trim()
				,this.MENU_URL.Text.Trim()
};
            SysMenu.SysMenu_Insert(info, new string[] { "MENU_ID", "MENU_NAME", "MENU_IMAGE", "MENU_URL" });
            ShowMsgModal("增加成功！", "parent.document.location.reload();");
        }

        private void Set_Validator()
        {
            this.Set_Control(new string[] { "菜单代码~2f:int!"
				,"菜单名称~!"
				,"菜单图标~noChinese!" }, new object[] { this.MENU_ID
				,this.MENU_NAME
				,this.MENU_IMAGE});
        }
    }
}
