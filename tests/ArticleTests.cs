/*
 * Drives the site's manager pages through a logged-in Browser against the running site, seeds rows
 * straight into its SQLite database with Db.Exec, and checks pages, rows and files under SiteDir.
 * Menu and Category add rows to the site marked DefaultSite=1 and return the new row id. Every
 * Post, Choose or Upload sends back the fields of the page the Browser last loaded, so each helper
 * first Gets the page it works on. Test names carry a Unique suffix, so rows and folders differ
 * from those that earlier runs left in the same database.
 */
using System.Net;
using System.Text.RegularExpressions;

namespace SyleLor.Tests;

/// <summary>Articles, article categories, single-page content and uploads (WebContent/wz, WebContent/uPage, Module/Upload, xheditor).</summary>
public class ArticleTests : SiteTest
{
    /// <summary>
    /// The manager's root; every page under it needs the login that Admin() performs.
    /// </summary>
    const string M = "/SyleLor_Manager/";
    // a 1x1 PNG
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

    /// <summary>
    /// Takes the first six hex digits of a GUID in "N" form (32 hex digits, no hyphens), e.g.
    /// "3f9a1c".
    /// </summary>
    static string Unique() => Guid.NewGuid().ToString("N")[..6];

    /// <summary>A front-end menu of the default site (AttRib 0 single pages, 2 articles) and its folder, as WebSet/WebMenu makes them.</summary>
    static string Menu(int attrib, string diy)
    {
        // The folder must exist before tests write or check generated pages under cn/<diy>.
        Directory.CreateDirectory(Path.Combine(SiteDir, "cn", diy));
        // last_insert_rowid() runs in the same sqlite3 call as the insert because each Db.Exec
        // starts its own process and connection, and the id is kept per connection; the id comes
        // back as trimmed standard output.
        return Db.Exec($"insert into WebMenu (SiteID, MenuName, MenuDiy, IsOutUrl, Act, AttRib, IsShow) select SiteID, '菜单{diy}', '{diy}', 0, 1, {attrib}, 1 from WebSite where DefaultSite=1; select last_insert_rowid();");
    }

    /// <summary>
    /// Each category gets SortNo 1 and the file name "lb" + name, e.g. name "c3f9a1c" gives
    /// "lbc3f9a1c".
    /// </summary>
    static string Category(string menu, string name) =>
        Db.Exec($"insert into WzLB (SiteID, MenuID, LbName, SortNo, FileName) select SiteID, {menu}, '{name}', 1, 'lb{name}' from WebSite where DefaultSite=1; select last_insert_rowid();");

    /// <summary>
    /// Acts like a change of an auto-postback drop-down: __EVENTTARGET names the list, the list
    /// gets the new value, and all other fields come from the current page.
    /// </summary>
    static Task<string> Choose(Browser b, string list, string value) => b.Post(new() { ["__EVENTTARGET"] = list, [list] = value });

    /// <summary>
    /// The Dictionary indexer throws KeyNotFoundException when the page has no such field, so a
    /// missing field fails the test.
    /// </summary>
    static string Value(string html, string name) => Browser.Fields(html)[name];

    static async Task<string> UploadPicture(Browser b)
    {
        // The dialog page must point its frame at Upload.aspx?FromUpload=3 and name the target
        // textbox.
        await b.Get(M + "Module/Upload/index.aspx?FromUpload=3&TextBoxId=txt_WzPic1");
        Assert.Contains("Upload.aspx?FromUpload=3", b.Html);
        Assert.Contains("\"txt_WzPic1\"", b.Html);
        // Upload posts to the current Url, so the upload page itself is loaded before the post.
        await b.Get(M + "Module/Upload/Upload.aspx?FromUpload=3");
        await b.Upload("FileUpload1", "p.png", Png, new() { ["Button1"] = "上传" });
        // The stored path passed to parent.UpdateParentTxt; an empty string when the reply has no
        // such call.
        return Regex.Match(b.Html, @"parent\.UpdateParentTxt\('([^']+)'\)").Groups[1].Value;
    }

