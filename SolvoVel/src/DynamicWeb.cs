/*
 * Renders site pages from templates and serves them. Each builder looks up the record for its
 * page, loads that record's template through GetTemplates, and walks tag set 0. For every tag name
 * found in the template, it builds a SysTAG with the page's ids, lets Handling_VarLabel produce
 * HTML and substitutes it into the template. Most builders write the result to the current
 * response. The product and article list builders hand a split list to Handling_ShowPage, which
 * renders one page plus a navigation bar and ends the request. CreateSiteMap and CreateLinkPage
 * write a physical file instead.
 */
using System;
using System.IO;
using System.Web;

using IxriZa.Entities;
using IxriZa.Entities.Tag;
using IxriZa.Entities.Product;
using IxriZa.Entities.Wz;

using IxriZa.Collection.Tag;
using IxriZa.Collection.Product;
using IxriZa.Collection.Wz;

using IxriZa.DAL.Tag;
using IxriZa.DAL.Product;
using IxriZa.DAL.Wz;

using SolvoVel.TagAnaly;
using IxriZa.Common;

namespace SolvoVel
{
    /// <summary>
    /// 动态页面生成类
    /// 完成一站式动态解析工作
    /// </summary>
    public class DynamicWeb : BaseWeb
    {

        #region 静态主函数
        /// <summary>
        /// 生成一站式首页
        /// </summary>
        /// <param name="SiteId"></param>
        public static void CreateIndexPage(int SiteId)
        {
            // The site record supplies both the SiteID handed to the tag parser and the TempID
            // that picks the page template.
            WebSite_ent wsent = IxriZa.DAL.WebSite.Get_WebSite_Info(SiteId);
            // Templates come through GetTemplates, so repeated requests for the same TempID are
            // served from the ASP.NET cache until the entry expires.
            string htmlCode = GetTemplates(wsent.TempID.ToString());

            // Every builder in this class asks for tag set 0. Each entry pairs a placeholder
            // string searched for in the template (VarTAG) with the tag definition (TagContent)
            // that renders it.
            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);

            foreach (VarTAG_ent tent in tcoll)
            {
                // The presence check lowers both sides, but the Replace below only swaps
                // occurrences written in the exact case of VarTAG.
                if (htmlCode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    // A fresh SysTAG is built for each matched tag. Across this class the
                    // arguments are, in order: site id, menu id, LmId, classid, product id, lbid
                    // and article id, with zero or empty where the page type has none.
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(wsent.SiteID, 0, 0, string.Empty, 0, 0, 0);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);
                    htmlCode = htmlCode.Replace(tent.VarTAG, taghtml);
                }
            }

