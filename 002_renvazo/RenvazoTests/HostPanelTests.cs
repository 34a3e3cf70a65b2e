/*
 * Drives the host control panel under user/. HostPanel is the shared fixture: it starts a Panel
 * and a YiranStandIn and registers the latter as server 1 through addserver. xUnit builds a new
 * test class instance for each test, so the client made in the constructor gives each test its own
 * session. A test opens an account, through the admin method set_addhost or a direct insert, logs
 * in with acclogin, and checks replies against the panel or against Yiran.State.xml, which Item
 * reads. All tests share the fixture's database and state file, so each uses its own account
 * names.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The served panel with the Yiran stand-in registered as its server 1 (through yiranajax.addserver).
/// </summary>
public class HostPanel : IDisposable
{
    /// <summary>
    /// Field initializers run before the constructor body, so Yiran.Point is ready when addserver
    /// is called.
    /// </summary>
    public readonly Panel Panel = new Panel();
    public readonly YiranStandIn Yiran = new YiranStandIn();

    public HostPanel()
    {
        // Registers the YiranStandIn on the loopback IP with ports 80 and 8080 and scripts
        // asp,php; the tests refer to this server as serverid 1, and the binding test relies on
        // the port list.
        Assert.Equal("1000", Panel.NewClient().Yiran("addserver", "name", "S1", "ip", "127.0.0.1", "port", Yiran.Point, "pass", YiranStandIn.Pass,
            "path", "D:\\web\\", "pool", "0", "domain", "s1.test", "siteport", "80,8080", "host", "asp,php"));
    }

    public void Dispose()
    {
        // The panel is disposed first, then the YiranStandIn fixture.
        Panel.Dispose();
        Yiran.Dispose();
    }
}

/// <summary>
/// The host control panel (user/): each job as a host, database or mail account holder does it,
/// through the pages and their Ajax calls, read back from the panel or the Yiran stand-in.
/// </summary>
public class HostPanelTests : IClassFixture<HostPanel>
{
    readonly HostPanel env;
    readonly Client c;

    public HostPanelTests(HostPanel env)
    {
        this.env = env;
        // One client per test instance, so the login and captcha state never carry over between
        // tests.
        c = env.Panel.NewClient();
    }

    // 经管理员的开通方法建主机 (每个测试一个账户)
    void NewHost(string acc, int maxdomain = 2, int maxsite = 1)
    {
        // Opens host acc for user demo on server 1 with the default password, 100 of space, main
        // domain acc.test and the given domain and site limits; the reply must be 1000.
        Assert.Equal("1000", c.Yiran("set_addhost", "serverid", "1", "username", "demo", "account", acc, "password", "pw", "websize", "100", "domainname", acc + ".test",
            "maxdomain", maxdomain, "maxsite", maxsite, "maxiis", "0", "maxcpu", "50", "host", "asp,", "endtime", "2030-01-01 00:00:00"));
    }

    // 建主机并登录, 返回主站点ID
    string Host(string acc, int maxdomain = 2, int maxsite = 1)
    {
        NewHost(acc, maxdomain, maxsite);
        Assert.Equal("1000", Login(acc, "pw", "host"));
        // getusersite separates sites with | and fields with commas, so splitting the whole reply
        // on commas gives the first site's id as element 0.
        return ((string)c.Yiran("getusersite")).Split(',')[0];
    }

    object Login(string acc, string pass, string method)
    {
        // The login page is loaded first so the captcha belongs to this session.
        c.Get("user/login.aspx");
        // The reply is returned unchecked so tests can assert refusals; method selects the account
        // kind: host, sql, mail or domain.
        return c.Yiran("acclogin", "account", acc, "password", pass, "method", method, "codenum", c.Captcha());
    }

    XElement Item(string name, string attr, string value)
    {
        // Reads the state file afresh on every call and returns the single element with that name
        // whose attribute equals value; Single throws when there is none or more than one.
        return XElement.Load(Path.Combine(env.Yiran.Folder, "Yiran.State.xml")).Descendants(name).Single(e => (string)e.Attribute(attr) == value);
    }

    [Fact]
    public void Login_refuses_wrong_password_and_captcha_and_logout_ends_it()
    {
        NewHost("log1");
        c.Get("user/myhost.aspx");
        // Without a login, myhost.aspx redirects to the login page.
        Assert.Equal("/user/login.aspx", c.Location);
        string code = c.Captcha();
        Assert.Equal("账户名或密码错误,请联系您的服务商取得更多的帮助", c.Yiran("acclogin", "account", "log1", "password", "bad", "method", "host", "codenum", code));
        // The code already spent on the bad-password attempt is refused even with the right
        // password, so a code works for only one try.
        Assert.Equal("验证码错误,请重新输入", c.Yiran("acclogin", "account", "log1", "password", "pw", "method", "host", "codenum", code));
        c.Captcha();
        // A new captcha is fetched but a wrong code is sent, and it is refused.
        Assert.Equal("验证码错误,请重新输入", c.Yiran("acclogin", "account", "log1", "password", "pw", "method", "host", "codenum", "0000"));
        Assert.Equal("1000", Login("log1", "pw", "host"));
        // After a host login the index links to myhost.aspx.
        Assert.Contains("id=\"indexurl\" href=\"myhost.aspx\"", c.Get("user/index.aspx"));
        Assert.Contains("<span id=\"account\">log1</span>", c.Get("user/myhost.aspx"));
        // Logout redirects to the login page, and the session no longer opens myhost.aspx.
        c.Get("user/user_logout.aspx");
        Assert.Equal("/user/login.aspx", c.Location);
        c.Get("user/myhost.aspx");
        Assert.Equal("/user/login.aspx", c.Location);
    }

    [Fact]
    public void Sites_add_within_plan_list_delete_and_pool_reset()
    {
        Host("site1", maxsite: 1);
        Assert.Contains("add_site(", c.Get("user/diy.aspx"));
        // maxsite 1 allows one site beyond the main one: the first add gives 1000 and the second
        // gets the limit message.
        Assert.Equal("1000", c.Yiran("add_site", "domainname", "b.site1.test", "path", "sub", "codenum", c.Captcha()));
        Assert.Equal("子目录已超过最大绑定数,请您与服务商联系取得更多的帮助", c.Yiran("add_site", "domainname", "c.site1.test", "path", "sub2", "codenum", c.Captcha()));
        string page = c.Get("user/myhost.aspx");
        Assert.Contains("getusersite()", page);
        string[] sites = ((string)c.Yiran("getusersite")).Split('|');
        Assert.Equal(2, sites.Length);
        // The added site ends with its path under the host folder, its domain:port binding and its
        // started state.
        Assert.EndsWith(",D:\\web\\site1\\sub,b.site1.test:80,start", sites[1]);
        // The site id is the first comma field of that site.
        Assert.True((bool)c.Yiran("delsite", "siteid", sites[1].Split(',')[0]));
        Assert.DoesNotContain("b.site1.test", (string)c.Yiran("getusersite"));
        // The pool name is taken from myhost.aspx; after resetpool the host element in the state
        // file carries a recycled attribute.
        Assert.True((bool)c.Yiran("resetpool", "poolname", Regex.Match(page, "id=\"poolname\">([^<]+)<").Groups[1].Value));
        Assert.NotNull(Item("host", "account", "site1").Attribute("recycled"));
    }

    [Fact]
    public void Domains_bind_and_unbind_within_plan_and_server_ports()
    {
        string id = Host("bind1", maxdomain: 2);
        Assert.Contains("<option value=\"8080\">8080</option>", c.Get("user/sethost.aspx?siteid=" + id));
        Func<string, string, string, object> bind = (d, port, m) => c.Yiran("binding", "domainname", d, "port", port, "siteid", id, "method", m);
        // Port 81 is not in the server's port list 80,8080, so the binding is refused.
        Assert.Equal("绑定端口验证出错", bind("x.bind1.test", "81", "add"));
        Assert.Equal("1000", bind("www.bind1.test", "8080", "add"));
        // maxdomain 2 counts the main domain as well: with it and www on 8080 bound, a third is
        // refused.
        Assert.Equal("您绑定的域名已经超过了最大绑定数,请联系您的服务商取得更多的帮助", bind("y.bind1.test", "80", "add"));
        // getdomain joins domain:port pairs with |.
        Assert.Equal("bind1.test:80|www.bind1.test:8080", c.Yiran("getdomain", "siteid", id));
        Assert.Equal("1000", bind("www.bind1.test", "8080", "del"));
        Assert.Equal("bind1.test:80", c.Yiran("getdomain", "siteid", id));
        // Even the main domain can be unbound, leaving no bindings.
        Assert.Equal("1000", bind("bind1.test", "80", "del"));
        env.Panel.Sql("update soldenex_webhost set maxdomain=1 where account='bind1'");
        // With no bindings left, lowering maxdomain to 1 in the panel still allows one new
        // binding.
        Assert.Equal("1000", bind("www.bind1.test", "80", "add"));
    }

    [Fact]
    public void Mime_maps_ip_denials_and_script_maps_set_and_read_back()
    {
        string id = Host("set1");
        c.Get("user/sethost.aspx?siteid=" + id);
        // Each add or delete answers 1000, and the matching get reads the list back; an empty list
        // reads back as the empty string.
        Assert.Equal("1000", c.Yiran("addmime", "mimename", ".apk", "mimetype", "application/x-apk", "siteid", id));
        Assert.Equal(".apk,application/x-apk", c.Yiran("getmime", "siteid", id));
        Assert.Equal("1000", c.Yiran("delmime", "mimename", ".apk", "siteid", id));
        Assert.Equal("", c.Yiran("getmime", "siteid", id));
        // Addresses are sent separated by \r and read back each followed by a semicolon.
        Assert.Equal("1000", c.Yiran("addipden", "ipden", "1.2.3.4\r5.6.7.8", "siteid", id));
        Assert.Equal("1.2.3.4;5.6.7.8;", c.Yiran("getipden", "siteid", id));
        Assert.Equal("1000", c.Yiran("addscript", "ext", ".php", "filename", "C:\\php\\php-cgi.exe", "siteid", id));
        Assert.Equal(".php,C:\\php\\php-cgi.exe", c.Yiran("getscript", "siteid", id));
        Assert.Equal("1000", c.Yiran("delscript", "ext", ".php", "siteid", id));
        Assert.Equal("", c.Yiran("getscript", "siteid", id));
    }

    [Fact]
    public void Index_error_pages_log_anti_leech_and_site_path_set_and_read_back()
    {
        string id = Host("diy1");
        c.Get("user/setdiyhost.aspx?siteid=" + id);
        // Index pages are sent one per line with \r; the value get reads them back unchanged.
        Assert.Equal("1000", c.Yiran("setindexpage", "indexpage", "index.php\rdefault.htm", "siteid", id));
        Assert.Equal("index.php\rdefault.htm", c.Yiran("setindexpage", "indexpage", "get", "siteid", id));
        Assert.Equal("1000", c.Yiran("seterrpage", "page404", "404.htm", "page500", "500.htm", "siteid", id));
        // page404=get reads back both error pages joined by |.
        Assert.Equal("404.htm|500.htm", c.Yiran("seterrpage", "page404", "get", "page500", "", "siteid", id));
        Assert.Equal("1000", c.Yiran("setlog", "method", "start", "siteid", id));
        Assert.Equal("start", c.Yiran("setlog", "method", "get", "siteid", id));
        Assert.Equal("1000", c.Yiran("setiisden", "passden", "diy1.test", "url", "http://diy1.test/no", "img", "jpg", "down", "zip", "name", "n", "time", "5", "method", "start", "siteid", id));
        // method get reads the seven settings back in the order the set call sent them, joined by
        // |.
        Assert.Equal("diy1.test|http://diy1.test/no|jpg|zip|n|5|start", c.Yiran("setiisden", "passden", "", "url", "", "img", "", "down", "", "name", "", "time", "", "method", "get", "siteid", id));
        Assert.Equal("1000", c.Yiran("setsitedir", "sitepath", "www", "method", "set", "siteid", id));
        // The site directory is read back with method get.
        Assert.Equal("www", c.Yiran("setsitedir", "sitepath", "", "method", "get", "siteid", id));
    }

    [Fact]
    public void Folders_list_permissions_compress_extract_and_ftp_password()
    {
        Host("dir1");
        // Files are written straight into the fixture's ftp folder for the account, so the listing
        // starts from known content.
        string pics = Path.Combine(env.Yiran.Folder, "ftp", "dir1", "pics");
        Directory.CreateDirectory(pics);
        File.WriteAllText(Path.Combine(pics, "a.txt"), "abc");
        Assert.Contains("getuserdir(", c.Get("user/sethostdir.aspx"));
        // Paths use | as separator and a lone | is the root, which holds only pics.
        Assert.Equal("pics", c.Yiran("getuserdir", "path", "|"));
        // getuserfile lists name and size first; a.txt holds 3 bytes.
        Assert.StartsWith("a.txt,3,", (string)c.Yiran("getuserfile", "path", "|pics"));
        Assert.Equal("1000", c.Yiran("setdir", "path", "|pics", "iis", "read", "users", "full", "method", "set", "codenum", c.Captcha()));
        // setdir stores users=full on the dir element for pics in the state file.
        Assert.Equal("full", (string)Item("dir", "path", "pics").Attribute("users"));

        Assert.Contains("rar(", c.Get("user/myrar.aspx"));
        Assert.Equal("1000", c.Yiran("rar", "path", "pics", "status", "rar", "codenum", c.Captcha()));
        // Compressing pics leaves pics.zip at the root.
        Assert.StartsWith("pics.zip,", (string)c.Yiran("getuserfile", "path", "|"));
        Directory.Delete(pics, true);
        // The folder is deleted on disk first, so a.txt can only come back from extracting the
        // archive.
        Assert.Equal("1000", c.Yiran("rar", "path", "pics.zip", "status", "unrar", "codenum", c.Captcha()));
        Assert.StartsWith("a.txt,3,", (string)c.Yiran("getuserfile", "path", "|pics"));

        Assert.Equal("验证码错误,请重新输入,看不清请点击图片刷新", c.Yiran("edithostpass", "password", "ftp2", "codenum", "0000"));
        Assert.Equal("1000", c.Yiran("edithostpass", "password", "ftp2", "codenum", c.Captcha()));
        // The state file keeps the FTP password in the form HostApi.ftpmd5 produces, which the
        // test computes itself.
        Assert.Equal(new soldenex.com.HostApi().ftpmd5("ftp2"), (string)Item("host", "account", "dir1").Attribute("password"));
        // The old password is now refused and the new one accepted.
        Assert.Equal("账户名或密码错误,请联系您的服务商取得更多的帮助", Login("dir1", "pw", "host"));
        Assert.Equal("1000", Login("dir1", "ftp2", "host"));
    }

    [Theory]
    [InlineData("mssql")]
    [InlineData("mysql")]
    public void Database_password_changes_on_server_and_panel(string type)
    {
        string db = type + "1";
        // set_addsql opens a database of the given type for demo on server 1.
        Assert.Equal("1000", c.Yiran("set_addsql", "datatype", type, "serverid", "1", "username", "demo", "account", db, "password", "old", "datasize", "50", "endtime", "2030-01-01 00:00:00"));
        Assert.Equal("1000", Login(db, "old", "sql"));
        Assert.Contains("id=\"indexurl\" href=\"set" + type + ".aspx\"", c.Get("user/index.aspx"));
        Assert.Contains("<span id=\"dataname\">" + db + "</span>", c.Get("user/set" + type + ".aspx"));
        // The method name is built from type, so it is editmssqlpass or editmysqlpass.
        Assert.Equal("1000", c.Yiran("edit" + type + "pass", "newpass", "new1", "codenum", c.Captcha()));
        // The db element's password equals the new password as sent.
        Assert.Equal("new1", (string)Item("db", "name", db).Attribute("password"));
        // Logging out first lets the same client try both passwords.
        c.Get("user/user_logout.aspx");
        Assert.Equal("账户名或密码错误,请联系您的服务商取得更多的帮助", Login(db, "old", "sql"));
        Assert.Equal("1000", Login(db, "new1", "sql"));
    }

    [Fact]
    public void Mail_users_add_within_limits_edit_delete_and_change_domain()
    {
        // The mail account is inserted directly with 100 of space and at most 2 mailboxes.
        env.Panel.Sql("insert into soldenex_mail (username,account,password,serverip,maildomain,mailsize,maxmail,endtime) values ('demo','mail1','mpw','127.0.0.1','m1.test',100,2,'2030-01-01 00:00:00')");
        Assert.Equal("1000", Login("mail1", "mpw", "mail"));
        Assert.Contains("addmailuser(", c.Get("user/mymail_add.aspx"));
        Assert.Contains("<span id=\"serverip\">127.0.0.1</span>", c.Get("user/mymail_add.aspx"));
        // Each call fetches a fresh captcha on the same client.
        Func<string, string, object> add = (u, size) => c.Yiran("addmailuser", "mailuser", u, "mailpass", "p", "mailsize", size, "codenum", c.Captcha());
        Assert.Equal("1000", add("u1", "40"));
        // 101 alone exceeds the 100 total and is refused.
        Assert.Equal("邮箱空间错误", add("u2", "101"));
        Assert.Equal("1000", add("u2", "50"));
        // The count limit of 2 stops u3 even though its 10 would still fit, since 40+50+10 is 100.
        Assert.Equal("邮箱数量已满", add("u3", "10"));
        Assert.Equal("1000", c.Yiran("editmailuser", "mailuser", "u1", "mailpass", "p", "mailsize", "50", "codenum", c.Captcha()));
        // getmailinfo lists user, password and size, each entry followed by |.
        Assert.Equal("u1,p,50|u2,p,50|", c.Yiran("getmailinfo"));
        Assert.True((bool)c.Yiran("delmailuser", "mailuser", "u1"));
        Assert.Equal("u2,p,50|", c.Yiran("getmailinfo"));
        // Changing the mail domain also moves existing mailboxes: u2's element gets the new
        // domain.
        Assert.Equal("1000", c.Yiran("editmaildomain", "newdomain", "n1.test", "codenum", c.Captcha()));
        Assert.Contains("<span id=\"maildomain\">n1.test</span>", c.Get("user/mymail.aspx"));
        Assert.Equal("n1.test", (string)Item("mail", "user", "u2").Attribute("domain"));
    }

    [Fact]
    public void Domain_account_opens_domain_and_dns_pages_only()
    {
        env.Panel.Sql("insert into soldenex_domain (username,sld,tld,password) values ('demo','dom1','com','dpw')");
        // A domain account logs in as sld.tld.
        Assert.Equal("1000", Login("dom1.com", "dpw", "domain"));
        Assert.Contains("id=\"indexurl\" href=\"mydomain.aspx\"", c.Get("user/index.aspx"));
        Assert.DoesNotContain("没有管理", c.Get("user/mydomain.aspx"));
        Assert.DoesNotContain("没有管理", c.Get("user/mydns.aspx"));
        // A domain account gets the no-permission notice on the host page.
        Assert.Contains("该账户没有管理主机空间的权限", c.Get("user/myhost.aspx"));
        // The last response was sent as UTF-8.
        Assert.EndsWith("charset=utf-8", c.ContentType);
    }
}