    static async Task AddArticle(Browser b, string menu, string lb, string title, string pic)
    {
        await b.Get(M + "WebContent/wz/wzlist/AddFrm.aspx");
        // The menu is chosen before the category, one postback each, and the final post then
        // carries both values.
        await Choose(b, "drp_MenuList", menu);
        await Choose(b, "drp_lblist", lb);
        await b.Post(new() { ["txt_WzTile"] = title, ["txt_WzPic1"] = pic, ["txt_WzContent"] = "<p>正文</p>", ["OkBtn"] = "确定" });
        Assert.Contains("录入成功", b.Html);
        // the page then goes back to the list of that menu and category
        await b.Get(M + "WebContent/wz/wzlist/" + Regex.Match(b.Html, @"location\.href=""(index\.aspx\?[^""]+)""").Groups[1].Value);
    }

    static async Task ListArticles(Browser b, string menu)
    {
        // The list page is opened fresh and then switched to the given menu by postback.
        await b.Get(M + "WebContent/wz/wzlist/index.aspx");
        await Choose(b, "drp_MenuList", menu);
    }

    static string WzId(string html, string title) =>
        Regex.Match(html, @"<tr>\s*<td><input type=""checkbox"" name=""chxbox"" value=""(\d+)"" /></td>\s*<td>\d+</td>\s*<td>" + Regex.Escape(title) + "(?:<| <img)").Groups[1].Value;

    [Fact]
    public async Task ArticleCategoryIsAddedEditedSortedAndDeleted()
    {
        // AttRib 2 makes this an article menu.
        string n = Unique(), menu = Menu(2, "lbm" + n);
        var b = await Admin();
        await b.Get(M + "WebContent/wz/wzlb/AddFrm.aspx");
        // the form's rules are on from the start, before a menu is chosen
        Assert.Contains("title=\"类别名称~!\"", b.Html);
        Assert.Contains("title=\"生成文件~noChinese!\"", b.Html);
        await Choose(b, "drp_MenuList", menu);
        await b.Post(new() { ["txt_LbName"] = "类别" + n, ["txt_FileName"] = "list" + n, ["OkBtn"] = "确定" });
        Assert.Contains("录入成功", b.Html);

        await b.Get(M + "WebContent/wz/wzlb/index.aspx");
        await Choose(b, "drp_MenuList", menu);
        // Only one category exists under this new menu, so the first SortNo_ field is the one just
        // added.
        string id = Regex.Match(b.Html, @"name=""SortNo_(\d+)""").Groups[1].Value;
        Assert.Contains("类别" + n, b.Html);

        // The checked box selects the row and its sort field is changed to 7 in the same post.
        await b.Post(new() { ["chxbox"] = id, ["SortNo_" + id] = "7", ["btn_Sort"] = "更新排序" });
        Assert.Equal("7", Value(b.Html, "SortNo_" + id));

        // editing keeps the stored sort number
        await b.Get(M + "WebContent/wz/wzlb/EditWzlb.aspx?LbID=" + id);
        Assert.Equal("list" + n, Value(b.Html, "txt_FileName"));
        Assert.Equal("7", Value(b.Html, "txt_SortNo"));
        await b.Post(new() { ["txt_LbName"] = "新类别" + n, ["OkBtn"] = "确定" });
        Assert.Contains("修改成功", b.Html);

        await b.Get(M + "WebContent/wz/wzlb/index.aspx");
        await Choose(b, "drp_MenuList", menu);
        Assert.Contains("新类别" + n, b.Html);
        Assert.Equal("7", Value(b.Html, "SortNo_" + id));

        // deleting the category removes its list pages (list<n>*.html) from the menu folder, and nothing else
        string dir = Path.Combine(SiteDir, "cn", "lbm" + n);
        File.WriteAllText(Path.Combine(dir, "list" + n + "_2.html"), "x");
        File.WriteAllText(Path.Combine(dir, "other.html"), "x");
        // The delete link of the first repeater row, which is this menu's only category.
        string del = Regex.Match(b.Html, @"RepMain\$ctl\d+\$DelBtn").Value;
        await b.Post(new() { ["__EVENTTARGET"] = del });
        Assert.DoesNotContain("新类别" + n, b.Html);
        Assert.False(File.Exists(Path.Combine(dir, "list" + n + "_2.html")));
        Assert.True(File.Exists(Path.Combine(dir, "other.html")));
    }

