/*
 * Saves uploaded files under a virtual directory after checking their size and extension, and
 * writes scaled thumbnails of images already on disk. Both methods map virtual paths through the
 * current HttpContext, create the target directory when it is missing, and return the virtual path
 * of the file they wrote. The size limit and extension list set in the constructor are read only
 * by UploadFile.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Web;

namespace IxriZa.Common
{
    /// <summary>
    /// 文件上传与缩略图
    /// </summary>
    public class FStream
    {
        private int _MaxSize;
        private string[] _FileExt;

        public FStream()
        {
        }

        /// <summary>
        /// 设置上传限制
        /// </summary>
        /// <param name="MaxSize">文件大小上限(字节)</param>
        /// <param name="FileExt">允许的扩展名,如 ".jpg"</param>
        public FStream(int MaxSize, string[] FileExt)
        {
            _MaxSize = MaxSize;
            _FileExt = FileExt;
        }

        /// <summary>
        /// 生成缩略图:按比例缩到 Width x Height 以内(不放大),以原文件名存入 SmallDir,返回缩略图的虚拟路径
        /// </summary>
        /// <param name="ImgPath">原图虚拟路径</param>
        /// <param name="SmallDir">缩略图虚拟目录,以"/"结尾</param>
        public string Set_SmallImg(string ImgPath, string SmallDir, int Width, int Height)
        {
            HttpServerUtility Server = HttpContext.Current.Server;
            Funcs.CreateDir(Server.MapPath(SmallDir));
            string SmallPath = SmallDir + Path.GetFileName(ImgPath);

            using (Image Src = Image.FromFile(Server.MapPath(ImgPath)))
            {
                // Example: an 800x600 image into 200x200 gives Scale = min(0.25, 0.333) = 0.25, so
                // the thumbnail is 200x150; the outer Math.Min with 1.0 keeps smaller images at
                // their own size.
                double Scale = Math.Min(1.0, Math.Min((double)Width / Src.Width, (double)Height / Src.Height));
                // Math.Max keeps at least one pixel when a very thin image scales below 1, a size
                // that new Bitmap would reject.
                int W = Math.Max(1, (int)(Src.Width * Scale));
                int H = Math.Max(1, (int)(Src.Height * Scale));
                using (Bitmap Small = new Bitmap(W, H))
                {
                    using (Graphics G = Graphics.FromImage(Small))
                    {
                        G.InterpolationMode = InterpolationMode.HighQualityBicubic;
                        G.DrawImage(Src, 0, 0, W, H);
                    }
                    // Src.RawFormat saves the thumbnail in the same format as the source file.
                    Small.Save(Server.MapPath(SmallPath), Src.RawFormat);
                }
            }
            return SmallPath;
        }

        /// <summary>
        /// 上传文件:检查大小和扩展名,不符时抛出异常(中文提示);以时间加随机数命名存入 FileDir,返回文件的虚拟路径
        /// </summary>
        /// <param name="Fu">上传控件</param>
        /// <param name="FileDir">存放的虚拟目录,以"/"结尾</param>
        public string UploadFile(System.Web.UI.WebControls.FileUpload Fu, string FileDir)
        {
            if (!Fu.HasFile)
                throw new Exception("请选择要上传的文件！");
            if (Fu.PostedFile.ContentLength > _MaxSize)
                throw new Exception("上传文件不能超过" + (_MaxSize / 1024) + "K！");

            string Ext = Path.GetExtension(Fu.FileName).ToLower();
            // The allowed list may be written with or without the dot (".jpg" or "jpg").
            if (Array.FindIndex(_FileExt, x => "." + x.TrimStart('.').ToLower() == Ext) < 0)
                throw new Exception("只允许上传以下格式的文件：" + string.Join(",", _FileExt));

            Funcs.CreateDir(HttpContext.Current.Server.MapPath(FileDir));
            // The name is a 14-digit timestamp plus the four digits from Funcs.Rnd and the
            // lowercased extension, so the user's own file name is not kept.
            string FilePath = FileDir + DateTime.Now.ToString("yyyyMMddHHmmss") + Funcs.Rnd() + Ext;
            Fu.SaveAs(HttpContext.Current.Server.MapPath(FilePath));
            return FilePath;
        }
    }
}
