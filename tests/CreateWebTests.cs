/*
 * Drives the admin generating pages through a Browser and reads back the static files they write,
 * plus the dynamic /aspx/ pages, to check what the templates expand to. Each test calls Seed for a
 * fresh site whose names all end in a random eight-character suffix, so rows left by other tests
 * never match its assertions. Open logs in as admin, loads a generating page and posts the site
 * and menu dropdown changes before the test posts a button. The World record carries the ids Seed
 * created, so tests can fill list boxes and build expected paths.
 */
using System.Net;

namespace SyleLor.Tests;

/// <summary>Generating the public site (CreateWeb/Html pages, SolvoVel) and the dynamic /aspx/ pages.</summary>
public class CreateWebTests : SiteTest
{
    /// <summary>
    /// Folder of the generating pages; Open and the default-site test put it before each page name.
    /// </summary>
    const string H = "/SyleLor_Manager/CreateWeb/Html/";

    [Fact]
    public async Task HomePageExpandsTitleMenuProductListAndFooter()
    {
        var w = Seed();
        var b = await Open("Create_Index.aspx", w);
        Assert.Contains("生成成功", await b.Post(new() { ["btnIndex"] = "生成首页" }));
        // SiteVer is g plus the suffix, so the site's pages land in /g{U}/. On the home page the
        // webtitle tag gives nothing before the separator, only the site title after it.
        string html = await Page($"/g{w.U}/index.html");
        Assert.Contains($"<title>--标题{w.U}</title>", html);
        // The navigation links the product menu to page 0 of the category in its GoLmID (alias
        // plist), and the single-page menu to index.html in its MenuDiy folder, taken from its
        // GoUrl.
        Assert.Contains($"<li><a href=\"/g{w.U}/pro{w.U}/plist_0.html\">产品{w.U}</a></li>", html);
        Assert.Contains($"<li><a href=\"/g{w.U}/pg{w.U}/index.html\">关于{w.U}</a></li>", html);
        // The prolist variable wraps one li per product in the list template's ul, in SortNo
        // order.
        Assert.Contains($"<ul><li><a href=\"/g{w.U}/pro{w.U}/p1.html\">产品甲{w.U}</a></li><li><a href=\"/g{w.U}/pro{w.U}/p2.html\">产品乙{w.U}</a></li></ul>", html);
        Assert.Contains($"<div>版权{w.U}</div>", html);
    }

    [Fact]
    public async Task MenuIndexPageGivesEachSimpleTagItsOwnValue()
    {
        var w = Seed();
        var b = await Open("Create_Index.aspx", w);
        // Only the single-page menu (AttRib 0) is offered here; the product menu must not be.
        Assert.Contains($"<option value=\"{w.Pg}\">关于{w.U}</option>", b.Html);
        Assert.DoesNotContain($"<option value=\"{w.Pro}\">", b.Html);
        await b.Post(new() { ["ListBox1"] = w.Pg, ["btnMenu"] = "生成栏目首页" });
        // The menu template's "two" variable holds two system tags joined by |. Both are expanded,
        // and webtitle now puts the menu name before the site title.
        Assert.Contains($"<title>关于{w.U}--标题{w.U}</title><p>关于{w.U}--标题{w.U}|版权{w.U}</p>", await Page($"/g{w.U}/pg{w.U}/index.html"));
    }

    [Fact]
    public async Task ProductListWritesOnePageAProductWithPager()
    {
        var w = Seed();
        var b = await Open("Create_ListPage.aspx", w, w.Pro);
        Assert.Contains("生成成功", await b.Post(new() { ["ProLBListBox"] = w.Lb, ["ProLB_btn"] = "生成产品列表页" }));
        // The prolistonpage tag is seeded with one item a page, so two products give plist_0 and
        // plist_1. The names are the category alias plus a zero-based number.
        string dir = $"/g{w.U}/pro{w.U}/plist_", p0 = await Page(dir + "0.html"), p1 = await Page(dir + "1.html");
        Assert.Contains($"<title>类{w.U}--标题{w.U}</title>", p0);
        Assert.Contains($"p1.html\">产品甲{w.U}</a>", p0);
        Assert.DoesNotContain($"产品乙{w.U}", p0);
        Assert.Contains($"p2.html\">产品乙{w.U}</a>", p1);
        // On page 0 the first and prev images are the 1-suffixed ones with no link, page 1 is a
        // span, and both [2] and next link to plist_1.
        Assert.Contains($"/Styles/first1.gif\" align=\"absmiddle\" border=\"0\" /><img src=\"/Styles/prev1.gif\" align=\"absmiddle\" border=\"0\" />[<span>1</span>]<a href=\"{dir}1.html\">[2]</a><a href=\"{dir}1.html\"><img src=\"/Styles/next.gif\"", p0);
        // On the last page [1] links back to plist_0, and next turns into the unlinked next1
        // image.
        Assert.Contains($"<a href=\"{dir}0.html\">[1]</a>[<span>2</span>]<img src=\"/Styles/next1.gif\"", p1);
        // Two products at one a page write exactly two files, so there is no plist_2.
        Assert.Equal(HttpStatusCode.NotFound, (await new Browser().Raw(dir + "2.html")).StatusCode);
        // The pager's image paths point under /Styles, which serves them.
        Assert.Equal(HttpStatusCode.OK, (await new Browser().Raw("/Styles/last.gif")).StatusCode);
    }

