/*
 * Lets the signed-in user change their password and email. The first load greets the user by name
 * and role and fills the email box. The OK button checks the old password against the stored hash
 * and checks that the two new entries match. It then saves the new hash and the email.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using SolvoVel;
using IxriZa.Entities;
using IxriZa.Common;
using IxriZa.WebPage;


namespace SyleLor.SyleLor_Manager.SystemSet.Users.person_info
{
    public partial class index : FrmControl
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            this.OkBtn.Click += OkBtn_Click;
            if (!IsPostBack)
            {
                Set_Control();
              
                
            }
        }

        void OkBtn_Click(object sender, EventArgs e)
        {
            UsersEntity MyEnt = IxriZa.DAL.Users.Get_UserInfo(this.User.Identity.Name);
            // The password fields are read from the raw form post by name, not from server
            // controls.
            string OldPwd = this.Request.Form.Get("OLDPwd");
            string Pwd1 = this.Request.Form.Get("Pwd1");
            string Pwd2 = this.Request.Form.Get("Pwd2");
            // HashPasswordForStoringInConfigFile yields an uppercase hex string, so the stored
            // UserPwd must be in the same form for the comparison to succeed.
            OldPwd = FormsAuthentication.HashPasswordForStoringInConfigFile(OldPwd, "MD5");
           
             if (OldPwd != MyEnt.UserPwd)
            {
                // A thrown exception stops the handler before any update is made.
                throw new Exception("旧密码不正确！");
            }
            if (Pwd1 != Pwd2)
            {
                throw new Exception("二次密码输入不一至，请重新输入！");
            }
            // These values pair by position with TmpField.
            string[] Values = { FormsAuthentication.HashPasswordForStoringInConfigFile(Pwd2, "MD5"),txt_Email.Text.Trim() };
            int UserID = Convert.ToInt32(MyEnt.UserId);
            string[] TmpField = {"UserPwd","Email"};
            IxriZa.DAL.Users.Users_Update(UserID, Values, TmpField);           
            ShowMsgModal("修改成功！");
        }


        void Set_Control()
        {
            UsersEntity userInfo = IxriZa.DAL.Users.Get_UserInfo(this.User.Identity.Name);
            string RoleName = userInfo.RoleNameList;

            // Admin users get a fixed role label in place of their role list.
            if (userInfo.isAdmin == 1)
            {
                RoleName = "系统管理员";
            }
           
          
                lit_Info.Text = "您好！" + userInfo.YourName + ",您的用户名为：<span style=\"color:red\">" + userInfo.UserName + "</span>,所属角色为：" + RoleName;
            
            txt_Email.Text = userInfo.Email;
            string[] Ids = { "邮件地址~email!" };
      
            // This call resolves to the inherited two-argument Set_Control, not to this
            // parameterless method.
            Set_Control(Ids, txt_Email);
         }

    }
}