    [Fact]
    public async Task ArticlesAreAddedWithUploadedPictureListedSearchedEditedAndDeleted()
    {
        // The other menu is added before the one under test, so the list's first menu differs from
        // the menu the articles go into.
        string n = Unique(), other = Menu(2, "wzx" + n), menu = Menu(2, "wzm" + n), lb = Category(menu, "c" + n);
        var b = await Admin();
        string pic = await UploadPicture(b);
        Assert.StartsWith("/upload/wz/", pic);
        // The uploaded picture must be served by the site.
        Assert.Equal(HttpStatusCode.OK, (await b.Raw(pic)).StatusCode);
        await AddArticle(b, menu, lb, "甲文" + n, pic);
        await AddArticle(b, menu, lb, "乙文" + n, pic);
        // the list shows the menu and category of the article just added (not those of the first menu)
        Assert.Contains($"<option selected=\"selected\" value=\"{menu}\">", b.Html);
        Assert.Contains($"<option selected=\"selected\" value=\"{lb}\">", b.Html);
        Assert.Contains("甲文" + n, b.Html);
        Assert.Contains("乙文" + n, b.Html);
        // the list shows the thumbnail that Set_SmallImg made from the uploaded picture
        string thumb = Regex.Match(b.Html, @"ShowADPreview\('<img src=([^ ]+) />'\)").Groups[1].Value;
        Assert.StartsWith("/upload/wz/small/", thumb);
        Assert.Equal(HttpStatusCode.OK, (await b.Raw(thumb)).StatusCode);
        // The ids are read from the list rows for the search, the edit and the delete below.
        string a = WzId(b.Html, "甲文" + n), z = WzId(b.Html, "乙文" + n);

        await b.Post(new() { ["keywork"] = "甲文" + n, ["Button1"] = "搜索" });
        Assert.Contains("甲文" + n, b.Html);
        Assert.DoesNotContain("乙文" + n, b.Html);

        await b.Get(M + "WebContent/wz/wzlist/EditFrm.aspx?WzID=" + a);
        string file = Value(b.Html, "txt_FileName");
        Assert.Equal(pic, Value(b.Html, "txt_WzPic1"));
        // a new file name removes the page generated under the old one
        string page = Path.Combine(SiteDir, "cn", "wzm" + n, file + ".html");
        File.WriteAllText(page, "");
        // The page file under the old name was written just before, so its removal shows that the
        // rename deleted it.
        await b.Post(new() { ["txt_WzTile"] = "甲文改" + n, ["txt_FileName"] = "New" + n, ["OkBtn"] = "确定" });
        Assert.Contains("修改成功", b.Html);
        Assert.False(File.Exists(page));
        await b.Get(M + "WebContent/wz/wzlist/EditFrm.aspx?WzID=" + a);
        Assert.Equal("甲文改" + n, Value(b.Html, "txt_WzTile"));
        Assert.Equal("New" + n, Value(b.Html, "txt_FileName"));
        // saved under the same file name (capitals and all), it keeps its page
        page = Path.Combine(SiteDir, "cn", "wzm" + n, "New" + n + ".html");
        File.WriteAllText(page, "");
        // Posts the form unchanged, keeping the file name "New" + n.
        await b.Post(new() { ["OkBtn"] = "确定" });
        Assert.True(File.Exists(page));

        await ListArticles(b, menu);
        // Deletes only the second article, then checks that the renamed first one is still listed.
        await b.Post(new() { ["chxbox"] = z, ["btn_Del"] = "删除选中" });
        Assert.Contains("甲文改" + n, b.Html);
        Assert.DoesNotContain("乙文" + n, b.Html);
    }

