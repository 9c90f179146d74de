/*
 * Drives the admin web-settings pages through a Browser session to check sites, front-end menus,
 * single pages and slideshow ads from end to end. Each test logs in with Admin() and builds its
 * own data under a fresh Uniq() suffix. It then posts form fields the way WebForms pages expect:
 * named controls, with __EVENTTARGET standing for a dropdown autopostback or a LinkButton click.
 * Results are read back from the returned HTML, from the site folders under SiteDir, or from the
 * database through Db.Exec. The helpers rely on Post going to the page last loaded, so each one
 * first loads the page it needs. Row, Id and PostBack pick a table row, a numeric id and a row's
 * button out of that HTML.
 */
using System.Text.RegularExpressions;

namespace SyleLor.Tests;

/// <summary>Web settings: sites, front-end menus, single-page definitions, slideshow ads (SyleLor_Manager/WebSet).</summary>
public class WebSettingsTests : SiteTest
{
    /// <summary>
    /// Base paths of the four admin sections; page names are appended to them.
    /// </summary>
    const string Site = "/SyleLor_Manager/WebSet/Site/", Menu = "/SyleLor_Manager/WebSet/WebMenu/", UPage = "/SyleLor_Manager/WebSet/upage/", Ad = "/SyleLor_Manager/WebSet/Ad/";

    [Fact]
    public async Task AddedSiteIsListedAndGetsItsFolder()
    {
        var b = await Admin();
        string ver = Uniq();
        Assert.Contains("增加成功", await AddSite(b, ver));
        await b.Get(Site + "SiteList.aspx");
        Assert.Contains("站点" + ver, b.Html);
        // A new site gets a folder named after its version under SiteDir.
        Assert.True(Directory.Exists(Path.Combine(SiteDir, ver)));
    }

    [Fact]
    public async Task OneSiteIsDefaultWhetherChosenOnAddOrOnEdit()
    {
        var b = await Admin();
        string ver = Uniq();
        await AddSite(b, ver, isDefault: true);
        await b.Get(Site + "SiteList.aspx");
        // Row locates the site by its version cell, and 默认 marks the default site.
        Assert.Contains("默认", Row(b.Html, "<td>" + ver + "</td>"));
        Assert.DoesNotContain("默认", Row(b.Html, "<td>cn</td>"));

        // Ticking default on the cn site must move the mark away from the site just added, so only
        // one site is default at a time.
        string cnId = Id(Row(b.Html, "<td>cn</td>"), "SiteId");
        await b.Get(Site + "SiteEdit.aspx?SiteId=" + cnId);
        Assert.Contains("设置成功", await b.Post(new() { ["chx_Default"] = "on", ["OkBtn"] = "确定" }));
        await b.Get(Site + "SiteList.aspx");
        Assert.Contains("默认", Row(b.Html, "<td>cn</td>"));
        Assert.DoesNotContain("默认", Row(b.Html, "<td>" + ver + "</td>"));
    }

    [Fact]
    public async Task SiteVersionMustBeUnique()
    {
        var b = await Admin();
        string ver = Uniq();
        await AddSite(b, ver);
        // The upper-cased version is refused as a duplicate, so the check ignores case; the single
        // match below confirms nothing was added.
        Assert.Contains("站点版本重复", await AddSite(b, ver.ToUpper()));
        await b.Get(Site + "SiteList.aspx");
        Assert.Single(Regex.Matches(b.Html, "<td>" + ver + "</td>"));
    }

    [Fact]
    public async Task DeletedSiteLosesItsFolder()
    {
        var b = await Admin();
        string ver = Uniq();
        await AddSite(b, ver);
        await b.Get(Site + "SiteList.aspx");
        // PostBack with its default DelBtn deletes the site in that row.
        await PostBack(b, Row(b.Html, "<td>" + ver + "</td>"));
        Assert.DoesNotContain("<td>" + ver + "</td>", b.Html);
        Assert.False(Directory.Exists(Path.Combine(SiteDir, ver)));
    }

