/*
 * Drives the template pages of the site manager: page templates of each type for the default site,
 * the categories for system, variable, list and content tags, and the tags in those categories.
 * Where a test needs exact data, it seeds rows with SQL, then acts through the pages and checks
 * the result in the rendered lists or by reading the tables back. Press finds a button by its
 * visible text inside the table row that RowOf isolates for a given text, so no generated control
 * name is hard-coded. Uid keeps every name distinct per run.
 */
using System.Text.RegularExpressions;

namespace SyleLor.Tests;

public class TemplateTests : SiteTest
{
    const string Tmp = "/SyleLor_Manager/WebSet/Template/tmp/";
    const string Sys = "/SyleLor_Manager/WebSet/Template/systag/";
    const string Var = "/SyleLor_Manager/WebSet/Template/mytag/";
    const string Ttl = "/SyleLor_Manager/WebSet/Template/tagtmp/";
    const string Doc = "/SyleLor_Manager/WebSet/Template/tagdoc/";

    [Fact]
    public async Task PageTemplateAddEditMakeDefaultDelete()
    {
        var b = await Admin();
        string u = Uid(), a = "tplA" + u, edited = "tplE" + u, other = "tplO" + u;
        await b.Get(Tmp + "HomePage.aspx?TypeId=0");
        Assert.Contains("Template_Add.aspx?TypeId=0", b.Html);
        await AddTemplate(b, 0, a);
        await AddTemplate(b, 0, other);
        Assert.Contains(other, b.Html);
        // The template id comes from the TempId link in the row of the first template, read after
        // the list has reloaded.
        string id = Regex.Match(RowOf(b.Html, a), @"TempId=(\d+)").Groups[1].Value;
        await b.Get(Tmp + "Template_edit.aspx?TempId=" + id);
        // The edit form shows the stored content HTML-encoded, so <p> appears as &lt;p&gt;.
        Assert.Contains("&lt;p&gt;" + a, b.Html);
        Assert.Contains("修改成功", await b.Post(new() { ["txt_TempName"] = edited, ["OkBtn"] = "确定" }));
        await b.Get(Tmp + "HomePage.aspx?TypeId=0");
        // Making the edited template the default marks its row with enable.gif. The other
        // template, which is not the default, can then be deleted.
        await Press(b, edited, "设为默认");
        Assert.Contains("enable.gif", RowOf(b.Html, edited));
        await Press(b, other, "删除");
        Assert.DoesNotContain(other, b.Html);
        Assert.Contains(edited, b.Html);
    }

    [Fact]
    public async Task EachTemplateListShowsOnlyItsOwnType()
    {
        string u = Uid(), site = SiteId();
        // The index t is both the page's position in this array and its TypeId, so HomePage is
        // type 0 and SiteMap is type 12.
        string[] pages = { "HomePage", "LmPage", "uPage", "ProList", "ProContent", "WzList", "WzContent", "piclist", "PicContent", "DownList", "DownContent", "Link", "SiteMap" };
        for (int t = 0; t < pages.Length; t++)
            Db.Exec($"insert into WebTEMP (SiteID, TempName, TempContent, TempType, DefaultAct) values ({site}, 'type{t}x{u}', '', {t}, 0)");
        var b = await Admin();
        for (int t = 0; t < pages.Length; t++)
        {
            await b.Get(Tmp + pages[t] + ".aspx?TypeId=" + t);
            // The number captured from each typeNx name shows which seeded types appear on the
            // page. The result must be exactly [t].
            var shown = Regex.Matches(b.Html, @"type(\d+)x" + u).Select(m => m.Groups[1].Value).ToArray();
            Assert.Equal(new[] { t.ToString() }, shown);
        }
    }