    [Fact]
    public async Task ArticlePageAndSinglePageHoldTheirContent()
    {
        var w = Seed();
        var b = await Open("Create_ContentPage.aspx", w, w.Wz);
        Assert.Contains("生成完成", await b.Post(new() { ["WzLBlistbox"] = w.WzLb, ["WzListBtn"] = "生成文章页" }));
        // The article file is named from the article's FileName. Its title chains menu, category
        // and article names, and the description tag fills the title and content.
        Assert.Contains($"<title>文章{w.U}/新闻{w.U}/文章一{w.U}--标题{w.U}</title><h1>文章一{w.U}</h1><div><p>正文一{w.U}</p></div>", await Page($"/g{w.U}/wz{w.U}/a1.html"));
        Assert.Contains($"<h1>文章二{w.U}</h1>", await Page($"/g{w.U}/wz{w.U}/a2.html"));
        b = await Open("Create_uPage.aspx", w, w.Pg);
        // The single-page generator lists the WebLM rows of the chosen menu.
        Assert.Contains($"<option value=\"{w.Lm}\">关于我们{w.U}</option>", b.Html);
        Assert.Contains("生成成功", await b.Post(new() { ["ListBox1"] = w.Lm, ["btnMenu"] = "生成单页" }));
        // Equal rather than Contains: the whole file is exactly the template, with the upage tag
        // replaced by the page's Content. The file name comes from uPageFile.
        Assert.Equal($"<title>关于{w.U}/关于我们{w.U}--标题{w.U}</title><p>单页内容{w.U}</p>", await Page($"/g{w.U}/pg{w.U}/about.html"));
    }

    [Fact]
    public async Task SiteMapXmlListsTheGeneratedFilesAsUrls()
    {
        var w = Seed();
        var b = await Open("Create_Index.aspx", w);
        // The home and article pages are written first so their files exist when sitemap.xml is
        // built.
        await b.Post(new() { ["btnIndex"] = "生成首页" });
        b = await Open("Create_ContentPage.aspx", w, w.Wz);
        await b.Post(new() { ["WzLBlistbox"] = w.WzLb, ["WzListBtn"] = "生成文章页" });
        // Other tests' sites may lack folders, so every active site and menu gets one before the
        // sitemap is built.
        MenuFolders();
        b = await Open("Create_Index.aspx", w);
        Assert.Contains("生成成功", await b.Post(new() { ["btnXml"] = "生成sitemap.xml" }));
        // Each loc is built from the URL stored in Regedit row 1, followed by the file's path
        // under the site folder.
        string xml = await Page("/sitemap.xml"), host = Db.Exec("select URL from Regedit where ID=1");
        Assert.Contains($"<url><loc>http://{host}/g{w.U}/index.html</loc><lastmod>", xml);
        Assert.Contains($"<loc>http://{host}/g{w.U}/wz{w.U}/a1.html</loc>", xml);
        // The sitemap holds only web paths, never the folder on disk.
        Assert.DoesNotContain(SiteDir, xml);
    }