    [Fact]
    public async Task AddedMenuIsListedForItsSiteAndGetsItsFolder()
    {
        var b = await Admin();
        string ver = Uniq(), siteId = await NewSite(b, ver);
        Assert.Contains("增加成功", await AddMenu(b, siteId, "关于" + ver, "about"));
        Assert.True(Directory.Exists(Path.Combine(SiteDir, ver, "about")));
        await MenuList(b, siteId);
        Assert.Contains("关于" + ver, b.Html);
    }

    [Fact]
    public async Task MenuFolderMustBeNewAndInsideTheSite()
    {
        var b = await Admin();
        string ver = Uniq(), siteId = await NewSite(b, ver);
        await AddMenu(b, siteId, "新闻", "news");
        Assert.Contains("文件目录已存在", await AddMenu(b, siteId, "新闻2", "news"));
        // A folder that climbs out of the site with ../ is refused, and the next assert checks
        // that nothing was created outside it.
        Assert.Contains("文件目录不正确", await AddMenu(b, siteId, "外面", "../out" + ver));
        Assert.False(Directory.Exists(Path.Combine(SiteDir, "out" + ver)));
        await MenuList(b, siteId);
        // One MenuEdit link means only the first news menu was stored.
        Assert.Single(Regex.Matches(b.Html, "MenuEdit.aspx"));
    }

    [Fact]
    public async Task SiteWithAMenuIsKeptUntilTheMenuIsDeleted()
    {
        var b = await Admin();
        string ver = Uniq(), siteId = await NewSite(b, ver);
        await AddMenu(b, siteId, "产品", "pro");
        await b.Get(Site + "SiteList.aspx");
        // A site that still has a menu is refused with 不能直接删除, and its menu folder stays on disk.
        Assert.Contains("不能直接删除", await PostBack(b, Row(b.Html, "<td>" + ver + "</td>")));
        Assert.True(Directory.Exists(Path.Combine(SiteDir, ver, "pro")));

        await MenuList(b, siteId);
        await PostBack(b, Row(b.Html, "产品"));
        Assert.DoesNotContain("MenuEdit.aspx", b.Html);
        Assert.False(Directory.Exists(Path.Combine(SiteDir, ver, "pro")));
        await b.Get(Site + "SiteList.aspx");
        await PostBack(b, Row(b.Html, "<td>" + ver + "</td>"));
        Assert.False(Directory.Exists(Path.Combine(SiteDir, ver)));
    }

    [Fact]
    public async Task SinglePageIsAddedAndEdited()
    {
        var b = await Admin();
        string ver = Uniq(), siteId = await NewSite(b, ver);
        await AddMenu(b, siteId, "公司", "company");
        await MenuList(b, siteId);
        // The site is new and has one menu, so the first MenuId on the list page is that menu.
        string menuId = Id(b.Html, "MenuId");

        await b.Get(UPage + "AdduPage.aspx");
        // The site dropdown autopostback loads this site's menus into drp_MenuList before the form
        // is submitted with OkBtn.
        await b.Post(new() { ["drp_SiteList"] = siteId, ["__EVENTTARGET"] = "drp_SiteList" });
        var page = new Dictionary<string, string> { ["drp_MenuList"] = menuId, ["txt_LmName"] = "简介" + ver, ["txt_uPageFile"] = "intro", ["txt_SortNo"] = "1", ["OkBtn"] = "确定" };
        Assert.Contains("增加成功", await b.Post(page));

        await UPageList(b, siteId, menuId);
        Assert.Contains("简介" + ver, b.Html);
        await b.Get(UPage + "LMEdit.aspx?LmID=" + Id(b.Html, "LmID"));
        Assert.Contains("简介" + ver, b.Html);
        Assert.Contains("设置成功", await b.Post(new() { ["txt_LmName"] = "历史" + ver, ["OkBtn"] = "确定" }));
        await UPageList(b, siteId, menuId);
        Assert.Contains("历史" + ver, b.Html);
        Assert.DoesNotContain("简介" + ver, b.Html);

        await b.Get(UPage + "AdduPage.aspx");
        await b.Post(new() { ["drp_SiteList"] = siteId, ["__EVENTTARGET"] = "drp_SiteList" });
        // The same file name in the same menu is refused with 文件已存在.
        Assert.Contains("文件已存在", await b.Post(page));
    }

