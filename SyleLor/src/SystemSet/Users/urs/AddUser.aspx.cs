/*
 * Admin page for creating a back-office user. On first load it attaches validation specs to the
 * user name, real name and email boxes. On submit it reads the role and both password entries
 * straight from the posted form, rejects a mismatch, hashes the password, and inserts the row
 * through Users_Insert. If the mail box is checked, it also emails the login address and
 * credentials to the new user's email address.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.Collection;
using IxriZa.Common;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.WebPage;
namespace SyleLor.SyleLor_Manager.SystemSet.Users.urs
{
    public class AddUser : FrmControl
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox UserName;
        protected TextBox YourName;
        protected TextBox Email;
        protected TextBox RoleName_List;
        protected CheckBox ActMail;
        protected Button OkBtn;
        protected UpdateProgress UpdateProgress1;

        protected void Page_Load(object sender, EventArgs e)
        {
            
            this.OkBtn.Click += new EventHandler(this.OkBtn_Click);
            if (!IsPostBack)
            {
                Set_Control();
            }
        }
        private void OkBtn_Click(object sender, EventArgs e)
        {
            // These three values come from raw form fields rather than from controls declared on
            // this class.
            string RoleId = Request.Form.Get("RoleId_List");
            string pwd = Request.Form.Get("Password1");
            if (pwd != Request.Form.Get("Password"))
            {
                // Throwing here stops the method before hashing and insert, so nothing is stored
                // on a mismatch.
                throw new Exception("二次输入的密码不一至，请重新输入密码！");
            }
            pwd = System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(pwd, "MD5");




            // Positional pairing with the field array below: the hashed password goes to UserPwd
            // and the role id to UserRole.
            string[] data = new string[] { UserName.Text.Trim()
                                               ,pwd
                                               ,YourName.Text.Trim()
                                               ,Email.Text.Trim()
                                               ,RoleId
                                            };
            string[] field = new string[] { "UserName", "UserPwd", "YourName","Email", "UserRole" };

            IxriZa.DAL.Users.Users_Insert(data, field);

            ShowMsgModal("增加成功！", "location.href=\"index.aspx\";");
            // Mail is sent only after the insert and the modal call have run.
            if (ActMail.Checked)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append("网站后台网址：" + SysRootUrl + "/SyleLor_Manager/Admin_login.aspx");
                sb.Append("<br />您的用户名：" + UserName.Text.Trim());
                // The body quotes the Password form value, not the stored hash.
                sb.Append("<br />密码：" + Request.Form.Get("Password"));
                IxriZa.DAL.EmlServer.Mailto("管理员为你开通了网站后台用户名及密码", sb.ToString(), Encoding.UTF8, Email.Text.Trim());
            }



        }

        private void Set_Control()
        {
            string[] field = new string[]{
                           "用户名~noChinese!",
                           "真实姓名~!",
                           "邮件地址~email!"
                       };
            Set_Control(field, 
                        this.UserName, 
                        this.YourName, 
                        this.Email);
        }


       
    }
}
