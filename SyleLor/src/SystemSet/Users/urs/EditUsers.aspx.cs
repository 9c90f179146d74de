/*
 * Edits one user's login name, real name, email, roles and, optionally, password. On the first
 * load, Get_UserInfo fills the form from the user named in the query string and registers
 * validation rules. OkBtn_Click reads the two password fields and the role list directly from
 * posted form values and hashes the password. It then updates four columns when the password is
 * left blank, or five when it is not.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Common;
using System.Web.Security;

namespace SyleLor.SyleLor_Manager.SystemSet.Users.urs
{
    public partial class EditUsers : FrmControl
    {
        /// <summary>
        /// 用户所属角色列表
        /// </summary>
        protected string Selected_RoleIds = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every request, postbacks included, because the click is
            // raised during a postback.
            OkBtn.Click += new EventHandler(OkBtn_Click);

            if (!IsPostBack)
            {
                Get_UserInfo(Request.QueryString.Get("UserName"));
            }
        }
        /// <summary>
        /// 保存用户信息
        /// </summary>
        private void OkBtn_Click(object sender, EventArgs e)
        {
            // RoleId_List, Password1 and Password are read from raw form fields, not from server
            // controls.
            string roleId = Request.Form.Get("RoleId_List");
            string pwd=Request.Form.Get("Password1");

            //判断密码是否一致
            if (pwd != Request.Form.Get("Password"))
                throw new Exception("二次输入的密码不一至，请重新输入密码！");

            pwd = FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5");

            // The order matches the five column names below. The four-column update takes indexes
            // 0, 2, 3 and 4, which skips the hash at index 1.
            string[] value = new string[]{
                UserName.Text.Trim(),
                pwd,
                YourName.Text.Trim(),
                Email.Text.Trim(),
                roleId
            };

            //密码留空则不修改原密码
            if (string.IsNullOrEmpty(Request.Form.Get("Password")))
                IxriZa.DAL.Users.Users_Update(Convert.ToInt32(lit_UserId.Text.Trim()), new string[] { value[0], value[2], value[3], value[4] },
                                "UserName", "YourName", "Email", "UserRole");
            else
                IxriZa.DAL.Users.Users_Update(Convert.ToInt32(lit_UserId.Text.Trim()), value,
                                "UserName", "UserPwd", "YourName", "Email", "UserRole");

            this.ShowMsgModal("更新成功！");
        }

        /// <summary>
        /// 获取用户信息
        /// </summary>
        /// <param name="UserName"></param>
        private void Get_UserInfo(string UserName)
        {
            UsersEntity ue = IxriZa.DAL.Users.Get_UserInfo(UserName);
            // OkBtn_Click later parses this text with Convert.ToInt32, so it must hold the numeric
            // user id.
            lit_UserId.Text = ue.UserId;
            this.UserName.Text = ue.UserName;
            this.YourName.Text = ue.YourName;
            // The user's role ids are kept in a field the page markup can read.
            Selected_RoleIds = ue.UserRole;

            this.Email.Text = ue.Email;
            this.RoleName_List.Text = ue.RoleNameList;
            Set_Control();
            // For an admin account, saving is enabled only when the current viewer is an admin.
            // For other accounts, the button's state is left unchanged.
            if (ue.isAdmin == 1)
            {
                if (isAdmin)
                    OkBtn.Enabled = true;
                else
                    OkBtn.Enabled = false;
            }
        }

        /// <summary>
        /// 控件验证设置
        /// </summary>
        private void Set_Control()
        {
            // Each rule string pairs with the control at the same index, in the order UserName,
            // YourName, Email.
            base.Set_Control(new string[] { "用户名~noChinese!", "真实姓名~!", 
                                        "邮件地址~email!"}, new object[] { UserName, YourName, Email });
        }
    }
}