    [Fact]
    public async Task MenuMovedToAnotherSiteDropsTheOldSitesTargetPage()
    {
        var b = await Admin();
        string ver = Uniq(), siteId = await NewSite(b, ver), other = await NewSite(b, Uniq());
        string menuId = await NewMenuWithPage(b, siteId, ver);
        await b.Get(Menu + "MenuEdit.aspx?MenuId=" + menuId);
        // Takes the id from the drp_GoLmID option whose text is the page name.
        string lmId = Regex.Match(b.Html, "value=\"(\\d+)\">简介" + ver).Groups[1].Value;
        // The page stays selected while the site changes, and the next assert checks that the
        // page's option is gone.
        await b.Post(new() { ["drp_GoLmID"] = lmId, ["drp_SiteList"] = other, ["__EVENTTARGET"] = "drp_SiteList" });
        Assert.DoesNotContain("简介" + ver, b.Html);
        Assert.Contains("设置成功", await b.Post(new() { ["OkBtn"] = "确定" }));
        // SQLite || concatenation gives "site|target", for example "7|0" when other is 7, so the
        // target page is reset to 0.
        Assert.Equal(other + "|0", Db.Exec("select SiteID||'|'||GoLmID from WebMenu where MenuID=" + menuId));
    }

    [Fact]
    public async Task SinglePageDeletedAfterTheListsSiteChangedLosesItsFile()
    {
        var b = await Admin();
        string ver = Uniq(), siteId = await NewSite(b, ver);
        string menuId = await NewMenuWithPage(b, siteId, ver);
        string file = Path.Combine(SiteDir, ver, "company", "intro.html");
        // Writes the page's published file so that its removal can be seen.
        File.WriteAllText(file, "x");
        await UPageList(b, siteId, menuId);
        // Switching the list's site filter to 0 before deleting means the file must be found from
        // the page's own site.
        await b.Post(new() { ["drp_SiteId"] = "0", ["__EVENTTARGET"] = "drp_SiteId" });
        await PostBack(b, Row(b.Html, "简介" + ver));
        Assert.False(File.Exists(file));
        Assert.Equal("0", Db.Exec("select count(*) from WebLM where SiteID=" + siteId));
    }

    [Fact]
    public async Task AdWithTwoPicturesShowsThemInThePlayer()
    {
        var b = await Admin();
        string name = "轮播" + Uniq(), adId = await NewAd(b, name);
        await AddPic(b, "1", name);
        await AddPic(b, "2", name);
        // After AddPic, b.Html is the picture list, with one chxbox per picture.
        Assert.Equal(2, Regex.Matches(b.Html, "name=\"chxbox\"").Count);

        // The Plain.aspx player script lists each picture's path and link.
        string js = await b.Get("/Scripts/PicPlay/Plain.aspx?Adid=" + adId);
        Assert.Contains("/upload/PlayPic/" + name + "1.jpg", js);
        Assert.Contains("http://example.com/" + name + "2", js);

        await b.Get(Ad + "index.aspx");
        // CodeBtn shows the embed code, which points at the player script for this ad.
        await PostBack(b, Row(b.Html, name), "CodeBtn");
        Assert.Contains("/Scripts/PicPlay/Plain.aspx?Adid=" + adId, b.Html);
    }

