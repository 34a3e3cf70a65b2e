using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Linq;
using soldenex.com;
using Xunit;

// The upstream's checks of a reseller API call (Soldenex.ChkReseller, ResellerAPI.ChkReseller*).
public class ResellerTests
{
    private readonly Soldenex yi = new Soldenex();
    private string message;

    // agent: a reseller whose API is on for 127.0.0.1 with code "code1"; member: not a reseller.
    public ResellerTests()
    {
        // xUnit builds ResellerTests for every test, so each one starts on a fresh database and a
        // new HttpContext.
        TestDb.Fresh();
        // The "myyiran" session value is set to "admin" before the accounts are added below.
        TestDb.NewContext().Session["myyiran"] = "admin";
        string err = null;
        Assert.True(yi.AddAccount("agent", "pass1", "sales", ref err));
        Assert.True(yi.AddAccount("member", "pass1", "price", ref err));
        Api("agent", "yes");
    }

    private void Api(string user, string api)
    {
        // SetUserApi changes the member named in the session's "soldenex" value, so the session is
        // switched before each call.
        HttpContext.Current.Session["soldenex"] = user;
        Assert.True(yi.SetUserApi("127.0.0.1", "code1", api));
    }

    private bool Chk(string user, string ip, string code)
    {
        // The signature comes from the user, the "binding" command and the code. Signing with a
        // code other than the stored one gives a signature that does not match.
        return yi.ChkReseller(user, ip, ResellerAPI.Sign(user, "binding", code), "binding", ref message);
    }

    [Fact]
    public void RightAddressAndCodeAreAccepted()
    {
        Assert.True(Chk("agent", "127.0.0.1", "code1"));
        // On success the message is left empty.
        Assert.Equal("", message);
    }

    [Fact]
    public void WrongCodeIsRefused()
    {
        Assert.False(Chk("agent", "127.0.0.1", "code2"));
        Assert.Equal("API验证码不正确", message);
    }

    [Fact]
    public void WrongAddressIsRefused()
    {
        Assert.False(Chk("agent", "127.0.0.2", "code1"));
        // The refusal names the address that made the request.
        Assert.Contains("127.0.0.2", message);
    }

    [Fact]
    public void ApiOffOrNoResellerIsRefused()
    {
        // The member gets API settings too, so the refusal below comes from its "price" type and
        // not from the API being off.
        Api("member", "yes");
        Assert.False(Chk("member", "127.0.0.1", "code1"));
        Assert.Equal("该用户不是代理用户", message);
        Api("agent", "no");
        Assert.False(Chk("agent", "127.0.0.1", "code1"));
        Assert.Equal("代理API未开启", message);
        Assert.False(Chk("nobody", "127.0.0.1", "code1"));
        Assert.Equal("代理用户不存在", message);
    }

    // The upstream's autohost answer: parts joined with ';' (a web root and a time hold ':'), absent parts kept in place.
    [Fact]
    public void AutoHostAnswerKeepsPathsTimesAndPlaces()
    {
        HostApi api = new HostApi();
        // Split on ';', part 1 is a host record and part 7 a mail record. Parts 3 and 5 are empty
        // but keep their places, so part 6 is still "1000".
        string answer = "1000;127.0.0.1|h|pw|D:\\web\\h|100|h.test|80|pool|0|0|asp|2030-01-01 00:00:00|7;0;;0;;1000;127.0.0.1|h|pw|h.test|100|5|2030-01-01 00:00:00";
        // Field 3 of the host record keeps the colon and backslashes of its web root, and field 11
        // keeps the colons of its time.
        Assert.Equal("D:\\web\\h", api.getitemname(api.getitem(answer, 1), 3));
        Assert.Equal("2030-01-01 00:00:00", api.getitemname(api.getitem(answer, 1), 11));
        Assert.Equal("1000", api.getitem(answer, 6));
        Assert.Equal("h.test", api.getitemname(api.getitem(answer, 7), 3));
    }

    [Fact]
    public void AccountAndSiteMustBelongToTheReseller()
    {
        ResellerAPI api = new ResellerAPI();
        // Account web1 belongs to agent, and site 7 is added under it. Ownership checks then pass
        // only for that member and that site id.
        Assert.True(yi.AddWebHost("agent", "web1", "p", "/w", 100, "127.0.0.1", 1, 1, 1, 1, "pool1", "host", "o1", "2030-01-01 00:00:00"));
        Assert.True(yi.AddWebSite("agent", "web1", "a.test", 7));
        Assert.True(api.ChkResellerAccount("agent", "web1"));
        Assert.True(api.ChkResellerSiteID("agent", "web1", 7));
        Assert.False(api.ChkResellerAccount("member", "web1"));
        Assert.False(api.ChkResellerSiteID("agent", "web1", 8));
    }
}

