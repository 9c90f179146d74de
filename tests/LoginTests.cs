namespace SyleLor.Tests;

public class LoginTests
{
    [Fact]
    public async Task CaptchaIsPngWithSessionCookie()
    {
        var b = new Browser();
        var r = await b.Raw("/SyleLor_Manager/Module/Code/ViteCode.aspx");
        Assert.Equal("image/png", r.Content.Headers.ContentType.MediaType);
        var png = await r.Content.ReadAsByteArrayAsync();
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4).ToArray());
        Assert.NotEmpty(b.Cookies.GetCookies(new Uri(Browser.Root)));
    }

    [Fact]
    public async Task AdminLogsInAndReachesTheShell()
    {
        var b = new Browser();
        await b.Login("admin", "admin");
        Assert.EndsWith("/default.aspx", b.Url, StringComparison.OrdinalIgnoreCase);
        Assert.Contains("index.aspx", b.Html);
        await b.Get("/SyleLor_Manager/index.aspx");
        Assert.Contains("MenuBar.aspx", b.Html);
    }

    [Fact]
    public async Task WrongPasswordWrongCodeAndLockedUserAreRefused()
    {
        Db.Exec("insert into Users (UserName, UserPwd, YourName, Email, UserRole, isAdmin, Act) values ('locked1', '21232F297A57A5A743894A0E4A801FC3', 'L', 'l@example.com', '', 0, 1)");
        var b = new Browser();
        Assert.Contains("用户名或密码错误", await b.Login("admin", "wrong"));
        Assert.Contains("验证码错误", await b.Login("admin", "admin", "x"));
        Assert.Contains("用户被锁定", await b.Login("locked1", "admin"));
        await b.Get("/SyleLor_Manager/Main.aspx");
        Assert.Contains("admin_login.aspx", b.Url);
    }

    [Fact]
    public async Task OneCaptchaCodeServesOneTry()
    {
        var b = new Browser();
        await b.Get("/SyleLor_Manager/admin_login.aspx");
        (await b.Raw("/SyleLor_Manager/Module/Code/ViteCode.aspx")).Dispose();
        var login = new Dictionary<string, string> { ["UserId"] = "admin", ["UserPwd"] = "wrong", ["VateCode"] = (await b.Codes())[0], ["ImageButton1.x"] = "5", ["ImageButton1.y"] = "5" };
        Assert.Contains("用户名或密码错误", await b.Post(login));
        await b.Get("/SyleLor_Manager/admin_login.aspx");
        login["UserPwd"] = "admin";
        Assert.Contains("验证码错误", await b.Post(login));
    }
}