    [Fact]
    public async Task PicturesAreResortedDeletedAndLimitedToSix()
    {
        var b = await Admin();
        string name = "轮播" + Uniq(), adId = await NewAd(b, name);
        await AddPic(b, "1", name);
        await AddPic(b, "2", name);
        string id1 = Regex.Match(Row(b.Html, name + "1.jpg"), "chxbox\" value=\"(\\d+)").Groups[1].Value;
        string id2 = Regex.Match(Row(b.Html, name + "2.jpg"), "chxbox\" value=\"(\\d+)").Groups[1].Value;
        // Ticks both pictures and gives picture 2 sort number 1 and picture 1 sort number 9, so
        // picture 2 must come first in the player.
        await b.Post(new() { ["chxbox"] = id1 + "," + id2, ["txt_SortNo_" + id1] = "9", ["txt_SortNo_" + id2] = "1", ["btn_Sort"] = "x" });
        string js = await b.Get("/Scripts/PicPlay/Plain.aspx?Adid=" + adId);
        Assert.True(js.IndexOf(name + "2.jpg") < js.IndexOf(name + "1.jpg"));

        await b.Get(Ad + "PicList.aspx?Adid=" + adId);
        await PostBack(b, Row(b.Html, name + "2.jpg"));
        Assert.DoesNotContain(name + "2.jpg", await b.Get("/Scripts/PicPlay/Plain.aspx?Adid=" + adId));

        await b.Get(Ad + "PicList.aspx?Adid=" + adId);
        // Only picture 1 is left, so pictures 3 to 7 bring the count to six, and picture 8 is
        // refused with 不能增加了.
        for (int i = 3; i <= 8; i++) await AddPic(b, i.ToString(), name);
        Assert.Contains("不能增加了", b.Html);
        Assert.DoesNotContain(name + "8.jpg", await b.Get("/Scripts/PicPlay/Plain.aspx?Adid=" + adId));
    }

    [Fact]
    public async Task SortWithNoPictureTickedKeepsTheList()
    {
        var b = await Admin();
        string name = "轮播" + Uniq();
        await NewAd(b, name);
        await AddPic(b, "1", name);
        // Sorting with nothing ticked must leave the list as it was.
        await b.Post(new() { ["btn_Sort"] = "x" });
        Assert.Contains(name + "1.jpg", b.Html);
    }

    /// <summary>
    /// "t" plus 7 lowercase hex digits, e.g. "t3f9a0c1". They are lowercase because of the "N"
    /// format, which is why ToUpper produces a differently cased duplicate.
    /// </summary>
    static string Uniq() => "t" + Guid.NewGuid().ToString("N")[..7];

    /// <summary>
    /// Returns the HTML answer to the add form.
    /// </summary>
    static async Task<string> AddSite(Browser b, string ver, bool isDefault = false)
    {
        await b.Get(Site + "AddSite.aspx");
        var f = new Dictionary<string, string> { ["txt_SiteVer"] = ver, ["txt_VerName"] = "版本" + ver, ["txt_SiteName"] = "站点" + ver, ["txt_SiteTitle"] = "标题", ["txt_MateKey"] = "k", ["txt_MateDesc"] = "d", ["txt_CopyRight"] = "c", ["OkBtn"] = "确定" };
        if (isDefault) f["chx_Default"] = "on";
        return await b.Post(f);
    }

    /// <summary>
    /// Reads the site id from the SiteId link in the site's list row.
    /// </summary>
    static async Task<string> SiteId(Browser b, string ver)
    {
        await b.Get(Site + "SiteList.aspx");
        return Id(Row(b.Html, "<td>" + ver + "</td>"), "SiteId");
    }

    static async Task<string> NewSite(Browser b, string ver)
    {
        await AddSite(b, ver);
        return await SiteId(b, ver);
    }

    /// <summary>
    /// dir is the menu's folder, relative to the site folder.
    /// </summary>
    static async Task<string> AddMenu(Browser b, string siteId, string name, string dir)
    {
        await b.Get(Menu + "AddMenu.aspx");
        return await b.Post(new() { ["drp_SiteList"] = siteId, ["txt_MenuName"] = name, ["txt_MenuDiy"] = dir, ["txt_SortNo"] = "1", ["OkBtn"] = "确定" });
    }

    /// <summary>
    /// Filters the menu list to one site through the dropdown autopostback.
    /// </summary>
    static async Task MenuList(Browser b, string siteId)
    {
        await b.Get(Menu + "MenuList.aspx");
        await b.Post(new() { ["drp_SiteId"] = siteId, ["__EVENTTARGET"] = "drp_SiteId" });
    }

