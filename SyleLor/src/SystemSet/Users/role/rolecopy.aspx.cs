/*
 * Copies a role under a new name. The first load fills the name box with the URL-decoded RoleName
 * query value plus a suffix and registers that box for validation. The click handler loads the
 * role named by the ROLE_ID form field, renames it, calls Role.Copy, then runs script that alerts
 * and reloads the left frame.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
using IxriZa.WebPage;
using System.Threading;
using IxriZa.Collection;
using IxriZa;
using IxriZa.Common.HtmlControl;
using IxriZa.Entities;
namespace SyleLor.SyleLor_Manager.SystemSet.Users.role
{
    /// <summary>
    /// 角色复制页面
    /// </summary>
    public partial class RoleCopy : FrmControl
    {

        /// <summary>
        /// RoleId is set only on the first load and is not kept across postbacks, so the click
        /// handler reads ROLE_ID from the form instead.
        /// </summary>
        protected string RoleId = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                RoleId = Request.QueryString.Get("RoleId");
                ROLE_NAME.Text = Server.UrlDecode(Request.QueryString.Get("RoleName")) + " 的复制";
                Set_Control(new string[] { "角色名称~!" }, ROLE_NAME);

            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            // The request thread is blocked for one second before the copy runs.
            Thread.Sleep(1000);
            RoleEntity ent = Role.Get_RoleInfo(Convert.ToInt32(Request.Form.Get("ROLE_ID").ToString()));
            ent.RoleName = ROLE_NAME.Text.Trim();
            Role.Copy(ent);
            // The script is registered on UpdatePanel1 so that it runs after the partial postback.
            ScriptManager.RegisterStartupScript(UpdatePanel1, typeof(UpdatePanel), "SucceessMsg", "alert(\"复制成功\");parent.frames['leftFrame'].location.reload();", true);
        }

    }
}
