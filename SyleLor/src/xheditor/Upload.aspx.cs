/*
 * Receives one uploaded file for the rich-text editor, checks it, saves it under the upload root
 * and answers with JSON-like text. The file arrives either as the raw request body with a
 * Content-Disposition header or as the multipart field "filedata". Both paths leave the bytes in
 * File and the client's file name in sFilePath. Size and extension checks follow, and the reply
 * always has the form {'err':...,'msg':...}.
 */
using System;
using System.IO;
using System.Web;
using IxriZa.WebPage;

namespace SyleLor.SyleLor_Manager.xheditor
{
    /// <summary>
    /// Upload 的摘要说明
    /// </summary>
    public class Upload : ValiPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Response.Charset = "UTF-8";
            string sForm = "filedata";//上传表单名
            string sRoot = this.SysRootUrl + "/" + UpLoadPath;//保存根目录
            int iType = this.DirType;//保存目录类型，2按月存入目录，3按扩展名存目录，其它按天存入目录
            int maxAttachSize = this.MaxAttachSize;//文件大小字节限制
            string sExt = this.UpExt;//文件类型限制
            int iImgExt = 2;//返回格式，1只返回地址，其它返回json
            string sImmediate = Request.QueryString["immediate"];
            byte[] File;
            string sFilePath = "";
            // When this header is present, the whole request body is the file, and the name comes
            // from the filename="..." part of the header.
            string ContentDisposition = Request.ServerVariables["HTTP_CONTENT_DISPOSITION"];
            string sErr = "";
            string sRet = "''";
            if (ContentDisposition != null)//无JS提交上传
            {
                File = Request.BinaryRead(Request.TotalBytes);
                sFilePath = System.Text.RegularExpressions.Regex.Match(ContentDisposition, "filename=\"(.+?)\"").Groups[1].Value;
            }
            else//有JS提交上传
            {
                HttpFileCollection Files = Request.Files;
                HttpPostedFile PostedFile = Files.Get(sForm);
                sFilePath = PostedFile.FileName;
                File = new byte[PostedFile.ContentLength];
                Stream s = PostedFile.InputStream;
                s.Read(File, 0, PostedFile.ContentLength);
                s.Close();
                Files = null;
            }

            if (File.Length == 0)
                sErr = "无数据提交";
            else if (File.Length > maxAttachSize)
                sErr = "文件大小超过" + maxAttachSize + "字节";
            else
            {
                string sExtension = GetFileExt(sFilePath);//文件扩展名
                //筛选扩展名
                if (("," + sExt + ",").IndexOf("," + sExtension + ",") < 0)
                    sErr = "上传文件扩展名必需为：" + sExt;
                else
                {
                    string sYMD;//会话存储地址  
                    switch (iType)
                    { 
                        case 2:
                            sYMD = "month_" + DateTime.Now.ToString("yyMM");
                            break;
                        case 3:
                            sYMD = "ext_" + sExtension;
                            break;
                        default:
                            sYMD = "day_" + DateTime.Now.ToString("yyMMdd");
                            break;
                    }
                    string sTemp = sRoot + "/" + sYMD + "/";
                    Random r = new Random(DateTime.Now.Millisecond);
                    // The name is a timestamp to the second (hh is the 12-hour clock), then a
                    // random number from 0 to 9999, then the extension.
                    string sFileName = DateTime.Now.ToString("yyyyMMddhhmmss") + r.Next(10000) + "." + sExtension;
                    string sNewFilePath = sTemp + sFileName;
                    try
                    {
                        CreateFolder(Server.MapPath(sTemp));
                        FileStream newFile = new FileStream(Server.MapPath(sNewFilePath), FileMode.Create, FileAccess.Write);
                        newFile.Write(File, 0, File.Length);
                        newFile.Flush();
                        newFile.Close();
                    }
                    catch (Exception err)
                    {
                        sErr = err.Message;
                    }
                    // With immediate=1 a "!" is put before the URL in the reply only; the file
                    // itself is saved under the plain name.
                    if (sImmediate == "1")//立即上传模式，地址前加!
                        sNewFilePath = "!" + sNewFilePath;
                    sNewFilePath = jsonString(sNewFilePath);
                    // iImgExt is fixed at 2 above, so the object with url, localname and id is
                    // what gets returned.
                    if (iImgExt == 1)//不处理
                        sRet = "'" + sNewFilePath + "'";
                    else//json封装
                        sRet = "{'url':'" + sNewFilePath + "','localname':'" + jsonString(sFilePath) + "','id':'1'}";
                }
            }
            File = null;
          // sRet stays '' when a check fails before saving, so msg is an empty quoted string in
          // that case.
          Response.Write("{'err':'" + jsonString(sErr) + "','msg':" + sRet + "}");
        }

        /// <summary>
        /// 字符串特殊字符过滤
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string jsonString(string str)
        {
            // Backslashes are doubled first so that the backslashes added for "/" and "'" are not
            // doubled again. For example, a'b/c becomes a\'b\/c.
            str = str.Replace("\\", "\\\\");
            str = str.Replace("/", "\\/");
            str = str.Replace("'", "\\'");
            return str;
        }
        #region 文件夹路径操作相关方法

        #region        /// <summary>        /// 获得文件扩展名        /// </summary>        /// <param name="FullPath">文件的绝对路径</param>        /// <returns></returns>
        private string GetFileExt(string FullPath)
        {
            // Returns the lowercased text after the last dot. With no dot, LastIndexOf gives -1
            // and the whole name comes back lowercased, so "Photo.JPG" gives "jpg" and "README"
            // gives "readme".
            if (FullPath != "")
                return FullPath.Substring(FullPath.LastIndexOf('.') + 1).ToLower();
            else
                return "";
        }
        #endregion


        #region        /// <summary>        /// 文件夹建立        /// </summary>        /// <param name="FolderPath">文件夹路径</param>
        private void CreateFolder(string FolderPath)
        {
            if (!Directory.Exists(FolderPath))
                Directory.CreateDirectory(FolderPath);
        }



        #endregion

        #endregion
    }
}
