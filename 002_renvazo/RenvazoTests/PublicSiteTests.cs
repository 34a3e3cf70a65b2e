/*
 * Drives the served public site over HTTP as an anonymous visitor and as logged-in members. The
 * checks cover home, login, registration, plan listings, the shop bag and checkout, top-up and
 * payment notification, news, and the service page. PublicSite is one fixture shared by every test
 * in the class. It starts the Yiran server and the outside services, and inserts server S1, the
 * plans with shop ids 2 to 6, and registrar account 2 for "com". The database is not reset between
 * tests, so each test works with its own member names and rows. Client keeps a session, and
 * Captcha() supplies the code that the login, registration and check methods require.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Xunit;

/// <summary>
/// The served panel for the public site: the Yiran stand-in registered as its server, the outside
/// services stand-in (registrar, whois) set in its web.config, and the plans on sale.
/// </summary>
public class PublicSite : IDisposable
{
    public readonly Panel Panel = new Panel();
    public readonly YiranStandIn Yiran = new YiranStandIn();
    readonly OutsideStandIn outside;

    public PublicSite()
    {
        // The outside services listen on the port the panel's web.config expects, which is why
        // that port comes from Panel.
        outside = new OutsideStandIn(Panel.OutsidePort);
        // Server S1 points at the Yiran process's port and password. The host plans are opened
        // there, so the ftp folder and state file can be checked later.
        Panel.Sql("insert into soldenex_server (servername,serverip,serverport,serverpath,serverpass,domainname,siteport,sitepool,host) values ('S1','127.0.0.1',@port,'D:\\web\\',@pass,'renvazo.test','80',0,'asp,mssql,mail')",
            "@port", Yiran.Point, "@pass", YiranStandIn.Pass);
        // The first shopitem field is the site type and the second its size. The mail plan "100|5"
        // later shows up as mailsize 100 and maxmail 5.
        Panel.Sql("insert into soldenex_shop (shopid,shopclass,shopname,shopitem,shopinfo,price,shopyear) values (2,'host','ASP 100M','asp|100|2|2|100|10|0|0|0|0','入门主机',100,12),"
            + "(3,'mssql','MSSQL 50M','50','',30,12),(4,'mail','邮局 5x100','100|5','',20,12),(5,'domain','.com 域名','com','',50,1),(6,'server','独立服务器','2U','双核',9000,12)");
        Panel.Sql("update soldenex_system set domuser2='enomacc',dompass2='p2',domtld2='com'");
    }

    public string Whois(string domain)
    {
        // A failed call yields "" instead of throwing, so the caller's StartsWith or Contains
        // assertion reports the mismatch.
        try { return (string)Panel.NewClient().Yiran("getwhois", "domainname", domain); }
        catch (Exception) { return ""; }
    }

    public void Dispose()
    {
        // The panel is disposed first, before the Yiran and outside processes that it calls.
        Panel.Dispose();
        Yiran.Dispose();
        outside.Dispose();
    }
}

public class PublicSiteTests : IClassFixture<PublicSite>
{
    readonly PublicSite site;
    readonly Panel panel;

    public PublicSiteTests(PublicSite site)
    {
        this.site = site;
        panel = site.Panel;
    }

    // 会员 (密码 123456)
    void NewUser(string name, int pay, string usertype = "price")
    {
        // pay is the member's balance in 元, and usertype sets the price level ("price" for
        // ordinary members, "vipsales" for the discounted reseller level used below).
        panel.Sql("insert into soldenex_user (username,password,usertype,pay) values (@u,'e10adc3949ba59abbe56e057f20f883e',@t,@p)", "@u", name, "@t", usertype, "@p", pay);
    }

    Client Login(string name)
    {
        Client c = panel.NewClient();
        // The login page is opened first so the session exists before the captcha is fetched and
        // submitted.
        c.Get("login.aspx");
        // Success answers "1000", sometimes followed by the page to go to next, so only the prefix
        // is checked.
        Assert.StartsWith("1000", (string)c.Ajax("renvazo.login", "mylogin", "username", name, "password", "123456", "remember", "no", "codenum", c.Captcha()));
        return c;
    }

    long Num(string sql, params object[] nameValues)
    {
        // Sql returns a scalar whose numeric type can vary, so it is widened to long for
        // comparison with literal counts.
        return Convert.ToInt64(panel.Sql(sql, nameValues));
    }

    [Fact]
    public void HomeShowsMenuNewsAndLoginStateLogoutEndsIt()
    {
        NewUser("homer", 42);
        panel.Sql("insert into soldenex_news (title,newstype,info) values ('开业公告','公告','本站开业')");
        Client c = panel.NewClient();
        string home = c.Get("index.aspx");
        Assert.Contains("<a href=\"domain/index.aspx\">域名注册</a>", home);
        // An empty userinfo div means nobody is logged in. The same marker is checked again after
        // logout.
        Assert.Contains("<div id=\"userinfo\"></div>", home);
        foreach (string page in new[] { "index.aspx", "login.aspx", "my/register.aspx" }) Assert.Contains("code.aspx\" alt=\"code\"", c.Get(page));
        // getnews joins entries with '|' and fields with ',', so the title appears between those
        // separators.
        Assert.Contains(",开业公告|", (string)c.Yiran("getnews", "newstype", ""));

        // A fresh client with an empty code gets the captcha error before the password is checked.
        Assert.Equal("验证码错误,请重新输入", panel.NewClient().Yiran("chklogin", "username", "homer", "password", "123456", "codenum", ""));
        Assert.Equal("1000", c.Yiran("chklogin", "username", "homer", "password", "123456", "codenum", c.Captcha()));
        Assert.Contains("<span class=\"user\">homer</span></li><li><span>用户级别：</span>普通会员</li><li><span>账户余额：</span>42 元", c.Get("index.aspx"));
        Assert.Contains("<div id=\"userinfo\"></div>", c.Get("logout.aspx"));
        // logined must be false after logout.aspx, so the page ends the session and does not just
        // hide it.
        Assert.Equal(false, c.Yiran("logined"));
    }

    [Fact]
    public void TestPageIsForTheAdminOnly()
    {
        Client c = panel.NewClient();
        c.Get("test.aspx");
        // Location holds the redirect target, so the assertion proves an anonymous visitor is sent
        // to the admin login instead of seeing test.aspx.
        Assert.Equal("/manage/admin_login.aspx", c.Location);
        c.Get("user/myhost.aspx");
        Assert.Equal("/user/login.aspx", c.Location);
    }

    [Fact]
    public void RegisterRefusesTakenNameAndWrongCaptcha()
    {
        Client c = panel.NewClient();
        // Every registration goes through the same session c, so the captcha checks below apply to
        // that one session.
        Func<string, string, string> register = (name, code) => c.Submit("my/register.aspx", "reg", "Username", name, "Password", "pw1", "Repassword", "pw1", "Province", "上海", "Codenum", code);
        register("newbie", "WRONG");
        Assert.EndsWith("/my/register.aspx", c.Location);
        Assert.Equal(0, Num("select count(*) from soldenex_user where username='newbie'"));

        string solved = c.Captcha();
        register("newbie", solved);
        Assert.Equal("/login.aspx", c.Location);
        Assert.Equal("上海|price", panel.Sql("select province || '|' || usertype from soldenex_user where username='newbie'"));
        // Reusing a code that already succeeded creates nothing, so a solved captcha works only
        // once.
        register("newbie2", solved);
        Assert.Equal(0, Num("select count(*) from soldenex_user where username='newbie2'"));

        // false means the name is not free, so the check ignores case ("NEWBIE" clashes with
        // "newbie").
        Assert.Equal(false, c.Yiran("chkuser", "username", "NEWBIE"));
        register("NEWBIE", c.Captcha());
        Assert.EndsWith("/my/register.aspx", c.Location);
        Assert.Equal(1, Num("select count(*) from soldenex_user where lower(username)='newbie'"));
    }

    [Fact]
    public void LoginRefusesWrongPasswordAndRemembersName()
    {
        NewUser("rememberme", 0);
        Client c = panel.NewClient();
        // The myurl parameter sets where a successful login sends the member, which shows up as
        // the "1000shopbag.aspx" answer later on.
        c.Get("login.aspx?myurl=shopbag.aspx");
        // Another session loading the login page must not change the code held in c's session.
        panel.NewClient().Get("login.aspx");
        string code = c.Captcha();
        Assert.Contains("用户名或密码错误", (string)c.Ajax("renvazo.login", "mylogin", "username", "rememberme", "password", "bad", "remember", "yes", "codenum", code));
        // The code was spent by the failed attempt above, so the right password with the same code
        // is still refused.
        Assert.Contains("验证码错误", (string)c.Ajax("renvazo.login", "mylogin", "username", "rememberme", "password", "123456", "remember", "yes", "codenum", code));
        Assert.Contains("验证码错误", (string)c.Ajax("renvazo.login", "mylogin", "username", "rememberme", "password", "123456", "remember", "yes", "codenum", "XXXXX"));
        Assert.Equal(false, c.Yiran("logined"));
        Assert.Equal("1000shopbag.aspx", c.Ajax("renvazo.login", "mylogin", "username", "rememberme", "password", "123456", "remember", "yes", "codenum", c.Captcha()));
        Assert.Equal(true, c.Yiran("logined"));
        c.Get("logout.aspx");
        // The remembered name is filled in after logout. An outside myurl is not followed: the
        // next login answers my/index.aspx instead.
        Assert.Contains("value=\"rememberme\" name=\"Yusername\"", c.Get("login.aspx?myurl=" + HttpUtility.UrlEncode("http://example.com/")));
        Assert.Equal("1000my/index.aspx", c.Ajax("renvazo.login", "mylogin", "username", "rememberme", "password", "123456", "remember", "yes", "codenum", c.Captcha()));
    }

    [Fact]
    public void DomainSearchedWhoisReadAndRegisteredThroughShopBag()
    {
        NewUser("domainer", 500);
        Client c = Login("domainer");
        Assert.Contains("yiranajax.chkdomain(", c.Get("domain/index.aspx"));
        Assert.Equal(true, c.Yiran("chkdomain", "sld", "pubdomain", "tld", "com"));
        // "org" has no registrar account in the fixture, so it is reported as not registrable.
        Assert.Equal(false, c.Yiran("chkdomain", "sld", "pubdomain", "tld", "org"));
        Assert.StartsWith("No match", site.Whois("pubdomain.com"));

        Assert.Contains("<span id=\"domain\"></span>", c.Get("domain/regdomain.aspx"));
        string page = c.Post("domain/regdomain.aspx", new Dictionary<string, string> { { "sld", "pubdomain" }, { "seltld", "com" } });
        Assert.Contains("<span id=\"domain\">pubdomain.com<br />", page);
        // Two years of the ".com" plan at 50 each give the 100 元 bag line checked below.
        page = c.Submit("domain/regdomain.aspx", "reg", "Yearnum", "2", "Password", "dpw", "Email", "d@example.com", "Name", "张三", "Ename", "Zhang San", "Tel", "010-1234567");
        Assert.Equal("/shopbag.aspx", c.Location);
        Assert.Contains("注册域名:pubdomain.com</td><td>100 元", page);

        // payonline answers "plan name,order id,yes,message|" for each bag entry. Here it returns
        // one entry paying 100.
        Assert.Matches("^.com 域名,\\d+,yes,已付款100元\\|$", (string)c.Yiran("payonline"));
        Assert.Contains("Domain Name: pubdomain.com<br>Registrar: enom", site.Whois("pubdomain.com"));
        // The balance drops from 500 to 400, and the order keeps status yes and the 2 years asked
        // for.
        Assert.Equal(400, Num("select pay from soldenex_user where username='domainer'"));
        Assert.Equal("yes|2", panel.Sql("select status || '|' || shopyear from soldenex_order where username='domainer'"));
    }

    [Fact]
    public void PlanPagesAndResellerPageList()
    {
        Client c = panel.NewClient();
        // Each listing page shows the shop rows of one shopclass: host plans here, then mssql,
        // server and mail.
        Assert.Contains("<td>入门主机</td><td>100 元</td><td>12</td><td><a href=\"set_hostaccount.aspx?shopid=2\">", c.Get("webhost/hoststyle.aspx"));
        Assert.Contains("<td>50 M</td><td></td><td>30 元</td><td>12</td><td><a href=\"set_dataaccount.aspx?shopid=3\">", c.Get("webhost/database.aspx"));
        Assert.Contains("<td>独立服务器</td><td>2U</td><td>双核</td>", c.Get("webhost/host.aspx"));
        string mail = c.Get("webmail/index.aspx");
        Assert.Contains("<td>邮局 5x100</td><td>100|5</td>", mail);
        Assert.Contains("<option value=\"4\">邮局 5x100</option>", mail);
        Assert.Contains("name=\"Yearnum\"", c.Get("webhost/index.aspx"));
        Assert.Contains("代理中心", c.Get("reseller/index.aspx"));
    }

    [Fact]
    public void HostDatabaseMailboxOrderedAndOpenedAtResellerPrice()
    {
        NewUser("buyer", 1000, "vipsales");
        Client c = Login("buyer");
        Assert.Contains("S1", c.Get("webhost/set_hostaccount.aspx?shopid=2"));
        Assert.Equal(true, c.Yiran("chkhostaccount", "account", "buyhost"));
        Assert.Equal("1000", c.Yiran("chkhostdomain", "id", "1", "domainname", "buyhost.example"));
        c.Submit("webhost/set_hostaccount.aspx?shopid=2", "saveaccount", "Account", "buyhost", "Password", "hp", "Repassword", "hp", "Domain", "buyhost.example");
        c.Submit("webhost/set_dataaccount.aspx?shopid=3", "buydata", "Dataaccount", "buydb", "Password", "dbp", "Repassword", "dbp");
        // The same mailbox is added twice, so the bag holds 4 rows before one is deleted.
        for (int i = 0; i < 2; i++) c.Submit("webmail/index.aspx", "addwebmail", "Shoplist", "4", "Mailaccount", "buymail", "Password", "mp", "Repassword", "mp", "Maildomain", "buymail.example");
        string bag = c.Get("shopbag.aspx");
        Assert.Equal(4, Regex.Matches(bag, "<tr class=\"row\">").Count);
        // Index 3 is the fourth delete link, the second mailbox. What remains is host, database
        // and mailbox.
        bag = c.Get("shopbag.aspx?del=yes&id=" + Regex.Matches(bag, "del=yes&amp;id=(\\d+)")[3].Groups[1].Value);
        Assert.Equal(3, Regex.Matches(bag, "<tr class=\"row\">").Count);
        Assert.Contains("主机账户:buyhost , 绑定域名:buyhost.example", bag);
        // The remaining total is 100 + 30 + 20 = 150. At the vipsales level the member pays 135,
        // and 1000 − 135 is the balance checked below.
        Assert.Contains("<span id=\"totalpay\">150</span> 元, 您应付: <span id=\"userpay\">135</span>", bag);

        string[] done = ((string)c.Yiran("payonline")).TrimEnd('|').Split('|');
        Assert.Equal(new[] { "ASP 100M", "MSSQL 50M", "邮局 5x100" }, done.Select(o => o.Split(',')[0]));
        Assert.All(done, o => Assert.Equal("yes", o.Split(',')[2]));
        Assert.Equal(1000 - 135, Num("select pay from soldenex_user where username='buyer'"));
        Assert.Equal(3, Num("select count(*) from soldenex_order where username='buyer' and status='yes'"));
        // The opened host appears as an ftp folder, and the database as an entry in the Yiran
        // process's state file.
        Assert.True(Directory.Exists(Path.Combine(site.Yiran.Folder, "ftp", "buyhost")));
        Assert.Contains("name=\"buydb\"", File.ReadAllText(Path.Combine(site.Yiran.Folder, "Yiran.State.xml")));
        Assert.Equal("buymail.example|100|5", panel.Sql("select maildomain || '|' || mailsize || '|' || maxmail from soldenex_mail where account='buymail'"));
    }

    [Fact]
    public void CheckoutRefusedBelowBagTotalAcceptedAtIt()
    {
        NewUser("poor", 10);
        Client c = Login("poor");
        c.Submit("webhost/set_dataaccount.aspx?shopid=3", "buydata", "Dataaccount", "poordb", "Password", "dbp", "Repassword", "dbp");
        // The bag total is 30 against a balance of 10, so the check reports a shortfall.
        Assert.Contains("余额不足", (string)c.Yiran("chkshopbag"));
        Assert.Equal("读取购物篮失败,请稍后再试", c.Yiran("payonline"));
        Assert.Equal(0, Num("select count(*) from soldenex_order where username='poor'"));
        Assert.Equal(10, Num("select pay from soldenex_user where username='poor'"));
        // A refused checkout keeps the bag row, creates no order and leaves the balance untouched.
        Assert.Equal(1, Num("select count(*) from soldenex_shopbag where username='poor'"));
        panel.Sql("update soldenex_user set pay=30 where username='poor'");
        // A balance exactly equal to the total of 30 is enough.
        Assert.Equal("1000", c.Yiran("chkshopbag"));
    }

    [Fact]
    public void TopUpGivesGatewayFormPerPaymentApiUnverifiedNotificationUnpaid()
    {
        panel.Sql("update soldenex_system set payuser2='cbacc',paypass2='cbkey',payuser5='2088001',paypass5='k3y'");
        NewUser("payer", 0);
        Client c = Login("payer");
        Assert.Contains("renvazo.pay_index.GetPayinfo(", c.Get("pay/index.aspx"));
        // Only payment APIs 2 and 5 have credentials set above, so only they report true.
        Assert.Equal(new object[] { false, true, false, false, true }, Enumerable.Range(1, 5).Select(i => c.Ajax("renvazo.pay_index", "PayApi", "apiid", i)).ToArray());
        string cb = (string)c.Ajax("renvazo.pay_index", "GetPayinfo", "pay", "100", "payid", "2");
        Assert.StartsWith("2|https://pay3.chinabank.com.cn/PayGate|payer|", cb);
        Assert.Contains("id=\"v_mid\" value=\"cbacc\"", cb);

        // 支付宝链接的签名, 以 pay/alipay.aspx 自己的 GetMD5/BubbleSort 验证
        string[] ali = ((string)c.Ajax("renvazo.pay_index", "GetPayinfo", "pay", "100", "payid", "5")).Split('|');
        // The answer is split on '|': index 1 is the gateway URL with the signed query, and index
        // 3 is the payment id used as out_trade_no below.
        NameValueCollection q = HttpUtility.ParseQueryString(ali[1].Substring(ali[1].IndexOf('?') + 1), Encoding.UTF8);
        // The signature recomputed here sorts the keys, drops empty values and the sign fields,
        // joins them as key=value with '&', appends the key and hashes the result.
        Func<NameValueCollection, string, string> sign = (f, key) => renvazo.pay_alipay.GetMD5(string.Join("&",
            renvazo.pay_alipay.BubbleSort(f.AllKeys).Where(k => f[k] != "" && k != "sign" && k != "sign_type").Select(k => k + "=" + f[k])) + key);
        Assert.Equal(sign(q, "k3y"), q["sign"]);
        Assert.Equal("payer", q["body"]);
        // Each GetPayinfo call above created a pending payment of 100, so there are two unpaid
        // rows.
        Assert.Equal(2, Num("select count(*) from soldenex_pay where username='payer' and status='no' and pay=100"));

        // 签名正确的到账通知, 但支付宝不能确认 (notify_verify 无回答): 不入账
        NameValueCollection n = new NameValueCollection { { "body", "payer" }, { "notify_id", "1" }, { "out_trade_no", ali[3] }, { "total_fee", "100.00" }, { "trade_status", "WAIT_SELLER_SEND_GOODS" } };
        n["sign"] = sign(n, "k3y");
        n["sign_type"] = "MD5";
        Assert.EndsWith("/pay/alipay2.aspx", q["notify_url"]);
        // The notification is correctly signed, but the gateway cannot confirm it, so the page
        // answers 200 without "success".
        Assert.DoesNotContain("success", c.Post("pay/alipay2.aspx", n.AllKeys.ToDictionary(k => k, k => n[k])));
        Assert.Equal(HttpStatusCode.OK, c.Status);
        // The payment stays "no" and the balance stays 0, so an unconfirmed notification credits
        // nothing.
        Assert.Equal("no", panel.Sql("select status from soldenex_pay where payid=@id", "@id", ali[3]));
        Assert.Equal(0, Num("select pay from soldenex_user where username='payer'"));
    }

    [Fact]
    public void NewsListedByTypeAndArticleShown()
    {
        panel.Sql("insert into soldenex_news (title,newstype,info) values ('主机促销','促销','全部主机八折'),('维护通知','通知','今晚维护')");
        long id = Num("select id from soldenex_news where title='主机促销'");
        Client c = panel.NewClient();
        string list = c.Get("news/index.aspx");
        Assert.Contains("<a href=\"view.aspx?id=" + id + "\">主机促销</a>", list);
        Assert.Contains("维护通知", list);
        // The keyword matches the news type, so only the article typed 促销 is listed, with its text
        // shown.
        list = c.Get("news/index.aspx?keyword=" + HttpUtility.UrlEncode("促销"));
        Assert.Contains("全部主机八折", list);
        Assert.DoesNotContain("维护通知", list);
        string view = c.Get("news/view.aspx?id=" + id);
        Assert.Contains("<h2 id=\"newstitle\">主机促销</h2>", view);
        Assert.Contains("<div id=\"newsinfo\">全部主机八折</div>", view);
    }

    [Fact]
    public void ServicePageShowsFaqAndTakesMessage()
    {
        panel.Sql("insert into soldenex_question (username,question,classname,answer) values ('system','如何付款?','付款','在线充值后结算')");
        Client c = panel.NewClient();
        Assert.Contains("<h4>[付款] 如何付款?</h4><p>在线充值后结算</p>", c.Get("service/index.aspx"));
        Assert.Equal(true, c.Yiran("postyiran", "infotype", "售前咨询", "username", "李四", "address", "li@example.com", "info", "有香港主机吗?"));
        // postyiran stores the contact address in the info column and the infotype in classname,
        // as this query reads them back.
        Assert.Equal("李四|li@example.com|售前咨询", panel.Sql("select username || '|' || info || '|' || classname from soldenex_question where question='有香港主机吗?'"));
        // An empty address and an empty message are refused, and the answer is false.
        Assert.Equal(false, c.Yiran("postyiran", "infotype", "售前咨询", "username", "李四", "address", "", "info", ""));
    }
}
