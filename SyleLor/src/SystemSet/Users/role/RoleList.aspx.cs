/*
 * Lists roles in a repeater and deletes one on a row command. The command name is read as the
 * role's integer id and removed through Role.Delete, and then the list is bound again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
using IxriZa.Common;
using IxriZa.WebPage;
namespace SyleLor.SyleLor_Manager.SystemSet.Users.role
{
    public partial class RoleList : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every request, postbacks included, because the repeater
            // raises ItemCommand during the postback.
            repMain.ItemCommand += new RepeaterCommandEventHandler(repMain_ItemCommand);
            if (!IsPostBack) Bind();
        }

        private void repMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            Role.Delete(Convert.ToInt32(e.CommandName));
            Bind();
        }

        private void Bind()
        {
            repMain.DataSource = Role.Get_RoleList();
            repMain.DataBind();
        }
    }
}