    [Fact]
    public async Task NewDefaultReplacesOnlyItsTypesDefaultAndDefaultCannotBeDeleted()
    {
        string u = Uid(), site = SiteId();
        // Three rows are seeded: a default of type 0, a default of type 3 and a non-default of
        // type 3. Making the new one the default must demote the old one and leave the type 0
        // default alone.
        Db.Exec($"insert into WebTEMP (SiteID, TempName, TempContent, TempType, DefaultAct) values ({site}, 'home{u}', '', 0, 1), ({site}, 'old{u}', '', 3, 1), ({site}, 'new{u}', '', 3, 0)");
        var b = await Admin();
        await b.Get(Tmp + "ProList.aspx?TypeId=3");
        await Press(b, "new" + u, "设为默认");
        Assert.Contains("enable.gif", RowOf(b.Html, "new" + u));
        Assert.Contains("disable.gif", RowOf(b.Html, "old" + u));
        // Deleting the template that is now the default must be refused with a message, and the
        // row must remain.
        await Press(b, "new" + u, "删除");
        Assert.Contains("禁止删除系统默认模板", b.Html);
        await b.Get(Tmp + "ProList.aspx?TypeId=3");
        Assert.Contains("new" + u, b.Html);
        await b.Get(Tmp + "HomePage.aspx?TypeId=0");
        Assert.Contains("enable.gif", RowOf(b.Html, "home" + u));
    }

    [Fact]
    public async Task SystemTagCategoryAddRenameAndTagInIt()
    {
        var b = await Admin();
        string u = Uid(), cat = "sysLB" + u, tag = "<!-solmerex:sys" + u + "-!>";
        await b.Get(Sys + "SystagLB.aspx");
        // The category is added with an x suffix and then renamed to drop it, so the rename shows
        // as a changed value.
        await b.Post(new() { ["txt_TagLBNAME"] = cat + "x", ["Button3"] = "增加分类" });
        // Each category row holds an editable TagLBNAME_<id> text box, and its name yields the new
        // id.
        string id = Regex.Match(b.Html, @"name=""TagLBNAME_(\d+)"" value=""" + cat + "x").Groups[1].Value;
        // The extra field carries the new name in the same post that presses the row's edit
        // button.
        await Press(b, cat + "x", "修改", new() { ["TagLBNAME_" + id] = cat });
        Assert.Contains("name=\"TagLBNAME_" + id + "\" value=\"" + cat + "\"", b.Html);
        await b.Get(Sys + "AddSysTAG.aspx");
        await b.Post(new() { ["drp_Lblist"] = id, ["txt_TagName"] = "sysName" + u, ["txt_SysTAG"] = tag, ["txt_TagContent"] = "说明", ["OkBtn"] = "确定" });
        // On success the page moves on to the tag list for the chosen category.
        Assert.Contains("SystagList.aspx?lbid=" + id, b.Url);
        Assert.Contains("sysName" + u, b.Html);
        // The tag literal contains < and >, so the list shows it HTML-encoded.
        Assert.Contains(System.Net.WebUtility.HtmlEncode(tag), b.Html);
    }

    [Fact]
    public async Task SystemTagListPagesByTen()
    {
        string u = Uid();
        Db.Exec($"insert into SysTAGLB (LbNAME) values ('page{u}')");
        string lb = Db.Exec($"select SysLBID from SysTAGLB where LbNAME='page{u}'");
        // Twelve tags are seeded, pg01 to pg12. Page one must show ten EditSysTAG links, including
        // pg10, and page two the remaining two; this relies on the list keeping insertion order.
        for (int i = 1; i <= 12; i++)
            Db.Exec($"insert into SysTAG (TagLBID, TagName, SysTAG, TagDESC) values ({lb}, 'pg{i:00}x{u}', 't', '')");
        var b = await Admin();
        await b.Get(Sys + "SystagList.aspx?lbid=" + lb);
        Assert.Equal(10, Regex.Matches(b.Html, "EditSysTAG.aspx").Count);
        Assert.Contains("pg10x" + u, b.Html);
        await b.Post(new() { ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "2" });
        Assert.Equal(2, Regex.Matches(b.Html, "EditSysTAG.aspx").Count);
        Assert.Contains("pg12x" + u, b.Html);
        Assert.DoesNotContain("pg01x" + u, b.Html);
    }

