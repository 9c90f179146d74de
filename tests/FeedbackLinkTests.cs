/*
 * Exercises the admin feedback and friend-link pages and the front-end message form end to end.
 * Admin steps go through a logged-in Browser with postbacks, and visitor posts go through a
 * separate Browser whose cookies carry the captcha session. Some checks read or seed the database
 * directly. Uniq suffixes every name so a test finds only its own rows in shared lists, and Row
 * narrows an assertion to the one table row holding a text. Mail polls the mail sink's log for a
 * reply, and MailBody decodes it.
 */
using System.Text.RegularExpressions;

namespace SyleLor.Tests;

/// <summary>Feedback categories and messages (front-end post, reply by mail), friend-link categories and links.</summary>
public class FeedbackLinkTests : SiteTest
{
    const string FB = "/SyleLor_Manager/Manager/Feeback/";
    const string LK = "/SyleLor_Manager/Manager/Link/";
    /// <summary>
    /// Bytes uploaded as the logo file in the link tests.
    /// </summary>
    static readonly byte[] Jpg = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10, 0x4A, 0x46, 0x49, 0x46, 0, 1, 0xFF, 0xD9 };

    [Fact]
    public async Task FeedbackCategory_AddAndRename()
    {
        var b = await Admin();
        string name = Uniq("咨询");
        string id = await NewLyCategory(b, name);
        await b.Get(FB + "lb/EditFrm.aspx?LbID=" + id);
        // The edit form comes up filled with the current name.
        Assert.Contains($"value=\"{name}\"", b.Html);
        await b.Post(new() { ["txt_LbName"] = name + "改", ["OkBtn"] = "确定" });
        Assert.Contains("修改成功", b.Html);
        await b.Get(FB + "lb/LbList.aspx");
        // The trailing < checks that the new name ends the cell.
        Assert.Contains(name + "改<", b.Html);
    }

    [Fact]
    public async Task Feedback_PostedFromFrontEnd_NeedsItsCodeAndShowsInAdminList()
    {
        var b = await Admin();
        string lb = await NewLyCategory(b, Uniq("留言"));
        var v = new Browser();
        string code = await VisitorCode(v);
        string wrong = Uniq("错码"), right = Uniq("问价");
        // The wrong code is chosen to differ from the real one, whatever the real one is.
        Assert.Contains("The authentication code input error!", await PostLy(v, lb, Message(code == "0000" ? "1111" : "0000", "甲公司", wrong, "a@example.com")));
        Assert.Contains("submitted success", await PostLy(v, lb, Message(code, "甲公司", right, "a@example.com")));
        await LyList(b, lb);
        Assert.Contains(right, b.Html);
        // The message rejected for its code was not stored.
        Assert.DoesNotContain(wrong, b.Html);
    }

    [Fact]
    public async Task Feedback_Reply_IsSavedAndMailedToTheWriter()
    {
        var b = await Admin();
        string lb = await NewLyCategory(b, Uniq("售后"));
        string title = Uniq("坏了"), email = Guid.NewGuid().ToString("N")[..8] + "@example.com";
        var v = new Browser();
        await PostLy(v, lb, Message(await VisitorCode(v), "乙公司", title, email));
        await LyList(b, lb);
        // The message id comes from the reply link in its row.
        string id = Regex.Match(Row(b.Html, title), @"RepFrm\.aspx\?LyID=(\d+)").Groups[1].Value;
        await b.Get(FB + "query/RepFrm.aspx?LyID=" + id);
        // The reply form shows the writer's address, which the mail goes to.
        Assert.Contains(email, b.Html);
        string reply = Uniq("已寄出新件");
        await b.Post(new() { ["RepContent"] = reply, ["OkBtn"] = "回复" });
        Assert.Contains("回复成功", b.Html);
        await b.Get(FB + "query/RepFrm.aspx?LyID=" + id);
        Assert.Contains(reply, b.Html);
        string mail = await Mail(email);
        // The subject is a UTF-8 quoted-printable encoded word beginning with Reply:.
        Assert.Contains("Subject: =?utf-8?Q?Reply:", mail);
        // The body is base64, so the reply text can only be checked after decoding.
        Assert.Contains(reply, MailBody(mail));
    }

    [Fact]
    public async Task FeedbackList_IsPerCategory_AndDeletesTicked()
    {
        var b = await Admin();
        string lb1 = await NewLyCategory(b, Uniq("一类")), lb2 = await NewLyCategory(b, Uniq("二类"));
        string keep = Uniq("留"), gone = Uniq("删");
        var v = new Browser();
        string code = await VisitorCode(v);
        await PostLy(v, lb1, Message(code, "丙", keep, "c@example.com"));
        await PostLy(v, lb1, Message(code, "丙", gone, "c@example.com"));
        // Messages of the first category must not appear under the second.
        await LyList(b, lb2);
        Assert.DoesNotContain(keep, b.Html);
        await LyList(b, lb1);
        // Each row's checkbox value is the message id.
        string id = Regex.Match(Row(b.Html, gone), "name=\"chxbox\" value=\"(\\d+)\"").Groups[1].Value;
        await b.Post(new() { ["chxbox"] = id, ["btn_Del"] = "删除选中" });
        Assert.DoesNotContain(gone, b.Html);
        Assert.Contains(keep, b.Html);
    }

    [Fact]
    public async Task LinkCategory_AddEditAndSort()
    {
        var b = await Admin();
        string a = Uniq("甲类"), c = Uniq("乙类");
        string aId = await NewLinkCategory(b, a, "900");
        string cId = await NewLinkCategory(b, c, "901");
        await b.Get(LK + "lb/EditFrm.aspx?LbID=" + aId);
        await b.Post(new() { ["txt_LbName"] = a + "改", ["OkBtn"] = "确定" });
        Assert.Contains("修改成功", b.Html);
        await b.Get(LK + "lb/LbList.aspx");
        // Sort numbers 900 and 901 put the first category above the second.
        Assert.Matches(Before(a + "改<", c + "<"), b.Html);
        // tick the second one and give it a smaller number: it moves up
        await b.Post(new() { ["chxbox"] = cId, ["SortNo_" + cId] = "899", ["btn_Del"] = "保存选中的排序" });
        Assert.Matches(Before(c + "<", a + "改<"), b.Html);
        // The saved number is shown back in the row's input.
        Assert.Contains("value=\"899\"", Row(b.Html, c));
    }

    [Fact]
    public async Task Links_TextAndLogo_EachOnlyInItsOwnList()
    {
        var b = await Admin();
        string lb = await NewLinkCategory(b, Uniq("伙伴"), "1");
        string text = Uniq("文字"), logo = Uniq("图片");
        await AddLink(b, lb, text, "");
        await AddLink(b, lb, logo, await Upload(b, "logo.jpg", Jpg));
        // The Act=1 list shows only links without a logo.
        await LinkList(b, lb, true);
        Assert.Contains(text, b.Html);
        Assert.DoesNotContain(logo, b.Html);
        await LinkList(b, lb, false);
        Assert.Contains(logo, b.Html);
        // The uploaded logo is stored under /upload/Link/.
        Assert.Contains("/upload/Link/", Row(b.Html, logo));
        Assert.DoesNotContain(text, b.Html);
    }

    [Fact]
    public async Task Link_Delete_TakesItsLogoFileAlong()
    {
        var b = await Admin();
        string lb = await NewLinkCategory(b, Uniq("删类"), "1");
        string name = Uniq("旧站"), path = await Upload(b, "old.jpg", Jpg);
        await AddLink(b, lb, name, path);
        // The logo is served before the link is deleted.
        Assert.Equal(System.Net.HttpStatusCode.OK, (await b.Raw(path)).StatusCode);
        await LinkList(b, lb, false);
        string id = Regex.Match(Row(b.Html, name), "name=\"chxbox\" value=\"(\\d+)\"").Groups[1].Value;
        await b.Post(new() { ["chxbox"] = id, ["btn_Del"] = "删除选中" });
        Assert.DoesNotContain(name, b.Html);
        // Deleting the link also deletes the logo's file.
        Assert.Equal(System.Net.HttpStatusCode.NotFound, (await b.Raw(path)).StatusCode);
    }

    [Fact]
    public async Task Link_EditAndDelete_WithAnHttpsLogo_SaveAndRemoveTheRow()
    {
        var b = await Admin();
        string lb = await NewLinkCategory(b, Uniq("外类"), "1");
        string name = Uniq("外站");
        await AddLink(b, lb, name, "https://example.com/logo.png");
        await LinkList(b, lb, false);
        string id = Regex.Match(Row(b.Html, name), "name=\"chxbox\" value=\"(\\d+)\"").Groups[1].Value;
        // a new logo replaces the web address without touching a file
        await b.Get(LK + "query/EditFrm.aspx?Linkid=" + id);
        await b.Post(new() { ["txt_Logo"] = "https://example.com/new.png", ["OkBtn"] = "确定" });
        // The new address is stored exactly as typed.
        Assert.Equal("https://example.com/new.png", Db.Exec($"select LogoUrl from FLink where LinkID = {id}"));
        await LinkList(b, lb, false);
        await b.Post(new() { ["chxbox"] = id, ["btn_Del"] = "删除选中" });
        await LinkList(b, lb, false);
        Assert.DoesNotContain(name, b.Html);
    }

    // rules the jobs rest on

    [Fact]
    public async Task FeedbackHeaders_SortByNameTitleAndTime()
    {
        var b = await Admin();
        string lb = await NewLyCategory(b, Uniq("排序"));
        string u = Guid.NewGuid().ToString("N")[..6];
        var v = new Browser();
        string code = await VisitorCode(v);
        // posted in this order, a second apart: (name, title) = (B, A), (C, C), (A, B)
        foreach (var (n, t, k) in new[] { ("B", "A", 1), ("C", "C", 2), ("A", "B", 3) })
        {
            await PostLy(v, lb, Message(code, n + u, $"{t}{u}-m{k}", "s@example.com"));
            // LyTime changes only a whole second at a time, so waiting over a second keeps the
            // three times in a fixed order.
            await Task.Delay(1100);
        }
        // With no header clicked, the list comes in its default order.
        await LyList(b, lb);
        Assert.Equal("321", Order(b.Html, u));          // newest first
        // Each header is a postback link, and each click re-sorts the list by that column.
        await b.Post(new() { ["__EVENTTARGET"] = "link_cname" });
        Assert.Equal("312", Order(b.Html, u));          // name A, B, C
        await b.Post(new() { ["__EVENTTARGET"] = "link_title" });
        Assert.Equal("231", Order(b.Html, u));          // title C, B, A
        await b.Post(new() { ["__EVENTTARGET"] = "link_time" });
        Assert.Equal("123", Order(b.Html, u));          // oldest first
    }

    [Fact]
    public async Task FeedbackList_PagesByTen()
    {
        var b = await Admin();
        string lb = await NewLyCategory(b, Uniq("多页"));
        var v = new Browser();
        string code = await VisitorCode(v);
        // Eleven messages, one more than a page holds.
        for (int i = 0; i < 11; i++) await PostLy(v, lb, Message(code, "丁", Uniq("页"), "p@example.com"));
        await LyList(b, lb);
        Assert.Equal(10, Rows(b.Html));
        // The pager shows the total, then current page / page count.
        Assert.Contains("11</span> ,1/2", b.Html);
        // The pager changes page through a postback whose argument is the page number.
        await b.Post(new() { ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "2" });
        Assert.Equal(1, Rows(b.Html));
        Assert.Contains("11</span> ,2/2", b.Html);
    }

    [Fact]
    public async Task FeedbackList_ShowsAnAfternoonReplyTimeAsAfternoon()
    {
        var b = await Admin();
        string lb = await NewLyCategory(b, Uniq("午后")), title = Uniq("下午答");
        // Inserted directly so the reply time can be set. 15:30 is an afternoon time.
        Db.Exec($"insert into LyINFO (LbID, SiteID, CName, Attn, LyTitle, LyTime, ReTime) select {lb}, SiteID, '庚', '张三', '{title}', '2024-03-04 09:00:00', '2024-03-04 15:30:45' from WebSite where DefaultSite=1");
        await LyList(b, lb);
        // The hour stays 15 in the list and is not turned into a twelve-hour 03.
        Assert.Contains("2024-03-04 15:30:45", Row(b.Html, title));
    }

    [Fact]
    public async Task PostLy_IncompleteOrUnsetForm_IsNotStored()
    {
        var b = await Admin();
        string lb = await NewLyCategory(b, Uniq("必填"));
        var v = new Browser();
        string code = await VisitorCode(v);
        string noMail = Uniq("无邮件"), noLb = Uniq("无类别");
        // An empty e-mail address is refused as incomplete.
        Assert.Contains("incomplete information", await PostLy(v, lb, Message(code, "戊", noMail, "")));
        // An empty category in the query string is reported as a form setup error.
        Assert.Contains("留言表单设置错误", await PostLy(v, "", Message(code, "戊", noLb, "e@example.com")));
        // Neither refused message reached the table.
        Assert.Equal("0", Db.Exec($"select count(*) from LyINFO where LyTitle in ('{noMail}','{noLb}')"));
    }

    [Fact]
    public async Task FeedbackCategory_DeleteTakesItsMessages_SystemOnesCannotBeDeleted()
    {
        var b = await Admin();
        string name = Uniq("废类"), title = Uniq("随类删");
        string lb = await NewLyCategory(b, name);
        var v = new Browser();
        await PostLy(v, lb, Message(await VisitorCode(v), "己", title, "f@example.com"));
        Assert.Equal("1", Db.Exec($"select count(*) from LyINFO where LyTitle='{title}'"));
        // Delete is a postback whose target DelTarget takes from the row.
        await b.Post(new() { ["__EVENTTARGET"] = DelTarget(b.Html, name) });
        Assert.DoesNotContain(name, b.Html);
        // Deleting a category also deletes its messages.
        Assert.Equal("0", Db.Exec($"select count(*) from LyINFO where LyTitle='{title}'"));

        string sys = Uniq("系统类");
        // IsSys 1 marks a system category. It is inserted directly because the add form cannot set
        // it.
        Db.Exec($"insert into LyLB (LbName, IsSys) values ('{sys}', 1)");
        await b.Get(FB + "lb/LbList.aspx");
        // System categories are listed without a delete link.
        Assert.DoesNotContain("删除", Row(b.Html, sys));
    }

    [Fact]
    public async Task LinkCategory_WithLinks_IsNotDeleted()
    {
        var b = await Admin();
        string full = Uniq("有链"), empty = Uniq("空链");
        string lb = await NewLinkCategory(b, full, "1");
        await NewLinkCategory(b, empty, "1");
        await AddLink(b, lb, Uniq("站"), "");
        await b.Get(LK + "lb/LbList.aspx");
        await b.Post(new() { ["__EVENTTARGET"] = DelTarget(b.Html, full) });
        // A category that still has links is kept, and the page says why.
        Assert.Contains("此类别存在相关链接", b.Html);
        // The list is loaded again before the next delete so it posts back from a fresh page.
        await b.Get(LK + "lb/LbList.aspx");
        await b.Post(new() { ["__EVENTTARGET"] = DelTarget(b.Html, empty) });
        Assert.DoesNotContain(empty, b.Html);
        Assert.Contains(full, b.Html);
    }

    [Fact]
    public async Task LinkList_ShowsChosenCategory_SortsAndFlagsHome()
    {
        var b = await Admin();
        string lb = await NewLinkCategory(b, Uniq("主类"), "1"), other = await NewLinkCategory(b, Uniq("别类"), "1");
        string first = Uniq("先"), second = Uniq("后"), elsewhere = Uniq("别处");
        await AddLink(b, lb, first, "");
        await AddLink(b, lb, second, "");
        await AddLink(b, other, elsewhere, "");
        await LinkList(b, lb, true);
        Assert.DoesNotContain(elsewhere, b.Html);
        string id = Regex.Match(Row(b.Html, second), "name=\"chxbox\" value=\"(\\d+)\"").Groups[1].Value;
        // Only ticked rows have their sort number saved, so each change ticks its own row.
        await b.Post(new() { ["chxbox"] = id, ["SortNo_" + id] = "0", ["btn_Sort"] = "保存选中的排序" });
        string firstId = Regex.Match(Row(b.Html, first), "name=\"chxbox\" value=\"(\\d+)\"").Groups[1].Value;
        await b.Post(new() { ["chxbox"] = firstId, ["SortNo_" + firstId] = "5", ["btn_Sort"] = "保存选中的排序" });
        // Sort number 0 now puts the second link above the first (5).
        Assert.Matches(Before(second, first), b.Html);
        // A new link's home flag shows as disable.gif.
        Assert.Contains("images/disable.gif", Row(b.Html, first));
        string flag = Regex.Match(Row(b.Html, first), "name=\"([^\"]*ImageButton1)\"").Groups[1].Value;
        // An image button posts its click coordinates as .x and .y fields. Any values toggle the
        // flag.
        await b.Post(new() { [flag + ".x"] = "3", [flag + ".y"] = "3" });
        Assert.Contains("images/enable.gif", Row(b.Html, first));
    }

    // helpers: each goes through the pages as a person would

    static string Uniq(string s) => s + Guid.NewGuid().ToString("N")[..6];

    /// <summary>The table row (tr) of a list that contains the text.</summary>
    static string Row(string html, string text)
    {
        // The match is non-greedy and Singleline, so each match is exactly one row even when the
        // row spans lines.
        foreach (Match m in Regex.Matches(html, "<tr class=\"Linetr1\">.*?</tr>", RegexOptions.Singleline))
            if (m.Value.Contains(text)) return m.Value;
        // Throwing makes a missing row fail the test with the text it looked for.
        throw new Xunit.Sdk.XunitException("no row with " + text);
    }

    /// <summary>
    /// Singleline lets .* cross line breaks, so the two texts may sit in different rows.
    /// </summary>
    static Regex Before(string first, string then) => new(Regex.Escape(first) + ".*" + Regex.Escape(then), RegexOptions.Singleline);

    /// <summary>
    /// Counts the list's data rows by their row class.
    /// </summary>
    static int Rows(string html) => Regex.Matches(html, "<tr class=\"Linetr1\">").Count;

    /// <summary>The numbers k of the messages titled "…{u}-m{k}", in list order.</summary>
    static string Order(string html, string u) =>
        string.Concat(Regex.Matches(html, u + "-m(\\d)").Select(m => m.Groups[1].Value));

    /// <summary>The postback target of the delete link in the row of the text.</summary>
    static string DelTarget(string html, string text) =>
        Regex.Match(Row(html, text), "__doPostBack\\(&#39;([^&]*DelBtn)&#39;").Groups[1].Value;

    static async Task<string> NewLyCategory(Browser b, string name)
    {
        await b.Get(FB + "lb/AddFrm.aspx");
        await b.Post(new() { ["txt_LbName"] = name, ["OkBtn"] = "确定" });
        Assert.Contains("增加成功", b.Html);
        await b.Get(FB + "lb/LbList.aspx");
        // The new category's id is read from the LbID link in its row, because the add page does
        // not return it.
        string id = Regex.Match(Row(b.Html, name), @"LbID=(\d+)").Groups[1].Value;
        Assert.NotEqual("", id);
        return id;
    }

    /// <summary>The admin message list with the category chosen.</summary>
    static async Task LyList(Browser b, string lb)
    {
        await b.Get(FB + "query/index.aspx");
        // Choosing the category is a dropdown postback, and the list shows only that category.
        await b.Post(new() { ["drp_LbList"] = lb, ["__EVENTTARGET"] = "drp_LbList" });
    }

    /// <summary>Loads the front-end captcha image; returns the code it drew.</summary>
    static async Task<string> VisitorCode(Browser v)
    {
        (await v.Raw("/Plus/ViteCode.aspx")).Dispose();
        return (await v.Codes())[1];
    }

    /// <summary>
    /// A complete message form. Fax is left empty, and the other fields are filled so only the
    /// field under test can be missing.
    /// </summary>
    static Dictionary<string, string> Message(string code, string cname, string title, string email) => new()
    {
        ["txt_cname"] = cname, ["txt_attn"] = "张三", ["txt_tel"] = "010-12345678", ["txt_fax"] = "", ["txt_email"] = email,
        ["txt_addr"] = "北京", ["txt_lytitle"] = title, ["txt_lycontent"] = "请问价格？", ["txt_webcode"] = code,
    };

    /// <summary>A visitor's feedback form, posted from a front-end page to /Plus/postly.aspx.</summary>
    static async Task<string> PostLy(Browser v, string lb, Dictionary<string, string> form)
    {
        // The client shares the visitor's cookie container, so the post carries the same session
        // as the captcha.
        using var http = new HttpClient(new HttpClientHandler { CookieContainer = v.Cookies }) { BaseAddress = new Uri(Browser.Root) };
        // The category comes from the query string, and an empty value leaves it unset.
        var r = await http.PostAsync($"/Plus/postly.aspx?Lylbid={lb}&SiteId=1", new FormUrlEncodedContent(form));
        return await r.Content.ReadAsStringAsync();
    }

    /// <summary>The message the mail sink received for the address.</summary>
    static async Task<string> Mail(string to)
    {
        string log = Environment.GetEnvironmentVariable("SYLELOR_MAIL");
        // Twenty tries, 250 ms apart, give the mail about five seconds to arrive.
        for (int i = 0; i < 20; i++)
        {
            string text = File.Exists(log) ? File.ReadAllText(log) : "";
            // The log holds one block per message. The first block to this address with an end
            // marker is returned, cut at the marker.
            foreach (string msg in text.Split("MESSAGE FOLLOWS"))
                if (msg.Contains("To: " + to) && msg.Contains("END MESSAGE")) return msg[..msg.IndexOf("END MESSAGE")];
            await Task.Delay(250);
        }
        throw new Xunit.Sdk.XunitException("no mail to " + to);
    }

    /// <summary>The decoded body: the base64 lines after the blank line of the sink's print-out.</summary>
    static string MailBody(string mail)
    {
        // The sink prints each line as b'...'. The body lines after the first empty one are joined
        // and decoded. With no empty line, IndexOf gives -1 and every line is used.
        var lines = Regex.Matches(mail, "b'(.*)'").Select(m => m.Groups[1].Value).ToList();
        return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(lines.Skip(lines.IndexOf("") + 1))));
    }

    static async Task<string> NewLinkCategory(Browser b, string name, string sortNo)
    {
        await b.Get(LK + "lb/AddFrm.aspx");
        await b.Post(new() { ["txt_LbName"] = name, ["txt_SortNo"] = sortNo, ["OkBtn"] = "确定" });
        Assert.Contains("增加成功", b.Html);
        await b.Get(LK + "lb/LbList.aspx");
        string id = Regex.Match(Row(b.Html, name), @"LbID=(\d+)").Groups[1].Value;
        // An empty id means the new category's row had no LbID link.
        Assert.NotEqual("", id);
        return id;
    }

    /// <summary>Adds a link of the default site in the category; an empty logo makes a text link.</summary>
    static async Task AddLink(Browser b, string lb, string name, string logo)
    {
        await b.Get(LK + "query/AddFrm.aspx");
        await b.Post(new()
        {
            ["drp_LbList"] = lb, ["txt_SiteName"] = "站" + name, ["txt_LinkName"] = name, ["txt_LinkUrl"] = "http://example.com/",
            ["txt_Logo"] = logo, ["chk_Act"] = "on", ["OkBtn"] = "确定",
        });
        Assert.Contains("增加成功", b.Html);
    }

    /// <summary>The text-link (Act=1) or logo-link list with the category chosen.</summary>
    static async Task LinkList(Browser b, string lb, bool text)
    {
        // Act=1 selects the text-link list. Without it the logo-link list is shown.
        await b.Get(LK + "query/LinkList.aspx" + (text ? "?Act=1" : ""));
        await b.Post(new() { ["drp_LbList"] = lb, ["__EVENTTARGET"] = "drp_LbList" });
    }

    /// <summary>Uploads a logo through the upload page (FromUpload=5); returns the path it hands to the form.</summary>
    static async Task<string> Upload(Browser b, string file, byte[] data)
    {
        var up = new Browser();
        // The upload page needs the admin login, so the admin cookies are copied into the new
        // Browser.
        foreach (System.Net.Cookie c in b.Cookies.GetAllCookies()) up.Cookies.Add(c);
        await up.Get("/SyleLor_Manager/Module/Upload/Upload.aspx?FromUpload=5");
        await up.Upload("FileUpload1", file, data, new() { ["Button1"] = "上传" });
        // The page hands the stored path to its opener through an UpdateParentTxt call in the
        // response, and the path is read from there.
        string path = Regex.Match(up.Html, @"UpdateParentTxt\('([^']+)'\)").Groups[1].Value;
        Assert.NotEqual("", path);
        return path;
    }
}