            // The finished page goes straight to the current response; nothing is saved to disk
            // here.
            HttpContext.Current.Response.Write(htmlCode);
        }


        /// <summary>
        /// 建立栏目首页
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        public static void CreateMenuIndex(int SiteId, int MenuId)
        {

            // Only TempID of the returned menu record is used by this method.
            WebMenu_ent wment = IxriZa.DAL.WebMenu.Get_WebMenuInfo(MenuId, "GoUrl", "TempID");
            string htmlcode = GetTemplates(wment.TempID.ToString());

            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);

            foreach (VarTAG_ent tent in tcoll)
            {
                if (htmlcode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    // Same pass as CreateIndexPage, but the menu id is now handed to the parser as
                    // well.
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(SiteId, MenuId, 0, string.Empty, 0, 0, 0);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);
                    htmlcode = htmlcode.Replace(tent.VarTAG, taghtml);
                }
            }

            HttpContext.Current.Response.Write(htmlcode);
        }

        /// <summary>
        /// 建立自由页
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        /// <param name="LmId">自由页ID</param>
        public static void CreateuPage(int SiteId, int MenuId, int LmId)
        {
            // A free page uses the template named on its own LmId record, and LmId is also passed
            // to the parser as the third argument.
            WebLm_ent wmlent = IxriZa.DAL.WebLM.Get_WebLMInfo(LmId, "uPageFile", "TempID");
            string htmlcode = GetTemplates(wmlent.TempID.ToString());

            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);

            foreach (VarTAG_ent tent in tcoll)
            {
                if (htmlcode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(SiteId, MenuId, LmId, string.Empty, 0, 0, 0);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);
                    htmlcode = htmlcode.Replace(tent.VarTAG, taghtml);
                }
            }

            HttpContext.Current.Response.Write(htmlcode);
        }

        /// <summary>
        /// 建立商品列表页
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        /// <param name="lbid">推荐类型ID</param>
        /// <param name="classid">分类Id</param>
        public static void CreateProListOnPage(int SiteId, int MenuId, int lbid, string classid)
        {
            // The base link for page numbers, to which Handling_ShowPage appends &page=n.
            string showlistUrl = SysRootUrl + "/aspx/";
            string[] FileHtmls = null;
            string FilePath = string.Empty;
            ProductCollection procoll = null;

            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);
            // The lbid record decides which template the product list uses.
            ProLB_Ent prolbent = ProLB.Get_ProLbInfo(lbid, "TempID", "Alias");

            // For SiteId 3, MenuId 5 and classid "a b", the link ends in ShowList + HtmlExt +
            // "?SiteId=3&MenuId=5&ClassId=a+b", because UrlEncode turns the space into a plus.
            showlistUrl += "ShowList" + HtmlExt + "?SiteId=" + SiteId + "&MenuId=" + MenuId + "&ClassId=" + HttpUtility.UrlEncode(classid);
            string htmlcode = GetTemplates(prolbent.TempID.ToString());

            foreach (VarTAG_ent tent in tcoll)
            {
                if (htmlcode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(SiteId, MenuId, 0, classid, 0, 0,0);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);//解析标签
                    // ListHtmlCode and, below, DataCollection are read from the same SysTAG that
                    // just handled this tag. A list containing the #page# separator marks the tag
                    // as paginated.
                    string showListHtml = stag.ListHtmlCode;//获取生成列表Html
                    if (showListHtml.IndexOf("#page#") != -1)
                    {
                        // A non-null collection here is what later routes output through
                        // Handling_ShowPage. The cast throws if the data is not a
                        // ProductCollection.
                        procoll = (ProductCollection)stag.DataCollection;//获取商品数据
                        FilePath = tent.VarTAG;//获取内容标签

                        // Each piece between separators is one page of list HTML.
                        // RemoveEmptyEntries drops empty pieces, so "A#page#B#page#" yields two
                        // pages, not three. If several tags paginate, the last one processed
                        // overwrites FileHtmls.
                        FileHtmls = showListHtml.Split(new string[] { "#page#" }, StringSplitOptions.RemoveEmptyEntries);
                        htmlcode = htmlcode.Replace(tent.VarTAG, taghtml);
                    }
                    else
                        htmlcode = htmlcode.Replace(tent.VarTAG, taghtml);
                }
            }

            // With no paginated tag, procoll stays null and the whole page is written at once, as
            // in the single-page builders.
            if (procoll != null)
                Handling_ShowPage(SiteId,FileHtmls, showlistUrl, htmlcode);
            else
                HttpContext.Current.Response.Write(htmlcode);
        }
        /// <summary>
        /// 建立文章列表页
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        /// <param name="lbid">推荐类型ID</param>
        public static void CreateWzListOnPage(int SiteId, int MenuId, int lbid)
        {
            string showlistUrl = SysRootUrl + "/aspx/";
            string[] FileHtmls = null;
            string FilePath = string.Empty;
            IxriZa.Collection.Wz.WzCollection wzcoll = null;

            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);
            IxriZa.Entities.Wz.WzLB_Ent wlb = IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(lbid, "FileName", "TempID");

            // The article list link carries lbid as Wzlbid instead of a class id. The same lbid
            // goes to the parser as its sixth argument.
            showlistUrl += "WzList" + HtmlExt + "?SiteId=" + SiteId + "&MenuId=" + MenuId + "&Wzlbid=" + lbid.ToString();
            string htmlcode = GetTemplates(wlb.TempID.ToString());
            
            foreach (VarTAG_ent tent in tcoll)
            {
                if (htmlcode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(SiteId, MenuId, 0, string.Empty, 0,lbid,0);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);//解析标签
                    string showListHtml = stag.ListHtmlCode;//获取生成列表Html
                    if (showListHtml.IndexOf("#page#") != -1)
                    {
                        wzcoll = (IxriZa.Collection.Wz.WzCollection)stag.DataCollection;//获取文章数据
                        FilePath = tent.VarTAG;//获取内容标签

                        FileHtmls = showListHtml.Split(new string[] { "#page#" }, StringSplitOptions.RemoveEmptyEntries);
                        htmlcode = htmlcode.Replace(tent.VarTAG, taghtml);
                    }
                    else
                        htmlcode = htmlcode.Replace(tent.VarTAG, taghtml);
                }
            }

            // Same routing as the product list: paginated article lists go through
            // Handling_ShowPage, others are written whole.
            if (wzcoll != null)
                Handling_ShowPage(SiteId, FileHtmls, showlistUrl, htmlcode);
            else
                HttpContext.Current.Response.Write(htmlcode);
        }

        /// <summary>
        /// 处理列表翻页功能
        /// </summary>
        private static void Handling_ShowPage(int SiteId, string[] FileHtmls, string FilePath, string TempHtml)
        {
            // Each navigation image comes in two forms. The plain name is wrapped in a link, while
            // the name ending in 1 is shown without a link when that step is not available.
            string firstpic = "<img src=\"" + SysRootUrl + "/Styles/first.gif\" align=\"absmiddle\" border=\"0\" /> ";
            string firstpic1 = "<img src=\"" + SysRootUrl + "/Styles/first1.gif\" align=\"absmiddle\" border=\"0\" /> ";
            string prepic = "<img src=\"" + SysRootUrl + "/Styles/prev.gif\" align=\"absmiddle\" border=\"0\" /> ";
            string prepic1 = "<img src=\"" + SysRootUrl + "/Styles/prev1.gif\" align=\"absmiddle\" border=\"0\" /> ";
            string nextpic = "<img src=\"" + SysRootUrl + "/Styles/next.gif\" align=\"absmiddle\" border=\"0\" /> ";
            string nextpic1 = "<img src=\"" + SysRootUrl + "/Styles/next1.gif\" align=\"absmiddle\" border=\"0\" /> ";
            string lastpic = "<img src=\"" + SysRootUrl + "/Styles/last.gif\" align=\"absmiddle\" border=\"0\" />";
            string lastpic1 = "<img src=\"" + SysRootUrl + "/Styles/last1.gif\" align=\"absmiddle\" border=\"0\" />";

            string Str_PrevNext = string.Empty;
            string Str_PageNumb = string.Empty;
            string ArticleUrl = FilePath;

            //取得当前页数
            string pages = HttpContext.Current.Request.QueryString.Get("page");
            // A missing or empty page parameter means page 1; a non-numeric one makes
            // Convert.ToInt32 throw.
            int ExPage = (!string.IsNullOrEmpty(pages) && pages != "") ? System.Convert.ToInt32(pages) : 1;
            // The page number is clamped to 1..FileHtmls.Length, so FileHtmls must hold at least
            // one entry for the indexing below.
            if (ExPage > FileHtmls.Length) ExPage = FileHtmls.Length;
            if (ExPage < 1) ExPage = 1;

            //输出内容
            string htmCode = TempHtml.Replace("#showlist#", FileHtmls[ExPage - 1]);


            //markpage 页数计算
            string markpage = "[<span>" + ExPage + "</span>],";

            //upmark
            for (int k = 1; k < ExPage; k++)
            {
                // Every earlier page gets a numbered link, however many there are.
                Str_PageNumb += "<a href=\"" +FilePath+ "&page=" + k + "\">" + k + "</a>,";
            }

            Str_PageNumb += markpage;//增加当前页数

            //downmark
            for (int k = ExPage + 1; k <= FileHtmls.Length; k++)
            {
                Str_PageNumb += "<a href=\""+ FilePath+"&page=" + k + "\">" + k + "</a>,";
                // Later pages are linked only until k reaches 10. With 15 pages and ExPage 3 the
                // numbers read 1,2,[3],4 through 10. From ExPage 9 onward only the next page is
                // listed, so ExPage 12 gives 1 through 11, then [12], then 13.
                if (k >= 10) break;
            }

            //首页
            if (ExPage != 1)
            {
                // On page 1 the first and previous images appear without links.
                Str_PrevNext = "<a href=\"" + FilePath + "&page=1\">" + firstpic + "</a>";
            }
            else
            {
                Str_PrevNext = firstpic1;
            }

            //上一页
            if (ExPage > 1)
            {
                Str_PrevNext += "<a href=\"" + FilePath + "&page=" + (ExPage - 1) + "\">" + prepic + "</a>";
            }
            else
            {
                Str_PrevNext += prepic1;
            }

            // The page numbers sit between the previous and next controls.
            Str_PrevNext += Str_PageNumb;

            //下一页
            if (ExPage < FileHtmls.Length)
            {
                // Next and last links appear only before the final page; last points at page
                // FileHtmls.Length.
                Str_PrevNext += "<a href=\"" + FilePath + "&page=" + (ExPage + 1).ToString() + "\">" + nextpic + "</a>";
                Str_PrevNext += "<a href=\"" + FilePath + "&page=" + FileHtmls.Length.ToString() + "\">" + lastpic + "</a>";
            }
            else
            {
                Str_PrevNext += nextpic1;
                Str_PrevNext += lastpic1;
            }

            // The assembled bar replaces #showpage# in the order first, previous, numbers, next,
            // last.
            htmCode = htmCode.Replace("#showpage#", Str_PrevNext);
            
            HttpContext.Current.Response.Write(htmCode);

            // Response.End stops the request right after this write, so callers produce no further
            // output.
            HttpContext.Current.Response.End();
        }


        /// <summary>
        /// 建立商品内容页
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        /// <param name="lbid">推荐类型ID</param>
        /// <param name="classid">分类Id</param>
        /// <param name="ProId">商品Id</param>
        public static void CreateProduct(int SiteId, int MenuId, int lbid, string classid, int ProId)
        {
            Product_Ent proent = Product.GetProductInfo(ProId, "FileName", "TempID");
            string htmlcode = GetTemplates(proent.TempID.ToString());

            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);

            foreach (VarTAG_ent tent in tcoll)
            {
                if (htmlcode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(SiteId, MenuId, 0, classid, ProId,0,0);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);
                    htmlcode = htmlcode.Replace(tent.VarTAG, taghtml);
                }
            }

            HttpContext.Current.Response.Write(htmlcode);
        }

        /// <summary>
        /// 建立文章内容页
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        /// <param name="lbid">推荐类型ID</param>
        /// <param name="Wzid">文章Id</param>
        public static void CreateWz(int SiteId, int MenuId, int lbid, int Wzid)
        {
            IxriZa.Entities.Wz.Wz_Ent wzent = IxriZa.DAL.Wz.Wz.Get_WzInfo(Wzid, "FileName", "TempID");
            string htmlcode = GetTemplates(wzent.TempID.ToString());

            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);

            foreach (VarTAG_ent tent in tcoll)
            {
                if (htmlcode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(SiteId, MenuId, 0, string.Empty, 0, lbid,Wzid);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);
                    htmlcode = htmlcode.Replace(tent.VarTAG, taghtml);
                }
            }

            HttpContext.Current.Response.Write(htmlcode);
        }


        #region 生成SiteMap

        /// <summary>
        /// 生成SiteMap页面
        /// </summary>
        public static void CreateSiteMap(int SiteId)
        {
            // The sitemap uses the site's default SiteMap template rather than a TempID lookup, so
            // the GetTemplates cache is not involved.
            string htmlCode = IxriZa.DAL.Templates.GetDefaultTemplate(IxriZa.DAL.Templates.TempType.SiteMap, SiteId).TempContent;

            WebSite_ent wsent = IxriZa.DAL.WebSite.Get_WebSite_Info(SiteId);

            // A non-default site writes into a folder named by its SiteVer; DefaultSite 1 places
            // the file at SysRootUrl/SiteMap + HtmlExt.
            string FilePath =SysRootUrl+"/"+ wsent.SiteVer + "/SiteMap"+HtmlExt;
            if(wsent.DefaultSite==1)
                FilePath = SysRootUrl + "/SiteMap" + HtmlExt;

            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent tent in tcoll)
            {
                if (htmlCode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(wsent.SiteID, 0, 0, string.Empty, 0, 0,0);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);
                    htmlCode = htmlCode.Replace(tent.VarTAG, taghtml);
                }
            }

            // The virtual path is mapped to disk. Deleting first means AppendAllText creates a
            // fresh file instead of adding to the previous one.
            FilePath = HttpContext.Current.Server.MapPath(FilePath);
            Funcs.DeleteFile(FilePath);
            File.AppendAllText(FilePath, htmlCode);
        }

        /// <summary>
        /// 生成LinkPage页面
        /// </summary>
        public static void CreateLinkPage(int SiteId)
        {
            // Same flow as CreateSiteMap, with the Link template type and the Link file name.
            string htmlCode = IxriZa.DAL.Templates.GetDefaultTemplate(IxriZa.DAL.Templates.TempType.Link, SiteId).TempContent;

            WebSite_ent wsent = IxriZa.DAL.WebSite.Get_WebSite_Info(SiteId);

            string FilePath = SysRootUrl + "/" + wsent.SiteVer + "/Link" + HtmlExt;
            if (wsent.DefaultSite == 1)
                FilePath = SysRootUrl + "/Link" + HtmlExt;

            VarTAGCollection tcoll = TagTEMP.GetVarTAGCollection(0);
            foreach (VarTAG_ent tent in tcoll)
            {
                if (htmlCode.ToLower().IndexOf(tent.VarTAG.ToLower()) != -1)
                {
                    TagAnaly.SysTAG stag = new TagAnaly.SysTAG(wsent.SiteID, 0, 0, string.Empty, 0, 0,0);

                    string taghtml = stag.Handling_VarLabel(tent.TagContent);
                    htmlCode = htmlCode.Replace(tent.VarTAG, taghtml);
                }
            }

            FilePath = HttpContext.Current.Server.MapPath(FilePath);
            Funcs.DeleteFile(FilePath);
            File.AppendAllText(FilePath, htmlCode);
        }
        #endregion
        #endregion

        /// <summary>
        /// 获取模板内容
        /// </summary>
        /// <param name="TempId">模板ID</param>
        /// <returns>返回模板内容</returns>
        private static string GetTemplates(string TempId)
        {
            string exString = string.Empty;
            // The key is "TempId" plus the id, so one cached entry serves every site and page type
            // using that template.
            object CacheHtml = HttpContext.Current.Cache.Get("TempId" + TempId);
            if (CacheHtml != null)
            {
                exString = CacheHtml.ToString();
            }
            else
            {
                exString = IxriZa.DAL.Templates.GetTemplate(TempId).TempContent;
                // Empty content is not cached and is fetched again on every call. Stored content
                // expires CacheTime minutes after insertion, with no sliding renewal.
                if(!string.IsNullOrEmpty(exString))
                    HttpContext.Current.Cache.Add("TempId" + TempId, exString, null, DateTime.Now.AddMinutes(CacheTime), TimeSpan.Zero, System.Web.Caching.CacheItemPriority.Normal, null);
            }

            return exString;
        }
    }
}