    [Fact]
    public async Task AllWritesIndexMenuPagesSiteMapLinkPageAndSiteMapXml()
    {
        var w = Seed();
        MenuFolders();
        var b = await Open("Create_Index.aspx", w);
        // One click writes the home page, menu index pages, SiteMap.html, Link.html and
        // sitemap.xml. The site's type 11 and 12 templates are its defaults for the link and map
        // pages.
        Assert.Contains("生成成功", await b.Post(new() { ["btnAll"] = "生成全部" }));
        Assert.Contains($"<title>--标题{w.U}</title>", await Page($"/g{w.U}/index.html"));
        Assert.Contains($"<title>关于{w.U}--标题{w.U}</title>", await Page($"/g{w.U}/pg{w.U}/index.html"));
        string map = await Page($"/g{w.U}/SiteMap.html");
        // In SiteMap.html each single-page menu is followed by a nested ul of its single pages, in
        // SortNo order.
        Assert.Contains($"<li><a href=\"/g{w.U}/pg{w.U}/index.html\">关于{w.U}</a></li><ul><li><a href=\"/g{w.U}/pg{w.U}/about.html\">关于我们{w.U}</a></li><li><a href=\"/g{w.U}/pg{w.U}/contact.html\">联系我们{w.U}</a></li></ul>", map);
        // The product menu shows up under its category's name, linked to page 0 of that category.
        Assert.Contains($"<li><a href=\"/g{w.U}/pro{w.U}/plist_0.html\">类{w.U}</a></li>", map);
        string link = await Page($"/g{w.U}/Link.html");
        // The page is cut at the heading of category A and again at B's. A's active link must fall
        // between the two, and B's link after B's heading.
        string a = link.Substring(link.IndexOf($"<li>友链A{w.U}</li>")), onlyA = a.Substring(0, a.IndexOf($"<li>友链B{w.U}</li>"));
        Assert.Contains($">甲链{w.U}</a>", onlyA);
        Assert.DoesNotContain($"乙链{w.U}", onlyA);
        Assert.Contains($">乙链{w.U}</a>", a.Substring(onlyA.Length));
        // The link seeded with Act 0 is left off the page.
        Assert.DoesNotContain($"停链{w.U}", link);
        string xml = await Page("/sitemap.xml");
        foreach (var f in new[] { "index.html", "SiteMap.html", "Link.html", $"pg{w.U}/index.html" })
            Assert.Contains($"/g{w.U}/{f}</loc>", xml);
    }

    [Fact]
    public async Task DefaultSitePagesGoToTheRootWithTheSeededTemplates()
    {
        // Works on the default site already in the database, not on a seeded one.
        var admin = await Admin();
        await admin.Get(H + "Create_Index.aspx");
        string site = Db.Exec("select SiteID from WebSite where DefaultSite=1"), ver = Db.Exec("select SiteVer from WebSite where DefaultSite=1");
        foreach (var (btn, text, file, title) in new[] { ("btnIndex", "生成首页", "index.html", "中文网站"), ("btnMap", "生成网站地图", "SiteMap.html", "网站地图"), ("btnLink", "生成友情链接页", "Link.html", "友情链接") })
        {
            // The old file is deleted first, so the title check can only pass on a freshly written
            // file.
            File.Delete(Path.Combine(SiteDir, file));
            Assert.Contains("生成成功", await admin.Post(new() { ["drp_SiteList"] = site, [btn] = text }));
            Assert.Contains($"<title>{title}</title>", await Page("/" + file));
            // For the default site the files go to the site root, not into a SiteVer folder.
            Assert.Equal(HttpStatusCode.NotFound, (await new Browser().Raw($"/{ver}/{file}")).StatusCode);
        }
    }

    [Fact]
    public async Task DynamicProductPageIsTheGeneratedProductPage()
    {
        var w = Seed();
        var b = await Open("Create_ContentPage.aspx", w, w.Pro);
        Assert.Contains("生成完成", await b.Post(new() { ["ProLBListBox"] = w.Lb, ["ProLB_btn"] = "生成产品页" }));
        string page = await Page($"/g{w.U}/pro{w.U}/p1.html");
        // The procontent tag lists the product's DescField rows as name items, each with a nested
        // value list.
        Assert.Contains($"<title>产品甲{w.U}/类{w.U}--标题{w.U}</title><h1>产品甲{w.U}</h1><div><li>规格{w.U}</li><ul><li>10cm</li></ul></div>", page);
        // ShowPro.aspx given the same site, menu, category and product ids renders the very same
        // text as the generated file.
        Assert.Equal(page, await Page($"/aspx/ShowPro.aspx?SiteId={w.Site}&MenuId={w.Pro}&ClassId={w.Lb}&ProId={w.Pro1}"));
    }