    [Fact]
    public async Task ArticleListOfAnotherSiteFromTheQueryStringShowsItsMenuCategoryAndPicture()
    {
        string n = Unique();
        Menu(2, "dm" + n); // the default site's menu list, which the page fills first, has an article menu
        // A second site that is not the default one, so its menu and category are reached only
        // through the query string.
        string site = Db.Exec($"insert into WebSite (SiteVer, VerName, SiteName, SiteTitle, MateKey, MateDesc, CopyRight, DefaultSite, SortNO, SiteACT, TempID) values ('s{n}', 'v', '站{n}', '', '', '', '', 0, 9, 1, 0); select last_insert_rowid();");
        string menu = Db.Exec($"insert into WebMenu (SiteID, MenuName, MenuDiy, IsOutUrl, Act, AttRib, IsShow) values ({site}, '菜单{n}', 'm{n}', 0, 1, 2, 1); select last_insert_rowid();");
        string lb = Db.Exec($"insert into WzLB (SiteID, MenuID, LbName, SortNo, FileName) values ({site}, {menu}, '类{n}', 1, 'lb{n}'); select last_insert_rowid();");
        // The doubled quote is SQL escaping, so the stored picture path contains a single quote.
        Db.Exec($"insert into WzList (SiteID, MenuID, LbID, WzTitle, WzPic, SortNo, uTime, FileName) values ({site}, {menu}, {lb}, '他站文{n}', '/upload/wz/it''s{n}.png', 1, '2024-01-02', 'f{n}')");
        var b = await Admin();
        await b.Get(M + $"WebContent/wz/wzlist/index.aspx?SiteId={site}&MenuId={menu}&LbId={lb}");
        Assert.Contains($"<option selected=\"selected\" value=\"{menu}\">", b.Html);
        Assert.Contains($"<option selected=\"selected\" value=\"{lb}\">", b.Html);
        Assert.Contains("他站文" + n, b.Html);
        // a quote in the picture path stays inside the preview's script string
        Assert.Contains($"ShowADPreview('<img src=/upload/wz/it\\u0027s{n}.png />')", b.Html);
    }

    [Fact]
    public async Task ArticleFlagsToggleAndTheListPagesByTen()
    {
        string n = Unique(), menu = Menu(2, "pgm" + n), lb = Category(menu, "p" + n);
        // Twelve articles titled 01 to 12, each with SortNo equal to its number.
        for (int i = 1; i <= 12; i++)
            Db.Exec($"insert into WzList (SiteID, MenuID, LbID, WzTitle, SortNo, uTime, FileName) select SiteID, {menu}, {lb}, '页文{i:00}_{n}', {i}, '2024-01-02', 'f{i}{n}' from WebSite where DefaultSite=1");
        var b = await Admin();
        await ListArticles(b, menu);
        // With twelve rows the pager shows "12 ,1/2": twelve rows in two pages of ten, so page one
        // holds article 10 and not article 11.
        Assert.Contains("页文10_" + n, b.Html);
        Assert.DoesNotContain("页文11_" + n, b.Html);
        Assert.Contains("12</span> ,1/2", b.Html);
        // A pager postback with argument "2" opens the second page, which holds articles 11 and
        // 12.
        await b.Post(new() { ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "2" });
        Assert.Contains("页文12_" + n, b.Html);
        Assert.DoesNotContain("页文10_" + n, b.Html);
        Assert.Contains("12</span> ,2/2", b.Html);

        // each flag button turns its own flag on and off again
        string button = Regex.Match(b.Html, @"name=""(RepMain\$ctl\d+\$ImageButton_istj)""").Groups[1].Value;
        string id = WzId(b.Html, "页文11_" + n);
        // An image button posts its click point as name.x and name.y; Fields leaves image inputs
        // out, so both are added here.
        await b.Post(new() { [button + ".x"] = "1", [button + ".y"] = "1" });
        // The three flags are joined in SQL so a single sqlite3 call checks them all; "1|0|0"
        // means that only IsTj is set.
        Assert.Equal("1|0|0", Db.Exec($"select IsTj || '|' || IsNew || '|' || IsHot from WzList where WzID={id}"));
        Assert.Matches(@"name=""" + Regex.Escape(button) + @"""[^>]*src=""[^""]*enable\.gif""", b.Html);
        await b.Post(new() { [button + ".x"] = "1", [button + ".y"] = "1" });
        Assert.Equal("0", Db.Exec($"select IsTj from WzList where WzID={id}"));
    }

