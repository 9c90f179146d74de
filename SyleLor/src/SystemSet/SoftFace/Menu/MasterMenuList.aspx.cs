/*
 * Lists the master system menus in a repeater, rebinding on every request and after each delete;
 * the delete link is enabled only for administrators.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SolvoVel;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.DAL.Product;
using IxriZa.Entities.Product;
using IxriZa.Collection.Product;
using IxriZa.Common;


namespace SyleLor.SyleLor_Manager.SystemSet.SoftFace.Menu
{
    public partial class MasterMenuList : ValidationPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            this.repMain.ItemCommand += repMain_ItemCommand;
            this.repMain.ItemDataBound += repMain_ItemDataBound;
            BindData();
        }

        void repMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows are handled, since other row types need not contain LinkButton1.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                //只有管理员才可以删除
                ((LinkButton)e.Item.FindControl("LinkButton1")).Enabled = this.isAdmin;
            }
        }

        void repMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // CommandName carries the key passed to the delete call; rebinding afterwards removes
            // the row from the page.
            SysMenu.SysMenu_Delete(e.CommandName);
            BindData();
        }

        void BindData()
        {
            repMain.DataSource = SysMenu.Get_SysMasterMenu();
            repMain.DataBind();
        }
    }
}
