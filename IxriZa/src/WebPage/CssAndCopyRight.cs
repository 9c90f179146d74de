using System;
using System.Web;
using System.Web.UI;
using IxriZa.Common;
using IxriZa.Entities;

namespace IxriZa.WebPage
{
    /// <summary>
    /// CssAndCopyRight 的摘要说明
    /// </summary>
    public struct CssAndCopyRight
    {
        #region 这是一个CSS链接
        /// <summary>
        /// 这是一个CSS链接
        /// </summary>
        /// <returns></returns>
        internal static string LinkCss
        {
            get
            {
                // The fixed stylesheet path is appended to the root URI. For example, a root of
                // "/site" gives href="/site/SyleLor_Manager/Style/Default/style.css", followed by
                // CRLF.
                return "<link type=\"text/css\" rel=\"Stylesheet\" href=\"" + Funcs.GetRootURI() + "/SyleLor_Manager/Style/Default/style.css\" />\r\n";
            }
        }
        #endregion
        #region 在网页PAGE界面的头部版权
        /// <summary>
        /// 在网页PAGE界面的头部版权
        /// </summary>
        /// <returns></returns>
        internal static string InPageCopyRight
        {
            get
            {
                // Every getter here calls ApplicationInfo before reading any AssemApplication
                // value; keep that order.
                AssemApplication.ApplicationInfo();
                // Wrapping the lines in an HTML comment keeps them in the page source without
                // showing them in the rendered page.
                string CopyRightInfo = "\r\n<!--\r\n";

                CopyRightInfo += "      软件名称：" + AssemApplication.ProName + "\r\n";
                CopyRightInfo += "      软件版本：" + AssemApplication.Version + "\r\n";
                CopyRightInfo += "      软件版权：" + AssemApplication.Copyright + "\r\n";
                CopyRightInfo += "      官方网站：http://www.cmsvendor.example\r\n";
                CopyRightInfo += "-->\r\n";
                return CopyRightInfo;
            }
        }
        #endregion
        #region 在网页PAGE界面的底部版权
        /// <summary>
        /// 在网页PAGE界面的底部版权
        /// </summary>
        /// <returns></returns>
        internal static string InPageBottomCopyRight
        {
            get
            {
                AssemApplication.ApplicationInfo();
                return AssemApplication.Copyright + " <a href=\"http://www.cmsvendor.example\" target=\"_blank\">官方网站</a> 软件版本："+AssemApplication.Version;
            }
        }
        #endregion
        #region 网页标题
        /// <summary>
        /// 网页标题
        /// </summary>
        /// <returns></returns>
        internal static string WebTitle
        {
            get
            {
                AssemApplication.ApplicationInfo();
                // For example, a Title of "Admin" and a Version of "2.0" give " [Adminv2.0]". The
                // leading space suits appending to an existing title.
                return " [" + AssemApplication.Title + "v" + AssemApplication.Version + "]";
            }
        }
        #endregion
        #region 网站标题名称
        /// <summary>
        /// 网站标题名称
        /// </summary>
        /// <returns></returns>
        internal static string TopTitle
        {
            get
            {
                // Only the WEBTITLE field is requested, and only that property is returned.
                UserUnit drx = IxriZa.DAL.Regedit.Get_UnitInfo(new string[1] { "WEBTITLE" });
                return drx.WEBTITLE;
            }
        }
        #endregion
        #region 公司名称
        /// <summary>
        /// 公司名称
        /// </summary>
        internal static string ComName {
            get
            {
                // The same pattern is used with COMNAME, so each read makes its own database call.
                UserUnit product = IxriZa.DAL.Regedit.Get_UnitInfo(new string[1] { "COMNAME" });
                return product.COMNAME;
            }
        }
        #endregion
        #region 软件名称
        /// <summary>
        /// 软件名称
        /// </summary>
        internal static string UserSoftName {
            get
            {
                UserUnit product = IxriZa.DAL.Regedit.Get_UnitInfo(new string[1] { "SOFTNAME" });
                return product.SOFTNAME;
            }
        }
        #endregion
    }
}