/// <summary>
/// Two panels on loopback: the upstream (with the Yiran stand-in as its server and the reseller
/// "agent" owning host racc) and the downstream in reseller mode, whose customer "cust" holds racc.
/// </summary>
public class ResellerPanels : IDisposable
{
    public readonly YiranStandIn Yiran = new YiranStandIn();
    public readonly Panel Up = new Panel(), Down = new Panel();
    public readonly Client Agent;
    public readonly string SiteId;

    public ResellerPanels()
    {
        HostApi api = new HostApi();
        // The agent's password is stored with HostApi.md5, the form the upstream checks at
        // chklogin.
        Up.Sql("insert into soldenex_user (username,password,usertype) values ('agent',@p,'sales')", "@p", api.md5("pass1"));
        Client admin = Up.NewClient();
        // Server s1 points at the Yiran process, so set_addhost below opens racc there and records
        // its site id upstream.
        Assert.Equal("1000", admin.Yiran("addserver", "name", "s1", "ip", "127.0.0.1", "port", Yiran.Point, "pass", YiranStandIn.Pass, "path", "D:\\web\\", "pool", "1", "domain", "s1.test", "siteport", "80", "host", "asp"));
        Assert.Equal("1000", admin.Yiran("set_addhost", "serverid", "1", "username", "agent", "account", "racc", "password", "pw1", "websize", "100", "domainname", "r.test",
            "maxdomain", "5", "maxsite", "1", "maxiis", "0", "maxcpu", "0", "host", "asp,", "endtime", "2030-01-01 00:00:00"));
        // The downstream rows reuse this site id, so a downstream binding with it acts on the
        // upstream's site.
        SiteId = Up.Sql("select siteid from soldenex_website where account='racc'").ToString();
        // The downstream host password is stored with ftpmd5, the form that acclogin with method
        // "host" checks.
        Down.Sql("insert into soldenex_webhost (username,account,password,serverip,maxdomain) values ('cust','racc',@p,'127.0.0.1',5)", "@p", api.ftpmd5("pw1"));
        Down.Sql("insert into soldenex_website (username,account,domainname,siteid) values ('cust','racc','r.test',@id)", "@id", SiteId);
        Agent = Up.NewClient();
        Assert.Equal("1000", Login(Agent, "chklogin", "username", "agent", "password", "pass1"));
    }

    // An Ajax login that asks for the captcha; read again where the reading was wrong.
    public static string Login(Client c, string method, params object[] nameValues)
    {
        string r = null;
        // At most three tries, stopping at the first "1000". Any other answer from the last try is
        // returned so that the caller's assertion shows it.
        for (int i = 0; i < 3 && r != "1000"; i++)
        {
            object[] args = new object[nameValues.Length + 2];
            nameValues.CopyTo(args, 0);
            // The captcha pair is appended after the caller's name/value pairs, each time with a
            // newly read code.
            args[args.Length - 2] = "codenum";
            args[args.Length - 1] = c.Captcha();
            r = Convert.ToString(c.Yiran(method, args));
        }
        return r;
    }

    public void Dispose()
    {
        // The downstream is disposed first, then the upstream it calls, and the Yiran server last.
        Down.Dispose();
        Up.Dispose();
        Yiran.Dispose();
    }
}

// Reseller mode between two served panels: the downstream admin's setsales and testreseller,
// the agent's own API settings (my/myreseller.aspx), a customer's host job through HostApi.
public class ResellerPanelTests : IClassFixture<ResellerPanels>
{
    private readonly ResellerPanels p;

    public ResellerPanelTests(ResellerPanels p)
    {
        this.p = p;
    }

    // The downstream's reseller settings with this API code, the agent's API on for this address.
    private string Test(string code, string ip)
    {
        Client admin = p.Down.NewClient();
        // The downstream points its reseller mode at the upstream's yiranapi.aspx with the agent's
        // login and the given code.
        Assert.True((bool)admin.Yiran("setsales", "sales", "no", "url", p.Up.Url + "yiranapi.aspx", "code", code, "user", "agent", "pass", "pass1"));
        // The agent's own settings are always code1, so passing another code or address to Test
        // produces the mismatches checked below.
        p.Agent.Submit("my/myreseller.aspx", "SetApi", "Apiip", ip, "Apicode", "code1", "Apistart", "Apistart");
        return (string)admin.Yiran("testreseller");
    }

    [Fact]
    public void ResellerApiTestSucceeds()
    {
        Assert.Contains("代理API测试成功", Test("code1", "127.0.0.1"));
    }

    [Fact]
    public void WrongCodeOrAddressIsRefused()
    {
        Assert.Contains("API验证码不正确", Test("code2", "127.0.0.1"));
        Assert.Contains("请求IP 127.0.0.1 未授权", Test("code1", "127.0.0.2"));
    }

