/*
 * Writes static HTML files for a site: the home page, menu pages, single pages, product and
 * article pages, paged lists, the site map, the link page and sitemap.xml. Each generator loads a
 * template and scans it for every variable tag from TagTEMP.GetVarTAGCollection(0). Each tag found
 * is replaced with the output of a TagAnaly.SysTAG built from the current site, menu and item ids.
 * The page is then written to a path built from BaseWeb's helpers and mapped with Server.MapPath.
 * Any old file is deleted first, because AppendAllText would otherwise add to it.
 */
using System;
using System.Text;
using IxriZa.DAL;
using IxriZa.DAL.Tag;
using IxriZa.DAL.Product;
using IxriZa.DAL.Wz;
using IxriZa.Common;
using IxriZa.Collection;
using IxriZa.Entities;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Product;
using IxriZa.Collection.Tag;
using IxriZa.Collection.Wz;
using IxriZa.Entities.Product;
using IxriZa.Entities.Wz;

namespace SolvoVel
{
    /// <summary>
    /// 静态HTML
    /// </summary>
    public class SiteWeb : BaseWeb
    {
        #region 生成首页
        /// <summary>
        /// 生成首页
        /// </summary>
        public static void CreateIndexPage(int SiteId)
        {

            // Reads the full site record, because TempID, SiteID, SiteVer and DefaultSite are all
            // needed below.
            WebSite_ent webEnt = WebSite.Get_WebSite_Info(SiteId);
            string Html = GetTemplates(webEnt.TempID.ToString());
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent vTag in varTagCol)
            {
                // The presence test ignores case, but Replace below matches the tag text exactly
                // as stored.
                if (Html.ToLower().IndexOf(vTag.VarTAG.ToLower()) != -1)
                {
                    // A fresh SysTAG is built for each matching tag, with only the site id set and
                    // every menu, item and list id zero.
                    TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(webEnt.SiteID, 0, 0, string.Empty, 0, 0, 0);
                    string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                    Html = Html.Replace(vTag.VarTAG, strHtml);
                }
            }
            string filePath = SysRootUrl + "/" + webEnt.SiteVer + "/index" + HtmlExt;
            // The default site's home page goes to the system root instead of its SiteVer folder.
            // For example, "/web/index.html" replaces "/web/cn/index.html".
            if (webEnt.DefaultSite == 1)
                filePath = SysRootUrl + "/index" + HtmlExt;
            filePath = System.Web.HttpContext.Current.Server.MapPath(filePath);
            IxriZa.Common.Funcs.DeleteFile(filePath);
            // Deleting first means AppendAllText creates a new file holding only this page.
            System.IO.File.AppendAllText(filePath, Html);
        }
        #endregion

        #region 生成栏目首页
        /// <summary>
        /// 生成栏目首页
        /// </summary>
        public static void CreateMenuIndex(int SiteId, int MenuId)
        {
            string str = GetSiteMenuUrl(SiteId, MenuId);
            // Only GoUrl and TempID are fetched. GoUrl becomes the file name inside the menu
            // folder.
            WebMenu_ent menuEnt = WebMenu.Get_WebMenuInfo(MenuId, "GoUrl", "TempID");
            string Html = GetTemplates(menuEnt.TempID.ToString());
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent vTag in varTagCol)
            {
                if (Html.ToLower().IndexOf(vTag.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(SiteId, MenuId, 0, string.Empty, 0, 0, 0);
                    string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                    Html = Html.Replace(vTag.VarTAG, strHtml);
                }
            }
            // With menu folder "/web/cn/news/", GoUrl "index" and extension ".html", the page is
            // written to "/web/cn/news/index.html".
            string filePath = str + menuEnt.GoUrl + HtmlExt;
            filePath = System.Web.HttpContext.Current.Server.MapPath(filePath);
            IxriZa.Common.Funcs.DeleteFile(filePath);
            System.IO.File.AppendAllText(filePath, Html);
        }
        #endregion

