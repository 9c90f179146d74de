/*
 * Lists the description entries of one tag category, picked in a dropdown, one page at a time, and
 * lets each entry be deleted. On first load the dropdown is filled from the category list,
 * preselected from the lbid query value, and the repeater is bound. Every later change ends by
 * calling RepMain_Bind: switching category, deleting an entry or changing page. RepMain_Bind
 * fetches the whole category again and cuts the current page out of it in memory.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Wuqi.Webdiyer;
using IxriZa.WebPage;
using IxriZa.DAL;
using IxriZa.Common.HtmlControl;
using IxriZa.Entities;
using IxriZa.Collection.Wz;
using IxriZa.DAL.Wz;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;
using IxriZa.DAL.Tag;
namespace SyleLor.SyleLor_Manager.WebSet.Template.tagdoc
{
    public class DescList : ValidationPage
    {
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected DropDownList drp_Lblist;
        protected Panel Panel1;
        protected Repeater RepMain;
        protected Literal PageInfo;
        protected AspNetPager AspNetPager1;
        protected UpdateProgress UpdateProgress1;

        private string lbid = HttpContext.Current.Request.QueryString.Get("lbid");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached in code on every request, postbacks included, because postback
            // events fire after Page_Load and would have no handler if wiring happened only on
            // first load.
            drp_Lblist.SelectedIndexChanged += new EventHandler(drp_Lblist_SelectedIndexChanged);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            
            if (!Page.IsPostBack)
            {
                ShowDrpLB();
                // Runs after ShowDrpLB so that the query value can match an item already in the
                // list.
                if (!string.IsNullOrEmpty(lbid)) drp_Lblist.SelectedValue = lbid;
                RepMain_Bind();
            }
        }
         
        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // The repeater item's CommandName carries the description ID to delete. Rebinding
            // afterwards removes the row and lowers the record count.
            int DescID =Convert.ToInt32(e.CommandName);
            TagTEMP.TagDESC_Delete(DescID);
            RepMain_Bind();
        }

        private void drp_Lblist_SelectedIndexChanged(object sender, EventArgs e)
        {
            RepMain_Bind();
        }

        #region 获取资料库列表

        private void RepMain_Bind()
        {
            if (!string.IsNullOrEmpty(drp_Lblist.SelectedValue))
            {
                TagDescCollection _col = TagTEMP.Get_TagDescItems(Convert.ToInt32(drp_Lblist.SelectedValue));
                ArrayList arr = null;
                AspNetPager1.RecordCount = _col.Count;
               
                if (AspNetPager1.RecordCount == 0)
                {
                    AspNetPager1.CurrentPageIndex = 0;
                }

                // The code treats CurrentPageIndex as 1-based, so page n starts at PageSize*(n-1).
                // With PageSize 10 and 25 records, page 2 gives 20 < 25 and takes a full slice,
                // GetRange(10, 10). Page 3 gives 30 >= 25, so the else branch takes the 5 leftover
                // records with GetRange(20, 5).
                if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
                {
                    arr = _col.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
                }
                else
                {
                    int range = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;
                    arr = _col.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), range);
                }

                RepMain.DataSource = arr;
                RepMain.DataBind();
            }
        }

        /// <summary>
        /// 页码改变事件
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        /// 
        public void AspNetPager1_PageChanged(Object src, PageChangedEventArgs e)
        {
            this.AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            this.RepMain_Bind();
        }

        /// <summary>
        /// 绑定分类列表
        /// </summary>
        private void ShowDrpLB()
        {
            // No placeholder item is added, so the first category is the one selected by default.
            TagDescLBCollection _col = IxriZa.DAL.Tag.TagTEMP.Get_TagDescLBItems();
          
            foreach (TagDESCLB_ent _ent in _col)
            {
                ListItem mItem = new ListItem();
                mItem.Value = _ent.LBID.ToString();
                mItem.Text = _ent.LBNAME;
                drp_Lblist.Items.Add(mItem);
            }
        }

        #endregion
    }
}
