/*
 * Lists the variable tags of the library chosen in a dropdown, one page at a time, and deletes a
 * tag when a repeater command fires. The first request fills the dropdown, preselects the library
 * given by lbid and binds. Later library changes, page changes and deletes all bind again through
 * RepMain_Bind, which slices the current page out of the full collection.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.WebPage;
using IxriZa.DAL.Tag;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;
using SolvoVel;

namespace SyleLor.SyleLor_Manager.WebSet.Template.mytag
{
    /// <summary>
    /// 变量标签列表...
    /// </summary>
    public partial class VarTAGLIST : ValidationPage
    {
        /// <summary>
        /// Read from the current request's query string when the page object is constructed; null
        /// if absent.
        /// </summary>
        private string lbid = HttpContext.Current.Request.QueryString.Get("lbid");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both handlers are attached on every request so postback events still reach them.
            drp_Lblist.SelectedIndexChanged += new EventHandler(this.drp_Lblist_SelectedIndexChanged);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(this.RepMain_ItemCommand);
            if (!IsPostBack)
            {
                ShowdrpVarlblist();
                if (!string.IsNullOrEmpty(lbid)) drp_Lblist.SelectedValue = lbid;
                RepMain_Bind();
            }
        }

        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The command name carries the tag id; the list is bound again after the delete so the
            // row disappears.
            TagTEMP.VarTAG_Delete(Convert.ToInt32(e.CommandName));
            RepMain_Bind();
        }

        private void drp_Lblist_SelectedIndexChanged(object sender, EventArgs e)
        {
            RepMain_Bind();
        }

        private void RepMain_Bind()
        {
            // Nothing is bound while no library is selected.
            if (!string.IsNullOrEmpty(drp_Lblist.SelectedValue))
            {
                ArrayList TagList = null;
                VarTAGCollection Lists = TagTEMP.GetVarTAGCollection(Convert.ToInt32(drp_Lblist.SelectedValue));
                AspNetPager1.RecordCount = Lists.Count;
                if (AspNetPager1.RecordCount == 0) { AspNetPager1.CurrentPageIndex = 0; }
                // CurrentPageIndex is treated as one-based. With PageSize 10 and 25 tags, page 2
                // passes and takes GetRange(10, 10). Page 3 fails, so RemainNum is 25 - 20 = 5 and
                // GetRange(20, 5) takes the last five.
                if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
                {
                    TagList = Lists.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
                }
                else
                {
                    int RemainNum = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;
                    TagList = Lists.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), RemainNum);

                }
                RepMain.DataSource = TagList;
                RepMain.DataBind();
            }

        }


        /// <summary>
        /// 绑定变量标签库类型
        /// </summary>
        private void ShowdrpVarlblist()
        {
            // No placeholder item is added, so the first library is the default selection.
            VarLBTAGCollection Lists = TagTEMP.GetVarLBTAGCollection();
            foreach (VarLBTAG slist in Lists)
            {
                ListItem Ls = new ListItem();
                Ls.Value = slist.VarLBID.ToString();
                Ls.Text = slist.VarNAME;
                drp_Lblist.Items.Add(Ls);
            }
        }

        /// <summary>
        /// 分页..
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        public void AspNetPager1_PageChanged(Object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            // The requested page is stored before binding, because RepMain_Bind slices by
            // CurrentPageIndex.
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            RepMain_Bind();
        }
    }
}