    [Fact]
    public async Task DynamicProductListShowsThePageAskedForAndLinksTheOthers()
    {
        var w = Seed();
        // Pager links on the dynamic list point to ShowList.html with a page number, starting at
        // 1.
        string list = $"/aspx/ShowList.html?SiteId={w.Site}&MenuId={w.Pro}&ClassId={w.Lb}&page=";
        string first = await Page($"/aspx/ShowList.aspx?SiteId={w.Site}&MenuId={w.Pro}&ClassId={w.Lb}");
        Assert.Contains($"产品甲{w.U}", first);
        Assert.DoesNotContain($"产品乙{w.U}", first);
        // With no page given, page 1 is shown, and it does not link to itself.
        Assert.DoesNotContain(list + "1", first);
        Assert.Contains($"[<span>1</span>],<a href=\"{list}2\">2</a>,", first);
        Assert.Contains($"产品乙{w.U}", await Page(list + "2"));
        // A page number beyond the last (9 with two products) shows the last page instead.
        string beyond = await Page($"/aspx/ShowList.aspx?SiteId={w.Site}&MenuId={w.Pro}&ClassId={w.Lb}&page=9");
        Assert.Contains($"产品乙{w.U}", beyond);
        Assert.Contains($"<a href=\"{list}1\"><img src=\"/Styles/first.gif\"", beyond);
        // On that last page first links to page 1, while the current page is a span and next is
        // the unlinked image.
        Assert.Contains("[<span>2</span>],<img src=\"/Styles/next1.gif\"", beyond);
    }

    [Fact]
    public async Task ChangingTheSiteDropsTheOldSitesCategoriesAndSinglePages()
    {
        var w = Seed();
        // The default site serves as the other site to switch to.
        string other = Db.Exec("select SiteID from WebSite where DefaultSite=1");
        foreach (var (page, menu, item) in new[] { ("Create_uPage.aspx", w.Pg, $"关于我们{w.U}"), ("Create_ContentPage.aspx", w.Pro, $"类{w.U}"), ("Create_ContentPage.aspx", w.Wz, $"新闻{w.U}"), ("Create_ListPage.aspx", w.Pro, $"类{w.U}"), ("Create_ListPage.aspx", w.Wz, $"新闻{w.U}") })
        {
            var b = await Open(page, w, menu);
            Assert.Contains(item, b.Html);
            // A postback from the site dropdown alone reloads the lists, with no menu chosen
            // afterwards.
            await b.Post(new() { ["drp_SiteList"] = other, ["__EVENTTARGET"] = "drp_SiteList" });
            Assert.DoesNotContain(item, b.Html);
        }
    }

    /// <summary>
    /// U is the name suffix, Site the site id, Pro, Wz and Pg the product, article and single-page
    /// menu ids. Lb and WzLb are the product and article category ids, Pro1 the first product and
    /// Lm the first single page.
    /// </summary>
    record World(string U, string Site, string Pro, string Wz, string Pg, string Lb, string WzLb, string Pro1, string Lm);

