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
}
