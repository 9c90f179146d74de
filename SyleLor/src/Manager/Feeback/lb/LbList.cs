/*
 * Lists message categories in a repeater and lets the user delete the ones that are not system
 * categories. Page_Load attaches the repeater events on every request but binds the data only on
 * the first load. ItemDataBound hides the delete button on rows whose isSys is not 0. ItemCommand
 * deletes the category whose id is carried in CommandName, then rebinds.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.Collection.Feeback;
using IxriZa.DAL.Feeback;
using IxriZa.Entities.Feeback;
using IxriZa.Common;
using IxriZa;


namespace SyleLor.SyleLor_Manager.Manager.Feeback.lb
{
    /// <summary>
    ///留言类别管理
    /// </summary>
    public partial class LbList : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handlers are attached on every request, postbacks included, so a row's delete
            // command still reaches repMain_ItemCommand.
            repMain.ItemDataBound += new RepeaterItemEventHandler(repMain_ItemDataBound);
            repMain.ItemCommand += new RepeaterCommandEventHandler(repMain_ItemCommand);
            if (!IsPostBack)
            {
                RepMain_Bind();
            }

        }

        #region repMain_ItemCommand
        private void repMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // CommandName holds the category id, not an action name, and Convert.ToInt32 throws if
            // it is not numeric. The rebind that follows drops the deleted row from the list.
            Ly.Lylb_delete(Convert.ToInt32(e.CommandName));
            RepMain_Bind();
        }
        #endregion
        #region repMain_ItemDataBound
        private void repMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Header, footer and separator rows have no data item, so only item and alternating
            // rows are inspected.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The delete button stays visible only when isSys is 0; for example, isSys 1 hides
                // it.
                int IsSys = ((LyLbEnt)e.Item.DataItem).isSys;
                ((LinkButton)e.Item.FindControl("DelBtn")).Visible = (IsSys == 0 ? true : false);


            }
        }
        #endregion


        /// <summary>
        /// 留言类别——绑定
        /// </summary>
        private void RepMain_Bind()
        {
            repMain.DataSource = Ly.Get_LyLBitems();
            repMain.DataBind();
        }


    }
}