    [Fact]
    public async Task VariableTagIsStoredWithItsMarker()
    {
        var b = await Admin();
        string u = Uid();
        string lb = await AddCategory(b, Var + "VarTAGLB.aspx", "varLB" + u);
        await b.Get(Var + "AddVarTAG.aspx");
        // The variable name v+uid is stored wrapped as a <!-solmerex. ... -!> marker, and the list
        // shows that marker encoded. Variable markers use a dot after solmerex, where system tags
        // use a colon.
        Assert.Contains("增加成功", await b.Post(new() { ["drp_Lblist"] = lb, ["txt_TagName"] = "varName" + u, ["txt_VarTAG"] = "v" + u, ["txt_TagContent"] = "<!-solmerex:sitename-!>", ["OkBtn"] = "确定" }));
        await b.Get(Var + "VarTAGLIST.aspx?lbid=" + lb);
        Assert.Contains("&lt;!-solmerex.v" + u + "-!&gt;", b.Html);
        Assert.Equal("<!-solmerex.v" + u + "-!>", Db.Exec($"select VarTAG from VarTAG where TagName='varName{u}'"));
    }

    [Fact]
    public async Task EditingAVariableTagKeepsOneMarker()
    {
        var b = await Admin();
        string u = Uid();
        string lb = await AddCategory(b, Var + "VarTAGLB.aspx", "varLB2" + u);
        Db.Exec($"insert into VarTAG (TagLBID, TagName, VarTAG, TagContent) values ({lb}, 'ed{u}', '<!-solmerex.ed{u}-!>', 'c')");
        string id = Db.Exec($"select TagID from VarTAG where TagName='ed{u}'");
        await b.Get(Var + "EditVarTAG.aspx?TagID=" + id);
        Assert.Contains("value=\"ed" + u + "\"", b.Html);
        Assert.Contains("修改成功", await b.Post(new() { ["txt_TagContent"] = "c2", ["OkBtn"] = "确定" }));
        // Saving the edit form must leave the marker wrapped only once. The || concatenation reads
        // the marker and the content as a single value.
        Assert.Equal("<!-solmerex.ed" + u + "-!>|c2", Db.Exec($"select VarTAG || '|' || TagContent from VarTAG where TagID={id}"));
    }

    [Fact]
    public async Task ListTagTemplateAndContentTagShowInTheirLists()
    {
        var b = await Admin();
        string u = Uid();
        string tl = await AddCategory(b, Ttl + "TagTempLB.aspx", "listLB" + u);
        await b.Get(Ttl + "AddTagTEMP.aspx");
        // A title length of 12 and a content length of 30 must appear in the list row as 12/30.
        Assert.Contains("增加成功", await b.Post(new() { ["drp_TempLB"] = tl, ["txt_TagName"] = "list" + u, ["txt_TitleLen"] = "12", ["txt_DocLEN"] = "30", ["UtimeFormat"] = "1", ["txt_TagContent"] = "<ul><!-list-!></ul>", ["txt_TagList"] = "<li><!-title-!></li>", ["OkBtn"] = "确定" }));
        await b.Get(Ttl + "TagTempList.aspx?lbid=" + tl);
        Assert.Contains("list" + u, RowOf(b.Html, "list" + u));
        Assert.Contains("12/30", RowOf(b.Html, "list" + u));

        string dl = await AddCategory(b, Doc + "DescTempLB.aspx", "docLB" + u);
        await b.Get(Doc + "AddFRM.aspx");
        Assert.Contains("增加成功", await b.Post(new() { ["drp_TempLB"] = dl, ["txt_TagName"] = "doc" + u, ["UtimeFormat"] = "4", ["txt_TagDesc"] = "<h1><!-title-!></h1>", ["OkBtn"] = "确定" }));
        await b.Get(Doc + "DescList.aspx?lbid=" + dl);
        Assert.Contains("&lt;h1&gt;&lt;!-title-!&gt;&lt;/h1&gt;", RowOf(b.Html, "doc" + u));
    }

