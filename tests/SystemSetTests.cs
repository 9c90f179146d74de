/*
 * Exercises the system-settings pages end to end, as an administrator would, by driving each page
 * through a Browser and asserting on the returned HTML. The helpers at the bottom create roles and
 * users through the real forms, recover a role's numeric id by scraping the role list, and find
 * WebForms control names inside the table row that shows a given text, so LinkButton and
 * ImageButton clicks can be posted. Names carry fresh GUID fragments, so each run creates distinct
 * users, roles and menus. Tests that change shared settings capture the original field values
 * first and post them back at the end.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace SyleLor.Tests;

/// <summary>System settings: users, roles and permissions, my profile, admin menus, registration info, SMTP.</summary>
public class SystemSetTests : SiteTest
{
    const string Urs = "/SyleLor_Manager/SystemSet/Users/urs/";
    const string Role = "/SyleLor_Manager/SystemSet/Users/role/";
    const string Menu = "/SyleLor_Manager/SystemSet/SoftFace/Menu/";

    [Fact]
    public async Task AddedUserIsListedUnderItsRole()
    {
        var admin = await Admin();
        string role = Name("r"), other = Name("r"), user = Name("u");
        string roleId = await AddRole(admin, role), otherId = await AddRole(admin, other);
        // The role picker must list the new role twice: as an option carrying its id and title,
        // and inside its script array, where the id appears as an assignment ending in `]=id;`.
        await admin.Get("/SyleLor_Manager/Module/role_select/index.aspx?ToId=RoleId_List&ToName=RoleName_List");
        Assert.Contains($"value=\"{roleId}\" title=\"{role}\"", admin.Html);
        Assert.Contains($"]={roleId};", admin.Html);

        // Role lists are posted as comma-terminated ids, for example "7," for one role. The edit
        // form later reads back the same comma-terminated string.
        await AddUser(admin, user, "pw1", roleId + ",");
        await admin.Get(Urs + "index.aspx");
        // Filtering by the new role must show the user and its role name followed by a comma.
        // Filtering by the other role, which has no users, must not show the user.
        await admin.Post(new() { ["RoleId"] = roleId, ["SearchBtn"] = "查询" });
        Assert.Contains(">" + user + "<", admin.Html);
        Assert.Contains(role + ",", admin.Html);
        await admin.Post(new() { ["RoleId"] = otherId, ["SearchBtn"] = "查询" });
        Assert.DoesNotContain(">" + user + "<", admin.Html);
    }

    [Fact]
    public async Task UserListPagesByTen()
    {
        var admin = await Admin();
        string roleId = await AddRole(admin, Name("r"));
        // Eleven users in one role is one more than a page holds. The test expects the eleventh
        // user, users[10], alone on page two, which depends on the list keeping the order of
        // insertion.
        var users = Enumerable.Range(0, 11).Select(i => Name("p")).ToList();
        foreach (var u in users) await AddUser(admin, u, "pw", roleId + ",");
        await admin.Get(Urs + "index.aspx");
        await admin.Post(new() { ["RoleId"] = roleId, ["SearchBtn"] = "查询" });
        Assert.Equal(10, users.Count(u => admin.Html.Contains(">" + u + "<")));
        // A pager click is a postback whose event target is the pager control and whose event
        // argument is the page number.
        await admin.Post(new() { ["__EVENTTARGET"] = "AspNetPager1", ["__EVENTARGUMENT"] = "2" });
        Assert.Equal(new[] { users[10] }, users.Where(u => admin.Html.Contains(">" + u + "<")));
    }

    [Fact]
    public async Task LockedUserIsRefusedUntilUnlocked()
    {
        var admin = await Admin();
        string user = Name("u");
        await AddUser(admin, user, "pw2", "");
        Assert.True(await LogsIn(user, "pw2"));

        await admin.Get(Urs + "index.aspx");
        // Control takes the lock ImageButton from the user's own row, so its generated name,
        // ending in $ImageButton1, acts on that user and no other.
        string lockBtn = Control(admin.Html, user, "ImageButton1");
        Assert.Contains("enable.gif", Row(admin.Html, user));
        // An ImageButton posts its click as name.x and name.y coordinates, and the values here are
        // arbitrary. The same button toggles, so pressing it again further down unlocks the
        // account.
        await admin.Post(new() { [lockBtn + ".x"] = "3", [lockBtn + ".y"] = "3" });
        Assert.Contains("disable.gif", Row(admin.Html, user));
        Assert.Contains("用户被锁定", await new Browser().Login(user, "pw2"));

        await admin.Post(new() { [lockBtn + ".x"] = "3", [lockBtn + ".y"] = "3" });
        Assert.True(await LogsIn(user, "pw2"));
    }

    [Fact]
    public async Task ResetPasswordEmptiesItAndDeleteRemovesTheUser()
    {
        var admin = await Admin();
        string user = Name("u");
        await AddUser(admin, user, "pw3", "");
        await admin.Get(Urs + "index.aspx");
        // With required set to false the lookup may return null. The test expects the admin row to
        // carry no LinkButton2 delete control.
        Assert.Null(Control(admin.Html, "admin", "LinkButton2", false));
        // LinkButton1 resets the password to empty. Afterwards the empty password signs in and the
        // old one fails.
        await ClickLink(admin, Control(admin.Html, user, "LinkButton1"));
        Assert.Contains("密码修改成功", admin.Html);
        Assert.True(await LogsIn(user, ""));
        Assert.False(await LogsIn(user, "pw3"));

        await ClickLink(admin, Control(admin.Html, user, "LinkButton2"));
        Assert.DoesNotContain(">" + user + "<", admin.Html);
        // Once the user is deleted, signing in gives the ordinary wrong-user-name-or-password
        // message rather than the locked message.
        Assert.Contains("用户名或密码错误", await new Browser().Login(user, ""));
    }

    [Fact]
    public async Task EditUserChangesNamePasswordAndRoles()
    {
        var admin = await Admin();
        string user = Name("u"), role = Name("r");
        string roleId = await AddRole(admin, role);
        await AddUser(admin, user, "pw4", "");
        await admin.Get(Urs + "EditUsers.aspx?UserName=" + user);
        // Browser.Fields reads the form's current values, so the user name taken from the query
        // string must come back pre-filled.
        Assert.Equal(user, Browser.Fields(admin.Html)["UserName"]);
        // The display name, the password pair and the role list change in one post. The two
        // password fields must match for the new password to apply.
        await admin.Post(new() { ["YourName"] = "改名" + user, ["Password"] = "new4", ["Password1"] = "new4", ["RoleId_List"] = roleId + ",", ["OkBtn"] = "确定" });
        Assert.Contains("更新成功", admin.Html);
        await admin.Get(Urs + "index.aspx");
        await admin.Post(new() { ["RoleId"] = roleId, ["SearchBtn"] = "查询" });
        Assert.Contains("改名" + user, admin.Html);
        Assert.True(await LogsIn(user, "new4"));

        await admin.Get(Urs + "EditUsers.aspx?UserName=" + user);
        // The role list reads back in the same comma-terminated form it was saved in.
        Assert.Equal(roleId + ",", Browser.Fields(admin.Html)["RoleId_List"]);
        // Mismatched passwords must be refused with the mismatch message, and new4 must stay
        // valid.
        await admin.Post(new() { ["Password"] = "a", ["Password1"] = "b", ["OkBtn"] = "确定" });
        Assert.Contains("二次输入的密码不一至", admin.Html);
        Assert.True(await LogsIn(user, "new4"));
    }

    [Fact]
    public async Task RoleIsAddedRenamedCopiedWithItsRightsAndDeleted()
    {
        var admin = await Admin();
        string role = Name("r");
        string roleId = await AddRole(admin, role);
        // Only master 01 and its child 0105 are ticked, so 0106 serves as a box that must stay
        // unticked in the copy.
        await Grant(admin, roleId, role, "01", "0105");

        string renamed = Name("r");
        // RoleEdit opened with a RoleId edits that role, while AddRole opens it without one to
        // create a role. A rename must keep the same id.
        await admin.Get(Role + $"RoleEdit.aspx?RoleId={roleId}&RoleName={role}");
        Assert.Equal(roleId, Browser.Fields(admin.Html)["ROLE_ID"]);
        await admin.Post(new() { ["ROLE_NAME"] = renamed, ["Button1"] = "确定" });
        Assert.Equal(roleId, await RoleIdOf(admin, renamed));

        string copy = Name("r");
        // rolecopy must create a role with a new id. Its rights are checked below through the
        // SetRole checkboxes.
        await admin.Get(Role + $"rolecopy.aspx?RoleId={roleId}&RoleName={renamed}");
        await admin.Post(new() { ["ROLE_NAME"] = copy, ["Button1"] = "确定" });
        Assert.Contains("复制成功", admin.Html);
        string copyId = await RoleIdOf(admin, copy);
        Assert.NotEqual(roleId, copyId);
        await admin.Get(Role + $"SetRole.aspx?RoleId={copyId}&RoleName={copy}");
        // [^>]* allows other attributes between value and checked but cannot run past the end of
        // the same input tag.
        Assert.Matches("value=\"0105\"[^>]*checked", admin.Html);
        Assert.DoesNotMatch("value=\"0106\"[^>]*checked", admin.Html);

        await admin.Get(Role + "RoleList.aspx");
        // LinkButton1 in a role row deletes the role. Deleting the copy must leave the renamed
        // original listed.
        await ClickLink(admin, Control(admin.Html, copy, "LinkButton1"));
        Assert.DoesNotContain(">" + copy + "<", admin.Html);
        Assert.Contains(">" + renamed + "<", admin.Html);
    }

    [Fact]
    public async Task RoleWithUsersIsNotDeleted()
    {
        var admin = await Admin();
        string role = Name("r");
        string roleId = await AddRole(admin, role);
        await AddUser(admin, Name("u"), "pw", roleId + ",");
        await admin.Get(Role + "RoleList.aspx");
        // The role still has a user, so the delete must be refused with the message saying the
        // role holds users, and the role must keep its id.
        await ClickLink(admin, Control(admin.Html, role, "LinkButton1"));
        Assert.Contains("该角色包含着一些用户", admin.Html);
        Assert.Equal(roleId, await RoleIdOf(admin, role));
    }

    [Fact]
    public async Task GrantedFolderIsOpenAndOthersAreRefused()
    {
        var admin = await Admin();
        string role = Name("r"), user = Name("u");
        string roleId = await AddRole(admin, role);
        await Grant(admin, roleId, role, "01", "0105");
        await admin.Get(Role + $"SetRole.aspx?RoleId={roleId}&RoleName={role}");
        Assert.Matches("name=\"MENU_01\" value=\"01\"[^>]*checked", admin.Html);
        Assert.Matches("value=\"0105\"[^>]*checked", admin.Html);
        Assert.DoesNotMatch("value=\"0106\"[^>]*checked", admin.Html);
        await AddUser(admin, user, "pw5", roleId + ",");

        // A fresh browser signs in as the restricted user. The menu bar, the left menu and the
        // pages must reflect only master menu 01 and child 0105.
        var b = new Browser();
        await b.Login(user, "pw5");
        await b.Get("/SyleLor_Manager/MenuBar.aspx");
        Assert.Contains("OpenMenu('01'", b.Html);
        Assert.DoesNotContain("OpenMenu('02'", b.Html);
        await b.Get("/SyleLor_Manager/Ipanel/Menu_Outlook.aspx?MenuId=01");
        Assert.Contains("OpenUrl('SystemSet/SoftFace/Reg')", b.Html);
        Assert.DoesNotContain("SystemSet/Smtp", b.Html);
        await b.Get("/SyleLor_Manager/SystemSet/SoftFace/Reg/index.aspx");
        Assert.Contains("name=\"WebTitle\"", b.Html);
        // Opening a page that was not granted, by typing its URL, must return the no-permission
        // notice and none of the SMTP form fields.
        await b.Get("/SyleLor_Manager/SystemSet/Smtp/index.aspx");
        Assert.Contains("没有权限", b.Html);
        Assert.DoesNotContain("name=\"txt_EmlServer\"", b.Html);
        // The footer names the role of the signed-in user.
        await b.Get("/SyleLor_Manager/bottomPage.aspx");
        Assert.Contains(role, b.Html);
    }

    [Fact]
    public async Task ChangeMyPasswordNeedsTheOldOne()
    {
        var admin = await Admin();
        string role = Name("r"), user = Name("u");
        string roleId = await AddRole(admin, role);
        await Grant(admin, roleId, role, "01", "0103");
        await AddUser(admin, user, "old6", roleId + ",");

        var b = new Browser();
        await b.Login(user, "old6");
        await b.Get("/SyleLor_Manager/SystemSet/Users/person_info/index.aspx");
        Assert.Contains(user, b.Html);
        // The first two posts must be refused: one with a wrong old password, one with new
        // passwords that differ. Neither may change the password, so new6 must still fail
        // afterwards.
        await b.Post(new() { ["OLDPwd"] = "wrong", ["Pwd1"] = "new6", ["Pwd2"] = "new6", ["OkBtn"] = "确定" });
        Assert.Contains("旧密码不正确", b.Html);
        await b.Get("/SyleLor_Manager/SystemSet/Users/person_info/index.aspx");
        await b.Post(new() { ["OLDPwd"] = "old6", ["Pwd1"] = "new6", ["Pwd2"] = "other", ["OkBtn"] = "确定" });
        Assert.Contains("二次密码输入不一至", b.Html);
        Assert.False(await LogsIn(user, "new6"));

        await b.Get("/SyleLor_Manager/SystemSet/Users/person_info/index.aspx");
        // The e-mail change is sent in the same successful post and is read back from the reloaded
        // form.
        await b.Post(new() { ["txt_Email"] = user + "@new.test", ["OLDPwd"] = "old6", ["Pwd1"] = "new6", ["Pwd2"] = "new6", ["OkBtn"] = "确定" });
        Assert.Contains("修改成功", b.Html);
        Assert.True(await LogsIn(user, "new6"));
        Assert.False(await LogsIn(user, "old6"));
        await b.Get("/SyleLor_Manager/SystemSet/Users/person_info/index.aspx");
        Assert.Equal(user + "@new.test", Browser.Fields(b.Html)["txt_Email"]);
    }

    [Fact]
    public async Task SubMenuIsAddedToTheLeftMenuEditedAndDeleted()
    {
        var admin = await Admin();
        // A sub-menu id is the master id followed by two digits: here 01 plus a value from 50 to
        // 98, because the upper bound of Next is exclusive. The form takes only the suffix,
        // id.Substring(2), so an id of "0173" posts "73".
        string id = "01" + Random.Shared.Next(50, 99), name = Name("子菜单"), code = "SystemSet/" + Name("t");
        await admin.Get(Menu + "AddSubMenu.aspx?MenuId=01");
        await admin.Post(new() { ["MENU_ID"] = id.Substring(2), ["MENU_NAME"] = name, ["MENU_IMAGE"] = "item", ["MENU_CODE"] = code, ["Button1"] = "确定" });
        Assert.Contains("增加成功", admin.Html);
        await admin.Get("/SyleLor_Manager/Ipanel/Menu_Outlook.aspx?MenuId=01");
        Assert.Contains($"OpenUrl('{code}')", admin.Html);
        Assert.Contains(name, admin.Html);

        await admin.Get(Menu + "SubMenuList.aspx?MenuId=01");
        Assert.Contains($"EditSubMenu.aspx?MenuId={id}", admin.Html);
        await admin.Get(Menu + $"EditSubMenu.aspx?MenuId={id}");
        Assert.Equal(name, Browser.Fields(admin.Html)["MENU_NAME"]);
        await admin.Post(new() { ["MENU_NAME"] = name + "改", ["Button1"] = "确定" });
        Assert.Contains("修改成功", admin.Html);
        await admin.Get("/SyleLor_Manager/Ipanel/Menu_Outlook.aspx?MenuId=01");
        Assert.Contains(name + "改", admin.Html);

        // Deletion is a GET carrying DelMenuId, not a postback.
        await admin.Get(Menu + $"SubMenuList.aspx?MenuId=01&DelMenuId={id}");
        Assert.DoesNotContain(name, admin.Html);
        await admin.Get("/SyleLor_Manager/Ipanel/Menu_Outlook.aspx?MenuId=01");
        Assert.DoesNotContain(code, admin.Html);
    }

    [Fact]
    public async Task MasterMenuIsAddedEditedAndDeletedWithItsSubMenus()
    {
        var admin = await Admin();
        // The master id is a random value from 60 to 98, rendered as two digits.
        string id = Random.Shared.Next(60, 99).ToString(), name = Name("主菜单"), sub = Name("子菜单");
        await admin.Get(Menu + "AddNewMasterMenu.aspx");
        await admin.Post(new() { ["MENU_ID"] = id, ["MENU_NAME"] = name, ["MENU_IMAGE"] = "system", ["MENU_URL"] = "SystemSet", ["Button1"] = "确定" });
        Assert.Contains("增加成功", admin.Html);
        await admin.Get(Menu + $"AddSubMenu.aspx?MenuId={id}");
        // The sub-menu under the new master is posted with suffix 01, so its full id is the master
        // id followed by 01.
        await admin.Post(new() { ["MENU_ID"] = "01", ["MENU_NAME"] = sub, ["MENU_IMAGE"] = "item", ["MENU_CODE"] = "SystemSet/" + Name("t"), ["Button1"] = "确定" });
        await admin.Get("/SyleLor_Manager/MenuBar.aspx");
        Assert.Contains($"OpenMenu('{id}'", admin.Html);

        await admin.Get(Menu + $"EditMasterMenu.aspx?MenuId={id}");
        Assert.Equal(name, Browser.Fields(admin.Html)["MENU_NAME"]);
        await admin.Post(new() { ["MENU_NAME"] = name + "改", ["Button1"] = "确定" });
        Assert.Contains("更新成功", admin.Html);
        await admin.Get(Menu + "MasterMenuList.aspx");
        Assert.Contains(name + "改", admin.Html);

        // Deleting the master from the list must also remove its sub-menus. The left menu for that
        // id must no longer show the sub-menu name.
        await ClickLink(admin, Control(admin.Html, name + "改", "LinkButton1"));
        Assert.DoesNotContain(name, admin.Html);
        await admin.Get("/SyleLor_Manager/MenuBar.aspx");
        Assert.DoesNotContain($"OpenMenu('{id}'", admin.Html);
        await admin.Get("/SyleLor_Manager/Ipanel/Menu_Outlook.aspx?MenuId=" + id);
        Assert.DoesNotContain(sub, admin.Html);
    }

    [Fact]
    public async Task RegistrationInfoIsSavedAndReadBack()
    {
        var admin = await Admin();
        const string page = "/SyleLor_Manager/SystemSet/SoftFace/Reg/index.aspx";
        // Each field gets its own name plus a fresh suffix, so every value read back is distinct
        // and can be traced to its field.
        string[] keys = { "WebTitle", "SoftName", "UNIT_NAME", "TEL_NO", "FAX_NO", "POST_NO", "ADDRESS", "EMAIL", "HTTP_URL", "IBM_CODE" };
        await admin.Get(page);
        var before = Browser.Fields(admin.Html);
        var changed = keys.ToDictionary(k => k, k => k + Name("-"));
        changed["Button1"] = "保存";
        await admin.Post(changed);
        Assert.Contains("更新成功", admin.Html);
        await admin.Get(page);
        var after = Browser.Fields(admin.Html);
        foreach (var k in keys) Assert.Equal(changed[k], after[k]);

        // The values captured before the change are posted back so the site keeps its settings.
        // This restore is not asserted.
        var restore = keys.ToDictionary(k => k, k => before[k]);
        restore["Button1"] = "保存";
        await admin.Post(restore);
    }

    [Fact]
    public async Task SmtpSettingsAreSavedAndReadBack()
    {
        var admin = await Admin();
        const string page = "/SyleLor_Manager/SystemSet/Smtp/index.aspx";
        await admin.Get(page);
        var before = Browser.Fields(admin.Html);
        Assert.Equal("127.0.0.1", before["txt_EmlServer"]);
        await admin.Post(new() { ["txt_Email"] = "sender@example.test", ["txt_EmlServer"] = "smtp.example.test", ["txt_Pwd"] = "secret7", ["OkBtn"] = "保存" });
        Assert.Contains("更新成功", admin.Html);
        await admin.Get(page);
        var after = Browser.Fields(admin.Html);
        Assert.Equal("sender@example.test", after["txt_Email"]);
        Assert.Equal("smtp.example.test", after["txt_EmlServer"]);
        Assert.Equal("secret7", after["txt_Pwd"]);

        // The original sender, server and password are posted back. This restore is not asserted.
        await admin.Post(new() { ["txt_Email"] = before["txt_Email"], ["txt_EmlServer"] = before["txt_EmlServer"], ["txt_Pwd"] = before["txt_Pwd"], ["OkBtn"] = "保存" });
    }

    [Fact]
    public async Task MailOnAddingAUserReachesTheSink()
    {
        var admin = await Admin();
        string user = Name("m"), mail = user + "@example.test";
        // Passing true for mail ticks ActMail, so adding the user sends a notice to the given
        // address.
        await AddUser(admin, user, "pw8", "", mail, true);
        string msg = null;
        // The mail arrives asynchronously. The log is polled up to 50 times, 200 ms apart (about
        // ten seconds), until a message that mentions the address appears.
        for (int i = 0; i < 50 && msg == null; i++)
        {
            // The sink separates messages with dashed MESSAGE FOLLOWS lines. Splitting on that
            // pattern gives one chunk per message, and the first chunk that contains the address
            // is kept.
            msg = Regex.Split(await ReadMailLog(), "-+ MESSAGE FOLLOWS -+").FirstOrDefault(m => m.Contains(mail));
            if (msg == null) await Task.Delay(200);
        }
        Assert.NotNull(msg);
        // Decode turns the encoded subject and body into plain text before the greeting, user
        // name, password and login link are checked.
        string text = Decode(msg);
        Assert.Contains("管理员为你开通了网站后台用户名及密码", text);
        Assert.Contains("您的用户名：" + user, text);
        Assert.Contains("密码：pw8", text);
        Assert.Contains("/SyleLor_Manager/Admin_login.aspx", text);
    }

    [Fact]
    public async Task EditUserWithBlankPasswordKeepsIt()
    {
        var admin = await Admin();
        string user = Name("u");
        await AddUser(admin, user, "pw10", "");
        await admin.Get(Urs + "EditUsers.aspx?UserName=" + user);
        await admin.Post(new() { ["YourName"] = "改名" + user, ["OkBtn"] = "确定" });
        Assert.Contains("更新成功", admin.Html);
        Assert.True(await LogsIn(user, "pw10"));
    }

    [Fact]
    public async Task RoleFilterAndRoleDeleteMatchWholeRoleIds()
    {
        var admin = await Admin();
        string role = Name("r"), longer = Name("u"), second = Name("u");
        string roleId = await AddRole(admin, role);
        // A role list of "1"+roleId+",", for example "17," when the id is 7, contains the id only
        // as the tail of a longer id. Filtering by the role must not match this user.
        await AddUser(admin, longer, "pw", "1" + roleId + ",");
        await admin.Get(Urs + "index.aspx");
        await admin.Post(new() { ["RoleId"] = roleId, ["SearchBtn"] = "查询" });
        Assert.DoesNotContain(">" + longer + "<", admin.Html);

        // The second user's list also holds the whole id, for example "17,7,", so deleting the
        // role must be refused.
        await AddUser(admin, second, "pw", "1" + roleId + "," + roleId + ",");
        await admin.Get(Role + "RoleList.aspx");
        await ClickLink(admin, Control(admin.Html, role, "LinkButton1"));
        Assert.Contains("该角色包含着一些用户", admin.Html);
    }

    [Fact]
    public async Task OnlyAdminDeletesMenusFromTheList()
    {
        var admin = await Admin();
        string role = Name("r"), user = Name("u");
        string roleId = await AddRole(admin, role);
        await Grant(admin, roleId, role, "01", "0104");
        await AddUser(admin, user, "pw11", roleId + ",");
        // The SQL adds a sub-menu under master 01 for the restricted user to try deleting by GET.
        // The count query must still find one row, and the row is removed at the end.
        Db.Exec("insert into SUB_MENU (MENU_ID, MENU_NAME, MENU_CODE, MENU_IMAGE) values ('0140', 'keep', 'SystemSet/keep', 'item')");
        var b = new Browser();
        await b.Login(user, "pw11");
        await b.Get(Menu + "SubMenuList.aspx?MenuId=01&DelMenuId=0140");
        Assert.Equal("1", Db.Exec("select count(*) from SUB_MENU where MENU_ID='0140'"));
        Db.Exec("delete from SUB_MENU where MENU_ID='0140'");
    }

    [Fact]
    public async Task AddSubMenuScriptKeepsTheMenuIdAsText()
    {
        var admin = await Admin();
        // The MenuId ends in a single quote, so the new sub-menu id becomes 01'41. The delete
        // statement doubles that quote, and it runs before the asserts so the row is removed even
        // when an assertion fails.
        await admin.Get(Menu + "AddSubMenu.aspx?MenuId=01'");
        await admin.Post(new() { ["MENU_ID"] = "41", ["MENU_NAME"] = Name("子菜单"), ["MENU_IMAGE"] = "item", ["MENU_CODE"] = "SystemSet/" + Name("t"), ["Button1"] = "确定" });
        Db.Exec("delete from SUB_MENU where MENU_ID='01''41'");
        Assert.Contains("增加成功", admin.Html);
        Assert.Contains(@"location.href='SubMenuList.aspx?MenuId=01\u0027';", admin.Html);
    }

    // ---- helpers: what a person does through the pages ----

    static string Name(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>
    /// A sign-in counts as successful only when the fresh browser ends on default.aspx, compared
    /// ignoring case. Any other landing page, such as the login form showing an error, gives false.
    /// </summary>
    static async Task<bool> LogsIn(string user, string pwd)
    {
        var b = new Browser();
        await b.Login(user, pwd);
        return b.Url.EndsWith("/default.aspx", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// RoleEdit opened without a RoleId gives a blank form. After the success message, the new id
    /// is scraped from the role list by name.
    /// </summary>
    static async Task<string> AddRole(Browser admin, string name)
    {
        await admin.Get(Role + "RoleEdit.aspx");
        await admin.Post(new() { ["ROLE_NAME"] = name, ["Button1"] = "确定" });
        Assert.Contains("操作成功", admin.Html);
        return await RoleIdOf(admin, name);
    }

    /// <summary>
    /// Reads the id from the role's SetRole link, with the ampersand either raw or encoded as
    /// &amp;amp;. The name must be followed directly by a quote, so a link ending in
    /// RoleId=12&amp;amp;RoleName=rab12cd34" gives "12". The name goes into the pattern unescaped,
    /// and the GUID-based names here contain no regex characters. With no match, the result is
    /// empty.
    /// </summary>
    static async Task<string> RoleIdOf(Browser admin, string name)
    {
        await admin.Get(Role + "RoleList.aspx");
        return Regex.Match(admin.Html, $"SetRole\\.aspx\\?RoleId=(\\d+)&(?:amp;)?RoleName={name}\"").Groups[1].Value;
    }

    /// <summary>Ticks the master menu box and the given child boxes on SetRole and saves.</summary>
    static async Task Grant(Browser admin, string roleId, string roleName, string master, params string[] children)
    {
        // The master box posts as MENU_<id> with the id as its value, and the children post under
        // the bare master id as one comma-joined list. Master 01 with child 0105 therefore posts
        // MENU_01=01 and 01=0105.
        await admin.Get(Role + $"SetRole.aspx?RoleId={roleId}&RoleName={roleName}");
        await admin.Post(new() { ["MENU_" + master] = master, [master] = string.Join(",", children), ["OkBtn"] = "确定" });
        Assert.Contains("更新成功", admin.Html);
    }

    static async Task AddUser(Browser admin, string user, string pwd, string roleIds, string email = null, bool mail = false)
    {
        // The e-mail address defaults to one built from the user name. ActMail is added only when
        // mail is true, the way a ticked checkbox posts; an unticked one is left out of the form.
        await admin.Get(Urs + "AddUser.aspx");
        var f = new Dictionary<string, string>
        {
            ["UserName"] = user, ["YourName"] = "测试" + user, ["Email"] = email ?? user + "@example.test",
            ["Password"] = pwd, ["Password1"] = pwd, ["RoleId_List"] = roleIds, ["OkBtn"] = "确定"
        };
        if (mail) f["ActMail"] = "on";
        await admin.Post(f);
        Assert.Contains("增加成功", admin.Html);
    }

    /// <summary>The list row (a tr) that shows the given text in a cell.</summary>
    static string Row(string html, string text) =>
        Regex.Split(html, "<tr", RegexOptions.IgnoreCase).FirstOrDefault(r => r.Contains(">" + text + "<"));

    /// <summary>The form name of a control (id suffix) in the row that shows the text.</summary>
    static string Control(string html, string text, string id, bool required = true)
    {
        // Searches the row for a WebForms name such as prefix$ctl02$LinkButton1: word characters
        // and $ separators ending in $ plus the id. The \b keeps LinkButton1 from matching
        // LinkButton10. A missing row becomes an empty string, so the match fails; a required
        // control then fails the assertion, and any other lookup returns null.
        var m = Regex.Match(Row(html, text) ?? "", @"([\w$]+\$" + id + @")\b");
        if (required) Assert.True(m.Success, id + " not found for " + text);
        return m.Success ? m.Groups[1].Value : null;
    }

    /// <summary>A LinkButton click: __doPostBack with the control's name.</summary>
    static Task<string> ClickLink(Browser b, string name) =>
        b.Post(new() { ["__EVENTTARGET"] = name, ["__EVENTARGUMENT"] = "" });

    static async Task<string> ReadMailLog()
    {
        // The log path comes from the SYLELOR_MAIL environment variable. FileShare.ReadWrite
        // allows opening the file while the sink still holds it open for writing.
        using var fs = new FileStream(Environment.GetEnvironmentVariable("SYLELOR_MAIL"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        return await new StreamReader(fs).ReadToEndAsync();
    }

    /// <summary>The message as the sink prints it (one b'...' line each): the subject and the body, decoded.</summary>
    static string Decode(string msg)
    {
        // Only b'...' lines are kept, with their inner text captured. The first empty line splits
        // headers from body; if there is none, IndexOf gives -1, the headers come out empty and
        // every line goes to the body.
        var lines = Regex.Matches(msg, @"^b'(.*)'\r?$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToList();
        int blank = lines.IndexOf("");
        string headers = string.Join("\n", lines.Take(blank)), body = string.Join("\n", lines.Skip(blank + 1));
        // The subject is a MIME encoded word, =?utf-8?B?...?= or =?utf-8?Q?...?=, and the captured
        // letter chooses base64 or quoted-printable decoding.
        var subject = Regex.Match(headers, @"^Subject: =\?utf-8\?([BQ])\?(.*)\?=$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
        string text = subject.Groups[1].Value.ToUpper() == "B" ? Encoding.UTF8.GetString(Convert.FromBase64String(subject.Groups[2].Value)) : QP(subject.Groups[2].Value);
        // A base64 body is rejoined without line breaks before decoding. A quoted-printable body
        // first drops its soft breaks, an = at the end of a line, so escapes split across lines
        // join up again.
        if (Regex.IsMatch(headers, @"Content-Transfer-Encoding: base64", RegexOptions.IgnoreCase))
            body = Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\n", "")));
        else if (Regex.IsMatch(headers, @"Content-Transfer-Encoding: quoted-printable", RegexOptions.IgnoreCase))
            body = QP(body.Replace("=\n", ""));
        // Returning the subject and the body together lets the callers search both with a single
        // Contains.
        return text + "\n" + body;
    }

    static string QP(string s)
    {
        // Bytes are collected instead of characters, so a character escaped as several =XX bytes
        // decodes as one UTF-8 character. For "=3D", byte 0x3D is added, and i += 2 together with
        // the loop step skips both hex digits. An = without two hex digits after it is copied as
        // it stands.
        var bytes = new List<byte>();
        for (int i = 0; i < s.Length; i++)
            if (s[i] == '=' && i + 2 < s.Length && Uri.IsHexDigit(s[i + 1]) && Uri.IsHexDigit(s[i + 2])) { bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16)); i += 2; }
            else bytes.AddRange(Encoding.UTF8.GetBytes(s[i].ToString()));
        return Encoding.UTF8.GetString(bytes.ToArray());
    }
}
