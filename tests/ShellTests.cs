/*
 * Checks the admin shell after signing in as the seeded administrator: the frameset page names its
 * six frames, the top menu bar and a left-hand menu render seeded menu rows, and the footer shows
 * the administrator role. The other tests cover the about page, cache clearing and logout, twenty
 * simultaneous anonymous loads of the login page, and a second sign-in to one account displacing
 * the first session.
 */
namespace SyleLor.Tests;

public class ShellTests : SiteTest
{
    [Fact]
    public async Task FramesetAndMenusShowTheSeededRows()
    {
        var b = await Admin();
        await b.Get("/SyleLor_Manager/index.aspx");
        foreach (var frame in new[] { "top.aspx", "MenuBar.aspx", "Ipanel/index.aspx", "Main.aspx", "bottomPage.aspx", "status_bar/index.aspx" })
            Assert.Contains(frame, b.Html);
        await b.Get("/SyleLor_Manager/MenuBar.aspx");
        Assert.Contains("OpenMenu('02','/SyleLor_Manager/WebSet')", b.Html);
        Assert.Contains("生成网站", b.Html);
        await b.Get("/SyleLor_Manager/Ipanel/Menu_Outlook.aspx?MenuId=03");
        Assert.Contains("OpenUrl('WebContent/products/pro')", b.Html);
        Assert.Contains("单页内容", b.Html);
        await b.Get("/SyleLor_Manager/bottomPage.aspx");
        Assert.Contains("系统管理员", b.Html);
    }

    [Fact]
    public async Task AboutLogoutAndClearCache()
    {
        var b = await Admin();
        await b.Get("/SyleLor_Manager/about.aspx");
        Assert.Contains("软件名称：SyleLor", b.Html);
        Assert.Matches(@"软件版本：\d+\.\d+", b.Html);
        var r = await b.Raw("/SyleLor_Manager/ClearCache.aspx");
        Assert.True(r.IsSuccessStatusCode);
        await b.Get("/SyleLor_Manager/Logout.aspx");
        Assert.Contains("再见", b.Html);
        await b.Get("/SyleLor_Manager/Main.aspx");
        Assert.Contains("admin_login.aspx", b.Url);
    }

    [Fact]
    public async Task PagesLoadedAtOnceEachCarryTheStyleSheet()
    {
        // Twenty fresh browsers request the login page at once through Task.WhenAll, and every
        // returned page must still link the default style sheet.
        var pages = await Task.WhenAll(Enumerable.Range(0, 20).Select(_ => new Browser().Get("/SyleLor_Manager/admin_login.aspx")));
        Assert.All(pages, html => Assert.Contains("/SyleLor_Manager/Style/Default/style.css", html));
    }

    [Fact]
    public async Task SecondLoginSendsTheFirstSessionAway()
    {
        // The account is written straight into the Users table with SQL instead of through the
        // user pages, so the test needs no role setup.
        Db.Exec("insert into Users (UserName, UserPwd, YourName, Email, UserRole, isAdmin, Act) values ('twice1', '21232F297A57A5A743894A0E4A801FC3', 'T', 't@example.com', '', 1, 0)");
        var first = new Browser();
        await first.Login("twice1", "admin");
        await first.Get("/SyleLor_Manager/Main.aspx");
        Assert.DoesNotContain("你的帐号已在别处登录", first.Html);
        await new Browser().Login("twice1", "admin");
        await first.Get("/SyleLor_Manager/Main.aspx");
        Assert.Contains("你的帐号已在别处登录", first.Html);
        // The first visit after the other sign-in shows the displaced-session notice. Only the
        // visit after that lands on the login page, so both requests are needed.
        await first.Get("/SyleLor_Manager/Main.aspx");
        Assert.Contains("admin_login.aspx", first.Url);
    }
}