    /// <summary>
    /// Picks the site first and then the menu, each as its own autopostback, so the page list shows
    /// that menu's pages.
    /// </summary>
    static async Task UPageList(Browser b, string siteId, string menuId)
    {
        await b.Get(UPage + "uPageList.aspx");
        await b.Post(new() { ["drp_SiteId"] = siteId, ["__EVENTTARGET"] = "drp_SiteId" });
        await b.Post(new() { ["drp_MenuId"] = menuId, ["__EVENTTARGET"] = "drp_MenuId" });
    }

    /// <summary>A menu "公司" (folder company) of the site holding the single page "简介"+ver (file intro); returns the menu id.</summary>
    static async Task<string> NewMenuWithPage(Browser b, string siteId, string ver)
    {
        await AddMenu(b, siteId, "公司", "company");
        await MenuList(b, siteId);
        // The site has only this menu, so the first MenuId on the page is its id.
        string menuId = Id(b.Html, "MenuId");
        await b.Get(UPage + "AdduPage.aspx");
        await b.Post(new() { ["drp_SiteList"] = siteId, ["__EVENTTARGET"] = "drp_SiteList" });
        await b.Post(new() { ["drp_MenuList"] = menuId, ["txt_LmName"] = "简介" + ver, ["txt_uPageFile"] = "intro", ["txt_SortNo"] = "1", ["OkBtn"] = "确定" });
        return menuId;
    }

    static async Task<string> NewAd(Browser b, string name)
    {
        await b.Get(Ad + "AddFrm.aspx");
        await b.Post(new() { ["txt_AdName"] = name, ["txt_PicW"] = "300", ["txt_PicH"] = "200", ["drp_ExeFile"] = "Plain.aspx", ["OkBtn"] = "确定" });
        // After the add, the page lists the ads, and the row with the name carries the Adid.
        string adId = Id(Row(b.Html, name), "Adid");
        // Leaves the browser on the picture list, so the AddPic calls that follow post there.
        await b.Get(Ad + "PicList.aspx?Adid=" + adId);
        return adId;
    }

    /// <summary>
    /// Posts to the current page, which must be the ad's picture list. The sort number equals n,
    /// and the picture file and link both end in name+n.
    /// </summary>
    static Task<string> AddPic(Browser b, string n, string name) =>
        b.Post(new() { ["txt_adtitle"] = "图" + n, ["txt_PicPath"] = "/upload/PlayPic/" + name + n + ".jpg", ["txt_LinkUrl"] = "http://example.com/" + name + n, ["txt_SortNo"] = n, ["Okbtn"] = "确定" });

    /// <summary>The table row (tr) of a list page that holds the text.</summary>
    static string Row(string html, string text)
    {
        // Singleline lets the pattern span line breaks, and the lazy .*? stops at the nearest
        // </tr>, so each match is a single row.
        var m = Regex.Matches(html, "<tr\\b.*?</tr>", RegexOptions.Singleline).FirstOrDefault(r => r.Value.Contains(text));
        // Fails the test with the missing text instead of a null error.
        Assert.True(m != null, "no row with " + text);
        return m.Value;
    }

    /// <summary>
    /// Takes the first key=digits, e.g. "SiteEdit.aspx?SiteId=12" gives "12", or "" when there is
    /// none.
    /// </summary>
    static string Id(string html, string key) => Regex.Match(html, key + "=(\\d+)").Groups[1].Value;

    /// <summary>Clicks a LinkButton of the row (by its ID; the delete button by default), as __doPostBack does.</summary>
    static Task<string> PostBack(Browser b, string row, string button = "DelBtn") =>
        b.Post(new() { ["__EVENTTARGET"] = Regex.Match(row, "__doPostBack\\((?:'|&#39;)([^'&]*\\$" + button + ")").Groups[1].Value, ["__EVENTARGUMENT"] = "" });
}
