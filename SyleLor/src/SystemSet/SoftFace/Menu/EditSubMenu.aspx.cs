/*
 * Edit page for one submenu, keyed by the MenuId query-string value. On first load it splits that
 * key into a two-character prefix and a remainder, shows both read-only, attaches validation
 * specs, and fills the name, image and code boxes from the matching entry among all submenus. On
 * submit it sends the unsplit key and the trimmed box values to SysMenu.SubMenu_Update. It then
 * shows a modal whose script returns to the list page for the prefix.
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
    public class EditSubMenu : FrmControl
    {
        protected HtmlForm form1;
        protected Panel Panel1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox sMENU_ID;
        protected TextBox MENU_ID;
        protected TextBox MENU_NAME;
        protected TextBox MENU_IMAGE;
        protected TextBox MENU_CODE;
        protected Button Button1;
        protected UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every request, postbacks included, so the button's Click
            // can be raised when the form posts back.
            this.Button1.Click += new EventHandler(Button1_Click);
            if (!IsPostBack)
            {
                Set_Validator();
                // Only set on first load; postbacks keep whatever enabled state the control
                // carries forward.
                Button1.Enabled = isAdmin;
            }
        }

        void Button1_Click(object sender, EventArgs e)
        {
            System.Threading.Thread.Sleep(500);
            string MenuId = Request.QueryString.Get("MenuId");
            // Values pair with field names by position, so data[i] is stored under field[i]; the
            // MENU_ID column gets the full query-string key, not the read-only remainder box.
            string[] data = new string[] { MenuId,
                                     this.MENU_NAME.Text.Trim (),
                                     this.MENU_CODE.Text.Trim (),
                                     this.MENU_IMAGE.Text.Trim ()
                                       };
            string[] field = new string[] { "MENU_ID", "MENU_NAME", "MENU_CODE", "MENU_IMAGE" };

            SysMenu.SubMenu_Update(MenuId, data, field);

            // The prefix is JavaScript-encoded because it is spliced into a script string literal.
            ShowMsgModal("修改成功！", "location.href='SubMenuList.aspx?MenuId="+HttpUtility.JavaScriptStringEncode(this.sMENU_ID.Text.Trim())+"'");
        }

        void Set_Validator()
        {
            string MenuId = Request.QueryString.Get("MenuId");
            // For a key such as "0312" this gives prefix "03" and remainder "12"; a key shorter
            // than two characters makes Substring throw.
            string sMENU_ID = MenuId.Substring(0, 2);
            string MENU_ID = MenuId.Substring(2);
            this.sMENU_ID.Text = sMENU_ID; 
            this.MENU_ID.Text = MENU_ID;
            this.sMENU_ID.ReadOnly = true; 
            this.MENU_ID.ReadOnly = true; 

            string[] field = new string[]{
                           "菜单代码~4:int!",
                           "菜单名称~!",
                           "菜单图标~noChinese!",
                           "模块地址~noChinese!"
                       };
            // Four spec strings and four controls are passed in matching order.
            Set_Control(field,
                        this.MENU_ID,
                        this.MENU_NAME,
                        this.MENU_IMAGE,
                        this.MENU_CODE);

            SysMenuCollection MenuList = SysMenu.Get_AllSubMenu();
            // The lookup uses the unsplit key, the same one the update later sends.
            SysMenuEntity SubMenu_Entity = new SysMenuCollection().FindMenuItem(MenuList, MenuId);
            this.MENU_NAME.Text = SubMenu_Entity.MENU_NAME;
            this.MENU_IMAGE.Text = SubMenu_Entity.MENU_IMAGE;
            this.MENU_CODE.Text = SubMenu_Entity.MENU_CODE;
            
        }

    }
}
