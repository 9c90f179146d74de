/*
 * Lists slideshow adverts page by page and handles two row commands: delete, and show the script
 * tag that embeds a slideshow in a page. Every change rebinds from a freshly fetched collection
 * sliced by the pager's current page.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using IxriZa.DAL.Ad;
using IxriZa.Entities.Ad;
using IxriZa.Collection.Ad;
using IxriZa.Common.HtmlControl;
using IxriZa.WebPage;
using Wuqi.Webdiyer;
namespace SyleLor.SyleLor_Manager.WebSet.Ad
{
    public partial class index : ValidationPage
    {

        protected void Page_Load(object sender, EventArgs e)
        {
            this.RepMain.ItemCommand += RepMain_ItemCommand;

            if (!IsPostBack)
            {
                RepMain_Bind();
            }
        }



        /// <summary>
        /// CommandName carries the advert id and CommandArgument the action: 0 deletes and rebinds,
        /// while 1 only fills Literal1 and leaves the list unchanged.
        /// </summary>
        void RepMain_ItemCommand(object source, RepeaterCommandEventArgs e)
        {
            int iOperate = Convert.ToInt32(e.CommandArgument.ToString());
            int ItemID = Convert.ToInt32(e.CommandName);
            switch (iOperate)
            {
              case 0:
                  PicPlay.PicPlay_Delete(ItemID);
                  RepMain_Bind();
                    break;
                case 1:
                  PicPlay_Ent info = PicPlay.Get_PicPlayInfo(ItemID);
                  // The tag is written with &lt; and &gt; so it shows as copyable text rather than
                  // running; its src points at the advert's player file with the id appended as
                  // Adid.
                  Literal1.Text = "<span style=\"color:Red\">&lt;script type=\"text/javascript\" language=\"javascript\" src=\"" 
                      + SysRootUrl + "/Scripts/PicPlay/" + info.ExeFile + "?Adid=" + ItemID.ToString() +  "\"&gt;&lt;/script&gt;</span>";
                    break;
            }
        }
        void RepMain_Bind()
        {
            ArrayList List = null;
            PicPlayCollection MyColl = PicPlay.Get_PicPlayItems();
            AspNetPager1.RecordCount = MyColl.Count;
            if (AspNetPager1.RecordCount == 0)
                AspNetPager1.CurrentPageIndex = 0;
            // Pages count from 1: with PageSize 10 and 15 adverts, page 2 gives 20 < 15 false, so
            // 15 - 10 = 5 items are taken from index 10.
            if (AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize < AspNetPager1.RecordCount)
            {
                // to the count of pagesize 
                List = MyColl.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize);
            }
            else
            {
                //remain a number
                int surCount = AspNetPager1.RecordCount - (AspNetPager1.CurrentPageIndex - 1) * AspNetPager1.PageSize;
                List = MyColl.GetRange(AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), surCount);
            }
            RepMain.DataSource = List;
            RepMain.DataBind();

        }

        public void AspNetPager1_PageChanged(Object src, Wuqi.Webdiyer.PageChangedEventArgs e)
        {
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            RepMain_Bind();
        }

    }
}
