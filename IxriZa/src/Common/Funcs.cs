/*
 * Static helpers for the web application: reading keys from a config file under the application
 * root, file and directory housekeeping, stripping HTML, replacing characters in names, and
 * producing four-digit random numbers. Rnd draws from one shared static generator guarded by a
 * lock.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml;

namespace IxriZa.Common
{
    /// <summary>
    /// 公共函数
    /// </summary>
    public class Funcs
    {
        private static Random rnd = new Random();

        /// <summary>
        /// 读取 SyleLor.config 中键为 key 的值(&lt;add key="" value="" /&gt;)
        /// </summary>
        public static string GetConfigValue(string key)
        {
            XmlDocument doc = new XmlDocument();
            // The config file is loaded and parsed again on every call, and a key that is not
            // found returns null.
            doc.Load(HttpContext.Current.Server.MapPath(GetRootURI() + "/SyleLor.config"));
            XmlElement node = (XmlElement)doc.SelectSingleNode("//add[@key='" + key + "']");
            return node == null ? null : node.GetAttribute("value");
        }

        /// <summary>
        /// 应用程序虚拟根目录,不带结尾的"/"
        /// </summary>
        public static string GetRootURI()
        {
            // Example: "/" becomes "" and "/site/" becomes "/site", so callers can append "/name"
            // without doubling the slash.
            return HttpContext.Current.Request.ApplicationPath.TrimEnd('/');
        }

        /// <summary>
        /// 删除文件,文件不存在时不做任何事
        /// </summary>
        public static void DeleteFile(string FilePath)
        {
            if (File.Exists(FilePath))
                File.Delete(FilePath);
        }

        public static void CreateDir(string DirPath)
        {
            if (!Directory.Exists(DirPath))
                Directory.CreateDirectory(DirPath);
        }

        public static void DeleteDir(string DirPath)
        {
            if (Directory.Exists(DirPath))
                Directory.Delete(DirPath, true);
        }

        /// <summary>
        /// 去除HTML标记
        /// </summary>
        public static string NoHTML(string Htmlstring)
        {
            // Script blocks go first, together with their content, because the generic tag pass
            // below would leave the script text behind; Singleline lets a block span several
            // lines.
            Htmlstring = Regex.Replace(Htmlstring, @"<script[^>]*?>.*?</script>", "", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            Htmlstring = Regex.Replace(Htmlstring, @"<[^>]*>", "");
            return Htmlstring.Replace("<", "").Replace(">", "");
        }

        /// <summary>
        /// 把不能用作文件或目录名的字符换成 Str
        /// </summary>
        public static string Replace_NoDirStr(string DirStr, string Str)
        {
            return Regex.Replace(DirStr, @"[\s\\/:\*\?""<>\|\.]", Str);
        }

        public static string Rnd()
        {
            // Random is not thread-safe, so concurrent requests share rnd under this lock;
            // Next(1000, 10000) returns 1000 to 9999, which is always four digits.
            lock (rnd)
            {
                return rnd.Next(1000, 10000).ToString();
            }
        }
    }
}
