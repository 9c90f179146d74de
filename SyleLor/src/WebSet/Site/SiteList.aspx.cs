/*
 * Lists web sites in a repeater with an open link per row and deletes a site on a row command. The
 * command name carries the site id. The site's directory name is read before the record is
 * deleted, because the lookup depends on the row still existing. That directory is then removed
 * from disk and the list is bound again.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL;
using IxriZa.Common;
using IxriZa.WebPage;
using IxriZa.Entities;
namespace SyleLor.SyleLor_Manager.WebSet.Site
{
    public partial class SiteList : ValidationPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            repMain.ItemCommand += new RepeaterCommandEventHandler(repMain_ItemCommand);
            repMain.ItemDataBound += new RepeaterItemEventHandler(repMain_ItemDataBound);
            if (!IsPostBack)
            {
                repMain_bind();
            }
        }

        private void repMain_ItemDataBound(object sender, RepeaterItemEventArgs e)
        {
            // Only data rows have a WebSite_ent item, so header, footer and separator rows are
            // skipped.
            if (e.Item.ItemType == ListItemType.Item || e.Item.ItemType == ListItemType.AlternatingItem)
            {
                // The default site opens at the system root URL, and every other site opens at its
                // SiteVer folder beneath it.
                int DefaultSite = ((WebSite_ent)e.Item.DataItem).DefaultSite;
                if (DefaultSite == 1)
                    ((Literal)e.Item.FindControl("lit_Url")).Text = "<a href=\"" + SysRootUrl + "/\" target=\"_blank\">打开</a>";
                else
                    ((Literal)e.Item.FindControl("lit_Url")).Text = "<a href=\"" + SysRootUrl + "/" + ((WebSite_ent)e.Item.DataItem).SiteVer + "/\" target=\"_blank\">打开</a>";
            }
        }

        private void repMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            Access SysDataAccess = new Access();
            int siteId;
            // An unparsable command name leaves siteId at 0.
            int.TryParse(e.CommandName, out siteId);
            string SiteVer = SysDataAccess.getFieldValue(string.Format("select SiteVer from WebSite where SiteID={0}", siteId));
            SysDataAccess.Dispose();
            WebSite.Delete(e.CommandName);
            // The folder is removed only when a directory name was found.
            if (!string.IsNullOrEmpty(SiteVer))
            {
                Funcs.DeleteDir(Server.MapPath("~/" + SiteVer));
            }
            repMain_bind();
        }

        private void repMain_bind()
        {
            repMain.DataSource = WebSite.Get_WebSiteList();
            repMain.DataBind();
        }
    }
}