    [Fact]
    public async Task EditFormsReadBackListTagAndContentTag()
    {
        string u = Uid();
        Db.Exec($"insert into TagLBID (TagLBNAME) values ('ltLB{u}')");
        // Each tag's category is found by its unique name in an insert-select, so no id needs to
        // be read first.
        Db.Exec($"insert into TempTAG (TagLbID, TagName, ContentTAG, ListTAG, TitleLEN, DocLEN, UtimeFormat) select TagLBID, 'lt{u}', '<ul><!-list-!></ul>', '<li/>', 5, 6, 4 from TagLBID where TagLBNAME='ltLB{u}'");
        Db.Exec($"insert into DescTAGLB (LBNAME) values ('dtLB{u}')");
        Db.Exec($"insert into DescTAG (LBID, TagName, DescTAG, uTimeFormat) select LBID, 'dt{u}', '<p/>', 5 from DescTAGLB where LBNAME='dtLB{u}'");
        var b = await Admin();
        await b.Get(Ttl + "TagTEMP_edit.aspx?TagID=" + Db.Exec($"select TagID from TempTAG where TagName='lt{u}'"));
        // Format 4 and title length 5 must come back preselected. After only the title length
        // changes, content length 6 and format 4 must survive, which gives 7|6|4.
        Assert.Equal("4", Browser.Fields(b.Html)["UtimeFormat"]);
        Assert.Equal("5", Browser.Fields(b.Html)["txt_TitleLen"]);
        Assert.Contains("修改成功", await b.Post(new() { ["txt_TitleLen"] = "7", ["OkBtn"] = "确定" }));
        Assert.Equal("7|6|4", Db.Exec($"select TitleLEN || '|' || DocLEN || '|' || UtimeFormat from TempTAG where TagName='lt{u}'"));
        await b.Get(Doc + "EditFrm.aspx?TagID=" + Db.Exec($"select TagID from DescTAG where TagName='dt{u}'"));
        Assert.Equal("5", Browser.Fields(b.Html)["UtimeFormat"]);
        Assert.Contains("修改成功", await b.Post(new() { ["txt_TagDesc"] = "<p>x</p>", ["OkBtn"] = "确定" }));
        Assert.Equal("<p>x</p>|5", Db.Exec($"select DescTAG || '|' || uTimeFormat from DescTAG where TagName='dt{u}'"));
    }

    [Fact]
    public async Task CategoryHoldingTagsIsNotDeleted()
    {
        string u = Uid();
        // Each of the four category kinds gets a category holding one tag, and deleting any of
        // them must fail and leave it listed. The empty system-tag category is the one that must
        // delete.
        Db.Exec($"insert into SysTAGLB (LbNAME) values ('fullS{u}'), ('emptyS{u}')");
        Db.Exec($"insert into SysTAG (TagLBID, TagName, SysTAG) select SysLBID, 'x', '<!-solmerex:x{u}-!>' from SysTAGLB where LbNAME='fullS{u}'");
        Db.Exec($"insert into VarTAGLB (VarNAME) values ('fullV{u}')");
        Db.Exec($"insert into VarTAG (TagLBID, TagName, VarTAG) select VarLBID, 'x', '<!-solmerex.x{u}-!>' from VarTAGLB where VarNAME='fullV{u}'");
        Db.Exec($"insert into TagLBID (TagLBNAME) values ('fullT{u}')");
        Db.Exec($"insert into TempTAG (TagLbID, TagName) select TagLBID, 'x' from TagLBID where TagLBNAME='fullT{u}'");
        Db.Exec($"insert into DescTAGLB (LBNAME) values ('fullD{u}')");
        Db.Exec($"insert into DescTAG (LBID, TagName) select LBID, 'x' from DescTAGLB where LBNAME='fullD{u}'");
        var b = await Admin();
        foreach (var (page, name) in new[] { (Sys + "SystagLB.aspx", "fullS"), (Var + "VarTAGLB.aspx", "fullV"), (Ttl + "TagTempLB.aspx", "fullT"), (Doc + "DescTempLB.aspx", "fullD") })
        {
            await b.Get(page);
            await Press(b, name + u, "删除");
            Assert.Contains("操作错误", b.Html);
            await b.Get(page);
            Assert.Contains(name + u, b.Html);
        }
        // The loop left the browser on the content-tag categories, so Press first loads the
        // system-tag category page.
        await Press(b, "emptyS" + u, "删除", null, Sys + "SystagLB.aspx");
        Assert.DoesNotContain("emptyS" + u, b.Html);
    }

