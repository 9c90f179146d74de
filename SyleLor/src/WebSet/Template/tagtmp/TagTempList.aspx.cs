/*
 * Lists the tag templates of the category chosen in a drop-down one page at a time through an
 * AspNetPager, and deletes a template when a repeater command fires. On first load the category
 * can come from the lbid query value. After that it comes from the drop-down. A category change, a
 * delete and a page switch all call RepMain_Bind, which reloads the category's full template list
 * and takes out the current page with GetRange.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using IxriZa.DAL.Tag;
using IxriZa.Entities.Tag;
using Wuqi.Webdiyer;
namespace SyleLor.SyleLor_Manager.WebSet.Template.tagtmp
{
    public partial class TagTempList : IxriZa.WebPage.ValidationPage
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.ScriptManager ScriptManager1;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.DropDownList drp_Lblist;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Repeater RepMain;
        protected System.Web.UI.WebControls.Literal PageInfo;
        protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
        protected System.Web.UI.UpdateProgress UpdateProgress1;

        /// <summary>
        /// Read when the page object is created; used only on first load to preselect the category.
        /// </summary>
        private string lbid = HttpContext.Current.Request.QueryString.Get("lbid");
        protected void Page_Load(object sender, EventArgs e)
        {
            drp_Lblist.SelectedIndexChanged += new EventHandler(drp_Lblist_SelectedIndexChanged);
            RepMain.ItemCommand += new RepeaterCommandEventHandler(RepMain_ItemCommand);
            if (Page.IsPostBack == false)
            {
                ShowdrpList();
                // Must follow ShowdrpList so the value exists; an lbid that is not among the
                // categories makes the assignment fail.
                if (string.IsNullOrEmpty(lbid) == false) drp_Lblist.SelectedValue = lbid;
                RepMain_Bind();
            }
        }

        private void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            // CommandName carries the ID of the template to delete; the list is rebound so the row
            // disappears.
            TagTEMP.TagTemp_Delete(Convert.ToInt32(e.CommandName));
            RepMain_Bind();
        }

        private void drp_Lblist_SelectedIndexChanged(object sender, EventArgs e)
        {
            RepMain_Bind();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void RepMain_Bind()
        {
            // Nothing is bound when no category is selected, for example when no categories exist.
            if (string.IsNullOrEmpty(drp_Lblist.SelectedValue) == false)
            {
                var itemList = TagTEMP.GetTagTempItems(System.Convert.ToInt32(drp_Lblist.SelectedValue));

                IList iList = null;
                AspNetPager1.RecordCount = itemList.Count; //记录总数
                if (AspNetPager1.RecordCount == 0) AspNetPager1.CurrentPageIndex = 0;//记录为空时不显示当前页码

                // CurrentPageIndex is 1-based, hence the -1. With PageSize 10 and 25 records, page
                // 2 gives 20 < 25 and GetRange(10, 10) returns items 11 to 20. Page 3 gives 30 >=
                // 25, so remainCount = 25 - 20 = 5 and GetRange(20, 5) returns the last five.
                if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
                {
                    iList = itemList.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
                }
                else
                {
                    int remainCount = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;

                    iList = itemList.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), remainCount);

                }
                RepMain.DataSource = iList;
                RepMain.DataBind();
            }
        }

        /// <summary>
        /// 绑定列表
        /// </summary>
        private void ShowdrpList()
        {
            var lbList = TagTEMP.TagTempLBItems();
            foreach (TagTEMPLB_ent item in lbList)
            {
                var Item = new System.Web.UI.WebControls.ListItem();
                Item.Value = item.TagLBID.ToString();
                Item.Text = item.TagLBNAME;
                drp_Lblist.Items.Add(Item);
            }
        }

        /// <summary>
        /// 翻页代码段
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        public void AspNetPager1_PageChanged(Object src, PageChangedEventArgs e)
        {
            // The new index must be stored before rebinding because RepMain_Bind reads
            // CurrentPageIndex.
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            RepMain_Bind();
        }
    }
}
