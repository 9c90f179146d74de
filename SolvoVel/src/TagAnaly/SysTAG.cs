/*
 * Fills an HTML template by swapping marker strings for generated HTML, using a page context of
 * site, menu, Lm, product class, product, Wz class and Wz ids fixed in the constructor.
 * Handling_VarLabel walks the system tag entries from the DAL. For each entry it either replaces
 * the fixed markers with output from the Get_* methods, or passes a bracketed prefix to
 * Handling_FunLabel, which parses comma-separated arguments and dispatches. Many generators
 * overwrite the context fields when given nonzero ids, so markers handled later in the same text
 * see the changed context. The paged list handlers leave "#showlist#" in the text and collect
 * every page's HTML in ListHtmlCode, separated by "#page#". Links are static file paths when
 * WebExecute is 1 and /aspx/ pages with query strings otherwise.
 */
using System;
using System.Web;
using System.Text;
using IxriZa.Entities.Tag;
using IxriZa.Collection.Tag;
using IxriZa.Entities;
using IxriZa.Collection;
using IxriZa.Entities.Product;
using IxriZa.Collection.Product;
using System.Collections;
using IxriZa.Entities.Wz;
using IxriZa.Collection.Wz;
using IxriZa.Entities.Link;
using IxriZa.Collection.Link;

namespace SolvoVel.TagAnaly
{
    /// <summary>
    /// 分析固定Tag标签
    /// </summary>
    public class SysTAG : BaseWeb
    {
        /// <summary>
        /// Context ids shared by all generators; 0 means that part of the context is absent.
        /// Several Get_* methods overwrite these when given a nonzero argument, and the change
        /// lasts for the rest of the object's life.
        /// </summary>
        private int _SiteId;
        private int _MenuId;
        private int _LmId;
        private int _ProId;
        private int _Wzlbid;
        private int _WzId;
        /// <summary>
        /// Comma-separated class id path; the part after the last comma is the current class, e.g.
        /// "3,17" gives 17. Empty means no product class context. Get_WebTitle, Get_Prolist and
        /// Get_ProlistOnPage can replace it.
        /// </summary>
        private string _ProClassId = string.Empty;

        /// <summary>
        /// Accumulates the rendered pages of paged lists, each followed by "#page#"; only the paged
        /// handlers append to it and nothing here clears it.
        /// </summary>
        private string _HtmlCode = string.Empty;
        /// <summary>
        /// Page counter that the paged handlers receive by ref. They advance it through every page,
        /// so after a paged marker is handled it holds the last page number.
        /// </summary>
        private int _CurrentPage=1;
        /// <summary>
        /// Stays 0 until a paged list handler stores the page size from its marker arguments.
        /// </summary>
        private int _PageSize = 0;

        /// <summary>
        /// Set to the full, unpaged collection once a paged handler reaches its last page; it stays
        /// null if no paged marker was handled.
        /// </summary>
        private BaseCollection _Collection;

        /// <summary>
        /// 获取分析过后的列表内容
        /// </summary>
        public string ListHtmlCode
        {
            // Empty until a paged marker has been handled; otherwise it holds every page of the
            // list, each followed by "#page#", for the caller to split.
            get { return _HtmlCode; }
        }

        /// <summary>
        /// 导航条可以直接绑定的数据集合
        /// </summary>
        public BaseCollection DataCollection
        {
            // Holds the whole product or Wz collection from the last paged list, not just one
            // page, so a pager can count all the items.
            get { return _Collection; }
        }

        /// <summary>
        /// 设置页码
        /// </summary>
        public int CurrentPage
        {
            // Read after Handling_VarLabel to get the last page reached. Set it before the call to
            // choose the first page rendered; the pages before it are then not rendered.
            get { return _CurrentPage; }
            set { _CurrentPage = value; }
        }

        /// <summary>
        /// 列表条数
        /// </summary>
        public int PageSize
        {
            // Reflects the page size of the most recent paged marker, or 0 if none was handled.
            get { return _PageSize; }
        }

        /// <summary>
        /// 分析固定Tag标签
        /// </summary>
        /// <param name="SiteId">站点ID</param>
        /// <param name="MenuId">栏目ID</param>
        /// <param name="LmId">链目ID</param>
        /// <param name="ProClassId">产品类别编号</param>
        /// <param name="ProId">产品ID</param>
        /// <param name="Wzlbid">文章类别ID</param>
        /// <param name="WzId">文章ID</param>
        public SysTAG(int SiteId,int MenuId,int LmId,string ProClassId,int ProId,int Wzlbid,int WzId)
        {
            // The ids are stored as given; a 0 id or an empty ProClassId means that part is
            // absent. The title, meta and location generators choose their branch on exactly these
            // checks.
            this._SiteId = SiteId;
            this._MenuId = MenuId;
            this._LmId = LmId;
            this._ProClassId = ProClassId;
            this._ProId = ProId;
            this._Wzlbid = Wzlbid;
            this._WzId = WzId;
            // Restates the field initializer, so a new instance always starts rendering paged
            // lists from page 1.
            this._CurrentPage = 1;
        }

        /// <summary>
        /// 处理字段型变量
        /// </summary>
        /// <param name="VarHtmlCode"></param>
        /// <returns></returns>
        public string Handling_VarLabel(string VarHtmlCode)
        {
            // Works on a local copy of the template. Every replacement is applied to it in turn,
            // and the fully processed text is returned.
            string textstr = VarHtmlCode;
            // The entries read here drive the loop. Function markers are processed only for the
            // bracketed prefixes these entries name. The fixed markers below are handled only if
            // at least one entry has no brackets.
            SysTAGCollection STC = IxriZa.DAL.Tag.SysTAG.GetSysTagItems(0);
            foreach (SysTAG_ent STt in STC)
            {
                // Lowercased so the prefix matches the lowercase case labels in Handling_FunLabel.
                // The search in the template is case-sensitive, so markers must also be written in
                // lowercase there.
                string SysStr = STt.SysTAG.ToLower();
                // An entry holding both brackets is a function tag with arguments. Only the text
                // up to and including "[" is kept as the prefix to search for, e.g.
                // "<!-solmerex:prolist[".
                if (SysStr.IndexOf("[") != -1 && SysStr.IndexOf("]")!=-1)
                {
                    //处理含有功能型标签
                    SysStr = SysStr.Substring(0, SysStr.IndexOf("[") + 1);
                    // The text is passed by ref, so every marker with this prefix is already
                    // replaced when the loop moves on to the next entry.
                    Handling_FunLabel(SysStr,ref textstr);
                }
                else
                {
                    // Each check looks for a fixed marker and replaces that marker. A generator
                    // runs only when its marker is present in the current text.
                    if (textstr.IndexOf("<!-solmerex:webtitle-!>") != -1) { textstr = textstr.Replace("<!-solmerex:webtitle-!>", Get_WebTitle()); }
                    // This whole block runs again for every entry without brackets. Only the first
                    // run finds markers, because each Replace removes every occurrence of its
                    // marker.
                    if (textstr.IndexOf("<!-solmerex:metakey-!>") != -1) { textstr = textstr.Replace("<!-solmerex:metakey-!>", Get_Metakey()); }
                    if (textstr.IndexOf("<!-solmerex:metadescription-!>") != -1) { textstr = textstr.Replace("<!-solmerex:metadescription-!>", Get_Metadescription()); }
                    if (textstr.IndexOf("<!-solmerex:footer-!>") != -1) { textstr = textstr.Replace("<!-solmerex:footer-!>", Get_FooterPage()); }
                    if (textstr.IndexOf("<!-solmerex:location-!>") != -1) { textstr = textstr.Replace("<!-solmerex:location-!>", Get_location()); }
                    // Get_PrevAndNext produces output only when a product or Wz id is in the
                    // context; on other pages the marker becomes an empty string.
                    if (textstr.IndexOf("<!-solmerex:prevandnext-!>") != -1) { textstr = textstr.Replace("<!-solmerex:prevandnext-!>", Get_PrevAndNext()); }
                    if (textstr.IndexOf("<!-solmerex:homeurl-!>") != -1) { textstr = textstr.Replace("<!-solmerex:homeurl-!>", Get_HomeUrl()); }
                    if (textstr.IndexOf("<!-solmerex:sitemap-!>") != -1) { textstr = textstr.Replace("<!-solmerex:sitemap-!>", Get_HomeSiteMap()); }
                    if (textstr.IndexOf("<!-solmerex:linkpage-!>") != -1) { textstr = textstr.Replace("<!-solmerex:linkpage-!>", Get_Link()); }
                    // Not rendered here: the marker becomes the literal "#showpage#", which the
                    // caller must replace, for example with a pager built from DataCollection and
                    // PageSize.
                    if (textstr.IndexOf("<!-solmerex:showpage-!>") != -1) { textstr = textstr.Replace("<!-solmerex:showpage-!>", "#showpage#"); }
                }
            }
            // Markers whose prefix no entry names, and fixed markers that no bracket-less entry
            // triggered, stay in the returned text unchanged.
            return textstr;
        }