    static string Uid() => Guid.NewGuid().ToString("N").Substring(0, 8);

    /// <summary>
    /// Returns the id of the site flagged DefaultSite=1; the templates in these tests go to that
    /// site.
    /// </summary>
    static string SiteId() => Db.Exec("select SiteID from WebSite where DefaultSite=1");

    // Adds a template of the given type to the default site through Template_Add and returns to the list it came from.
    static async Task AddTemplate(Browser b, int type, string name)
    {
        await b.Get(Tmp + "Template_Add.aspx?TypeId=" + type);
        string r = await b.Post(new() { ["drp_SiteList"] = SiteId(), ["txt_TempName"] = name, ["txt_TempContent"] = "<p>" + name + "</p>", ["OkBtn"] = "确定" });
        Assert.Contains("增加成功", r);
        // The success response carries a script redirect. Following its location.href returns to
        // the list for this type, and the browser stays there for the caller.
        await b.Get(Regex.Match(r, @"location\.href='([^']+)'").Groups[1].Value);
    }

    // Adds a category on a category page and returns its id.
    static async Task<string> AddCategory(Browser b, string page, string name)
    {
        await b.Get(page);
        await b.Post(new() { ["txt_TagLBNAME"] = name, ["Button3"] = "增加分类" });
        // Reads the new id from the rename box whose value is the name. The closing quote keeps a
        // name from matching a longer one.
        return Regex.Match(b.Html, @"name=""TagLBNAME_(\d+)"" value=""" + name + @"""").Groups[1].Value;
    }

    // Presses the button with the given text in the list row that shows the given text.
    static async Task Press(Browser b, string rowText, string button, Dictionary<string, string> more = null, string page = null)
    {
        if (page != null) await b.Get(page);
        // The first input in the row whose value equals the button text is chosen. First throws if
        // there is none.
        string input = Regex.Matches(RowOf(b.Html, rowText), @"<input\b[^>]*>").Select(m => m.Value).First(i => i.Contains("value=\"" + button + "\""));
        string name = Regex.Match(input, @"name=""([^""]+)""").Groups[1].Value;
        // When more is given, the button entry is added to that dictionary itself, and the extra
        // fields go in the same post.
        var f = more ?? new Dictionary<string, string>();
        f[name] = button;
        await b.Post(f);
    }

    /// <summary>
    /// A row is a bare &lt;tr&gt; through its &lt;/tr&gt; with no &lt;/tr&gt; inside, and
    /// Singleline lets . cross line breaks. The first row containing the text is returned, so the
    /// text should be unique on the page.
    /// </summary>
    static string RowOf(string html, string text) =>
        Regex.Matches(html, @"<tr>(?:(?!</tr>).)*</tr>", RegexOptions.Singleline).Select(m => m.Value).First(r => r.Contains(text));
}