    [Fact]
    public void CustomerBindsDomainOnUpstreamServer()
    {
        Test("code1", "127.0.0.1");
        Client cust = p.Down.NewClient();
        // acclogin with method "host" logs the customer into racc's host panel on the downstream,
        // using the password stored in the fixture.
        Assert.Equal("1000", ResellerPanels.Login(cust, "acclogin", "account", "racc", "password", "pw1", "method", "host"));
        Assert.Equal("1000", cust.Yiran("binding", "domainname", "www.r.test", "port", "80", "siteid", p.SiteId, "method", "add"));
        // The site already had r.test:80 from set_addhost, so the new binding is listed after it.
        Assert.Equal("r.test:80|www.r.test:80", (string)cust.Yiran("getdomain", "siteid", p.SiteId));
        // Binding the same domain a second time is refused.
        Assert.NotEqual("1000", cust.Yiran("binding", "domainname", "www.r.test", "port", "80", "siteid", p.SiteId, "method", "add"));
    }

    // A downstream customer buys a plan (MSSQL and mail, no MySQL), a database and a mailbox; the upstream opens
    // them on its server and charges the agent at its level (80%); the downstream records them and its host panel reaches them.
    [Fact]
    public void CustomerBuysHostDatabaseMailboxThroughUpstream()
    {
        Test("code1", "127.0.0.1");
        // Both panels get identical plans under the same shop ids, because the downstream's order
        // has to match a plan on the upstream.
        string shops = "insert into soldenex_shop (shopid,shopclass,shopname,shopitem,price,shopyear) values (12,'host','ASP','asp|100|2|1|0|0|50|0|100|5',100,1),(13,'mssql','MSSQL','50',30,1),(14,'mail','邮局','100|5',20,1)";
        p.Up.Sql(shops);
        p.Down.Sql(shops);
        p.Up.Sql("update soldenex_user set pay=1000 where username='agent'");
        // salesprice 80 charges the agent 80% upstream. The bag total is 100 + 30 + 20 = 150, so
        // the agent pays 120.
        p.Up.Sql("update soldenex_system set salesprice=80");
        p.Down.Sql("insert into soldenex_user (username,password,pay) values ('buyer',@p,1000)", "@p", new HostApi().md5("123456"));
        Client c = p.Down.NewClient();
        c.Get("login.aspx");
        Assert.StartsWith("1000", (string)c.Ajax("renvazo.login", "mylogin", "username", "buyer", "password", "123456", "remember", "no", "codenum", c.Captcha()));
        Assert.Contains("value=\"1\"", c.Get("webhost/set_hostaccount.aspx?shopid=12"));
        Assert.Equal("1000", c.Yiran("chkhostdomain", "id", "1", "domainname", "buy.test"));
        c.Submit("webhost/set_hostaccount.aspx?shopid=12", "saveaccount", "Account", "bhost", "Password", "hp", "Repassword", "hp", "Domain", "buy.test");
        c.Submit("webhost/set_dataaccount.aspx?shopid=13", "buydata", "Dataaccount", "bdb", "Password", "dbp", "Repassword", "dbp");
        c.Submit("webmail/index.aspx", "addwebmail", "Shoplist", "14", "Mailaccount", "bmail", "Password", "mp", "Repassword", "mp", "Maildomain", "bmail.test");
        string[] done = ((string)c.Yiran("payonline")).TrimEnd('|').Split('|');
        Assert.All(done, o => Assert.Equal("yes", o.Split(',')[2]));
        Assert.Equal(3, done.Length);

        Assert.Equal(1000 - 120, Convert.ToInt32(p.Up.Sql("select pay from soldenex_user where username='agent'")));
        string state = File.ReadAllText(Path.Combine(p.Yiran.Folder, "Yiran.State.xml"));
        Assert.Contains("account=\"bhost\"", state);
        Assert.Contains("name=\"bdb\"", state);
        string siteid = p.Up.Sql("select siteid from soldenex_website where account='bhost'").ToString();
        // The endtime comparison yields 1 only when a real end time was copied down. The web root
        // and site id also come from the upstream's answer.
        Assert.Equal("D:\\web\\|100|buy.test|" + siteid + "|1", p.Down.Sql("select w.webroot || '|' || w.websize || '|' || s.domainname || '|' || s.siteid || '|' || (w.endtime > '2020') from soldenex_webhost w, soldenex_website s where w.account='bhost' and s.account='bhost'"));
        // The plan opens a database named after the host account, so bhost appears next to the
        // bought bdb.
        Assert.Equal("bdb,bhost", p.Down.Sql("select group_concat(dataname) from (select dataname from soldenex_mssql where username='buyer' order by dataname)"));
        Assert.Equal("bhost|buy.test,bmail|bmail.test", p.Down.Sql("select group_concat(account || '|' || maildomain) from (select * from soldenex_mail where username='buyer' order by id)"));
        // The upstream counts two mailboxes for the agent: the plan's own and the one bought
        // separately.
        Assert.Equal(2L, p.Up.Sql("select count(*) from soldenex_mail where username='agent'"));

        Client host = p.Down.NewClient();
        Assert.Equal("1000", ResellerPanels.Login(host, "acclogin", "account", "bhost", "password", "hp", "method", "host"));
        Assert.Equal("1000", host.Yiran("binding", "domainname", "www.buy.test", "port", "80", "siteid", siteid, "method", "add"));
        Assert.Equal(true, host.Yiran("resetpool", "poolname", p.Down.Sql("select poolname from soldenex_webhost where account='bhost'")));
        // The folder is created straight in the Yiran process's ftp area, so the directory listing
        // that follows has something to show.
        Directory.CreateDirectory(Path.Combine(p.Yiran.Folder, "ftp", "bhost", "pics"));
        Assert.Equal("pics", host.Yiran("getuserdir", "path", "|"));
        // rar asks for the captcha like a login, so it goes through the retrying helper.
        Assert.Equal("1000", ResellerPanels.Login(host, "rar", "path", "pics", "status", "rar"));
        Assert.StartsWith("pics.zip,", (string)host.Yiran("getuserfile", "path", "|"));
        // Addresses are sent separated by \r and read back separated by ';'.
        Assert.Equal("1000", host.Yiran("addipden", "ipden", "10.0.0.1\r10.0.0.2", "siteid", siteid));
        Assert.Contains("10.0.0.1;10.0.0.2;", (string)host.Yiran("getipden", "siteid", siteid));
        Assert.Equal(true, host.Yiran("delsite", "siteid", siteid));
        // Deleting the site removes its element from the Yiran state file, and no site is left
        // with account bhost.
        Assert.DoesNotContain(XDocument.Load(Path.Combine(p.Yiran.Folder, "Yiran.State.xml")).Descendants("site"), e => (string)e.Attribute("account") == "bhost");
        Client mail = p.Down.NewClient();
        Assert.Equal("1000", ResellerPanels.Login(mail, "acclogin", "account", "bmail", "password", "mp", "method", "mail"));
        Assert.Equal("1000", ResellerPanels.Login(mail, "addmailuser", "mailuser", "info", "mailpass", "ip1", "mailsize", "10"));
        Assert.Contains("user=\"info\"", File.ReadAllText(Path.Combine(p.Yiran.Folder, "Yiran.State.xml")));
    }