        #region 生成单页
        /// <summary>
        /// 生成单页
        /// </summary>
        /// <param name="MenuId"></param>
        /// <param name="LmId"></param>
        public static void CreateuPage(int SiteId, int MenuId, int LmId)
        {
            string str = GetSiteMenuUrl(SiteId, MenuId);
            // The single page takes its file name from uPageFile and its template from TempID.
            WebLm_ent lmEnt = WebLM.Get_WebLMInfo(LmId, "uPageFile", "TempID");
            string Html = GetTemplates(lmEnt.TempID.ToString());
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent vTag in varTagCol)
            {
                if (Html.ToLower().IndexOf(vTag.VarTAG.ToLower()) != -1)
                {
                    // LmId is passed as the third id so tags can resolve content for this page.
                    TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(SiteId, MenuId, LmId, string.Empty, 0, 0, 0);
                    string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                    Html = Html.Replace(vTag.VarTAG, strHtml);
                }
            }
            string filePath = str + lmEnt.uPageFile + HtmlExt;
            filePath = System.Web.HttpContext.Current.Server.MapPath(filePath);
            IxriZa.Common.Funcs.DeleteFile(filePath);
            System.IO.File.AppendAllText(filePath, Html);
        }
        #endregion

        #region 闪客多文件输出产品列表
        /// <summary>
        /// 闪客多文件输出产品列表
        /// </summary>
        public static void CreateProListOnPage(int SiteId, int MenuId, int lbid, string classid)
        {
            string sitedir = GetSiteMenuUrl(SiteId, MenuId);
            string[] PageStr = null;
            ProductCollection proCol = null;
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            // The product category supplies the template and the Alias used as the file-name
            // prefix of its list pages.
            ProLB_Ent lbEnt = ProLB.Get_ProLbInfo(lbid, "TempID", "Alias");
            // Page files are named prefix plus page index. Alias "pro" gives
            // "/web/cn/news/pro_0.html", "pro_1.html", and so on.
            string Dir = sitedir + lbEnt.Alias + "_";
            string Html = GetTemplates(lbEnt.TempID.ToString());
            foreach (VarTAG_ent vTag in varTagCol)
            {
                // Skips tags not found in the template (case-insensitive).
                if (Html.ToLower().IndexOf(vTag.VarTAG.ToLower()) == -1) continue;
                // classid is passed so list tags can filter products by class.
                TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(SiteId, MenuId, 0, classid, 0, 0, 0);
                string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                // ListHtmlCode is read after Handling_VarLabel, which is the call that produces
                // it.
                string showListHtml = tagProObj.ListHtmlCode;
                // A list containing "#page#" markers is to be split into one file per page. If
                // several tags contain markers, each one overwrites proCol and PageStr, so only
                // the last is paged.
                if (showListHtml.IndexOf("#page#") != -1)
                {
                    proCol = (ProductCollection)tagProObj.DataCollection;
                    // RemoveEmptyEntries drops empty pieces, e.g. a trailing marker.
                    // "a#page#b#page#" gives two pages.
                    PageStr = showListHtml.Split(new string[] { "#page#" }, StringSplitOptions.RemoveEmptyEntries);
                    Html = Html.Replace(vTag.VarTAG, strHtml);
                }
                else
                    Html = Html.Replace(vTag.VarTAG, strHtml);
            }
            // proCol is set only when a paged list was found and its DataCollection is not null.
            // Otherwise a single page file is written.
            if (proCol != null)
            {
                Handling_ShowPage(SiteId, PageStr, Dir, Html);
            }
            else
            {

                // An unpaged list always goes to index 0, the same name as the first paged file.
                string filePath = System.Web.HttpContext.Current.Server.MapPath(Dir + "0" + HtmlExt);
                IxriZa.Common.Funcs.DeleteFile(filePath);
                System.IO.File.AppendAllText(filePath, Html);
            }
        }
        #endregion

        #region 闪客多文件输出文章列表
        /// <summary>
        /// 闪客多文件输出文章列表
        /// </summary>
        public static void CreateWzListOnPage(int SiteId, int MenuId, int lbid)
        {

            string sitedir = GetSiteMenuUrl(SiteId, MenuId);
            string[] PageStr = null;
            WzCollection wzCol = null;
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            // The article category supplies FileName as the page prefix and TempID as the
            // template.
            WzLB_Ent lbEnt = WzLB.Get_WzlbInfo(lbid, "FileName", "TempID");
            string Dir = sitedir + lbEnt.FileName + "_";
            string Html = GetTemplates(lbEnt.TempID.ToString());
            foreach (VarTAG_ent vTag in varTagCol)
            {
                if (Html.ToLower().IndexOf(vTag.VarTAG.ToLower()) == -1) continue;
                // lbid is passed in the sixth position, the slot CreateWz also uses for the
                // article category.
                TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(SiteId, MenuId, 0, string.Empty, 0, lbid, 0);
                string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                string showListHtml = tagProObj.ListHtmlCode;
                if (showListHtml.IndexOf("#page#") != -1)
                {
                    wzCol = (WzCollection)tagProObj.DataCollection;
                    PageStr = showListHtml.Split(new string[] { "#page#" }, StringSplitOptions.RemoveEmptyEntries);
                    Html = Html.Replace(vTag.VarTAG, strHtml);
                }
                else
                    Html = Html.Replace(vTag.VarTAG, strHtml);
            }
            // Same rule as the product list: paged output only when a "#page#" list with a
            // collection was found.
            if (wzCol != null)
            {
                Handling_ShowPage(SiteId, PageStr, Dir, Html);
            }
            else
            {

                string filePath = System.Web.HttpContext.Current.Server.MapPath(Dir + "0" + HtmlExt);
                IxriZa.Common.Funcs.DeleteFile(filePath);
                System.IO.File.AppendAllText(filePath, Html);
            }

        }
        /// <summary>
        /// Writes one file per chunk in FileHtmls, named FilePath plus index plus HtmlExt. Each
        /// file is the template with "#showlist#" replaced by that chunk and "#showpage#" replaced
        /// by navigation. FilePath is a virtual path used both for the links and, once mapped, for
        /// writing. An empty array writes nothing.
        /// </summary>
        private static void Handling_ShowPage(int SiteId, string[] FileHtmls, string FilePath, string TempHtml)
        {
            // The plain images are used inside active links. The images ending in "1" stand alone
            // where the link does not apply.
            string strFFirst = "<img src=\"" + SysRootUrl + "/Styles/first.gif\" align=\"absmiddle\" border=\"0\" />";
            string strFFirst1 = "<img src=\"" + SysRootUrl + "/Styles/first1.gif\" align=\"absmiddle\" border=\"0\" />";
            string strFPrev = "<img src=\"" + SysRootUrl + "/Styles/prev.gif\" align=\"absmiddle\" border=\"0\" />";
            string strFPrev1 = "<img src=\"" + SysRootUrl + "/Styles/prev1.gif\" align=\"absmiddle\" border=\"0\" />";
            string strFNext = "<img src=\"" + SysRootUrl + "/Styles/next.gif\" align=\"absmiddle\" border=\"0\" />";
            string strFNext1 = "<img src=\"" + SysRootUrl + "/Styles/next1.gif\" align=\"absmiddle\" border=\"0\" />";
            string strFLast = "<img src=\"" + SysRootUrl + "/Styles/last.gif\" align=\"absmiddle\" border=\"0\" />";
            string strFLast1 = "<img src=\"" + SysRootUrl + "/Styles/last1.gif\" align=\"absmiddle\" border=\"0\" />";
            for (int i = 0; i < FileHtmls.Length; i++)
            {
                // Only the first "#showlist#" chunk varies per file. The rest of the template is
                // the same for every page.
                string tempHtml = TempHtml.Replace("#showlist#", FileHtmls[i]);
                string strPage = string.Empty;
                string strNowPage = string.Empty;
                // Page i is written as FilePath + i + HtmlExt, e.g. "/web/cn/news/pro_2.html" for
                // i = 2.
                string filePath = FilePath + i + HtmlExt;
                int j = 1;
                int k;
                // Numbered links are built only when the template shows a page bar.
                if (tempHtml.IndexOf("#showpage#") != -1)
                {
                    k = 1;
                    while (j <= FileHtmls.Length)
                    {
                        // Page numbers are 1-based while file indexes are 0-based. Number j links
                        // to file j-1, and the current page is a span instead of a link.
                        if (j - 1 == i)
                            strNowPage += "[<span>" + j + "</span>]";
                        else
                            strNowPage += "<a href=\"" + FilePath + (j - 1) + HtmlExt + "\">[" + j + "]</a>";
                        j++;
                        k++;
                        // k counts from 1 and stops at 10, so at most nine numbers are listed,
                        // always pages 1 to 9. With 12 pages, pages 10 to 12 appear only through
                        // next and last.
                        if (k >= 10) break;
                    }
                }
                // First and previous are links on every page after the first and plain images on
                // page 0.
                if (i != 0)
                    strPage = "<a href=\"" + FilePath + 0 + HtmlExt + "\">" + strFFirst + "</a>";
                else
                    strPage = strFFirst1;
                if (i > 0)
                    strPage += "<a href=\"" + FilePath + (i - 1) + HtmlExt + "\">" + strFPrev + "</a>";
                else
                    strPage += strFPrev1;
                strPage += strNowPage;
                // Next and last link to i+1 and the final index on every page but the last. The
                // last page shows the plain images. With 3 pages and i = 1, next and last both
                // point to "_2".
                if (i < FileHtmls.Length - 1)
                {
                    strPage += "<a href=\"" + FilePath + (i + 1) + HtmlExt + "\">" + strFNext + "</a>";
                    strPage += "<a href=\"" + FilePath + (FileHtmls.Length - 1) + HtmlExt + "\">" + strFLast + "</a>";
                }
                else
                {
                    strPage += strFNext1;
                    strPage += strFLast1;
                }
                // If the template has no "#showpage#", this replacement does nothing and strPage
                // is discarded.
                tempHtml = tempHtml.Replace("#showpage#", strPage);
                filePath = System.Web.HttpContext.Current.Server.MapPath(filePath);
                // Deletes the existing file so each page is rewritten instead of appended to.
                IxriZa.Common.Funcs.DeleteFile(filePath);
                System.IO.File.AppendAllText(filePath, tempHtml);
            }
        }
        #endregion

        #region 生成产品页
        /// <summary>
        /// 生成产品页
        /// </summary>
        public static void CreateProduct(int SiteId, int MenuId, int lbid, string classid, int ProId)
        {
            string str = GetSiteMenuUrl(SiteId, MenuId);
            // The product record gives the output file name and the template id.
            Product_Ent proEnt = Product.GetProductInfo(ProId, "FileName", "TempID");
            string Html = GetTemplates(proEnt.TempID.ToString());
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent vTag in varTagCol)
            {
                if (Html.ToLower().IndexOf(vTag.VarTAG.ToLower()) != -1)
                {
                    // Passes classid and ProId so tags can render this product's details.
                    TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(SiteId, MenuId, 0, classid, ProId, 0, 0);
                    string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                    Html = Html.Replace(vTag.VarTAG, strHtml);
                }
            }
            // The product page sits in the menu folder, e.g. "/web/cn/news/" + FileName + ".html".
            string filePath = str + proEnt.FileName + HtmlExt;
            filePath = System.Web.HttpContext.Current.Server.MapPath(filePath);
            IxriZa.Common.Funcs.DeleteFile(filePath);
            System.IO.File.AppendAllText(filePath, Html);
        }
        #endregion

        #region 生成文章页
        /// <summary>
        /// 生成文章页
        /// </summary>
        public static void CreateWz(int SiteId, int MenuId, int lbid, int Wzid)
        {
            string str = GetSiteMenuUrl(SiteId, MenuId);
            // The article record gives the output file name and the template id.
            Wz_Ent wzEnt = Wz.Get_WzInfo(Wzid, "FileName", "TempID");
            string Html = GetTemplates(wzEnt.TempID.ToString());
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent vTag in varTagCol)
            {
                if (Html.ToLower().IndexOf(vTag.VarTAG.ToLower()) != -1)
                {
                    // Passes the category id lbid and the article id Wzid in the last two
                    // positions.
                    TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(SiteId, MenuId, 0, string.Empty, 0, lbid, Wzid);
                    string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                    Html = Html.Replace(vTag.VarTAG, strHtml);
                }
            }
            string filePath = str + wzEnt.FileName + HtmlExt;
            filePath = System.Web.HttpContext.Current.Server.MapPath(filePath);
            IxriZa.Common.Funcs.DeleteFile(filePath);
            System.IO.File.AppendAllText(filePath, Html);
        }
        #endregion

        #region 生成网站地图
        /// <summary>
        /// 生成网站地图
        /// </summary>
        public static void CreateSiteMap(int SiteId)
        {
            string siteStr;
            // Uses the site's default SiteMap template directly, without the GetTemplates cache.
            string siteTemplates = Templates.GetDefaultTemplate(Templates.TempType.SiteMap, SiteId).TempContent;
            WebSite_ent webEnt = WebSite.Get_WebSite_Info(SiteId);
            siteStr = SysRootUrl + "/" + webEnt.SiteVer + "/SiteMap" + HtmlExt;
            // The default site's map goes to the system root, like its home page.
            if (webEnt.DefaultSite == 1)
                siteStr = SysRootUrl + "/SiteMap" + HtmlExt;
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent vTag in varTagCol)
            {
                if (siteTemplates.ToLower().IndexOf(vTag.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(webEnt.SiteID, 0, 0, string.Empty, 0, 0, 0);
                    string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                    siteTemplates = siteTemplates.Replace(vTag.VarTAG, strHtml);
                }
            }
            siteStr = System.Web.HttpContext.Current.Server.MapPath(siteStr);
            IxriZa.Common.Funcs.DeleteFile(siteStr);
            System.IO.File.AppendAllText(siteStr, siteTemplates);
        }
        #endregion

        #region 生成友好链接
        /// <summary>
        /// 生成友好链接
        /// </summary>
        public static void CreateLinkPage(int SiteId)
        {
            string siteStr;
            // Uses the site's default Link template directly, without the GetTemplates cache.
            string siteTemplates = Templates.GetDefaultTemplate(Templates.TempType.Link, SiteId).TempContent;
            WebSite_ent webEnt = WebSite.Get_WebSite_Info(SiteId);
            siteStr = SysRootUrl + "/" + webEnt.SiteVer + "/Link" + HtmlExt;
            // The default site's link page is written to the system root instead of its SiteVer
            // folder.
            if (webEnt.DefaultSite == 1)
                siteStr = SysRootUrl + "/Link" + HtmlExt;
            VarTAGCollection varTagCol = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent vTag in varTagCol)
            {
                if (siteTemplates.ToLower().IndexOf(vTag.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG tagProObj = new TagAnaly.SysTAG(webEnt.SiteID, 0, 0, string.Empty, 0, 0, 0);
                    string strHtml = tagProObj.Handling_VarLabel(vTag.TagContent);
                    siteTemplates = siteTemplates.Replace(vTag.VarTAG, strHtml);
                }
            }
            siteStr = System.Web.HttpContext.Current.Server.MapPath(siteStr);
            IxriZa.Common.Funcs.DeleteFile(siteStr);
            System.IO.File.AppendAllText(siteStr, siteTemplates);
        }
        #endregion

        #region 生成网站google地图
        /// <summary>
        /// 生成网站google地图
        /// </summary>
        public static void Create_SiteMapXML(string dns)
        {
            // sitemap.xml is always written at the system root, whichever sites exist.
            string fname = SysRootUrl + "/sitemap.xml";
            string sitedir = SysRootUrl + "/";
            string htmlext = HtmlExt;
            string domain = "http://" + dns;
            StringBuilder xmlStr = new StringBuilder("<?xml version='1.0' encoding='UTF-8'?>\r\n");

            xmlStr.Append("<urlset xmlns='http://www.google.com/schemas/sitemap/0.84'>\r\n");
            // Lists only top-level files with the output extension. Each folder scanned here and
            // below must exist, since Directory.GetFiles throws otherwise.
            string[] FileBuf = System.IO.Directory.GetFiles(System.Web.HttpContext.Current.Server.MapPath(sitedir), "*" + htmlext);
            foreach (string f in FileBuf)
            {
                DateTime t = System.IO.File.GetLastWriteTime(f);
                // Keeps the file name of the path from MapPath, whichever separator it uses.
                string titleFile = System.IO.Path.GetFileName(f);
                // lastmod is the file's last write date as yyyy-MM-dd. Every entry uses the same
                // changefreq and priority.
                xmlStr.Append("<url><loc>" + domain + sitedir + titleFile + "</loc><lastmod>" + t.ToString("yyyy-MM-dd") + "</lastmod><changefreq>daily</changefreq><priority>1.0</priority></url>\r\n");
            }

            # region 生成多站点上的google sitemap
            // Fetches only SiteID and SiteVer for the sites returned for argument 1.
            WebSite_Collection siteCol = IxriZa.DAL.WebSite.Get_WebSiteList(1, "SiteID", "SiteVer");
            StringBuilder str1 = new StringBuilder();
            // Site-folder entries and menu-folder entries go to separate buffers, so the XML lists
            // root files, then all site files, then all menu files.
            StringBuilder str2 = new StringBuilder();
            foreach (WebSite_ent wEnt in siteCol)
            {
                string sitedir1 = sitedir + wEnt.SiteVer + "/";
                string[] FileBuf1 = System.IO.Directory.GetFiles(System.Web.HttpContext.Current.Server.MapPath(sitedir1), "*" + htmlext);
                foreach (string f1 in FileBuf1)
                {
                    DateTime t = System.IO.File.GetLastWriteTime(f1);
                    string titleFile1 = System.IO.Path.GetFileName(f1);
                    str1.Append("<url><loc>" + domain + sitedir1 + titleFile1 + "</loc><lastmod>" + t.ToString("yyyy-MM-dd") + "</lastmod><changefreq>daily</changefreq><priority>1.0</priority></url>\r\n");
                }
                int siteId = wEnt.SiteID;
                // Each menu's MenuDiy folder under the site's SiteVer folder is scanned, matching
                // the paths from GetSiteMenuUrl.
                WebMenuCollection menuCol = IxriZa.DAL.WebMenu.Get_MenuList(siteId, "MenuDiy");
                foreach (WebMenu_ent menuEnt in menuCol)
                {
                    string sitedir2 = sitedir1 + menuEnt.MenuDiy + "/";
                    string[] FileBuf2 = System.IO.Directory.GetFiles(System.Web.HttpContext.Current.Server.MapPath(sitedir2), "*" + htmlext);
                    foreach (string f1 in FileBuf2)
                    {
                        DateTime t = System.IO.File.GetLastWriteTime(f1);
                        string titleFile1 = System.IO.Path.GetFileName(f1);
                        str2.Append("<url><loc>" + domain + sitedir2 + titleFile1 + "</loc><lastmod>" + t.ToString("yyyy-MM-dd") + "</lastmod><changefreq>daily</changefreq><priority>1.0</priority></url>\r\n");
                    }
                }
            }
            // Appends the buffers in a fixed order after the root entries.
            xmlStr.Append(str1.ToString());
            xmlStr.Append(str2.ToString()); 
            # endregion

            xmlStr.Append("</urlset>");
            IxriZa.Common.Funcs.DeleteFile(System.Web.HttpContext.Current.Server.MapPath(fname));
            // The old sitemap is deleted before writing, and the text is written as UTF-8 to match
            // the XML declaration.
            System.IO.File.AppendAllText(System.Web.HttpContext.Current.Server.MapPath(fname), xmlStr.ToString(), Encoding.UTF8);
        }
        #endregion

        #region 获取网站模版
        /// <summary>
        /// 获取网站模版
        /// </summary>
        private static string GetTemplates(string TempId)
        {
            string strHtml = string.Empty;
            // Templates are cached per id under "TempId" + id, for CacheTime minutes from first
            // load.
            object CacheHtml = System.Web.HttpContext.Current.Cache.Get("TempId" + TempId);
            if (CacheHtml != null)
                strHtml = CacheHtml.ToString();
            else
            {
                strHtml = IxriZa.DAL.Templates.GetTemplate(TempId).TempContent;
                // Only non-empty content is cached, so a missing or empty template is fetched
                // again on every call.
                if (!string.IsNullOrEmpty(strHtml))
                    System.Web.HttpContext.Current.Cache.Add("TempId" + TempId, strHtml, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero,
                        System.Web.Caching.CacheItemPriority.Normal, null);
            }
            return strHtml;
        }
        #endregion
    }
}