    /// <summary>A site of its own with templates, variable, system and list tags, two products, two articles, two single pages and two link categories; its folders exist as AddSite/AddMenu make them.</summary>
    static World Seed()
    {
        // Eight hex characters of a new GUID make every seeded name and folder unique.
        string u = Guid.NewGuid().ToString("N").Substring(0, 8);
        foreach (var t in new[] { "footer", "webtitle", "sitemenu[a]", "prolist[a]", "prolistonpage[a]", "procontent[a]", "wzcontent[a]", "upage[a]" })
            Db.Exec($"insert into SysTAG (TagLBID, TagName, SysTAG, TagDESC) select 0, 'gen', '<!-solmerex:{t}-!>', '' where not exists (select 1 from SysTAG where SysTAG = '<!-solmerex:{t}-!>')");
        // A list template: ContentTAG wraps the items, and ListTAG is repeated once per item with
        // its url and title.
        string list = Id("insert into TempTAG (TagLbID, TagName, ContentTAG, ListTAG, TitleLEN, DocLEN, UtimeFormat) values (0, 'l', '<ul><!-list-!></ul>', '<li><a href=\"<!-url-!>\"><!-title-!></a></li>', 0, 0, 1)");
        // A description template that shows an item's title and content.
        string desc = Id("insert into DescTAG (LBID, TagName, DescTAG, uTimeFormat) values (0, 'd', '<h1><!-title-!></h1><div><!-content-!></div>', 1)");
        // Each variable's text is a system tag call. Some of these pass the list or desc template
        // id, and the templates embed the variables, not the tags.
        var vars = new Dictionary<string, string>
        {
            ["t"] = "<!-solmerex:webtitle-!>", ["ft"] = "<!-solmerex:footer-!>", ["two"] = "<!-solmerex:webtitle-!>|<!-solmerex:footer-!>",
            ["nav"] = "<!-solmerex:sitemenu[0,0]-!>", ["pl"] = $"<!-solmerex:prolist[0,0,0,10,0,{list}]-!>", ["up"] = "<!-solmerex:upage[0,0]-!>",
            ["pp"] = $"<!-solmerex:prolistonpage[0,0,0,1,0,{list}]-!><p><!-solmerex:showpage-!></p>",
            ["pc"] = $"<!-solmerex:procontent[{desc},null,0]-!>", ["wc"] = $"<!-solmerex:wzcontent[{desc}]-!>",
            ["lk"] = "<!-solmerex:linkpage-!>", ["sm"] = "<!-solmerex:sitemap-!>",
        };
        foreach (var v in vars)
            Db.Exec($"insert into VarTAG (TagLBID, TagName, VarTAG, TagContent) values (0, '{v.Key}{u}', '<!-solmerex.{v.Key}{u}-!>', '{v.Value}')");
        // Markup of one of this site's variables, as a template embeds it.
        string V(string n) => $"<!-solmerex.{n}{u}-!>";
        // DefaultSite 0 and SiteACT 1: an active site that is not the default. TempID is set once
        // the home template exists.
        string site = Id($"insert into WebSite (SiteVer, VerName, SiteName, SiteTitle, MateKey, MateDesc, CopyRight, DefaultSite, SortNO, SiteACT, TempID) values ('g{u}', 'v', '站{u}', '标题{u}', '', '', '版权{u}', 0, 9, 1, 0)");
        // Adds a template of the given type to the site. Types above 10 are stored with DefaultAct
        // 1.
        string T(int type, string content) => Id($"insert into WebTEMP (SiteID, TempName, TempContent, TempType, DefaultAct) values ({site}, 't{u}', '{content}', {type}, {(type > 10 ? 1 : 0)})");
        // The type 0 template becomes the site's home template through WebSite.TempID.
        Db.Exec($"update WebSite set TempID = {T(0, $"<title>{V("t")}</title><ul>{V("nav")}</ul>{V("pl")}<div>{V("ft")}</div>")} where SiteID = {site}");
        string menuT = T(1, $"<title>{V("t")}</title><p>{V("two")}</p>"), upT = T(2, $"<title>{V("t")}</title>{V("up")}"), listT = T(3, $"<title>{V("t")}</title>{V("pp")}");
        string proT = T(4, $"<title>{V("t")}</title>{V("pc")}"), wzT = T(6, $"<title>{V("t")}</title>{V("wc")}");
        // The type 11 and 12 templates are the link page and site map page templates that btnAll
        // uses.
        T(11, $"<h1>link</h1>{V("lk")}");
        T(12, $"<h1>map</h1>{V("sm")}");
        // Adds an active, shown menu with a suffixed name and folder (MenuDiy). AttRib selects the
        // kind of menu.
        string Menu(string name, string diy, string goUrl, int attrib, int sort, string temp) =>
            Id($"insert into WebMenu (SiteID, MenuName, MenuDiy, GoUrl, IsOutUrl, GoLmID, Act, AttRib, SortNo, TempID, IsShow) values ({site}, '{name}{u}', '{diy}{u}', '{goUrl}', 0, 0, 1, {attrib}, {sort}, {temp}, 1)");
        // Product menu AttRib 1, article menu AttRib 2, single-page menu AttRib 0 with GoUrl index
        // and its own template.
        string pro = Menu("产品", "pro", "", 1, 1, "0"), wz = Menu("文章", "wz", "", 2, 2, "0"), pg = Menu("关于", "pg", "index", 0, 3, menuT);
        // The product category's alias plist names its list files, and listT is the template they
        // use.
        string lb = Id($"insert into ProductLB (ParentID, LbName, SiteID, MenuID, Alias, TempID) values (0, '类{u}', {site}, {pro}, 'plist', {listT})");
        string wzlb = Id($"insert into WzLB (SiteID, MenuID, LbName, SortNo, FileName, TempID) values ({site}, {wz}, '新闻{u}', 1, 'news', 0)");
        // GoLmID can only be set once the categories exist. It is the category a menu links to.
        Db.Exec($"update WebMenu set GoLmID = {lb} where MenuID = {pro}; update WebMenu set GoLmID = {wzlb} where MenuID = {wz}");
        // A product's LbID is stored as a comma-ended list of category ids.
        string pro1 = Id($"insert into Products (SiteID, MenuID, LbID, ProNo, ProName, ProDoc, uTime, SortNo, FileName, TempID) values ({site}, {pro}, '{lb},', 'N1', '产品甲{u}', '', '2024-01-01', 1, 'p1', {proT})");
        Db.Exec($"insert into Products (SiteID, MenuID, LbID, ProNo, ProName, ProDoc, uTime, SortNo, FileName, TempID) values ({site}, {pro}, '{lb},', 'N2', '产品乙{u}', '', '2024-01-02', 2, 'p2', {proT})");
        // One description field on the first product, which its generated page must show.
        Db.Exec($"insert into DescField (ProID, FieldName, FieldValue) values ({pro1}, '规格{u}', '10cm')");
        // Two articles whose FileNames a1 and a2 become their file names and whose SortNo keeps
        // them in order.
        foreach (var (n, i) in new[] { ("一", 1), ("二", 2) })
            Db.Exec($"insert into WzList (SiteID, MenuID, LbID, WzTitle, WzContent, SortNo, uTime, FileName, TempID) values ({site}, {wz}, {wzlb}, '文章{n}{u}', '<p>正文{n}{u}</p>', {i}, '2024-02-0{i}', 'a{i}', {wzT})");
        // Two single pages, about and contact, both active. Only the first has content.
        string lm = Id($"insert into WebLM (SiteID, MenuID, LmName, Content, uPageFile, SortNo, Act, TempID) values ({site}, {pg}, '关于我们{u}', '<p>单页内容{u}</p>', 'about', 1, 1, {upT})");
        Db.Exec($"insert into WebLM (SiteID, MenuID, LmName, Content, uPageFile, SortNo, Act, TempID) values ({site}, {pg}, '联系我们{u}', '', 'contact', 2, 1, {upT})");
        foreach (var c in new[] { "A", "B" })
            Db.Exec($"insert into LinkLB (LbName, SortNo) values ('友链{c}{u}', 0); insert into FLink (LbID, SiteID, SiteName, LinkName, LinkUrl, Act) values (last_insert_rowid(), {site}, '', '{(c == "A" ? "甲" : "乙")}链{u}', 'http://{c}{u}.example', 1)");
        // A third link in category A with Act 0, which the link page must leave out.
        Db.Exec($"insert into FLink (LbID, SiteID, SiteName, LinkName, LinkUrl, Act) select LbID, {site}, '', '停链{u}', 'http://c{u}.example', 0 from LinkLB where LbName = '友链A{u}'");
        foreach (var d in new[] { "pro", "wz", "pg" })
            Directory.CreateDirectory(Path.Combine(SiteDir, "g" + u, d + u));
        return new World(u, site, pro, wz, pg, lb, wzlb, pro1, lm);
    }