        /// <summary>
        /// 处理功能型标签Tag
        /// </summary>
        /// <param name="FunLabel"></param>
        /// <param name="HtmlCode"></param>
        private void Handling_FunLabel(string FunLabel, ref string HtmlCode)
        {
            // Handles every occurrence of one function prefix. Each pass rebuilds the whole
            // marker, finds its arguments and replaces that marker text throughout the document.
            int StartIndex = 0;
            int EndIndex = 0;
            string AttribStr = string.Empty;
            // The loop ends only when a replacement removes the prefix. So every prefix reaching
            // this method must match one of the case labels below, and each marker needs its
            // closing "]-!>".
            while (HtmlCode.IndexOf(FunLabel) != -1)
            {
                // StartIndex points just past the "[" of the first remaining marker. The arguments
                // start there.
                StartIndex = HtmlCode.IndexOf(FunLabel) + FunLabel.Length;
                // Finds the closing "]-!>" after the arguments; the text between the brackets is
                // the raw argument list.
                EndIndex = HtmlCode.IndexOf("]-!>",StartIndex);
                // Example: for a menutitle marker written with "[5]-!>", AttribStr is "5". The
                // full marker text is rebuilt from the prefix, AttribStr and "]-!>" for the
                // Replace calls.
                AttribStr=HtmlCode.Substring(StartIndex,EndIndex-StartIndex);

                // Arguments are positional and split on commas. Empty entries are dropped, so
                // "1,,2" yields two values and shifts later positions. Too few values or a
                // non-numeric value where Convert.ToInt32 is applied makes the conversion or
                // indexing throw.
                string[] ParamArr = AttribStr.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                switch (FunLabel)
                {
                    case "<!-solmerex:sitemenu[":
                        // Replace swaps every identical marker at once, so two copies of the same
                        // marker with the same arguments are generated only once. Args: site id (0
                        // keeps context) and ShowPopMenu (1 adds submenus).
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_SiteMenu(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1])));
                        break;
                    case "<!-solmerex:upage[":
                        // Args: Lm id (0 keeps context) and a length limit (0 returns raw HTML).
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_uPage(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1])));
                        break;
                    case "<!-solmerex:menutitle[":
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_MenuTitle(Convert.ToInt32(ParamArr[0])));
                        break;
                    case "<!-solmerex:lmtitle[":
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_LmTitle(Convert.ToInt32(ParamArr[0])));
                        break;
                    case "<!-solmerex:proclassnav[":
                        // Args: site id, menu id (0 keeps context for either) and IsExt; 1 shows
                        // all sublists, any other value hides those not on the current class.
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_ProClassNav(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1]), Convert.ToInt32(ParamArr[2])));
                        break;
                    case "<!-solmerex:wzclassnav[":
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_WzClassNav(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1])));
                        break;
                    case "<!-solmerex:lmnavigation[":
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_LmNavigation(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1])));
                        break;
                    case "<!-solmerex:prolist[":
                        // Args: site, menu, class ids with "|" between ids or "0" for the context
                        // class, item count, Attrib, and the list template tag id. The class ids
                        // stay a string and are not converted.
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_Prolist(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1]), ParamArr[2], Convert.ToInt32(ParamArr[3]), Convert.ToInt32(ParamArr[4]),Convert.ToInt32(ParamArr[5])));
                        break;
                    case "<!-solmerex:prolistonpage[":
                        // The field is passed by ref, so the paged handler advances the instance's
                        // page counter as it renders each page.
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_ProlistOnPage(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1]), ParamArr[2], Convert.ToInt32(ParamArr[3]), Convert.ToInt32(ParamArr[4]), Convert.ToInt32(ParamArr[5]), ref _CurrentPage));
                        break;
                    case "<!-solmerex:wzlist[":
                        // Args: site, menu, Wz class (0 means site and menu), count, Attrib,
                        // HasPic (1 for true) and the template tag id.
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_WzList(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1]), Convert.ToInt32(ParamArr[2]), Convert.ToInt32(ParamArr[3]), Convert.ToInt32(ParamArr[4]), Convert.ToInt32(ParamArr[5]), Convert.ToInt32(ParamArr[6])));
                        break;
                    case "<!-solmerex:wzlistonpage[":
                        // Same argument layout as the wzlist marker, with a page size in place of
                        // the count; the shared page counter is passed by ref.
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_WzListOnPage(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1]), Convert.ToInt32(ParamArr[2]), Convert.ToInt32(ParamArr[3]), Convert.ToInt32(ParamArr[4]), Convert.ToInt32(ParamArr[5]), Convert.ToInt32(ParamArr[6]), ref _CurrentPage));
                        break;
                    case "<!-solmerex:procontent[":
                        // Args: template tag id, a title string passed through unconverted, and a
                        // form id. The product comes from the context, not from the marker.
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_ProContent(Convert.ToInt32(ParamArr[0]), ParamArr[1], Convert.ToInt32(ParamArr[2])));
                        break;
                    case "<!-solmerex:wzcontent[":
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_WzContent(Convert.ToInt32(ParamArr[0])));
                        break;
                    case "<!-solmerex:link[":
                        // Calls the six-argument Get_Link overload, not the parameterless one used
                        // for the linkpage marker.
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_Link(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1]), Convert.ToInt32(ParamArr[2]), Convert.ToInt32(ParamArr[3]), Convert.ToInt32(ParamArr[4]), Convert.ToInt32(ParamArr[5])));
                        break;
                    case "<!-solmerex:lyfrm[":
                        // Args: site id, a value put into the form's "#lylbid#" placeholder, and
                        // the form template tag id.
                        HtmlCode = HtmlCode.Replace(FunLabel + AttribStr + "]-!>", Get_LyFrm(Convert.ToInt32(ParamArr[0]), Convert.ToInt32(ParamArr[1]), Convert.ToInt32(ParamArr[2])));
                        break;
                }
            }
        }

        #region "处理变量型TagHtml"

        //获取网站标题 varWebTitle
        private string Get_WebTitle()
        {
            // Starts from the site title. The page-specific part is put in front with "--", e.g.
            // "Widget/Tools--My Site".
            string Result = string.Empty;
            WebSite_ent WC = IxriZa.DAL.WebSite.Get_WebSite_Info(_SiteId, new string[] { "SiteTitle" });
            Result = WC.SiteTitle;
            // Product pages take the product and class branch; all other pages build a path from
            // the menu, Lm, Wz class and Wz titles.
            if (!string.IsNullOrEmpty(this._ProClassId) || _ProId!=0)
            {
                string Lbname = string.Empty;
                if (!string.IsNullOrEmpty(this._ProClassId))
                {
                    // Only the last id of the path names the current class, e.g. "3,17" becomes
                    // "17"; a path without commas is used whole.
                    string _temp=string.Empty;
                    if (_ProClassId.IndexOf(",") != -1)
                    {
                        _temp = _ProClassId.Substring(_ProClassId.LastIndexOf(",") + 1);
                    }
                    else
                    {
                        _temp = _ProClassId;
                    }
                    // Get_LBPATH fills Lbname through its ref parameter, using that single class
                    // id.
                    IxriZa.DAL.Product.ProLB.Get_LBPATH(_temp, ref Lbname);
                }
                if (_ProId != 0)
                {
                    // A product id takes precedence: the class name computed above is discarded
                    // and rebuilt from the product's own LbID.
                    Product_Ent ent = IxriZa.DAL.Product.Product.GetProductInfo(_ProId, new string[] { "LbID", "ProName" });
                    // Overwrites the shared class path with the product's LbID cut before its last
                    // comma, e.g. "3,17," becomes "3,17". LbID must contain a comma for Substring
                    // to succeed. Later generators in the same pass see this value.
                    _ProClassId = ent.LbID.Substring(0, ent.LbID.LastIndexOf(","));
                    string _temp = string.Empty;
                    if (_ProClassId.IndexOf(",") != -1)
                    {
                        _temp = _ProClassId.Substring(_ProClassId.LastIndexOf(",") + 1);
                    }
                    else
                    {
                        _temp = _ProClassId;
                    }
                    Lbname = string.Empty;
                    IxriZa.DAL.Product.ProLB.Get_LBPATH(_temp, ref Lbname);
                    // The product name comes first, then the class name, e.g. "Widget/Tools".
                    Lbname = ent.ProName+"/"+ Lbname;
                }
                Result = Lbname + "--" + Result;
            }
            else
            {
                // Each nonzero id appends "/" and its title, e.g. menu "News" plus Wz class
                // "Press" gives "News/Press". With MenuId 0 but another id set, the result starts
                // with "/".
                string Menuname = string.Empty;
                if (_MenuId != 0)
                {
                    Menuname = IxriZa.DAL.WebMenu.Get_WebMenuInfo(_MenuId, new string[] { "MenuName" }).MenuName;
                }
                if (_LmId != 0)
                {
                    Menuname = Menuname + "/" + IxriZa.DAL.WebLM.Get_WebLMInfo(_LmId, new string[] { "LmName" }).LmName;
                }
                if (_Wzlbid != 0)
                {
                    Menuname = Menuname + "/" + IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(_Wzlbid, new string[] { "LbName" }).LbName;
                }
                if (_WzId != 0)
                {
                    Menuname = Menuname + "/" + IxriZa.DAL.Wz.Wz.Get_WzInfo(_WzId, new string[] { "WzTitle" }).WzTitle;
                }
                Result = Menuname + "--" + Result;
            }
            return Result;
        }

        //关键字  varMetakey
        private string Get_Metakey()
        {
            // Later assignments overwrite earlier ones, so the most specific nonzero id wins. A
            // product beats its class; a Wz beats its class, Lm, menu and site. Because the
            // webtitle marker is handled first, _ProClassId may already have been derived from the
            // product.
            string Result = string.Empty;
            if(!string.IsNullOrEmpty(this._ProClassId) || _ProId!=0)
			{
				if(!string.IsNullOrEmpty(this._ProClassId))
				{
                    //产品类别
                    string _temp=string.Empty;
                    if(_ProClassId.IndexOf(",")!=-1)
                    {
                        _temp=_ProClassId.Substring(_ProClassId.LastIndexOf(",")+1);
                    }else
                    {
                        _temp=_ProClassId;
                    }
					// The last segment of the class path must be numeric for Convert.ToInt32.
					Result = IxriZa.DAL.Product.ProLB.Get_ProLbInfo(Convert.ToInt32(_temp),new string[]{"MataKey"}).MateKey;
				}
				if(_ProId!=0)
				{
					Result = IxriZa.DAL.Product.Product.GetProductInfo (_ProId, new string[]{ "MateKey"}).MateKey;
				}
			}else
			{
				// The site-level value is the fallback when none of menu, Lm, Wz class or Wz id is
				// set.
				Result = IxriZa.DAL.WebSite.Get_WebSite_Info(_SiteId, new string[]{"MateKey"}).MateKey;
				if(_MenuId!=0)
				{
					Result = IxriZa.DAL.WebMenu.Get_WebMenuInfo(_MenuId,new string[]{"MateKey"}).MateKey;
				}
				if(_LmId !=0)
				{
					Result = IxriZa.DAL.WebLM.Get_WebLMInfo(_LmId,new string[]{"MateKey"}).MateKey;
				}
				if(_Wzlbid!=0)
				{
					Result = IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(_Wzlbid,new string[]{"MateKey"}).MateKey;
				}
				if(_WzId!=0)
				{
					Result = IxriZa.DAL.Wz.Wz.Get_WzInfo(_WzId,new string[]{"MateKey"}).MateKey;
				}
			}
			return Result;
        }

        //描述  varMetaDesc
        private string Get_Metadescription()
        {
            // Same precedence as Get_Metakey but reading MateDesc, e.g. a page with both menu and
            // Wz ids gets the Wz description.
            string Result = string.Empty;
            if(!string.IsNullOrEmpty(this._ProClassId) || _ProId!=0)
			{
				if(!string.IsNullOrEmpty(this._ProClassId))
				{
                    //产品类别
                    string _temp=string.Empty;
                    if(_ProClassId.IndexOf(",")!=-1)
                    {
                        _temp=_ProClassId.Substring(_ProClassId.LastIndexOf(",")+1);
                    }else
                    {
                        _temp=_ProClassId;
                    }
					Result = IxriZa.DAL.Product.ProLB.Get_ProLbInfo(Convert.ToInt32(_temp),new string[]{"MateDesc"}).MateDesc;
				}
				if(_ProId!=0)
				{
					Result = IxriZa.DAL.Product.Product.GetProductInfo(_ProId, new string[]{"MateDesc"}).MateDesc;
				}
			}else
			{
				// The site description is used only when every more specific id in this branch is
				// 0.
				Result = IxriZa.DAL.WebSite.Get_WebSite_Info(_SiteId, new string[]{"MateDesc"}).MateDesc;
				if(_MenuId!=0)
				{
					Result = IxriZa.DAL.WebMenu.Get_WebMenuInfo(_MenuId,new string[]{"MateDesc"}).MateDesc;
				}
				if(_LmId !=0)
				{
					Result = IxriZa.DAL.WebLM.Get_WebLMInfo(_LmId,new string[]{"MateDesc"}).MateDesc;
				}
				if(_Wzlbid!=0)
				{
					Result = IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(_Wzlbid,new string[]{"MateDesc"}).MateDesc;
				}
				if(_WzId!=0)
				{
					Result = IxriZa.DAL.Wz.Wz.Get_WzInfo(_WzId,new string[]{"MateDesc"}).MateDesc;
				}
			}
			return Result;
        }

        //获取页尾内容 varFooter
        private string Get_FooterPage()
        {
            return IxriZa.DAL.WebSite.Get_WebSite_Info(_SiteId, new string[] { "CopyRight" }).CopyRight;
        }
        #endregion

        #region "处理函数型TagHtml"
        //获取当前位置条LocationNav
        private string Get_location()
        {
            // Builds a breadcrumb: an optional menu link, then " / " followed by the Lm, product
            // class path and Wz class links, in that fixed order, each added only when its id is
            // set.
            string Result = string.Empty;
            string SiteMenuUrl = GetSiteMenuUrl(_SiteId, _MenuId);
            // Any WebExecute value other than 1 means dynamic mode: links point to the /aspx/ pages
            // with query strings. Mode 1 links to generated static files under the menu folder.
            if (!(WebExecute == 1))
            {
                SiteMenuUrl = SysRootUrl + "/aspx/";
            }
            // A menu with IsOutUrl 1 adds no link, so the breadcrumb then starts with " / ".
            if (_MenuId != 0)
            {
                string MenuName = string.Empty;
                WebMenu_ent ent = IxriZa.DAL.WebMenu.Get_WebMenuInfo(_MenuId, new string[] { "MenuName", "MenuDiy", "GoUrl", "IsOutUrl", "GoLmID", "AttRib" });

                if (ent.IsOutUrl != 1)
                {
                    // A nonzero GoLmID makes the menu link point at its target, chosen by AttRib:
                    // 0 an Lm page, 1 a product class list, 2 a Wz class list. AttRib 3 and 4 add
                    // nothing.
                    if (ent.GoLmID != 0)
                    {
                        switch (ent.AttRib)
                        {
                            case 0:  //jscode
                                WebLm_ent LmEnt = IxriZa.DAL.WebLM.Get_WebLMInfo(ent.GoLmID, new string[] { "LmName", "uPageFile" });
                                if (WebExecute == 1)
                                {
                                    // Static form: menu folder URL plus the Lm's uPageFile and the
                                    // extension.
                                    Result += "<a href=\"" + SiteMenuUrl + LmEnt.uPageFile + HtmlExt + "\">" + ent.MenuName + "</a>";
                                }
                                else
                                {
                                    Result += "<a href=\"" + SiteMenuUrl + "uPage" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&LmId=" + ent.GoLmID + "\">" + ent.MenuName + "</a>";
                                }
                                break;
                            case 1: //产品列表
                                ProLB_Ent Proent = IxriZa.DAL.Product.ProLB.Get_ProLbInfo(ent.GoLmID, new string[] { "Alias" });
                                if (WebExecute == 1)
                                {
                                    // Static class list pages are named by alias plus "_0", e.g.
                                    // "tools_0" with the extension added.
                                    Result += "<a href=\"" + SiteMenuUrl + Proent.Alias + "_0" + HtmlExt + "\">" + ent.MenuName + "</a>";
                                }
                                else
                                {
                                    string LBPath = string.Empty;
                                    // In dynamic mode GetAny_ParentLBID fills LBPath for the
                                    // ClassId query value from the target class id.
                                    IxriZa.DAL.Product.ProLB.GetAny_ParentLBID(ent.GoLmID.ToString(), ref LBPath);
                                    Result += "<a href=\"" + SiteMenuUrl + "ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&ClassId=" + LBPath + "\">" + ent.MenuName + "</a>";
                                }
                                break;
                            case 2: //文章列表
                                WzLB_Ent WzEnt = IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(ent.GoLmID, new string[] { "FileName" });
                                if (WebExecute == 1)
                                {
                                    Result += "<a href=\"" + SiteMenuUrl + WzEnt.FileName + "_0" + HtmlExt + "\">" + ent.MenuName + "</a>";
                                }
                                else
                                {
                                    Result += "<a href=\"" + SiteMenuUrl + "WzList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&Wzlbid=" + ent.GoLmID + "\">" + ent.MenuName + "</a>";
                                }
                                break;
                            case 3:
                                break;
                            case 4:
                                break;
                        }
                    }
                    else
                    {
                        // A menu without a target links to its GoUrl page in static mode, or to
                        // the dynamic index page for the menu.
                        if (WebExecute == 1)
                        {
                            Result += "<a href=\"" + SiteMenuUrl + ent.GoUrl + HtmlExt + "\">" + ent.MenuName + "</a>";
                        }
                        else
                        {
                            Result += "<a href=\"" + SiteMenuUrl + "index" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "\">" + ent.MenuName + "</a>";
                        }
                    }
                }
            }
            // Lm segment; in dynamic mode it reuses the uPage page with the context LmId.
            if (_LmId != 0)
            {
                WebLm_ent WL = IxriZa.DAL.WebLM.Get_WebLMInfo(_LmId, new string[] { "LmName", "uPageFile" });
                if (WebExecute == 1)
                {
                    Result += " / <a href=\"" + SiteMenuUrl + WL.uPageFile + HtmlExt + "\">" + WL.LmName + "</a>";
                }
                else
                {
                    Result += " / <a href=\"" + SiteMenuUrl + "uPage" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&LmId=" + _LmId + "\">" + WL.LmName + "</a>";
                }
            }
            // Product class segment; Get_LBUrlPATH builds the HTML for it from the last class id,
            // a base URL and the mode, returning it in TempUrl.
            if (!string.IsNullOrEmpty(this._ProClassId))
            {
                //产品类别
                string TempUrl = string.Empty;
                string _temp = string.Empty;
                if (_ProClassId.IndexOf(",") != -1)
                {
                    _temp = _ProClassId.Substring(_ProClassId.LastIndexOf(",") + 1);
                }
                else
                {
                    _temp = _ProClassId;
                }
                // The class alias is needed only for the static base URL, but it is fetched in
                // both modes.
                ProLB_Ent ent = IxriZa.DAL.Product.ProLB.Get_ProLbInfo(Convert.ToInt32(_temp), new string[] { "Alias" });
                if (WebExecute == 1)
                {
                    IxriZa.DAL.Product.ProLB.Get_LBUrlPATH(_temp, SiteMenuUrl + ent.Alias + "_0" + HtmlExt, WebExecute, ref TempUrl);
                }
                else
                {
                    IxriZa.DAL.Product.ProLB.Get_LBUrlPATH(_temp, SiteMenuUrl + "ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId, WebExecute, ref TempUrl);
                }
                Result += " / " + TempUrl;
            }
            // Wz class segment; static pages use the class FileName plus "_0", dynamic ones the
            // WzList page.
            if (_Wzlbid != 0)
            {
                WzLB_Ent ent = IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(_Wzlbid, new string[] { "LbName", "FileName" });
                if (WebExecute == 1)
                {
                    Result += " / <a href=\"" + SiteMenuUrl + ent.FileName + "_0" + HtmlExt + "\">" + ent.LbName + "</a>";
                }
                else
                {
                    Result += " / <a href=\"" + SiteMenuUrl + "WzList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&Wzlbid=" + _Wzlbid + "\">" + ent.LbName + "</a>";
                }
            }
            return Result;
        }

        //上下条Ttl
        private string Get_PrevAndNext()
        {
            // Uses the same base URL rule as Get_location. A product id adds product neighbours
            // and a Wz id adds Wz neighbours.
            string Result = string.Empty;
            string UrlPath = GetSiteMenuUrl(_SiteId, _MenuId);
            if (!(WebExecute == 1))
            {
                UrlPath = SysRootUrl + "/aspx/";
            }
            if (_ProId != 0)
            {
                // Result is empty here, so the product method starts the string from scratch.
                Result = ProPrevAndNext(Result, UrlPath);
            }
            if (_WzId != 0)
            {
                // If both ids are set, the Wz output normally replaces the product output, because
                // the Wz method assigns its PREV part instead of appending.
                Result = WzPrevAndNext(Result, UrlPath);
            }
            return Result;
        }

        //文章的上下条
        private string WzPrevAndNext(string Result, string UrlPath)
        {
            // Neighbours are chosen purely by WzID order across the whole WzList table; site, menu
            // and class are not used to filter them.
            IxriZa.DAL.Access access = new IxriZa.DAL.Access();

            //获取上一条
            string Prev = access.getFieldValue(string.Format("select top 1 WzID from WzList where WzID<{0} order by WzID desc", this._WzId.ToString()));
            //获取下一条
            string Next = access.getFieldValue(string.Format("select top 1 WzID from WzList where WzID>{0} order by WzID asc", this._WzId.ToString()));

            // An empty value means there is no row with a smaller id, so "PREV: No Item" is
            // written.
            if (!string.IsNullOrEmpty(Prev))
            {
                Wz_Ent WZENT = IxriZa.DAL.Wz.Wz.Get_WzInfo(Convert.ToInt32(Prev), new string[] { "LbID", "WzTitle", "FileName" });
                if (WebExecute == 1)
                {
                    // In static mode a neighbour without a FileName gets no link. Result then
                    // keeps what the caller passed in, and NEXT is appended to that.
                    if (!string.IsNullOrEmpty(WZENT.FileName) && WZENT.FileName != "")
                    {
                        Result = "PREV:<a href=\"" + UrlPath + WZENT.FileName + HtmlExt + "\">" + WZENT.WzTitle + "</a>";
                    }
                }
                else
                {
                    // Dynamic links go to ShowAct with the neighbour's own LbID as Wzlbid, e.g.
                    // "...&Wzlbid=4&WzId=12".
                    Result = "PREV:<a href=\"" + UrlPath + "ShowAct" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&Wzlbid=" + WZENT.LbID + "&WzId=" + Prev + "\">" + WZENT.WzTitle + "</a>";
                }
            }
            else
            {
                Result = "PREV: No Item";
            }
            if (!string.IsNullOrEmpty(Next))
            {
                Wz_Ent WZENT = IxriZa.DAL.Wz.Wz.Get_WzInfo(Convert.ToInt32(Next), new string[] { "LbID", "WzTitle", "FileName" });
                if (WebExecute == 1)
                {
                    if (!string.IsNullOrEmpty(WZENT.FileName) && WZENT.FileName != "")
                    {
                        // Output shape: "PREV:<a>Title A</a><br />NEXT:<a>Title B</a>". The NEXT
                        // part is always appended after the PREV part.
                        Result = Result + "<br />NEXT:<a href=\"" + UrlPath + WZENT.FileName + HtmlExt + "\">" + WZENT.WzTitle + "</a>";
                    }
                }
                else
                {
                    Result = Result + "<br />NEXT:<a href=\"" + UrlPath + "ShowAct" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&Wzlbid=" + WZENT.LbID + "&WzId=" + Next + "\">" + WZENT.WzTitle + "</a>";
                }
            }
            else
            {
                Result = Result + "<br />NEXT:No Item";
            }
            return Result;
        }

        //产品的上下条
        private string ProPrevAndNext(string Result, string UrlPath)
        {
            // Same scheme as WzPrevAndNext, over ProID in the Products table. Here the Access
            // object is disposed before returning.
            IxriZa.DAL.Access access = new IxriZa.DAL.Access();

            //获取上一条
            string Prev = access.getFieldValue(string.Format("select top 1 ProID from Products where ProID<{0} order by ProID desc", this._ProId.ToString()));
            //获取下一条
            string Next = access.getFieldValue(string.Format("select top 1 ProID from Products where ProID>{0} order by ProID asc", this._ProId.ToString()));

            if (!string.IsNullOrEmpty(Prev))
            {
                Product_Ent ent = IxriZa.DAL.Product.Product.GetProductInfo(Convert.ToInt32(Prev), new string[] { "ProID", "LbID", "ProName", "FileName" });
                if (WebExecute == 1)
                {
                    if (!string.IsNullOrEmpty(ent.FileName) && ent.FileName != "")
                    {
                        Result = "PREV:<a href=\"" + UrlPath + ent.FileName + HtmlExt + "\">" + ent.ProName + "</a>";
                    }
                }
                else
                {
                    // ClassId is the neighbour's LbID cut before its last comma, matching how
                    // Get_WebTitle derives the class path; LbID must contain a comma.
                    string _temp = ent.LbID.Substring(0, ent.LbID.LastIndexOf(","));
                    Result = "PREV:<a href=\"" + UrlPath + "ShowPro" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&ClassId=" + _temp + "&ProId=" + Prev + "\">" + ent.ProName + "</a>";
                }
            }
            else
            {
                Result = "PREV: No Item";
            }
            if (!string.IsNullOrEmpty(Next))
            {
                Product_Ent ent = IxriZa.DAL.Product.Product.GetProductInfo(Convert.ToInt32(Next), new string[] { "ProID", "LbID", "ProName", "FileName" });

                if (WebExecute == 1)
                {
                    if (!string.IsNullOrEmpty(ent.FileName) && ent.FileName != "")
                    {
                        Result = Result + "<br />NEXT:<a href=\"" + UrlPath + ent.FileName + HtmlExt + "\">" + ent.ProName + "</a>";
                    }
                }
                else
                {
                    string _temp = ent.LbID.Substring(0, ent.LbID.LastIndexOf(","));
                    Result = Result + "<br />NEXT:<a href=\"" + UrlPath + "ShowPro" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&ClassId=" + _temp + "&ProId=" + Next + "\">" + ent.ProName + "</a>";
                }
            }
            else
            {
                Result = Result + "<br />NEXT:No Item";
            }
            // Disposed only after both queries and the entity lookups are done; the Get*Info calls
            // do not use this Access object.
            access.Dispose();
            return Result;
        }

        //获取首页链接 varHomeUrl
        private string Get_HomeUrl()
        {
            string Result = string.Empty;
            WebSite_ent WSE = IxriZa.DAL.WebSite.Get_WebSite_Info(_SiteId, new string[] { "SiteVer", "DefaultSite" });
            // DefaultSite 1 links to the root with a trailing "/". Any other value adds the
            // SiteVer folder, e.g. root plus "/en/" for SiteVer "en".
            if (WSE.DefaultSite == 1) Result = SysRootUrl + "/"; else Result = SysRootUrl + "/" + WSE.SiteVer + "/";
            return Result;
        }

        //获取站点数状导航 varSiteMap
        private string Get_HomeSiteMap()
        {
            // For every menu of the site, writes an <li> link and then an <ul> of second-level
            // entries chosen by AttRib. The items are siblings in one flat string, not nested
            // inside the menu's <li>.
            string SiteRootUrl = GetSiteRoot(_SiteId);
            WebMenuCollection WMC = IxriZa.DAL.WebMenu.Get_MenuList(_SiteId);
            StringBuilder ResSBD = new StringBuilder();
            foreach (WebMenu_ent MEnt in WMC)
            {
                // Menus with IsOutUrl 1 get no link of their own but still get their second-level
                // block below.
                if (MEnt.IsOutUrl != 1)
                {
                    if (MEnt.GoLmID != 0)
                    {
                        switch (MEnt.AttRib)
                        {
                            case 0:  //jscode
                                WebLm_ent LmEnt = IxriZa.DAL.WebLM.Get_WebLMInfo(MEnt.GoLmID, new string[] { "LmName", "uPageFile" });
                                if (WebExecute == 1)
                                {
                                    // Static sitemap links use the site root, the menu's MenuDiy
                                    // folder and the target file, e.g. root plus "about/intro"
                                    // plus the extension.
                                    ResSBD.Append("<li><a href=\"" + SiteRootUrl + MEnt.MenuDiy + "/" + LmEnt.uPageFile + HtmlExt + "\">" + MEnt.MenuName + "</a></li>");
                                }
                                else
                                {
                                    ResSBD.Append("<li><a href=\"" + SysRootUrl + "/aspx/uPage" + HtmlExt + "?SiteId=" + MEnt.SiteID + "&MenuId=" + MEnt.MenuID + "&LmId=" + MEnt.GoLmID + "\">" + MEnt.MenuName + "</a></li>");
                                }
                                break;
                            case 1: //产品列表
                                ProLB_Ent ProENT = IxriZa.DAL.Product.ProLB.Get_ProLbInfo(MEnt.GoLmID, new string[] { "Alias" });
                                if (WebExecute == 1)
                                {
                                    ResSBD.Append("<li><a href=\"" + SiteRootUrl + MEnt.MenuDiy + "/" + ProENT.Alias + "_0" + HtmlExt + "\">" + MEnt.MenuName + "</a></li>");
                                }
                                else
                                {
                                    string LBPath = string.Empty;
                                    IxriZa.DAL.Product.ProLB.GetAny_ParentLBID(MEnt.GoLmID.ToString(), ref LBPath);
                                    ResSBD.Append("<li><a href=\"" + SysRootUrl + "/aspx/ShowList" + HtmlExt + "?SiteId=" + MEnt.SiteID + "&MenuId=" + MEnt.MenuID + "&ClassId=" + LBPath + "\">" + MEnt.MenuName + "</a></li>");
                                }
                                break;
                            case 2: //文章列表
                                WzLB_Ent WzEnt = IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(MEnt.GoLmID, new string[] { "FileName" });
                                if (WebExecute == 1)
                                {
                                    ResSBD.Append("<li><a href=\"" + SiteRootUrl + MEnt.MenuDiy + "/" + WzEnt.FileName + "_0" + HtmlExt + "\">" + MEnt.MenuName + "</a></li>");
                                }
                                else
                                {
                                    ResSBD.Append("<li><a href=\"" + SysRootUrl + "/aspx/WzList" + HtmlExt + "?SiteId=" + MEnt.SiteID + "&MenuId=" + MEnt.MenuID + "&Wzlbid=" + MEnt.GoLmID + "\">" + MEnt.MenuName + "</a></li>");
                                }
                                break;
                            case 3:
                                break;
                            case 4:
                                break;
                            case 5:
                                break;
                        }
                    }
                    else
                    {
                        if (WebExecute == 1)
                        {
                            ResSBD.Append("<li><a href=\"" + SiteRootUrl + MEnt.MenuDiy + "/" + MEnt.GoUrl + HtmlExt + "\">" + MEnt.MenuName + "</a></li>");
                        }
                        else
                        {
                            // Dynamic links without a target use the context _SiteId, while the
                            // other dynamic links use the menu's own SiteID.
                            ResSBD.Append("<li><a href=\"" + SysRootUrl + "/aspx/index" + HtmlExt + "?SiteId=" + _SiteId.ToString() + "&MenuId=" + MEnt.MenuID.ToString() + "\">" + MEnt.MenuName + "</a></li>");
                        }
                    }
                }
                // Reset for each menu, so an AttRib value outside 0 to 2 appends an empty string.
                string SubMenu = string.Empty;

                #region 得到二级和三级菜单
                switch (MEnt.AttRib)
                {
                    case 0:
                        SubMenu = "";
                        // AttRib 0 lists the menu's Lm entries.
                        WebLmCollection LmList = IxriZa.DAL.WebLM.Get_LMList(MEnt.MenuID, new string[] { "LmID", "LmName", "uPageFile" });

                        foreach (WebLm_ent lent in LmList)
                        {
                            if (WebExecute == 1)
                            {
                                SubMenu += "<li><a href=\"" + SiteRootUrl + MEnt.MenuDiy + "/" + lent.uPageFile + HtmlExt + "\">" + lent.LmName + "</a></li>";
                            }
                            else
                            {
                                SubMenu += "<li><a href=\"" + SysRootUrl + "/aspx/uPage" + HtmlExt + "?SiteId=" + MEnt.SiteID + "&MenuId=" + MEnt.MenuID + "&LmId=" + lent.LmID + "\">" + lent.LmName + "</a></li>";
                            }
                        }
                        // The wrapper is added even when the list is empty, which gives
                        // "<ul></ul>".
                        SubMenu = "<ul>" + SubMenu + "</ul>";
                        break;
                    case 1:
                        SubMenu = "";
                        // AttRib 1 lists product classes of the menu; only the class level
                        // selected by the third argument, 0, is read, and their children are not
                        // shown.
                        ProLBCollection ProList = IxriZa.DAL.Product.ProLB.Get_ProLBList(MEnt.SiteID, MEnt.MenuID, 0, new string[] { "LbID", "LbName", "Alias" });
                        foreach (ProLB_Ent lent in ProList)
                        {
                            if (WebExecute == 1)
                            {
                                SubMenu += "<li><a href=\"" + SiteRootUrl + MEnt.MenuDiy + "/" + lent.Alias + "_0" + HtmlExt + "\">" + lent.LbName + "</a></li>";
                            }
                            else
                            {
                                SubMenu += "<li><a href=\"" + SysRootUrl + "/aspx/ShowList" + HtmlExt + "?SiteId=" + MEnt.SiteID + "&MenuId=" + MEnt.MenuID + "&ClassId=" + lent.LbID + "\">" + lent.LbName + "</a></li>";
                            }
                        }
                        SubMenu = "<ul>" + SubMenu + "</ul>";
                        break;
                    case 2:
                        SubMenu = "";
                        // AttRib 2 lists the menu's Wz classes.
                        WzLBCollection WzList = IxriZa.DAL.Wz.WzLB.Get_WzLbCollection(MEnt.SiteID, MEnt.MenuID, new string[] { "LbID", "LbName", "FileName" });
                        foreach (WzLB_Ent lent in WzList)
                        {
                            if (WebExecute == 1)
                            {
                                SubMenu += "<li><a href=\"" + SiteRootUrl + MEnt.MenuDiy + "/" + lent.FileName + "_0" + HtmlExt + "\">" + lent.LbName + "</a></li>";
                            }
                            else
                            {
                                SubMenu += "<li><a href=\"" + SysRootUrl + "/aspx/WzList" + HtmlExt + "?SiteId=" + MEnt.SiteID + "&MenuId=" + MEnt.MenuID + "&Wzlbid=" + lent.LbID + "\">" + lent.LbName + "</a></li>";
                            }
                        }
                        SubMenu = "<ul>" + SubMenu + "</ul>";
                        break;
                    case 3:
                        break;
                    case 4:
                        break;
                    case 5:
                        break;
                }
                #endregion

                ResSBD.Append(SubMenu);
            }
            return ResSBD.ToString();
        }

        //获取链接 varLinkPage
        private string Get_Link()
        {
            // One heading per link category, each followed by the site's enabled links of that category;
            // the links are read once and picked per category.
            LinkLBCollection LC = IxriZa.DAL.Link.FLink.Get_LinkLB_Items();
            // Links of type ActLink for the site are read once, before the category loop, and
            // filtered per category below.
            StringBuilder MLStr = new StringBuilder();
            LinkCollection LinkListC = IxriZa.DAL.Link.FLink.Get_Link_Items(_SiteId, 0, IxriZa.DAL.Link.FLink.LinkType.ActLink);
            foreach (LinkLB Enty in LC)
            {
                // The category heading is written even when the category has no matching links.
                MLStr.Append("<li>" + Enty.LbName + "</li>");
                string LogCode = string.Empty;
                string TextCode = string.Empty;
                foreach (LinkEnt LEnty in LinkListC)
                {
                    if (LEnty.LbID != Enty.LbID) continue;
                    // Links with a logo become image entries in a <dl>; all others become text
                    // links in a <ul>, each followed by two non-breaking spaces.
                    if (LEnty.LogoUrl != "" && !string.IsNullOrEmpty(LEnty.LogoUrl))
                    {
                        LogCode += "<dt><a href=\"" + LEnty.LinkUrl + "\"><img src=\"" + LEnty.LogoUrl + "\" alt=\"" + LEnty.SiteName + "\" border=\"0\" /></a></dt>";
                    }
                    else
                    {
                        TextCode += "<a href=\"" + LEnty.LinkUrl + "\" title=\"" + LEnty.SiteName + "\">" + LEnty.LinkName + "</a>&nbsp;&nbsp;";
                    }
                }
                // Wrappers are added only when non-empty, so each category renders as
                // "<li>Name</li><dl>…</dl><ul>…</ul>" with either part possibly absent.
                if (!string.IsNullOrEmpty(LogCode)) LogCode = "<dl>" + LogCode + "</dl>";
                if (!string.IsNullOrEmpty(TextCode)) TextCode = "<ul>" + TextCode + "</ul>";
                MLStr.Append(LogCode + TextCode);
            }
            return MLStr.ToString();
        }
        #endregion

        #region "处理功能型TagHtml"
        //获取站点菜单 FunSiteMenu
        private string Get_SiteMenu(int SiteId, int ShowPopMenu)
        {
            // A nonzero SiteId replaces the context site for this call and for every later
            // generator in the same pass.
            if (SiteId != 0) _SiteId = SiteId;
            string Result = string.Empty;
            string SiteRootUrl = GetSiteRoot(_SiteId);
            //获取菜单列表
            WebMenuCollection MIS = IxriZa.DAL.WebMenu.Get_MenuList(_SiteId, true, "MenuID", "MenuName", "MenuDiy", "GoUrl", "IsOutUrl", "GoLmID", "AttRib");
            foreach (WebMenu_ent Menu in MIS)
            {
                // Each branch opens "<li><a ...>Name" and leaves it open; the closing is written
                // after the branches, depending on ShowPopMenu.
                if (Menu.IsOutUrl == 1)
                {
                    // Outside URLs are used as stored, without the site root, and open in a new
                    // window.
                    Result += "<li><a href=\"" + Menu.GoUrl + "\" target=\"_blank\">" + Menu.MenuName;
                }
                else
                {
                    if (Menu.GoLmID == 0)
                    {
                        if (WebExecute == 1)
                        {
                            Result += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + Menu.GoUrl + HtmlExt + "\">" + Menu.MenuName;
                        }
                        else
                        {
                            Result += "<li><a href=\"" + SysRootUrl + "/aspx/index" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "\">" + Menu.MenuName;
                        }
                    }
                    else
                    {
                        // With a target set, AttRib chooses the target type as in Get_location.
                        // For AttRib 3 or 4 nothing is opened, yet the closing below is still
                        // appended.
                        switch (Menu.AttRib)
                        {
                            case 0:  //JsCode
                                WebLm_ent LmEnt = IxriZa.DAL.WebLM.Get_WebLMInfo(Menu.GoLmID, new string[] { "uPageFile" });
                                if (WebExecute == 1)
                                {
                                    Result += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + LmEnt.uPageFile + HtmlExt + "\">" + Menu.MenuName;
                                }
                                else
                                {
                                    Result += "<li><a href=\"" + SysRootUrl + "/aspx/uPage" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "&LmId=" + Menu.GoLmID + "\">" + Menu.MenuName;
                                }
                                break;
                            case 1: //产品列表
                                ProLB_Ent Proent = IxriZa.DAL.Product.ProLB.Get_ProLbInfo(Menu.GoLmID, new string[] { "Alias" });
                                if (WebExecute == 1)
                                {
                                    Result += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + Proent.Alias + "_0" + HtmlExt + "\">" + Menu.MenuName;
                                }
                                else
                                {
                                    string ProClassId = string.Empty;
                                    IxriZa.DAL.Product.ProLB.GetAny_ParentLBID(Menu.GoLmID.ToString(), ref ProClassId);
                                    Result += "<li><a href=\"" + SysRootUrl + "/aspx/ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "&ClassId=" + ProClassId + "\">" + Menu.MenuName;
                                }
                                break;
                            case 2: //文章列表
                                WzLB_Ent Wzent = IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(Menu.GoLmID, new string[] { "FileName" });
                                if (WebExecute == 1)
                                {
                                    Result += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + Wzent.FileName + "_0" + HtmlExt + "\">" + Menu.MenuName;
                                }
                                else
                                {
                                    Result += "<li><a href=\"" + SysRootUrl + "/aspx/WzList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "&Wzlbid=" + Menu.GoLmID + "\">" + Menu.MenuName;
                                }
                                break;
                            case 3:
                                break;
                            case 4:
                                break;
                        }
                    }
                }
                // ShowPopMenu 1 turns each item into a dropdown by adding a submenu. Any other
                // value just closes the link and item.
                if (ShowPopMenu == 1)
                {
                    // Conditional comments: IE 7 and non-IE browsers see "</a>" here. IE 6 and
                    // older skip it and instead open a table inside the still-open link, which
                    // ShowSubMenu's closing markup ends.
                    Result += "\r\n<!--[if IE 7]><!--></a><!--<![endif]-->\r\n<!--[if lte IE 6]><table><tr><td><![endif]-->\r\n";
                    Result = ShowSubMenu(SiteRootUrl, Result, Menu);
                }
                else
                {
                    Result += "</a></li>\r\n";
                }
            }
            return Result;
        }
        /// <summary>
        /// Appends a menu's submenu to Result and closes its &lt;li&gt;. The closing markup ends
        /// the IE 6 table and link opened in Get_SiteMenu.
        /// </summary>
        private string ShowSubMenu(string SiteRootUrl, string Result, WebMenu_ent Menu)
        {
            string SubMenu = string.Empty;
            // Closes the IE 6 wrapper: table cell, row, table and then the link. Other browsers
            // ignore it as a comment.
            string _tempHtmlCode = "\r\n<!--[if lte IE 6]></td></tr></table></a><![endif]-->\r\n";
            // Same opener as the one Get_SiteMenu writes. Dynamic product class items here use it
            // in place of a plain "</a>".
            string _tempHtmlCode_Two = "\r\n<!--[if IE 7]><!--></a><!--<![endif]-->\r\n<!--[if lte IE 6]><table><tr><td><![endif]-->\r\n";
            // AttRib 0, 1 and 2 add submenus; any other value adds nothing, leaving the <li>
            // opened by Get_SiteMenu unclosed.
            switch (Menu.AttRib)
            {
                case 0:
                    SubMenu = string.Empty;
                    // The third argument, 1, is passed as the Lm list call requires; the returned
                    // Lm entries become single-level submenu items.
                    WebLmCollection LmList = IxriZa.DAL.WebLM.Get_LMList(_SiteId, Menu.MenuID, 1, new string[] { "LmID", "LmName", "uPageFile" });
                    foreach (WebLm_ent lent in LmList)
                    {
                        if (WebExecute == 1)
                        {
                            SubMenu += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + lent.uPageFile + HtmlExt + "\">" + lent.LmName + "</a></li>\r\n";
                        }
                        else
                        {
                            SubMenu += "<li><a href=\"" + SysRootUrl + "/aspx/uPage" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "&LmId=" + lent.LmID + "\">" + lent.LmName + "</a></li>\r\n";
                        }
                    }
                    // With no Lm entries only "</li>" is added; this branch omits the line break
                    // that the other branches add.
                    if (!string.IsNullOrEmpty(SubMenu))
                    {
                        Result += "<ul>" + SubMenu + "</ul>" + _tempHtmlCode + "</li>\r\n";
                    }
                    else
                        Result += "</li>";
                    break;
                case 1:
                    SubMenu = string.Empty;
                    // Two levels are shown: the menu's product classes from level 0, and below
                    // each of them its direct child classes.
                    ProLBCollection ProList = IxriZa.DAL.Product.ProLB.Get_ProLBList(_SiteId, Menu.MenuID, 0, new string[] { "LbID", "LbName", "Alias" });
                    foreach (ProLB_Ent lent in ProList)
                    {
                        // Child classes are read once per class. They decide both the item's text
                        // and whether a nested list follows.
                        ProLBCollection SonProlist = IxriZa.DAL.Product.ProLB.Get_ProLBList(lent.LbID, new string[] { "LbID", "LbName", "Alias" });
                        if (SonProlist.Count == 0)
                        {
                            if (WebExecute == 1)
                            {
                                SubMenu += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + lent.Alias + "_0" + HtmlExt + "\">" + lent.LbName + "</a>\r\n";
                            }
                            else
                            {
                                SubMenu += "<li><a href=\"" + SysRootUrl + "/aspx/ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "&ClassId=" + lent.LbID + "\">" + lent.LbName + _tempHtmlCode_Two;
                            }
                        }
                        else
                        {
                            if (WebExecute == 1)
                            {
                                SubMenu += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + lent.Alias + "_0" + HtmlExt + "\">" + lent.LbName + "</a>\r\n";
                            }
                            else
                            {
                                SubMenu += "<li><a href=\"" + SysRootUrl + "/aspx/ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "&ClassId=" + lent.LbID + "\">" + lent.LbName + _tempHtmlCode_Two;
                            }
                        }
                        string _tempSubMenu = string.Empty;
                        foreach (ProLB_Ent lent_son in SonProlist)
                        {
                            if (WebExecute == 1)
                            {
                                _tempSubMenu += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + lent_son.Alias + "_0" + HtmlExt + "\">" + lent_son.LbName + "</a></li>\r\n";
                            }
                            else
                            {
                                // Dynamic child links carry the path "parent,child", e.g. "3,17",
                                // which later pages read as their _ProClassId.
                                _tempSubMenu += "<li><a href=\"" + SysRootUrl + "/aspx/ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "&ClassId=" + lent.LbID + "," + lent_son.LbID + "\">" + lent_son.LbName + "</a></li>\r\n";
                            }
                        }
                        // A class with children gets a nested <ul> plus the IE 6 closer before its
                        // "</li>"; a class without children just closes.
                        if (!string.IsNullOrEmpty(_tempSubMenu))
                        {
                            SubMenu += "<ul>" + _tempSubMenu + "</ul>" + _tempHtmlCode + "</li>\r\n";
                        }
                        else
                            SubMenu += "</li>\r\n";
                    }
                    // An empty class list closes the menu item without adding a <ul>.
                    if (!string.IsNullOrEmpty(SubMenu))
                    {
                        Result += "<ul>" + SubMenu + "</ul>" + _tempHtmlCode + "</li>\r\n";
                    }
                    else
                        Result += "</li>\r\n";
                    break;
                case 2:
                    SubMenu = string.Empty;
                    WzLBCollection WzList = IxriZa.DAL.Wz.WzLB.Get_WzLbCollection(_SiteId, Menu.MenuID, new string[] { "LbID", "LbName", "FileName" });
                    foreach (WzLB_Ent lent in WzList)
                    {
                        if (WebExecute == 1)
                        {
                            SubMenu += "<li><a href=\"" + SiteRootUrl + Menu.MenuDiy + "/" + lent.FileName + "_0" + HtmlExt + "\">" + lent.LbName + "</a></li>\r\n";
                        }
                        else
                        {
                            SubMenu += "<li><a href=\"" + SysRootUrl + "/aspx/WzList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + Menu.MenuID + "&Wzlbid=" + lent.LbID + "\">" + lent.LbName + "</a></li>\r\n";
                        }
                    }
                    if (!string.IsNullOrEmpty(SubMenu))
                    {
                        Result += "<ul>" + SubMenu + "</ul>" + _tempHtmlCode + "</li>\r\n";
                    }
                    else
                        Result += "</li>\r\n";
                    break;
            }
            return Result;
        }

        //获取栏目标题和详细介绍 Lm(uPage)
        private string Get_uPage(int LmId, int Length)
        {
            // A nonzero LmId replaces the context Lm for this call and for every later generator
            // in the same pass.
            if (LmId != 0) _LmId = LmId;
            string Result = string.Empty;
            Result = IxriZa.DAL.WebLM.Get_WebLMInfo(_LmId, new string[] { "Content" }).Content;
            // Length 0 returns the raw HTML content. Otherwise the tags are stripped and the text
            // is cut, e.g. 100 gives the first 100 characters plus "...".
            if (Length != 0)
            {
                Result = IxriZa.Common.Funcs.NoHTML(Result);
                if ( Result.Length> Length) Result = Result.Substring(0, Length) + "...";
            }
            return Result;
        }

        //MenuTitle
        private string Get_MenuTitle(int MenuId)
        {
            // A nonzero MenuId replaces the context menu from here on; 0 reads the context menu's
            // name.
            if (MenuId != 0) _MenuId = MenuId;
            return IxriZa.DAL.WebMenu.Get_WebMenuInfo(_MenuId, new string[] { "MenuName" }).MenuName;
        }

        //获取列表标题和详细介绍 Lm(Pro_Wz_List)
        private string Get_LmTitle(int LmId)
        {
            // Returns the LmName. When that is empty it falls back to the product class name and
            // then to the Wz class name; when both are set, the Wz class name wins.
            string ResMsg = string.Empty;
            if (LmId != 0) _LmId = LmId;
            ResMsg = IxriZa.DAL.WebLM.Get_WebLMInfo(_LmId, new string[] { "LmName" }).LmName;
            if (string.IsNullOrEmpty(ResMsg) || ResMsg == "")
            {
                if (!string.IsNullOrEmpty(_ProClassId))
                {
                    string _temp = string.Empty;
                    if (_ProClassId.IndexOf(",") != -1)
                    {
                        _temp = _ProClassId.Substring(_ProClassId.LastIndexOf(",") + 1);
                    }
                    else
                    {
                        _temp = _ProClassId;
                    }
                    // Get_LBPATH writes into ResMsg through ref, using the last class id, e.g.
                    // "17" from "3,17".
                    IxriZa.DAL.Product.ProLB.Get_LBPATH(_temp, ref ResMsg);
                }
                if (_Wzlbid != 0)
                {
                    ResMsg = IxriZa.DAL.Wz.WzLB.Get_WzlbInfo(_Wzlbid, new string[] { "LbName" }).LbName;
                }
            }
            return ResMsg;
        }

        //获取产品列表页面左侧类别导航,IsExt=0为通过JS展开，IsExt=1为全部展开 varProClassNav
        private string Get_ProClassNav(int SiteId, int MenuId, int IsExt)
        {
            // Builds a two-level product class list for the menu. The current class gets class
            // "lbselected", and each top-level item calls OpenSublb with the id of the list that
            // follows it.
            string Result = string.Empty;
            if (SiteId != 0) _SiteId = SiteId;
            if (MenuId != 0) _MenuId = MenuId;
            string SitemenuUrl = GetSiteMenuUrl(_SiteId, _MenuId);
            if (!(WebExecute == 1))
            {
                SitemenuUrl = SysRootUrl + "/aspx/";
            }
            // Only the last id of the path is compared with each class id, so "3,17" marks class
            // 17 and not its parent 3.
            string classstr = string.Empty;
            if (!string.IsNullOrEmpty(_ProClassId))
            {
                if (_ProClassId.IndexOf(",") != -1)
                {
                    classstr = _ProClassId.Substring(_ProClassId.LastIndexOf(",") + 1);
                }
                else
                {
                    classstr = _ProClassId;
                }
            }
            ProLBCollection Lbresult = IxriZa.DAL.Product.ProLB.Get_ProLBList(_SiteId, _MenuId, 0, new string[] { "LbID", "LbName", "Alias" });
            // Records whether the current top-level class or one of its children is selected. It
            // is reset for each top-level class and may be set again by a child.
            bool Iscurrent = false;
            foreach (ProLB_Ent Enty in Lbresult)
            {
                if (WebExecute == 1)
                {
                    if (classstr == Enty.LbID.ToString())
                    {
                        Iscurrent = true;
                        Result += "<li class=\"lbselected\" onclick=\"OpenSublb('sublb" + Enty.LbID.ToString() + "');\"><a href=\"" + SitemenuUrl + Enty.Alias + "_0" + HtmlExt + "\">" + Enty.LbName + "</a></li>";
                    }
                    else
                    {
                        Iscurrent = false;
                        Result += "<li onclick=\"OpenSublb('sublb" + Enty.LbID.ToString() + "');\"><a href=\"" + SitemenuUrl + Enty.Alias + "_0" + HtmlExt + "\">" + Enty.LbName + "</a></li>";
                    }
                }
                else
                {
                    if (classstr == Enty.LbID.ToString())
                    {
                        Iscurrent = true;
                        Result += "<li class=\"lbselected\" onclick=\"OpenSublb('sublb" + Enty.LbID.ToString() + "');\"><a href=\"" + SitemenuUrl + "ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&ClassId=" + Enty.LbID + "\">" + Enty.LbName + "</a></li>";
                    }
                    else
                    {
                        Iscurrent = false;
                        Result += "<li onclick=\"OpenSublb('sublb" + Enty.LbID.ToString() + "');\"><a href=\"" + SitemenuUrl + "ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&ClassId=" + Enty.LbID + "\">" + Enty.LbName + "</a></li>";
                    }
                }
                // The direct children of each top-level class, read one query per top-level class.
                ProLBCollection Sonlist = IxriZa.DAL.Product.ProLB.Get_ProLBList(Enty.LbID, new string[] { "LbID", "ParentID", "LbName", "Alias" });
                string ResString = string.Empty;
                foreach (ProLB_Ent ent in Sonlist)
                {
                    if (WebExecute == 1)
                    {
                        if (ent.LbID.ToString() == classstr)
                        {
                            Iscurrent = true;
                            ResString += "<li class=\"lbselected\"><a href=\"" + SitemenuUrl + ent.Alias + "_0" + HtmlExt + "\">" + ent.LbName + "</a></li>";
                        }
                        else
                        {
                            ResString += "<li><a href=\"" + SitemenuUrl + ent.Alias + "_0" + HtmlExt + "\">" + ent.LbName + "</a></li>";
                        }
                    }
                    else
                    {
                        if (ent.LbID.ToString() == classstr)
                        {
                            Iscurrent = true;
                            // Dynamic child links send "parent,child" as ClassId, which keeps the
                            // full path for the next page.
                            ResString += "<li class=\"lbselected\"><a href=\"" + SitemenuUrl + "ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&ClassId=" + Enty.LbID + "," + ent.LbID + "\">" + ent.LbName + "</a></li>";
                        }
                        else
                        {
                            ResString += "<li><a href=\"" + SitemenuUrl + "ShowList" + HtmlExt + "?SiteId=" + _SiteId + "&MenuId=" + _MenuId + "&ClassId=" + Enty.LbID + "," + ent.LbID + "\">" + ent.LbName + "</a></li>";
                        }
                    }
                }
                // IsExt 1 shows every sublist. Otherwise only the sublist holding the current
                // class is visible, e.g. for "3,17" the list "sublb3" is shown and the others get
                // display:none.
                if (IsExt == 1)
                {
                    ResString = "<ul id=\"sublb" + Enty.LbID + "\">" + ResString + "</ul>";
                }
                else
                {
                    if (Iscurrent)
                    {
                        ResString = "<ul id=\"sublb" + Enty.LbID + "\">" + ResString + "</ul>";
                    }
                    else
                    {
                        ResString = "<ul id=\"sublb" + Enty.LbID + "\" style=\"display:none\">" + ResString + "</ul>";
                    }
                }

                Result += ResString;
            }
            return Result;
        }

        //获取文章列表页面左侧类别导航 varWzClassNav
        private string Get_WzClassNav(int SiteId, int MenuId)
        {
            // Nonzero arguments replace the context site and menu before the base URL is computed,
            // so the links use the new values.
            string Result = string.Empty;
            if (SiteId != 0) _SiteId = SiteId;
            if (MenuId != 0) _MenuId = MenuId;
            string SitemenuUrl = GetSiteMenuUrl(_SiteId, _MenuId);
            if (!(WebExecute == 1))
            {
                SitemenuUrl = SysRootUrl + "/aspx/";
            }
            // Lists one level of Wz classes for the menu; no class is marked as current.
            WzLBCollection Wzlist = IxriZa.DAL.Wz.WzLB.Get_WzLbCollection(_SiteId, _MenuId, new string[] { "LbID", "LbName", "FileName" });
            foreach (WzLB_Ent Enty in Wzlist)
            {
                if (WebExecute == 1)
                {
                    Result += "<li><a href=\"" + SitemenuUrl + Enty.FileName + "_0" + HtmlExt + "\">" + Enty.LbName + "</a></li>";
                }
                else
                {
                    Result += "<li><a href=\"" + SitemenuUrl + "WzList" + HtmlExt + "?SiteId=" + _SiteId.ToString() + "&MenuId=" + _MenuId.ToString() + "&Wzlbid=" + Enty.LbID.ToString() + "\">" + Enty.LbName + "</a></li>";
                }
            }
            return Result;
        }

        //获取栏目导航(提供所有一级栏目) varLmNavigation
        private string Get_LmNavigation(int MenuId, int TagId)
        {
            // A nonzero MenuId replaces the context menu, and the result is reused for later
            // generators.
            if (MenuId != 0) _MenuId = MenuId;
            // The Lm entries are rendered by ListTAG with the template TagId, and its HtmlCode
            // becomes the replacement.
            WebLmCollection LmList = IxriZa.DAL.WebLM.Get_LMList(_SiteId, _MenuId, 1, new string[] { "LmID", "SiteID", "MenuID", "LmName", "uPageFile" });
            ListTAG ListTagClass = new ListTAG(TagId, _SiteId, _MenuId);
            // A local counter is passed so ListTAG cannot move the instance's shared page counter.
            int Currentpage = 1;
            ListTagClass.Handling_TagTemp(LmList, ref Currentpage);
            return ListTagClass.HtmlCode;
        }

        //获取产品栏目列表 varProList
        private string Get_Prolist(int SiteId, int MenuId, string ClassIds, int ProNum, int Attrib, int TagId)
        {
            if (SiteId != 0) _SiteId = SiteId;
            if (MenuId != 0) _MenuId = MenuId;
            ProductCollection pc = null;
            // "0" keeps the context class path. Otherwise "|" separators become commas, e.g.
            // "3|17" becomes "3,17", and this replaces the context for later generators.
            if (ClassIds.ToLower() != "0") this._ProClassId = ClassIds.Replace("|", ",");
            // With a class path the list is filtered by class as well as site and menu; without
            // one, only site and menu apply. ProNum caps the count.
            if (!string.IsNullOrEmpty(this._ProClassId))
            {
                pc = IxriZa.DAL.Product.Product.GetProductList(this._ProClassId, _SiteId, _MenuId, ProNum, Attrib, new string[] { "ProID", "LbID", "ProNo", "ProName", "Pic1", "Pic2", "Pic3", "ProDoc", "uTime", "FileName" });
            }
            else
            {
                pc = IxriZa.DAL.Product.Product.GetProductList(_SiteId, _MenuId, ProNum, Attrib, new string[] { "ProID", "LbID", "ProNo", "ProName", "Pic1", "Pic2", "Pic3", "ProDoc", "uTime", "FileName" });
            }
            ListTAG ListTagClass = new ListTAG(TagId, _SiteId, _MenuId);
            int Currentpage = 1;
            ListTagClass.Handling_TagTemp(pc, ref Currentpage);
            return ListTagClass.HtmlCode;
        }

        //获取文章栏目列表 varWzList
        private string Get_WzList(int SiteId, int MenuId, int LbID, int WzNum, int Attrib, int HasPic, int TagId)
        {
            if (SiteId != 0) _SiteId = SiteId;
            if (MenuId != 0) _MenuId = MenuId;
            // Only HasPic 1 means true; any other value is false.
            bool _HasPic = HasPic == 1 ? true : false;
            WzCollection WC = null;
            // A nonzero LbID selects that class's items directly; 0 selects by site and menu. The
            // context _Wzlbid is not changed.
            if (LbID != 0)
            {
                WC = IxriZa.DAL.Wz.Wz.Get_WzList(LbID, Attrib, _HasPic, WzNum, new string[] { "WzID", "LbID", "WzTitle", "WzPic", "WzPic1", "WzDoc", "uTime", "FileName" });
            }
            else
            {
                WC = IxriZa.DAL.Wz.Wz.Get_WzList(_SiteId, _MenuId, Attrib, _HasPic, WzNum, new string[] { "WzID", "LbID", "WzTitle", "WzPic", "WzPic1", "WzDoc", "uTime", "FileName" });
            }
            ListTAG ListTagClass = new ListTAG(TagId, _SiteId, _MenuId);
            int Currentpage = 1;
            ListTagClass.Handling_TagTemp(WC, ref Currentpage);
            return ListTagClass.HtmlCode;
        }

        //获取链接列表 varLink
        private string Get_Link(int SiteId, int MenuId, int LinkType, int LinkCount, int isHome, int TagId)
        {
            if (SiteId != 0) _SiteId = SiteId;
            if (MenuId != 0) _MenuId = MenuId;
            LinkCollection LinkList = null;
            // Any nonzero LinkType asks for Remd links and 0 asks for All; LinkCount is passed on
            // as the count.
            if (LinkType != 0)
                LinkList = IxriZa.DAL.Link.FLink.Get_Link_Items(_SiteId, _MenuId, IxriZa.DAL.Link.FLink.Ltype.Remd, LinkCount);
            else
                LinkList = IxriZa.DAL.Link.FLink.Get_Link_Items(_SiteId, _MenuId, IxriZa.DAL.Link.FLink.Ltype.All, LinkCount);

            ListTAG ListTagClass = new ListTAG(TagId, _SiteId, _MenuId);
            int Currentpage = 1;
            ListTagClass.Handling_TagTemp(LinkList, ref Currentpage);
            return ListTagClass.HtmlCode;
        }

        //获取留言表单 varFrmLy
        private string Get_LyFrm(int SiteId, int Lylb, int TagId)
        {
            if (SiteId != 0) _SiteId = SiteId;
            // The form HTML comes from GetLyFrm with the template TagId, and every "#lylbid#" in
            // it is replaced with Lylb, e.g. 2 gives "2".
            string Result = GetLyFrm(TagId);
            Result = Result.Replace("#lylbid#",Lylb.ToString());
            return Result;
        }

        #endregion

        #region "处理列表型TagHtml"
        //获取产品栏目列表 varProListOnPage
        private string Get_ProlistOnPage(int SiteId, int MenuId, string classid, int PageSize, int Attrib, int TagId,ref int _CurrentPage)
        {
            // Renders every page of the product list in one call. Each level renders the page
            // given by the shared counter, appends it and "#page#" to _HtmlCode, then advances the
            // counter and recurses. PageSize must be positive, and the counter must not start past
            // the last page.
            string Result = string.Empty;
            if (SiteId != 0) _SiteId = SiteId;
            if (MenuId != 0) _MenuId = MenuId;
            _PageSize = PageSize;
            ProductCollection pc = null;
            // Same class rule as Get_Prolist, except the argument is trimmed first, so " 0 " also
            // keeps the context class path.
            if (classid.Trim().ToLower() != "0") this._ProClassId = classid.Replace("|", ",");
            if (!string.IsNullOrEmpty(this._ProClassId))
            {
                pc = IxriZa.DAL.Product.Product.GetProductList(this._ProClassId, _SiteId, _MenuId, Attrib, new string[] { "ProID", "LbID", "ProNo", "ProName", "Pic1", "Pic2", "Pic3", "ProDoc", "uTime", "FileName" });
            }
            else
            {
                pc = IxriZa.DAL.Product.Product.GetProductList(null, _SiteId, _MenuId, Attrib, new string[] { "ProID", "LbID", "ProNo", "ProName", "Pic1", "Pic2", "Pic3", "ProDoc", "uTime", "FileName" });
            }
            // The page slice is a plain ArrayList, so the original collection's type name goes to
            // ListTAG with it.
            string collectionTypeName = pc.GetType().Name;
            System.Collections.ArrayList pageItems = null;
            // Example with 23 items and PageSize 10: pages 1 and 2 take 10 items each. On page 3,
            // 30 < 23 fails, so it takes 23 - 20 = 3 items from index 20. An empty list yields one
            // empty page.
            if (_CurrentPage * _PageSize < pc.Count)
            {
                pageItems = pc.GetRange(_PageSize * (_CurrentPage - 1), _PageSize);
            }
            else
            {
                int _Size = pc.Count - (_CurrentPage - 1) * _PageSize;
                pageItems = pc.GetRange(_PageSize * (_CurrentPage - 1), _Size);
            }
            ListTAG ListTagClass = new ListTAG(TagId, _SiteId, _MenuId);
            // A separate local counter, so ListTAG's own counter does not change the shared page
            // counter.
            int currentpage = 1;
            ListTagClass.Handling_TagTemp(pageItems, ref currentpage, collectionTypeName);
            // Appends instead of replacing. A second paged marker in the same text adds its pages
            // after those of the first.
            _HtmlCode = _HtmlCode + ListTagClass.HtmlCode + "#page#";
            // The marker becomes "#showlist#", and the caller picks the page out of ListHtmlCode.
            // The same value is returned at every recursion level.
            Result = "#showlist#";
            if (this._CurrentPage * this._PageSize < pc.Count)
            {
                this._CurrentPage = this._CurrentPage + 1;
                // Recurses with the context values; the class path already uses commas, so the "|"
                // replacement leaves it unchanged. The depth equals the number of pages.
                Get_ProlistOnPage(_SiteId, _MenuId, this._ProClassId, this._PageSize, Attrib, TagId, ref _CurrentPage);
            }
            else
            {
                // Only the last page stores the full collection, so DataCollection counts all
                // items rather than one page.
                this._Collection = pc;
            }
            return Result;
        }

        //获取文章栏目列表 varWzListOnPage
        private string Get_WzListOnPage(int SiteId, int MenuId, int Wzlbid, int PageSize, int Attrib, int HasPic, int TagId, ref int _CurrentPage)
        {
            // Works like Get_ProlistOnPage with the Wz list. The same page counter, "#page#"
            // separators, "#showlist#" return value and PageSize rule apply.
            string Result = string.Empty;
            if (SiteId != 0) _SiteId = SiteId;
            if (MenuId != 0) _MenuId = MenuId;
            // A nonzero Wzlbid replaces the context Wz class; 0 keeps it, and the query below uses
            // the result.
            if (Wzlbid != 0) this._Wzlbid = Wzlbid;
            this._PageSize = PageSize;
            bool _HasPic = HasPic == 1 ? true : false;
            WzCollection WC = null;
            // Site, menu and Wz class all go into the query; Wzlbid 0 is passed as 0 when no class
            // is in the context.
            WC = IxriZa.DAL.Wz.Wz.Get_WzList(_SiteId, _MenuId, this._Wzlbid, Attrib, _HasPic, new string[] { "WzID", "LbID", "WzTitle", "WzPic", "WzPic1", "WzDoc", "uTime", "FileName" });
            string collectionTypeName = WC.GetType().Name;
            System.Collections.ArrayList pageItems = null;
            if (_CurrentPage * _PageSize < WC.Count)
            {
                pageItems = WC.GetRange(_PageSize * (_CurrentPage - 1), _PageSize);
            }
            else
            {
                int _Size = WC.Count - (_CurrentPage - 1) * _PageSize;
                pageItems = WC.GetRange(_PageSize * (_CurrentPage - 1), _Size);
            }
            ListTAG ListTagClass = new ListTAG(TagId, _SiteId, _MenuId);
            int currentpage = 1;
            ListTagClass.Handling_TagTemp(pageItems, ref currentpage, collectionTypeName);
            _HtmlCode = _HtmlCode + ListTagClass.HtmlCode + "#page#";
            Result = "#showlist#";
            if (this._CurrentPage * this._PageSize < WC.Count)
            {
                this._CurrentPage = this._CurrentPage + 1;
                // Recurses with the original Wzlbid argument; the context class was already set on
                // the first call.
                Get_WzListOnPage(_SiteId, _MenuId, Wzlbid, this._PageSize, Attrib, HasPic, TagId, ref _CurrentPage);
            }
            else
            {
                this._Collection = WC;
            }
            return Result;
        }

        //获取产品内容 varProContent
        private string Get_ProContent(int TagId, string lytitle, int FrmId)
        {
            // The product comes from the context _ProId, not from the marker, and the rendering is
            // done by ContentTAG with the template TagId.
            ContentTAG ContentTagClass = new ContentTAG(_SiteId, _MenuId, TagId);
            ContentTagClass.Handling_ProContent(this._ProId, lytitle, FrmId);
            return ContentTagClass.HtmlCode;
        }

        //获取文章内容 varWzContent
        private string Get_WzContent(int TagId)
        {
            // Renders the context Wz through ContentTAG; a Wz id of 0 is passed on unchanged.
            ContentTAG ContentTagClass = new ContentTAG(_SiteId, _MenuId, TagId);
            ContentTagClass.Handling_WzContent(this._WzId);
            return ContentTagClass.HtmlCode;
        }
        #endregion
    }
}
