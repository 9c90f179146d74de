global using Xunit;
using System.Net;
using System.Text.RegularExpressions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SyleLor.Tests;

/// <summary>A person at a browser: keeps cookies, reads a WebForms page's fields and posts them back.</summary>
public class Browser
{
    public static readonly string Root = Environment.GetEnvironmentVariable("SYLELOR_URL") ?? "http://127.0.0.1:8080";
    public readonly CookieContainer Cookies = new();
    readonly HttpClient http;
    public string Url { get; private set; }
    public string Html { get; private set; }

    public Browser()
    {
        http = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { BaseAddress = new Uri(Root) };
    }

    public async Task<string> Get(string url)
    {
        var r = await http.GetAsync(url);
        Url = r.RequestMessage.RequestUri.PathAndQuery;
        return Html = await r.Content.ReadAsStringAsync();
    }

    public Task<HttpResponseMessage> Raw(string url) => http.GetAsync(url);

    /// <summary>The form's fields as a browser would send them: hidden, text, checked boxes, selected options, textareas.</summary>
    public static Dictionary<string, string> Fields(string html)
    {
        var f = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(html, @"<input\b[^>]*>", RegexOptions.IgnoreCase))
        {
            string tag = m.Value, name = Attr(tag, "name"), type = (Attr(tag, "type") ?? "text").ToLower();
            if (name == null || type is "submit" or "image" or "button" or "file") continue;
            if ((type is "checkbox" or "radio") && !Regex.IsMatch(tag, @"\bchecked\b", RegexOptions.IgnoreCase)) continue;
            f[name] = WebUtility.HtmlDecode(Attr(tag, "value") ?? (type == "checkbox" ? "on" : ""));
        }
        foreach (Match m in Regex.Matches(html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(m.Groups[1].Value, "name");
            var opts = Regex.Matches(m.Groups[2].Value, @"<option\b[^>]*>", RegexOptions.IgnoreCase);
            if (name == null || opts.Count == 0) continue;
            var sel = opts.FirstOrDefault(o => Regex.IsMatch(o.Value, @"\bselected\b", RegexOptions.IgnoreCase)) ?? opts[0];
            f[name] = WebUtility.HtmlDecode(Attr(sel.Value, "value") ?? "");
        }
        foreach (Match m in Regex.Matches(html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
        {
            string name = Attr(m.Groups[1].Value, "name");
            if (name != null) f[name] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
        }
        return f;
    }

    static string Attr(string tag, string name)
    {
        var m = Regex.Match(tag, @"\b" + name + @"\s*=\s*(""([^""]*)""|'([^']*)')", RegexOptions.IgnoreCase);
        return m.Success ? (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
    }

    /// <summary>The current page's fields with the given ones changed.</summary>
    Dictionary<string, string> Form(Dictionary<string, string> change)
    {
        var f = Fields(Html);
        if (change != null) foreach (var kv in change) f[kv.Key] = kv.Value;
        return f;
    }

    /// <summary>Posts the current page's form back with the given fields changed (a full postback).</summary>
    public async Task<string> Post(Dictionary<string, string> change, string url = null)
    {
        var r = await http.PostAsync(url ?? Url, new FormUrlEncodedContent(Form(change)));
        Url = r.RequestMessage.RequestUri.PathAndQuery;
        return Html = await r.Content.ReadAsStringAsync();
    }

    /// <summary>Posts the current page's form back as an UpdatePanel's async postback does; returns the answer and keeps the page.</summary>
    public async Task<string> AsyncPost(string panel, string target, Dictionary<string, string> change)
    {
        var f = Form(change);
        f["ScriptManager1"] = panel + "|" + target;
        f["__EVENTTARGET"] = target;
        f["__ASYNCPOST"] = "true";
        var req = new HttpRequestMessage(HttpMethod.Post, Url) { Content = new FormUrlEncodedContent(f) };
        req.Headers.Add("X-MicrosoftAjax", "Delta=true");
        return await (await http.SendAsync(req)).Content.ReadAsStringAsync();
    }

    /// <summary>Posts a multipart form (an upload) with the current page's fields.</summary>
    public async Task<string> Upload(string fileField, string fileName, byte[] data, Dictionary<string, string> change = null)
    {
        var content = new MultipartFormDataContent();
        foreach (var kv in Form(change)) content.Add(new StringContent(kv.Value), kv.Key);
        content.Add(new ByteArrayContent(data), fileField, fileName);
        var r = await http.PostAsync(Url, content);
        Url = r.RequestMessage.RequestUri.PathAndQuery;
        return Html = await r.Content.ReadAsStringAsync();
    }

    /// <summary>The captcha codes of this session, read through the test-only page.</summary>
    public async Task<string[]> Codes() => (await http.GetStringAsync("/SessionCode.aspx")).Trim().Split('|');

    /// <summary>Logs in through the login page as a person would: captcha image, code, name, password.</summary>
    public async Task<string> Login(string user, string pwd, string code = null)
    {
        await Get("/SyleLor_Manager/admin_login.aspx");
        (await Raw("/SyleLor_Manager/Module/Code/ViteCode.aspx")).Dispose();
        code ??= (await Codes())[0];
        return await Post(new() { ["UserId"] = user, ["UserPwd"] = pwd, ["VateCode"] = code, ["ImageButton1.x"] = "5", ["ImageButton1.y"] = "5" });
    }
}

/// <summary>Base of the test classes: a browser logged in as the seeded admin.</summary>
public abstract class SiteTest
{
    /// <summary>The started site's folder (the database is in its App_Data).</summary>
    protected static string SiteDir => Path.GetDirectoryName(Path.GetDirectoryName(Environment.GetEnvironmentVariable("SYLELOR_DB")));

    protected static async Task<Browser> Admin()
    {
        var b = new Browser();
        await b.Login("admin", "admin");
        return b;
    }
}

/// <summary>Rows a test seeds straight into the started site's database (sqlite3).</summary>
public static class Db
{
    public static string Exec(string sql)
    {
        var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("sqlite3", new[] { Environment.GetEnvironmentVariable("SYLELOR_DB"), sql }) { RedirectStandardOutput = true });
        string o = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return o.Trim();
    }
}
