/*
 * Drives the admin pages over HTTP the way an admin uses them. Each test opens a client on the
 * shared Panel fixture, logs in through Admin, then submits forms or calls c.Yiran methods and
 * checks both the replies and the pages read back afterwards. The Panel and YiranStandIn fixtures
 * are shared by every test in the class, so rows one test writes stay visible to the next. For
 * that reason tests use their own product and server names, and Server inserts under a not-exists
 * guard. DelLink takes the keyed delete link from a list page, so deletions go through the link
 * the panel itself offers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

/// <summary>
/// The admin area, part 1, as the admin uses it over HTTP: login, site settings, products and
/// servers (these against the Yiran stand-in).
/// </summary>
public class AdminSettingsTests : IClassFixture<Panel>, IClassFixture<YiranStandIn>
{
    /// <summary>
    /// Relative path of the admin login form, shared by Admin and the login test so both post to
    /// the same page.
    /// </summary>
    const string Login = "manage/admin_login.aspx";
    readonly Panel panel;
    readonly YiranStandIn yiran;

    public AdminSettingsTests(Panel panel, YiranStandIn yiran)
    {
        this.panel = panel;
        this.yiran = yiran;
    }

    Client Admin()
    {
        // A fresh client per call gives each test its own session, and the captcha is fetched on
        // that same client so the code belongs to the session that submits it.
        Client c = panel.NewClient();
        c.Submit(Login, "adminlogin", "Username", "admin", "Password", "admin888", "Codenum", c.Captcha());
        // The login only counts if the client ends on manage/index.aspx; otherwise this assert
        // fails the calling test before any admin call runs.
        Assert.EndsWith("manage/index.aspx", c.Location);
        return c;
    }

    // 列表页上的删除链接 (带页面给出的 key)
    static string DelLink(string page, object id)
    {
        // Matches a link of the form name.aspx?del=yes&id=ID&key=WORD whose ampersands appear as
        // &amp; in the HTML, then decodes them so the result can be appended to manage/. For id 7,
        // page text list.aspx?del=yes&amp;id=7&amp;key=ab12 becomes
        // list.aspx?del=yes&id=7&key=ab12. The id is placed into the pattern as text, so it
        // matches the number literally.
        return HttpUtility.HtmlDecode(Regex.Match(page, "[a-z_]+\\.aspx\\?del=yes&amp;id=" + id + "&amp;key=\\w+").Value);
    }

    // 服务器 127.0.0.1 (Yiran 替身) 的 id
    object Server()
    {
        // Inserts the loopback server only when no row with that IP exists yet, so several tests
        // on the shared fixture can call this and still find exactly one row. Port and password
        // come from the YiranStandIn fixture so the panel can reach it; the server test uses
        // localhost and later another address, so it never collides with this row.
        panel.Sql("insert into soldenex_server (servername,serverip,serverport,serverpath,serverpass,sitepool,host) select 'yiran','127.0.0.1',@port,'D:\\web\\',@pass,0,'htm,asp' where not exists (select 1 from soldenex_server where serverip='127.0.0.1')",
            "@port", yiran.Point, "@pass", YiranStandIn.Pass);
        // Returns the row's id whether this call inserted it or an earlier test did.
        return panel.Sql("select id from soldenex_server where serverip='127.0.0.1'");
    }

    [Fact]
    public void AdminLoginRefusesWrongPasswordOrCaptchaAndLogsOut()
    {
        Client c = panel.NewClient();
        // One captcha code serves the wrong-password attempt here and is replayed later in the
        // loop.
        string code = c.Captcha();
        Assert.Contains("用户名或密码错误", c.Submit(Login, "adminlogin", "Username", "admin", "Password", "admin8", "Codenum", code));
        // Neither a made-up code nor the code already spent on the failed attempt may log in;
        // after each try, main.aspx must send the client back to the login page, which shows the
        // session holds no admin.
        foreach (string used in new[] { "00000", code })
        {
            c.Submit(Login, "adminlogin", "Username", "admin", "Password", "admin888", "Codenum", used);
            c.Get("manage/main.aspx");
            Assert.EndsWith("admin_login.aspx", c.Location);
        }
        // A newly fetched code together with the right password succeeds, and the returned page
        // names the admin.
        string page = c.Submit(Login, "adminlogin", "Username", "admin", "Password", "admin888", "Codenum", c.Captcha());
        Assert.Contains("<span id=\"admin\">admin</span>", page);
        // main.aspx shows the sales-mode text, which depends on the reseller test having restored
        // sales mode in its finally block.
        Assert.Contains("销售模式", c.Get("manage/main.aspx"));
        // After logout the same session is sent back to the login page again.
        c.Get("manage/admin_logout.aspx");
        c.Get("manage/main.aspx");
        Assert.EndsWith("admin_login.aspx", c.Location);
    }

    [Fact]
    public void SiteInfoSmtpAndSkinAreSavedAndShown()
    {
        Client c = Admin();
        c.Submit("manage/siteinfo.aspx", "Savesiteinfo", "Sitename", "星辰主机", "Sitekeyword", "主机,域名", "Sitedescription", "虚拟主机",
            "Sitemenu", "<li><a href=\"../index.aspx\">Home</a></li>", "Sitecopyright", "<li>(c) Renvazo</li>");
        string page = c.Get("manage/main.aspx");
        Assert.Contains("<title>星辰主机</title>", page);
        Assert.Contains(">Home</a>", page);
        Assert.Contains("(c) Renvazo", page);
        // Assert.Equal compares with object equality here, so the reply must be a boolean true; a
        // string "true" would not match.
        Assert.Equal(true, c.Yiran("savesmtpinfo", "mailname", "admin@renvazo.test", "smtpserver", "127.0.0.1", "smtpuser", "mailer", "smtppass", "secret"));
        Assert.Contains("value=\"admin@renvazo.test\"", c.Get("manage/siteinfo.aspx"));
        Assert.Equal(true, c.Yiran("saveskin", "siteskin", "2"));
        // Skin 2 is accepted and skin 0 refused, and set_manage.aspx still shows 2 afterwards, so
        // a refused value leaves the stored skin unchanged.
        Assert.Equal(false, c.Yiran("saveskin", "siteskin", "0"));
        Assert.Contains("id=\"siteskin\" value=\"2\"", c.Get("manage/set_manage.aspx"));
    }

    [Fact]
    public void ResellerModeKeepsUpstreamAccountAndClosesServerPages()
    {
        Client c = Admin();
        // The finally block puts sales mode back even when an assert fails, because the shared
        // Panel fixture is used by other tests that expect sales mode.
        try
        {
            // sales=no switches to reseller mode; the upstream API address, key, user and password
            // are stored and shown again on siteinfo.aspx.
            Assert.Equal(true, c.Yiran("setsales", "sales", "no", "url", "http://127.0.0.1:9/yiranapi.aspx", "code", "k3y", "user", "reseller1", "pass", "rpass"));
            string page = c.Get("manage/siteinfo.aspx");
            Assert.Contains("value=\"http://127.0.0.1:9/yiranapi.aspx\"", page);
            Assert.Contains("value=\"reseller1\"", page);
            Assert.Contains("代理模式", c.Get("manage/main.aspx"));
            // In reseller mode the server pages are closed and only show a notice that server
            // operations belong to sales mode.
            Assert.Contains("服务器相关操作仅提供给销售模式使用", c.Get("manage/server_add.aspx"));
            // A sales value that is neither yes nor no, here maybe, is refused with false.
            Assert.Equal(false, c.Yiran("setsales", "sales", "maybe", "url", "", "code", "", "user", "", "pass", ""));
        }
        finally
        {
            // The reply is not checked here; the assert after the finally confirms that sales mode
            // is back.
            c.Yiran("setsales", "sales", "yes", "url", "", "code", "", "user", "", "pass", "");
        }
        Assert.Contains("销售模式", c.Get("manage/main.aspx"));
    }

    [Fact]
    public void PaymentAndRegistrarAccountsAreSavedAndShown()
    {
        Client c = Admin();
        Assert.Equal(true, c.Yiran("setpayapi", "payid", "5", "username", "2088001", "password", "alikey"));
        // payid 5 is accepted and payid 7 refused, and only the accepted account then shows on
        // payapi.aspx.
        Assert.Equal(false, c.Yiran("setpayapi", "payid", "7", "username", "x", "password", "y"));
        Assert.Contains("value=\"2088001\"", c.Get("manage/payapi.aspx"));
        Assert.Equal(true, c.Yiran("setdomapi", "apiid", "4", "username", "netuser", "password", "netpass", "email", "dns@renvazo.test", "tld", "com,net"));
        string page = c.Get("manage/domainapi.aspx");
        Assert.Contains("value=\"netuser\"", page);
        Assert.Contains("value=\"dns@renvazo.test\"", page);
    }

    [Fact]
    public void LevelPricesOutOfRangeFallBackToFullPrice()
    {
        Client c = Admin();
        // Values inside the range are saved as given, and 85 is read back on shop_price.aspx.
        Assert.Equal(true, c.Yiran("setprice", "salesprice", "95", "vipprice", "85", "advprice", "75"));
        Assert.Contains("value=\"85\"", c.Get("manage/shop_price.aspx"));
        // Out-of-range input is not refused, since the call still returns true, but replaced: 0
        // and 101 lie outside the bounds and abc is not a number. All three fall back to 100, so
        // the page then holds exactly three value="100" fields.
        Assert.Equal(true, c.Yiran("setprice", "salesprice", "0", "vipprice", "101", "advprice", "abc"));
        Assert.Equal(3, Regex.Matches(c.Get("manage/shop_price.aspx"), "value=\"100\"").Count);
    }

    [Fact]
    public void HostPlanIsAddedEditedLockedAndDeleted()
    {
        Client c = Admin();
        // plan is a flat list of field names and values; index 1 is the Shopname value and index 9
        // the hostscript value, which the edit step overwrites.
        string[] plan = { "Shopname", "HostA", "Shopinfo", "入门型", "Shopprice", "120", "Shopyear", "12", "hostscript", "asp,php", "Websize", "200",
            "Maxdomain", "3", "Maxsite", "2", "Maxiis", "100", "Maxcpu", "10", "Mssql", "50", "Mysql", "0", "Mailsize", "100", "Maxmail", "5" };
        string page = c.Submit("manage/shop_host.aspx", "shophost", plan);
        Assert.Contains("主机脚本支持:asp,php 空间大小:200M", page);
        // Posting the same plan again is refused with the already-exists message, so a plan name
        // cannot be added twice.
        Assert.Contains("该主机套餐已存在", c.Submit("manage/shop_host.aspx", "shophost", plan));
        // A new client with no login sees the plan on the public plan page.
        Assert.Contains("HostA", panel.NewClient().Get("webhost/hoststyle.aspx"));
        object id = panel.Sql("select id from soldenex_shop where shopname='HostA'");
        plan[1] = "HostB";
        plan[9] = "aspx";
        // The same field list goes to the edit page, with the row id in the query string, to
        // rename the plan and change its scripts.
        c.Submit("manage/shop_host_edit.aspx?id=" + id, "SaveShop", plan);
        Assert.Contains("主机脚本支持:aspx 空间大小:200M", c.Get("manage/shop_host.aspx"));
        // lockshop toggles the plan, and yes is the reply for a plan that was unlocked; the locked
        // plan disappears from the public page.
        Assert.Equal("yes", c.Yiran("lockshop", "shopid", id));
        Assert.DoesNotContain("HostB", panel.NewClient().Get("webhost/hoststyle.aspx"));
        // Deletion goes through the keyed link that the list page gives for this id.
        c.Get("manage/" + DelLink(c.Get("manage/shop_host.aspx"), id));
        Assert.DoesNotContain("HostB", c.Get("manage/shop_host.aspx"));
    }

    [Fact]
    public void DiyHostPricesReachThePublicDiyPage()
    {
        Client c = Admin();
        // Takes the DIY price XML out of the textarea, HTML-decoded and with leading whitespace
        // trimmed, so the websize section can be edited as plain text.
        string xml = HttpUtility.HtmlDecode(Regex.Match(c.Get("manage/shop_diyhost.aspx"), "<textarea[^>]*>([^<]*)</textarea>").Groups[1].Value).TrimStart();
        Assert.Contains("<websize>", xml);
        // Inserts an item of 800 at price 33 as the first child of websize and saves the whole XML
        // back. The public page then lists it as 800 M at 33 per month.
        c.Submit("manage/shop_diyhost.aspx", "Savediyhost", "Diyinfo", Regex.Replace(xml, "<websize>", "<websize><item price=\"33\">800</item>"));
        Assert.Contains("800 M -- 33元/月", panel.NewClient().Get("webhost/index.aspx"));
    }

    [Fact]
    public void DomainProductSellsItsSuffixUnlessLockedOrDeleted()
    {
        Client c = Admin();
        Client visitor = panel.NewClient();
        // Before any net product exists, the suffix check refuses the name.
        Assert.Equal(false, visitor.Yiran("chkdomain", "sld", "renvazo", "tld", "net"));
        string[] product = { "Shopname", "net 域名", "Domaintype", "net", "Domaininfo", "国际域名", "Domainprice", "60" };
        Assert.Contains("net 域名", c.Submit("manage/shop_domain.aspx", "Saveshop", product));
        // A second product with the same suffix is refused as an existing domain type.
        Assert.Contains("该域名类型已存在", c.Submit("manage/shop_domain.aspx", "Saveshop", product));
        // Once the product exists, the visitor's check accepts the same name.
        Assert.Equal(true, visitor.Yiran("chkdomain", "sld", "renvazo", "tld", "net"));
        object id = panel.Sql("select id from soldenex_shop where shopclass='domain' and shopitem='net'");
        // Locking (reply yes) makes the check refuse again; a second call (reply no) unlocks it.
        Assert.Equal("yes", c.Yiran("lockshop", "shopid", id));
        Assert.Equal(false, visitor.Yiran("chkdomain", "sld", "renvazo", "tld", "net"));
        Assert.Equal("no", c.Yiran("lockshop", "shopid", id));
        // The edit form needs the product's ShopID as well as the row id in the URL, so it is read
        // from the row first.
        object shopid = panel.Sql("select shopid from soldenex_shop where id=@id", "@id", id);
        c.Submit("manage/shop_domain_edit.aspx?id=" + id, "SaveShop", "ShopID", shopid.ToString(), "Shopname", "NET", "Domaintype", "net", "Shopinfo", "国际域名", "Shopprice", "75");
        // The list row shows the new name and the price raised from 60 to 75.
        Assert.Contains("<td>NET</td><td>net</td><td>国际域名</td><td>75</td>", c.Get("manage/shop_domain.aspx"));
        c.Get("manage/" + DelLink(c.Get("manage/shop_domain.aspx"), id));
        // After deletion the suffix is no longer sold.
        Assert.Equal(false, visitor.Yiran("chkdomain", "sld", "renvazo", "tld", "net"));
    }

    [Fact]
    public void DatabaseAndMailPlansAreAddedEditedAndShown()
    {
        Client c = Admin();
        // Database plans take their size from Shopitem, so 100 is shown as 100 M.
        string page = c.Submit("manage/shop_datamail.aspx", "SaveShop", "Shopname", "MySQL100", "Shoptype", "mysql", "Shopinfo", "", "Shopprice", "50", "Shopyear", "12", "Shopitem", "100");
        Assert.Contains("数据库大小:100 M", page);
        Assert.Contains("MySQL100", panel.NewClient().Get("webhost/database.aspx"));
        object id = panel.Sql("select id from soldenex_shop where shopname='MySQL100'");
        object shopid = panel.Sql("select shopid from soldenex_shop where id=@id", "@id", id);
        // Editing needs the ShopID read from the row, as with domain products.
        c.Submit("manage/shop_datamail_edit.aspx?id=" + id, "SaveShop", "ShopID", shopid.ToString(), "Shopname", "MySQL200", "Shoptype", "mysql", "Shopinfo", "", "Shopprice", "80", "Shopyear", "12", "Shopitem", "200");
        Assert.Contains("数据库大小:200 M", c.Get("manage/shop_datamail.aspx"));
        // Mail plans pack size and mailbox count into Shopitem as size|count, so 500|20 shows as
        // 500 M with 20 mailboxes.
        page = c.Submit("manage/shop_datamail.aspx", "SaveShop", "Shopname", "Mail500", "Shoptype", "mail", "Shopinfo", "", "Shopprice", "90", "Shopyear", "12", "Shopitem", "500|20");
        Assert.Contains("邮局大小:500 M 邮箱数量:20 个", page);
    }

    [Fact]
    public void ServerIsAddedTestedEditedMovedAndDeleted()
    {
        Client c = Admin();
        // server is a flat list of field names and values for addserver; index 1 is the name and
        // index 11 the pool value, and the edit step changes both.
        object[] server = { "name", "S1", "ip", "localhost", "port", yiran.Point, "pass", YiranStandIn.Pass, "path", "D:\\web", "pool", "0", "domain", "s1.renvazo.test", "siteport", "80", "host", "htm,asp" };
        // addserver replies 1000 on success; the same IP a second time is refused with the
        // empty-or-existing IP message.
        Assert.Equal("1000", c.Yiran("addserver", server));
        Assert.Equal("服务器IP为空或已存在", c.Yiran("addserver", server));
        // With pool 0 the server is listed as giving each site its own process pool.
        Assert.Contains("站点使用独立进程池", c.Get("manage/server_add.aspx"));
        // testserver must report the contents of Soldenex.Code from the YiranStandIn folder as the
        // machine code, which shows the panel reached the fixture's port.
        Assert.Contains("机器码:" + File.ReadAllText(Path.Combine(yiran.Folder, "Soldenex.Code")), (string)c.Yiran("testserver", "serverip", "localhost"));
        object id = panel.Sql("select id from soldenex_server where serverip='localhost'");
        server[1] = "S2";
        server[11] = "5";
        // editserver takes the same fields with the row id appended at the end.
        Assert.Equal(true, c.Yiran("editserver", server.Concat(new[] { "id", id }).ToArray()));
        Assert.Contains("value=\"S2\"", c.Get("manage/server_edit.aspx?id=" + id));
        // Changing the server IP needs a captcha: a wrong code is refused, a fresh one gives 1000,
        // and testserver then works against the new address.
        Assert.Contains("验证码错误", (string)c.Yiran("changeserverip", "serverip", "localhost", "newip", "127.0.0.3", "code", "00000"));
        Assert.Equal("1000", c.Yiran("changeserverip", "serverip", "localhost", "newip", "127.0.0.3", "code", c.Captcha()));
        // Pool 5 is now listed as five sites sharing one pool.
        Assert.Contains("5个站点共享同一进程池", c.Get("manage/server_add.aspx"));
        Assert.Contains("机器码", (string)c.Yiran("testserver", "serverip", "127.0.0.3"));
        // del=yes without the key does not delete; the page returned still lists the server.
        Assert.Contains("127.0.0.3", c.Get("manage/server_add.aspx?del=yes&id=" + id));
        // The keyed link from the list page does delete it.
        c.Get("manage/" + DelLink(c.Get("manage/server_add.aspx"), id));
        Assert.DoesNotContain("127.0.0.3", c.Get("manage/server_add.aspx"));
    }

    // 只有管理员会话 (未打开转移页面, 没有记录的主人): 转移被拒绝, 而非出错
    [Fact]
    public void HandOverWithoutOwnerIsRefused()
    {
        // The target user is inserted so that the refusal cannot come from a missing target; the
        // sld and account used match no record at all.
        panel.Sql("insert into soldenex_user (username) values ('pushto')");
        Client c = Admin();
        Assert.Equal("转移的记录不存在或不属于您", c.Yiran("pushdomain", "sld", "none", "tld", "com", "pushtouser", "pushto", "codenum", c.Captcha()));
        Assert.Equal("转移的记录不存在或不属于您", c.Yiran("pushhost", "account", "none", "pushtouser", "pushto", "codenum", c.Captcha()));
    }

    [Fact]
    public void IisServerAndServicesRestartWithAdminPasswordAndCaptcha()
    {
        // Registers the loopback server so that reset_services.aspx lists it.
        Server();
        Client c = Admin();
        Assert.Contains("value=\"127.0.0.1\"", c.Get("manage/reset_services.aspx"));
        // One captcha code is reused for every call below, and each is accepted, so these admin
        // actions take the same code more than once.
        string code = c.Captcha();
        Assert.Equal("1000", c.Yiran("iisreset", "serverip", "127.0.0.1", "method", "restart", "logpass", "admin888", "code", code));
        Assert.Equal("1000", c.Yiran("resetserver", "serverip", "127.0.0.1", "logpass", "admin888", "code", code));
        Assert.Equal("1000", c.Yiran("resetservice", "serverip", "127.0.0.1", "servername", "MSSQLSERVER", "method", "stop", "logpass", "admin888", "code", code));
        // Stopping MSSQLSERVER gives 1000, while pausing MySQL does not.
        Assert.NotEqual("1000", c.Yiran("resetservice", "serverip", "127.0.0.1", "servername", "MySQL", "method", "pause", "logpass", "admin888", "code", code));
        // A wrong admin password and a wrong code each get their own message.
        Assert.Equal("登录密码错误,请重新输入", c.Yiran("iisreset", "serverip", "127.0.0.1", "method", "restart", "logpass", "admin8", "code", code));
        Assert.Equal("验证码错误,请重新输入", c.Yiran("resetserver", "serverip", "127.0.0.1", "logpass", "admin888", "code", "00000"));
    }

    [Fact]
    public void HostOpenedByHandShowsItsPoolAndSite()
    {
        object serverid = Server();
        // A customer row must exist so that the hand-opened host can be assigned to it.
        panel.Sql("insert into soldenex_user (username,password) values ('zhang','x')");
        Client c = Admin();
        Assert.Contains(">zhang</option>", c.Get("manage/set_myserver.aspx"));
        // set_addhost opens the host for that customer on the registered server with the given
        // limits; 1000 means success.
        Assert.Equal("1000", c.Yiran("set_addhost", "serverid", serverid, "username", "zhang", "account", "web1", "password", "pw123456", "websize", "100",
            "domainname", "web1.renvazo.test", "maxdomain", "5", "maxsite", "2", "maxiis", "50", "maxcpu", "10", "host", "htm,asp,", "endtime", "2030-01-01 00:00:00"));
        // The pool list for the server shows the pool yiranpool1 with the maxcpu value 10 and the
        // server IP, in that column order.
        Assert.Contains("<td>yiranpool1</td><td>10</td><td>127.0.0.1</td>", c.Get("manage/pool_manage.aspx?serverip=127.0.0.1"));
        // Site search finds the site by its pool name but not under an unrelated keyword.
        Assert.Contains("web1.renvazo.test", c.Get("manage/site_manage.aspx?keyword=yiranpool1"));
        Assert.DoesNotContain("web1.renvazo.test", c.Get("manage/site_manage.aspx?keyword=otherpool"));
    }

    [Fact]
    public void DatabasesAreBackedUpOnTheServer()
    {
        Server();
        Client c = Admin();
        Assert.Contains(">127.0.0.1</option>", c.Get("manage/database_back.aspx"));
        // Backup needs a captcha; a wrong code is refused before any work is done.
        Assert.Equal("验证码错误,请重新输入", c.Yiran("manage_backupsql", "serverip", "127.0.0.1", "method", "mysql", "codenum", "00000"));
        Assert.Equal("1000", c.Yiran("manage_backupsql", "serverip", "127.0.0.1", "method", "mysql", "codenum", c.Captcha()));
        // With a fresh code exactly one mysql_*.xml file appears in the back folder of the
        // YiranStandIn, and no other test writes there.
        Assert.Single(Directory.GetFiles(Path.Combine(yiran.Folder, "back"), "mysql_*.xml"));
    }
}