    [Fact]
    public async Task SinglePageContentIsEditedAndReadBack()
    {
        // AttRib 0 makes this a single-page menu.
        string n = Unique(), menu = Menu(0, "upm" + n);
        string lm = Db.Exec($"insert into WebLM (SiteID, MenuID, LmName, Content, uPageFile, SortNo, Act) select SiteID, {menu}, '关于{n}', '<p>旧</p>', 'about{n}', 1, 1 from WebSite where DefaultSite=1; select last_insert_rowid();");
        var b = await Admin();
        await b.Get(M + "WebContent/uPage/index.aspx");
        Assert.Contains("UPageList.aspx", b.Html);
        await b.Get(M + "WebContent/uPage/UPageList.aspx");
        await Choose(b, "drp_MenuList", menu);
        Assert.Contains("关于" + n, b.Html);
        // The list's button script opens Content.aspx for this page's LmId.
        Assert.Contains($"ClickBtn(document.getElementById('btn0'),1,'Content.aspx?LmId={lm}')", b.Html);

        await b.Get(M + "WebContent/uPage/Content.aspx?LmId=" + lm);
        Assert.Equal("<p>旧</p>", Value(b.Html, "elm1"));
        // The ampersand and double quotes check that the text survives HTML encoding in the
        // textarea and comes back as it was typed.
        string text = "<p>公司 & \"简介\" " + n + "</p>";
        await b.Post(new() { ["elm1"] = text, ["Button1"] = "保存" });
        Assert.Contains("更新成功", b.Html);
        await b.Get(M + "WebContent/uPage/Content.aspx?LmId=" + lm);
        Assert.Equal(text, Value(b.Html, "elm1"));
    }

    [Fact]
    public async Task EditorUploadStoresFileAndUploadsOutsideTheConfigAreRefused()
    {
        var b = await Admin();
        // the editor's endpoint stores a type that SyleLor.config (upext) allows and returns its address
        await b.Get(M + "xheditor/Upload.aspx");
        // The u8 literal gives the UTF-8 bytes of "hello".
        string ok = await b.Upload("filedata", "a.txt", "hello"u8.ToArray());
        Assert.StartsWith("{'err':'','msg':{'url':'", ok);
        // The reply escapes each slash as "\/", so the escapes are undone before the file is
        // fetched.
        string url = Regex.Match(ok, @"'url':'([^']+)'").Groups[1].Value.Replace("\\/", "/");
        Assert.Equal("hello", await (await b.Raw(url)).Content.ReadAsStringAsync());
        // An .exe upload is refused, with the allowed extensions named in the reply.
        Assert.Contains("上传文件扩展名必需为：jpg,jpeg,gif,png,rar,zip,txt", await b.Upload("filedata", "a.exe", "x"u8.ToArray()));

        // Module/Upload: product files take only productfile_type, article pictures only up to wzpic_size
        await b.Get(M + "Module/Upload/Upload.aspx?FromUpload=1");
        // FromUpload=1 is the product-file upload, which allows only the extensions named in its
        // alert.
        await b.Upload("FileUpload1", "a.exe", "x"u8.ToArray(), new() { ["Button1"] = "上传" });
        Assert.Contains("window.alert(\"只允许上传以下格式的文件：.rar,.zip,.pdf,.doc,.txt\")", b.Html);
        // No UpdateParentTxt call means the refused upload hands no path back to the parent form.
        Assert.DoesNotContain("UpdateParentTxt(", b.Html);
        await b.Get(M + "Module/Upload/Upload.aspx?FromUpload=3");
        // 204801 bytes is one byte over 200 × 1024 = 204800, the 200K limit named in the alert.
        await b.Upload("FileUpload1", "big.png", new byte[204801], new() { ["Button1"] = "上传" });
        Assert.Contains("window.alert(\"上传文件不能超过200K！\")", b.Html);
    }
}
