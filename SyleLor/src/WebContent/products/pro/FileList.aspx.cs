/*
 * Admin page for the downloadable files of one product, chosen by the ProID query value. Adding
 * takes the path of an already uploaded file from a text box, measures the file and inserts a
 * record placed after the existing ones. The checkbox buttons either update the names and sort
 * numbers of checked records or delete them. Every change ends in RepMain_bind, which reloads the
 * whole list and cuts out the slice for the pager's current page.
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
    public class FileList : IxriZa.WebPage.ValidationPage
    {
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
        /// This is read when the page object is built, so every handler and rebind in the request
        /// uses the same product id.
        /// </summary>
        private string ProID = HttpContext.Current.Request.QueryString.Get("ProID");
        protected void Page_Load(object sender, EventArgs e)
        {
            // Handlers are attached on every request, postbacks included, because they are not
            // kept between requests. The list is bound only on first load and is otherwise
            // restored from view state.
            Button1.Click += new EventHandler(Button1_Click);
            btn_Del.Click += new EventHandler(btn_Del_Click);
            btn_Sort.Click += new EventHandler(btn_Sort_Click);
            if (!IsPostBack)
            {
                RepMain_bind();
            }

        }


        private void btn_Sort_Click(object sender, EventArgs e)
        {
            // Checkboxes that share the name chxbox post their values, the record ids, joined by
            // commas. With none checked, Get returns null, hence the empty-string fallback and the
            // exception below.
            string chxid = Request.Form.Get("chxbox") ?? string.Empty;
            string[] arr = chxid.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length < 1) throw new Exception("没指定要更新的图片！");
            for (int i = 0; i < arr.Length; i++)
            {
                // Each row posts its own inputs suffixed with its id, for example FileName_7 and
                // SortNo_7 for record 7.
                string filename = Request.Form.Get("FileName_" + arr[i]);//文件名
                string sortno = Request.Form.Get("SortNo_" + arr[i]);//排序

                string[] mod = new string[] { filename, sortno };
                Product.ProductFile_Update("DownID", Convert.ToInt32(arr[i]), mod, new string[] { "FileName", "SortNo" });
            }
            RepMain_bind();
        }
        private void btn_Del_Click(object sender, EventArgs e)
        {
            string chxid = Request.Form.Get("chxbox") ?? string.Empty;
            string[] arr = chxid.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length < 1) throw new Exception("没指定要删除的文件！");
            for (int i = 0; i < arr.Length; i++)
            {
                Product.ProductFile_delete(Convert.ToInt32(arr[i]));
            }
            RepMain_bind();
        }
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button1_Click(object sender, EventArgs e)
        {
            // Both checks throw before anything is written, so a blank path or a missing file adds
            // no record.
            if (string.IsNullOrEmpty(txt_FilePath.Text.Trim())) throw new Exception("操作错误，请先上传一文件再做保存操作！");
            if (!File.Exists(Server.MapPath(txt_FilePath.Text.Trim()))) throw new Exception("操作借误，输入框的文件不存在！，请重新上传一下");
            FileStream fileRead = File.Open(Server.MapPath(txt_FilePath.Text.Trim()), FileMode.Open);
            // FileStream.Length is the size in bytes, and the stream is opened only to read it.
            long fileSizeKB = fileRead.Length;//获取文件大小
            fileRead.Close();
            // New files go last: with 4 files already listed, SortNo becomes 5.
            string si = (Product.GetProductFiles(ProID).Count + 1).ToString();//获取记录集当前记录数值

            // Values pair with the field names below by position, so both arrays must keep the
            // same order.
            string[] modstr = new string[]{
                ProID 
                ,txt_FileName.Text.Trim() //1文件名
                ,txt_FilePath.Text.Trim() 
                ,fileSizeKB.ToString()   
                 ,DateTime.Now.ToString("yyyy-MM-dd")  
                ,si //5
            };

            string[] modfield = new string[]{
                "ProID" //
                ,"FileName" //
                ,"FilePath" //
                ,"FileSize"
                ,"uTime" //
                ,"SortNo" // 
            };


            Product.ProductFile_Insert(modstr, modfield);
            RepMain_bind();

        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void RepMain_bind()
        {
            ProductFileCollection fileArr = Product.GetProductFiles(ProID);//

            AspNetPager1.RecordCount = fileArr.Count;
            // With page size 10 and 23 records, page 2 gives start 10 and 20 < 23, so GetRange(10,
            // 10). Page 3 gives start 20 and 30 is not below 23, so it takes the rest with
            // GetRange(20, 3). With no records the pager reports page 1, so GetRange(0, 0) gives
            // an empty list.
            int startIndex = AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1);
            ArrayList pageList;
            if ((AspNetPager1.CurrentPageIndex * AspNetPager1.PageSize) < AspNetPager1.RecordCount)
            {
                pageList = fileArr.GetRange(startIndex, AspNetPager1.PageSize);//越界指正
            }
            else
            {
                pageList = fileArr.GetRange(startIndex, AspNetPager1.RecordCount - startIndex);//越界指正
            }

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
            // The new index is set before rebinding because RepMain_bind reads it to pick the
            // slice.
            AspNetPager1.CurrentPageIndex = e.NewPageIndex;
            RepMain_bind();
        }




    }
}
