/*
 * Manages the pictures of one product, whose ID comes from the ProID query-string value. Adding a
 * picture makes two resized copies, one under a small folder and one under a medium folder, each
 * in a subfolder named for the current date. It stores their returned paths with the source path
 * and the next sort number. The checked rows can be renamed and re-sorted, or deleted, in one
 * postback. Each action ends in RepMain_bind, which reloads the whole picture list, cuts out the
 * current pager page and binds it, so the grid shows the stored state after every change.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using System.IO;
using IxriZa.Entities;
using IxriZa.Entities.Product;
using IxriZa.DAL;
using IxriZa.DAL.Product;
using IxriZa.Collection;
using IxriZa.Collection.Product;
using IxriZa.Common;
using IxriZa.WebPage;

using Wuqi.Webdiyer;
using System.Web.Caching;


namespace SyleLor.SyleLor_Manager.WebContent.products.pro
{
    public class PicList : IxriZa.WebPage.ValidationPage
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected ScriptManager ScriptManager1;
        protected UpdatePanel UpdatePanel1;
        protected TextBox txt_FileName;
        protected TextBox txt_FilePath;
        protected Button Button1;
        protected Panel Panel1;
        protected Repeater RepMain;
        protected Button btn_Del;
        protected Button btn_Sort;
        protected Literal PageInfo;
        protected AspNetPager AspNetPager1;
        protected UpdateProgress UpdateProgress1;

        /// <summary>
        /// Set by a field initializer, so it is read once per request when the page instance is
        /// built, and it is null if the query string has no ProID.
        /// </summary>
        private string ProID = HttpContext.Current.Request.QueryString.Get("ProID");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, not only the first, because a postback
            // raises the click only if its handler is wired again on that request.
            Button1.Click += new EventHandler(Button1_Click);
            btn_Del.Click += new EventHandler(btn_Del_Click);
            btn_Sort.Click += new EventHandler(btn_Sort_Click);
            // Only the first request binds here; on postbacks each handler rebinds after it
            // changes data.
            if (!IsPostBack)
            {
                RepMain_bind();
            }

        }

        /// <summary>
        /// 排序图片操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Sort_Click(object sender, EventArgs e)
        {
            // Checkboxes sharing the name chxbox post their values as one comma-joined string,
            // such as "3,7" for picture IDs 3 and 7. A missing value becomes empty, so the split
            // yields no entries and the guard below throws.
            string chxid = Request.Form.Get("chxbox") ?? string.Empty;
            string[] videoarr = chxid.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (videoarr.Length < 1) throw new Exception("没指定要更新的图片！");
            for (int i = 0; i < videoarr.Length; i++)
            {
                // Each row's inputs carry the picture ID as a suffix, so ID 3 reads FileName_3 and
                // SortNo_3.
                string filename = Request.Form.Get("FileName_" + videoarr[i]);//文件名
                string sortno = Request.Form.Get("SortNo_" + videoarr[i]);//排序

                string[] videomodstr = new string[] { filename, sortno };
                // Values and column names are parallel arrays: PicName gets filename and SortNo
                // gets sortno for the row keyed by PicID. Convert.ToInt32 throws on a non-numeric
                // ID.
                Product.ProductPic_Update("PicID", Convert.ToInt32(videoarr[i]), videomodstr, new string[] { "PicName", "SortNo" });
            }
            RepMain_bind();
        }
        /// <summary>
        /// 删除图片操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Del_Click(object sender, EventArgs e)
        {
            string chxid = Request.Form.Get("chxbox") ?? string.Empty;
            string[] videoarr = chxid.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            // Throwing ends the postback with nothing deleted when no box was checked.
            if (videoarr.Length < 1) throw new Exception("没指定要删除的图片！");
            for (int i = 0; i < videoarr.Length; i++)
            {
                // One delete runs per checked ID, so an exception partway leaves the earlier
                // deletions in place.
                Product.ProductPic_delete(Convert.ToInt32(videoarr[i]));
            }
            RepMain_bind();
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            // A new picture sorts after the existing ones: with 4 pictures it gets SortNo "5".
            string si = (Product.GetProductPics(ProID).Count + 1).ToString();//获取记录集当前记录数值

            string wzpicPath = string.Empty;
            // Each setting is taken from the cache when present; otherwise it is read from
            // configuration and cached, so later uploads skip the config read. The base path is
            // prefixed with SysRootUrl.
            if (Read_Cache("productpic_path") != null)
                wzpicPath = Read_Cache("productpic_path").ToString();
            else
            {
                wzpicPath = SysRootUrl + "/" + Funcs.GetConfigValue("productpic_path");
                Set_Cache("productpic_path", wzpicPath);
            }

            int wzpic_w = 0;
            int wzpic_h = 0;

            int wzpic_mw = 0;
            int wzpic_mh = 0;

            if (Read_Cache("Product_spicW") != null)
                wzpic_w = Convert.ToInt32(Read_Cache("Product_spicW"));
            else
            {
                wzpic_w = Convert.ToInt32(Funcs.GetConfigValue("Product_spicW"));
                Set_Cache("Product_spicW", wzpic_w);
            }

            if (Read_Cache("Product_spicH") != null)
                wzpic_h = Convert.ToInt32(Read_Cache("Product_spicH").ToString());
            else
            {
                wzpic_h = Convert.ToInt32(Funcs.GetConfigValue("Product_spicH"));
                Set_Cache("Product_spicH", wzpic_h);
            }

            if (Read_Cache("Product_mpicW") != null)
                wzpic_mw = Convert.ToInt32(Read_Cache("Product_mpicW").ToString());
            else
            {
                wzpic_mw = Convert.ToInt32(Funcs.GetConfigValue("Product_mpicW"));
                Set_Cache("Product_mpicW", wzpic_mw);
            }

            if (Read_Cache("Product_mpicH") != null)
                wzpic_mh = Convert.ToInt32(Read_Cache("Product_mpicH").ToString());
            else
            {
                wzpic_mh = Convert.ToInt32(Funcs.GetConfigValue("Product_mpicH"));
                Set_Cache("Product_mpicH", wzpic_mh);
            }



            // Both copies come from the same source path typed in txt_FilePath. The target is the
            // base path plus /small/ or /medium/ and the current date as yyyy-MM-dd, with the
            // sizes from the spic and mpic settings.
            FStream f = new FStream();
            string s = f.Set_SmallImg(txt_FilePath.Text.Trim(), wzpicPath + "/small/" + System.DateTime.Now.ToString("yyyy-MM-dd") + "/", wzpic_w, wzpic_h);
            string m = f.Set_SmallImg(txt_FilePath.Text.Trim(), wzpicPath + "/medium/" + System.DateTime.Now.ToString("yyyy-MM-dd") + "/", wzpic_mw, wzpic_mh);

            // Must stay aligned with modfield, because value i is written to column i: s goes to
            // Pic1, m to Pic2 and the source path to Pic3.
            string[] modstr = new string[]{
                ProID
                ,txt_FileName.Text.Trim() //1文件名
                ,s
                ,m
                ,txt_FilePath.Text.Trim()
                ,si //5
            };


            string[] modfield = new string[]{
                "ProID" //
                ,"PicName" //
                ,"Pic1" //
                ,"Pic2"
                ,"Pic3" //
                ,"SortNo" // 
            };


            Product.ProductPic_Insert(modstr, modfield);
            RepMain_bind();

        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void RepMain_bind()
        {
            // Loads every picture of the product, then slices one page in memory.
            ProductPicCollection videoArr = Product.GetProductPics(ProID);//

            AspNetPager1.RecordCount = videoArr.Count;
            // Pager pages are 1-based, so page 3 with PageSize 10 starts at index 20.
            int startIndex = AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1);
            ArrayList pageList;
            // A page that ends before the last record takes a full PageSize; otherwise only the
            // remainder is taken. With 25 records and PageSize 10, page 2 gives GetRange(10, 10)
            // and page 3 gives GetRange(20, 5).
            if ((AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize) < AspNetPager1.RecordCount)
            {
                pageList = videoArr.GetRange(startIndex, AspNetPager1.PageSize);//越界指正
            }
            else
            {
                pageList = videoArr.GetRange(startIndex, AspNetPager1.RecordCount - startIndex);//越界指正
            }

            // Shows the total count in red, then the current page over the page count, as in "25
            // ,3/3".
            PageInfo.Text = "<span style=\"color:red\">" + AspNetPager1.RecordCount.ToString() + "</span> ," + AspNetPager1.CurrentPageIndex.ToString() + "/" + AspNetPager1.PageCount.ToString();
            RepMain.DataSource = pageList;
            RepMain.DataBind();



        }




        /// <summary>
        /// 数据分页
        /// </summary>
        /// <param name="src"></param>
        /// <param name="e"></param>
        public void AspNetPager1_PageChanged(Object src, PageChangedEventArgs e)
        {
            // The new index is stored before rebinding so RepMain_bind slices the requested page.
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            RepMain_bind();
        }


    }
}
