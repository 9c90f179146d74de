/*
 * Edits the master menu entry chosen by the MenuId query value. On first load it registers
 * validators and fills a read-only ID box. It fills the name, image and URL boxes from the entry
 * found through FindMenuItem, and enables saving only for admins. Saving writes the three trimmed
 * fields back under the same query ID, then reloads the parent document.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public class EditMasterMenu : FrmControl
    {
        #region 窗体对象


        protected HtmlHead Head1;

        protected HtmlForm form1;

        protected ScriptManager ScriptManager1;

        protected UpdatePanel UpdatePanel1;

        protected Panel Panel1;

        protected TextBox MENU_ID;

        protected TextBox MENU_NAME;

        protected TextBox MENU_IMAGE;

        protected TextBox MENU_URL;

        protected Button Button1;

        protected UpdateProgress UpdateProgress1;
        #endregion
        #region 事件处理
        protected void Page_Load(object sender, EventArgs e)
        {
            Button1.Click += Button1_Click;
            if (!IsPostBack)
            {
                Set_Validator();
                // Set only on first load; the Enabled state is kept in view state across
                // postbacks.
                Button1.Enabled = isAdmin;
            }
        }

        #region 编辑菜单事件处理
        void Button1_Click(object sender, EventArgs e)
        {
            string[] arrVal = new string[] { MENU_NAME.Text.Trim(), MENU_IMAGE.Text.Trim(), MENU_URL.Text.Trim() };
            // The ID is taken from the query string again, not from the read-only MENU_ID box.
            string MenuId = Request.QueryString.Get("MenuId");
            SysMenu.SysMenu_Update(MenuId, arrVal, new string[] { "MENU_NAME", "MENU_IMAGE", "MENU_URL" });
            ShowMsgModal("更新成功！", "parent.document.location.reload()");

        }
        #endregion
        #endregion
        #region 验证控件
        private void Set_Validator()
        {
            string[] arrConditions = new string[] { "菜单代码~int!", "菜单名称~!", "菜单图标~noChinese!" };
            Set_Control(arrConditions, new Control[] { MENU_ID, MENU_NAME, MENU_IMAGE });
            MENU_ID.ReadOnly = true;
            MENU_ID.CssClass = "Read_input_text";
            MENU_ID.Text = Request.QueryString.Get("MenuId");
            // Looked up by the ID text within the master menu list; the boxes below are filled
            // straight from the returned entry.
            SysMenuEntity sysitem = new SysMenuCollection().FindMenuItem(SysMenu.Get_SysMasterMenu(), MENU_ID.Text.Trim());
            MENU_NAME.Text = sysitem.MENU_NAME;
            MENU_IMAGE.Text = sysitem.MENU_IMAGE;
            // The URL box is filled from MENU_CODE, while saving writes its text to MENU_URL.
            MENU_URL.Text = sysitem.MENU_CODE;
        }
        #endregion
    }
}