    // The agent's own call of the upstream's API, signed with its code.
    private string Call(string cmd, params string[] nameValues)
    {
        // The sign is made with the agent's code1. Any name/value pairs passed in are added to the
        // form or replace its fields.
        Dictionary<string, string> f = new Dictionary<string, string> { { "username", "agent" }, { "yirancmd", cmd }, { "sign", ResellerAPI.Sign("agent", cmd, "code1") } };
        for (int i = 0; i < nameValues.Length; i += 2) f[nameValues[i]] = nameValues[i + 1];
        // A new client carries no session, so the upstream can judge the call only by username and
        // sign.
        return p.Up.NewClient().Post("yiranapi.aspx", f);
    }

    // An unknown command is refused, never answered with the answer of an earlier request.
    [Fact]
    public void UnknownCommandIsRefused()
    {
        Test("code1", "127.0.0.1");
        // "test" is a known command answered with 88888, while an unknown name gets 2000.
        Assert.Contains("<Code>88888</Code>", Call("test"));
        Assert.Contains("<Code>2000</Code>", Call("nosuch"));
    }

    // The connection limit is set only on a site of the agent's own.
    [Fact]
    public void SiteLimitOnlyOnOwnSite()
    {
        Test("code1", "127.0.0.1");
        // Site oacc is created for another member, so the agent's call on it must be refused.
        Assert.Equal("1000", p.Up.NewClient().Yiran("set_addhost", "serverid", "1", "username", "other", "account", "oacc", "password", "pw1", "websize", "100", "domainname", "o.test",
            "maxdomain", "5", "maxsite", "1", "maxiis", "0", "maxcpu", "0", "host", "asp,", "endtime", "2030-01-01 00:00:00"));
        string site = p.Up.Sql("select siteid from soldenex_website where account='oacc'").ToString();
        Assert.Contains("代理用户中不存在该站点", Call("setmaxiis", "serverip", "127.0.0.1", "account", "oacc", "siteid", site, "maxiis", "5"));
        // The same call on the agent's own site racc is accepted.
        Assert.Contains("<Code>1000</Code>", Call("setmaxiis", "serverip", "127.0.0.1", "account", "racc", "siteid", p.SiteId, "maxiis", "5"));
    }
}
