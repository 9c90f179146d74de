/*
 * Uploads the posted file to a folder, under limits picked by the FromUpload query parameter. The
 * button handler gets the size, allowed extensions and path from one of several helpers, each
 * filling the three ref arguments, then passes them to FileUpload. Most helpers read their folder
 * and size from configuration once and keep them in the page cache, so later requests reuse the
 * cached values. The result, or an error message, goes back as a startup script that calls the
 * parent window or shows an alert.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using IxriZa.WebPage;
using IxriZa.Common;

namespace SyleLor.SyleLor_Manager.Module.Upload
{
    public partial class Upload : ValiPage
    {


        protected void Page_Load(object sender, EventArgs e)
        {
            Button1.Click += new EventHandler(Button1_Click);
        }
        /// <summary>
        /// 获取参数来信息，执行相关上传
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            //上传大小，多个时为最大
            int FileSize = 0;
            //允许上传的格式
            string[] Types = null;
            //上传路径
            string path = string.Empty;

            // An unmatched or missing FromUpload leaves size 0, no extension list and an empty
            // path, and FileUpload is still called with them.
            switch (FromUpload)
            {
                case "0"://产品图片
                    ProPic_upload(ref FileSize, ref Types, ref path);
                    break;
                case "1":
                    Profile_upload(ref FileSize, ref Types, ref path);
                    break;
                case "2"://产品小图集合
                    ProPicItems_upload(ref FileSize, ref Types, ref path);
                    break;
                case "3":
                    WzPic_upload(ref FileSize, ref Types, ref path);
                    break;
                case "4":
                    PicPlay_upload(ref FileSize, ref Types, ref path);
                    break;
                case "5"://友情链接
                    path = SysRootUrl + "/upload/Link/";
                    Types = new string[] { ".jpg" };
                    // 100 × 1024 = 102400, in whatever unit FStream takes its size limit in.
                    FileSize = 100 * 1024;
                    break;
            }
            FileUpload(FileSize, Types, path);
        }
        /// <summary>
        /// The query string is read while the page object is constructed, before any handler runs.
        /// </summary>
        string FromUpload = System.Web.HttpContext.Current.Request.QueryString.Get("FromUpload");
        /// <summary>
        /// 产品上传,设置Types、FileSize、Path 的属性值
        /// </summary>
        /// <param name="FileSize"></param>
        private void ProPic_upload(ref int FileSize, ref string[] FileExt, ref string Path)
        {
            string upPath = string.Empty;
            // The cache key is the same as the configuration key. The cached path already has
            // SysRootUrl in front, so reads from the cache do not prefix it again.
            if (Read_Cache("productpic_path") == null)
            {
                // The configured folder is relative. For example, a setting of "upload/pro"
                // becomes SysRootUrl + "/upload/pro".
                upPath = SysRootUrl + "/" + Funcs.GetConfigValue("productpic_path");
                Set_Cache("productpic_path", upPath);
            }
            else
                upPath = Read_Cache("productpic_path").ToString();

            if (Read_Cache("Product_PicSize") == null)
            {
                // Convert.ToInt32 throws if the configured value is not an integer. A value read
                // back from the cache was already converted once.
                FileSize = Convert.ToInt32(Funcs.GetConfigValue("Product_PicSize"));
                Set_Cache("Product_PicSize", FileSize);
            }
            else
                FileSize = Convert.ToInt32(Read_Cache("Product_PicSize"));


            // Each day's uploads go into a subfolder named after the current date in yyyy-MM-dd
            // form.
            Path = upPath + "/" + DateTime.Now.ToString("yyyy-MM-dd") + "/";

            FileExt = new string[] { ".jpg", ".png", ".gif" };
        }

        /// <summary>
        /// 下载附件
        /// </summary>
        /// <param name="FileSize"></param>
        /// <param name="FileExt"></param>
        /// <param name="Path"></param>
        private void Profile_upload(ref int FileSize, ref string[] FileExt, ref string Path)
        {
            string upPath = string.Empty;
            if (Read_Cache("productfile_path") == null)
            {
                upPath = SysRootUrl + "/" + Funcs.GetConfigValue("productfile_path");
                Set_Cache("productfile_path", upPath);
            }
            else
                upPath = Read_Cache("productfile_path").ToString();


            if (Read_Cache("productfile_size") == null)
            {
                FileSize = Convert.ToInt32(Funcs.GetConfigValue("productfile_size"));
                Set_Cache("productfile_size", FileSize);
            }
            else
                FileSize = Convert.ToInt32(Read_Cache("productfile_size"));



            string type = string.Empty;
            if (Read_Cache("productfile_type") == null)
            {
                type = Funcs.GetConfigValue("productfile_type");
                Set_Cache("productfile_type", type);
            }
            else
                type = Read_Cache("productfile_type").ToString();

            Path = upPath + "/" + DateTime.Now.ToString("yyyy-MM-dd") + "/";
            // The configured type list is split on "|" and empty parts are dropped. For example,
            // ".zip|.rar|" yields ".zip" and ".rar".
            FileExt = type.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        }

        private void PicPlay_upload(ref int FileSize, ref string[] FileExt, ref string Path)
        {
            // Uses the same cache-then-config pattern as the other helpers, with the test
            // reversed. Here only the size is configured; the path and extension are fixed.
            if (Read_Cache("playpic_size") != null)            
                FileSize = Convert.ToInt32(Read_Cache("playpic_size"));
            else
            {
                FileSize = Convert.ToInt32(Funcs.GetConfigValue("playpic_size"));
                Set_Cache("playpic_size", FileSize);
            }

            
            
            FileExt = new string[] { ".jpg" };
            Path = SysRootUrl + "/upload/PlayPic/";
        }


        /// <summary>
        /// 上传图片，用于内容模块上传图片
        /// </summary>
        /// <param name="FileSize"></param>
        /// <param name="FileExt"></param>
        /// <param name="Path"></param>
        private void WzPic_upload(ref int FileSize, ref string[] FileExt, ref string Path)
        {
            string upPath = string.Empty;
            if (Read_Cache("wzpic_path") == null)
            {
                // Content-module images have their own path and size keys but the same three image
                // extensions as product pictures.
                upPath = SysRootUrl + "/" + Funcs.GetConfigValue("wzpic_path");
                Set_Cache("wzpic_path", upPath);
            }
            else
                upPath = Read_Cache("wzpic_path").ToString();

            if (Read_Cache("wzpic_size") == null)
            {
                FileSize = Convert.ToInt32(Funcs.GetConfigValue("wzpic_size"));
                Set_Cache("wzpic_size", FileSize);
            }
            else
                FileSize = Convert.ToInt32(Read_Cache("wzpic_size"));


            Path = upPath + "/" + DateTime.Now.ToString("yyyy-MM-dd") + "/";

            FileExt = new string[] { ".jpg", ".png", ".gif" };
        }

        /// <summary>
        /// 产品图片集合
        /// </summary>
        /// <param name="FileSize"></param>
        /// <param name="FileExt"></param>
        /// <param name="Path"></param>
        private void ProPicItems_upload(ref int FileSize, ref string[] FileExt, ref string Path)
        {
            string upPath = string.Empty;
            if (Read_Cache("ProlbIMGPath") == null)
            {
                // Product image sets keep path and size keys separate from those of single product
                // pictures.
                upPath = SysRootUrl + "/" + Funcs.GetConfigValue("ProlbIMGPath");
                Set_Cache("ProlbIMGPath", upPath);
            }
            else
                upPath = Read_Cache("ProlbIMGPath").ToString();

            if (Read_Cache("ProlbIMGSize") == null)
            {
                FileSize = Convert.ToInt32(Funcs.GetConfigValue("ProlbIMGSize"));
                Set_Cache("ProlbIMGSize", FileSize);
            }
            else
                FileSize = Convert.ToInt32(Read_Cache("ProlbIMGSize"));


            Path = upPath + "/" + DateTime.Now.ToString("yyyy-MM-dd") + "/";

            FileExt = new string[] { ".jpg", ".png", ".gif" };
        }




        /// <summary>
        /// FStream receives the size and extension limits. The result of its UploadFile is passed
        /// into the parent page's UpdateParentTxt script.
        /// </summary>
        private void FileUpload(int Size, string[] FileType, string Path)
        {

            try
            {
                //设置图片限制
                FStream FS = new FStream(Size, FileType);
                string msg = FS.UploadFile(FileUpload1, Path);
                // Success and failure share the key "MsgStr". Only one branch runs, so one message
                // script is emitted per click.
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "MsgStr", "parent.UpdateParentTxt('" + msg + "');", true);
            }
            catch (Exception ex)
            {
                // Any exception from building FStream or from the upload is caught here, and its
                // message is shown with window.alert.
                Page.ClientScript.RegisterStartupScript(Page.GetType(), "MsgStr", "window.alert(\"" + ex.Message + "\");", true);

            }
            finally
            {
            }

        }
    }
}
