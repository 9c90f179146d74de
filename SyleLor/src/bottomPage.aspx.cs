/*
 * Writes the logged-in user's name and role into the footer: it loads the user record by
 * User.Identity.Name and places both in Literal1 as HTML.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
using IxriZa.Entities;

using System.Web.Caching;
using SolvoVel;
namespace  SyleLor.SyleLor_Manager
{
    public partial class bottomPage : IxriZa.WebPage.CopyRight
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Literal Literal1;
        protected System.Web.UI.WebControls.Literal LitCopyRight;

        protected void Page_Load(object sender, EventArgs e)
        {


            var userinfo = IxriZa.DAL.Users.Get_UserInfo(User.Identity.Name);
            string RoleTemp = "系统管理员";
            // An isAdmin value of 1 shows the fixed administrator label, and any other value shows
            // the user's RoleNameList.
            if (userinfo.isAdmin != 1)
            {
                RoleTemp = userinfo.RoleNameList;
            }

            // Both values are shown inside red spans.
            Literal1.Text = "当前用户：<span style=\"color:red\">" + User.Identity.Name + "</span>&nbsp;&nbsp;所属角色：<span style=\"color:red\">" + RoleTemp + "</span>";
        }
    }
}
