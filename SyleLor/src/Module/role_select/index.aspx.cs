/*
 * Lists every role in Repeater1. While binding, it builds StrRoleList, a block of client script
 * lines that fills a rolelist array with the role ids in display order. The ToId, ToName and
 * no_whole_role query values are kept in view state.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using IxriZa.DAL;
using IxriZa.Entities;

namespace SyleLor.SyleLor_Manager.Module.role_select
{
    public partial class index : IxriZa.WebPage.ValiPage
    {
        protected string StrRoleList = null;
        private int RoleCount = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Repeater1.ItemDataBound += new RepeaterItemEventHandler(Repeater1_ItemDataBound);

            this.ViewState["ToId"] = Request.QueryString.Get("ToId");
            this.ViewState["ToName"] = Request.QueryString.Get("ToName");
            this.ViewState["NoWholeDept"] = Request.QueryString.Get("no_whole_role");

            this.Repeater1.DataSource = Role.Get_RoleList();
            this.Repeater1.DataBind();

           
        }

        private void Repeater1_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            if (e.Item.ItemType == ListItemType.Item
                || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // For the third bound row with role id 7, this adds "rolelist[2]=7;". Header and
                // footer rows are skipped, so RoleCount stays equal to the next array index.
                this.StrRoleList += "rolelist[" + RoleCount + "]=" + ((RoleEntity)e.Item.DataItem).RoleId + ";\r\n";
                RoleCount++;
            }
        }
    }
}
