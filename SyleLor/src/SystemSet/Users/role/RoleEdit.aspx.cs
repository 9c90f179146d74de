/*
 * Form that adds a role or renames one. On the first load, a RoleId query value switches the page
 * to edit mode: it sets the title image and text and prefills ROLE_NAME from the URL-decoded
 * RoleName query value. It also registers a client-side check for ROLE_NAME through Set_Control.
 * On submit, the key comes from a posted ROLE_ID form field: empty means insert, anything else
 * means update. Afterwards the left frame is reloaded.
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
using IxriZa.Collection;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.SystemSet.Users.role
{
    public class RoleEdit : FrmControl
    {
        protected HtmlForm form1;
        protected Panel Panel1;
        protected Literal LitTitle;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox ROLE_NAME;
        protected Button Button1;
        protected UpdateProgress UpdateProgress1;

        protected string RoleId = null;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                //如果有角色Id,把角色信息填到textbox中
                RoleId = Request.QueryString.Get("RoleId");
                if (!string.IsNullOrEmpty(RoleId))
                {
                    LitTitle.Text = "<img src=\"" + SysRootUrl + "/SyleLor_Manager/images/sms_type13.gif\" align=\"absmiddle\" />   修改角色";
                    ROLE_NAME.Text = Server.UrlDecode(Request.QueryString.Get("RoleName"));
                }
                else
                    LitTitle.Text = "<img src=\"" + SysRootUrl + "/SyleLor_Manager/images/notify_new.gif\" align=\"absmiddle\" />  增加角色";

                //加载js控件判断代码
                string[] CheckControl ={ "角色名称~!" };
                // Entries in CheckControl are paired with the objects in this array by position.
                Set_Control(CheckControl, new object[] { ROLE_NAME
                          });
            }
            // Attached outside the IsPostBack block so the click handler exists on the postback
            // that raises it.
            Button1.Click += new EventHandler(Button1_Click);
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

            // Holds the request for 500 milliseconds before saving.
            System.Threading.Thread.Sleep(500);
            string key = Request.Form.Get("ROLE_ID");

            string[] Title ={ ROLE_NAME.Text.Trim() }; // key 为空为增加，否则为修改
            if (!string.IsNullOrEmpty(key))
            {
                // A key that is not numeric makes Convert.ToInt32 throw a FormatException before
                // any update happens.
                Role.Role_Update(Title, Convert.ToInt32(key), new string[] { "RoleName" });
            }
            else
            {
                Role.Role_Insert(Title, new string[] { "RoleName" });
            }
            ShowMsgModal("操作成功！", "parent.frames['leftFrame'].location.reload();");
        }
    }
}