    /// <summary>sitemap.xml reads the folder of every active site and menu, as AddSite/AddMenu create them; rows seeded by other tests have none.</summary>
    static void MenuFolders()
    {
        // One row per site and menu of each active site. A site with no menus gives "SiteVer/"
        // through the left join and ifnull. Trim removes stray whitespace left by the line split.
        foreach (var f in Db.Exec("select s.SiteVer || '/' || ifnull(m.MenuDiy, '') from WebSite s left join WebMenu m on m.SiteID = s.SiteID where s.SiteACT = 1").Split('\n'))
            Directory.CreateDirectory(Path.Combine(SiteDir, f.Trim()));
    }


    /// <summary>
    /// The id query runs in the same Exec as the insert, so it returns that insert's row id.
    /// </summary>
    static string Id(string sql) => Db.Exec(sql + "; select last_insert_rowid();");

    /// <summary>
    /// A fresh Browser without admin cookies, so pages are read as a visitor.
    /// </summary>
    static async Task<string> Page(string url) => await new Browser().Get(url);

    /// <summary>Opens a generating page and picks the site (and the menu) as a person would, each a postback.</summary>
    static async Task<Browser> Open(string page, World w, string menu = null)
    {
        var b = await Admin();
        await b.Get(H + page);
        // A postback named by __EVENTTARGET, as the dropdown's auto-postback sends it. The menu
        // dropdown is only posted after the site is chosen.
        await b.Post(new() { ["drp_SiteList"] = w.Site, ["__EVENTTARGET"] = "drp_SiteList" });
        if (menu != null) await b.Post(new() { ["drp_MenuList"] = menu, ["__EVENTTARGET"] = "drp_MenuList" });
        return b;
    }

}
