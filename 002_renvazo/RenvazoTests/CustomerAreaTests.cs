/*
 * Drives the customer area under my/ over HTTP. Each test inserts its own user rows through
 * CustomerPanel.Sql, logs in with a fresh captcha, then checks pages and c.Yiran replies against
 * the rows it inserted. CustomerPanel extends Panel with an OutsideStandIn on OutsidePort and with
 * SMS account settings, and disposes both. The fixture and its database are shared by every test
 * in the class, so each test uses its own user names and no test's rows show up in another's
 * lists.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Xunit;

/// <summary>
/// The served panel for the customer area, with the outside services stand-in (SMS gateway) set
/// in its web.config and an SMS account in its settings.
/// </summary>
public class CustomerPanel : Panel, IDisposable
{
    /// <summary>
    /// Public so the SMS test can read the messages written under its Folder.
    /// </summary>
    public readonly OutsideStandIn Outside;

    public CustomerPanel()
    {
        // The Panel base constructor has already run here, so Sql on the next line can already
        // reach the database.
        Outside = new OutsideStandIn(OutsidePort);
        // The update has no where clause, so every system row gets the SMS account that the
        // sendsmsapi test relies on.
        Sql("update soldenex_system set smsuser='smsacc',smspass='smspw'");
    }

    /// <summary>
    /// Explicit IDisposable implementation: the plain Dispose call inside it binds to the inherited
    /// Panel Dispose, not to itself, and the outside service is disposed after it.
    /// </summary>
    void IDisposable.Dispose()
    {
        Dispose();
        Outside.Dispose();
    }
}

public class CustomerAreaTests : IClassFixture<CustomerPanel>
{
    readonly CustomerPanel panel;

    public CustomerAreaTests(CustomerPanel panel)
    {
        this.panel = panel;
    }

    static string Md5(string s)
    {
        // Hashes the UTF-8 bytes and renders them as lower-case hex without dashes, the
        // 32-character form User stores in the password column.
        return BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(s))).Replace("-", "").ToLower();
    }

    void User(string name, string usertype = "price", int pay = 0)
    {
        // Stores the MD5 form of the default password that Login sends, with a user type (price by
        // default) and a balance in pay; the province is fixed.
        panel.Sql("insert into soldenex_user (username,password,usertype,pay,province) values (@u,@p,@t,@pay,'北京')", "@u", name, "@p", Md5("pw"), "@t", usertype, "@pay", pay);
    }

    Client Login(string name, string password = "pw")
    {
        Client c = panel.NewClient();
        // The login page is visited first so the session exists before the captcha is fetched on
        // the same client.
        c.Get("login.aspx");
        // The reply must start with 1000, otherwise the calling test fails here; remember is off.
        Assert.StartsWith("1000", (string)c.Ajax("renvazo.login", "mylogin", "username", name, "password", password, "remember", "no", "codenum", c.Captcha()));
        return c;
    }

    [Fact]
    public void HomeShowsSummaryOfAccount()
    {
        // The vipsales type with a balance of 321 should show as the senior reseller label and
        // 321.
        User("home1", "vipsales", 321);
        panel.Sql("insert into soldenex_webhost (username,account) values ('home1','h1a'),('home1','h1b')");
        panel.Sql("insert into soldenex_domain (username,sld,tld) values ('home1','home1','com')");
        Client c = Login("home1");
        Assert.Contains("src=\"main.aspx\"", c.Get("my/index.aspx"));
        string main = c.Get("my/main.aspx");
        // Two hosts and one domain give the counts 2 and 1, and with no MSSQL rows the count is 0.
        foreach (string s in new[] { "\"username\">home1<", "\"reseller\">高级代理<", "\"pay\">321<", "\"host\">2<", "\"domain\">1<", "\"mssql\">0<" })
            Assert.Contains(s, main);
        // A client without a session is redirected to /login.aspx.
        Assert.Equal("/login.aspx", Get(panel.NewClient(), "my/main.aspx"));
    }

    static string Get(Client c, string url)
    {
        // Returns where the request ended up rather than the body, for redirect checks.
        c.Get(url);
        return c.Location;
    }

    [Fact]
    public void DetailsAreEdited()
    {
        User("info1");
        Client c = Login("info1");
        // The reply is a boolean true; the edit page then marks the saved province and question as
        // selected.
        Assert.Equal(true, c.Yiran("edituserinfo", "useremail", "i@x.cn", "question", "我的小学?", "answer", "一小", "province", "四川", "tel", "028-1", "qq", "777", "address", "成都"));
        string page = c.Get("my/edit_userinfo.aspx");
        Assert.Contains("value=\"i@x.cn\"", page);
        Assert.Contains("selected=\"selected\" value=\"四川\"", page);
        Assert.Contains("selected=\"selected\" value=\"我的小学?\"", page);
    }

    [Fact]
    public void PasswordChangesOnlyWithRightOldPassword()
    {
        User("pass1");
        Client c = Login("pass1");
        // A wrong old password is refused. With the right one the new password is set, and Login
        // then proves it by its own assert.
        Assert.Equal(false, c.Yiran("edituserpass", "pass", "wrong", "newspassword", "new1"));
        Assert.Equal(true, c.Yiran("edituserpass", "pass", "pw", "newspassword", "new1"));
        Login("pass1", "new1");
    }

    [Fact]
    public void PaymentsListShowsCreditedOnes()
    {
        User("pay1");
        // One credited payment (status yes) and one not: only the credited one is listed, and the
        // total counts only its 300.
        panel.Sql("insert into soldenex_pay (payid,username,payname,pay,status) values ('PAYOK1','pay1','支付宝',300,'yes'),('PAYNO1','pay1','支付宝',70,'no')");
        string page = Login("pay1").Get("my/mypay.aspx");
        Assert.Contains("PAYOK1", page);
        Assert.DoesNotContain("PAYNO1", page);
        Assert.Contains("\"totalpay\">300<", page);
    }

    [Fact]
    public void OrdersAndUnpaidOrdersAreListedApart()
    {
        User("ord1");
        // One paid and two unpaid orders; the unpaid total of 90 is 40 plus 50.
        panel.Sql("insert into soldenex_order (ordernum,username,shopname,shoppay,status) values ('ORDY1','ord1','Host',120,'yes'),('ORDN1','ord1','Mail',40,'no'),('ORDN2','ord1','Dom',50,'no')");
        Client c = Login("ord1");
        string paid = c.Get("my/myorder.aspx"), unpaid = c.Get("my/myorderno.aspx");
        Assert.Contains("ORDY1", paid);
        Assert.DoesNotContain("ORDN1", paid);
        Assert.Contains("ORDN1", unpaid);
        Assert.Contains("\"totalpay\">90<", unpaid);
        Assert.DoesNotContain("ORDY1", unpaid);
        // Deleting an unpaid order by its order number removes it from the unpaid list that comes
        // back.
        Assert.DoesNotContain("ORDN2", c.Get("my/myorderno.aspx?del=yes&orderid=ORDN2"));
    }

    [Fact]
    public void HostsAreListedAndSearched()
    {
        User("host1");
        panel.Sql("insert into soldenex_server (servername,serverip) values ('北京一号','10.9.9.1')");
        // The first two hosts are on a server IP that has a named row in soldenex_server, delta1
        // is on an IP without one, and gamma1 belongs to another user.
        panel.Sql("insert into soldenex_webhost (username,account,orderid,serverip) values ('host1','alpha1','O-1','10.9.9.1'),('host1','beta1','O-2','10.9.9.1'),('host1','delta1','O-4','10.9.9.2'),('other1','gamma1','O-3','')");
        Client c = Login("host1");
        string list = c.Get("my/myhost.aspx");
        Assert.Contains("alpha1", list);
        Assert.Contains("北京一号", list);
        Assert.DoesNotContain("gamma1", list);
        Assert.Contains("action=\"myhost.aspx\"", c.Get("my/myhost_search.aspx"));
        // keyword matches the order id, so O-2 selects only beta1; serverip filters by the host's
        // server.
        string found = c.Get("my/myhost.aspx?keyword=O-2");
        Assert.Contains("beta1", found);
        Assert.DoesNotContain("alpha1", found);
        found = c.Get("my/myhost.aspx?serverip=10.9.9.2");
        Assert.Contains("delta1", found);
        Assert.DoesNotContain("alpha1", found);
    }

    [Fact]
    public void HostIsHandedOverOnlyToKnownCustomer()
    {
        User("give1");
        User("take1");
        panel.Sql("insert into soldenex_webhost (username,account) values ('give1','gift1')");
        // The host also has a website row, so a hand-over has to move both.
        panel.Sql("insert into soldenex_website (username,account,domainname) values ('give1','gift1','gift1.cn')");
        Client c = Login("give1");
        string id = panel.Sql("select id from soldenex_webhost where account='gift1'").ToString();
        Assert.Contains("\"account\">gift1<", c.Get("my/myhost_push.aspx?id=" + id));
        // An unknown target is refused, a wrong code is refused next, and only then is the real
        // hand-over done.
        Assert.Equal("转移的目标用户不存在", c.Yiran("pushhost", "account", "gift1", "pushtouser", "nobody1", "codenum", c.Captcha()));
        Assert.Equal("验证码错误,请重新输入", c.Yiran("pushhost", "account", "gift1", "pushtouser", "take1", "codenum", "0"));
        Assert.Equal("1000", c.Yiran("pushhost", "account", "gift1", "pushtouser", "take1", "codenum", c.Captcha()));
        Assert.DoesNotContain("gift1", c.Get("my/myhost.aspx"));
        Assert.Contains("gift1", Login("take1").Get("my/myhost.aspx"));
        // The website row follows the host to its new owner.
        Assert.Equal("take1", panel.Sql("select username from soldenex_website where account='gift1'"));
    }

    [Fact]
    public void HostControlPanelOpensForOwnHost()
    {
        User("cp1");
        panel.Sql("insert into soldenex_webhost (username,account,password) values ('cp1','cphost1','yrHASH1')");
        Client c = Login("cp1");
        // The stored host password column is placed unchanged in the control-panel link.
        Assert.Contains("userloghost.aspx?username=cphost1&amp;password=yrHASH1&amp;logtype=host", c.Get("my/myhost.aspx"));
        // Following the link from the owner's session lands on user/index.aspx, which then names
        // the host account; the same link from a client without a session goes to /login.aspx.
        Assert.Equal("/user/index.aspx", Get(c, "my/userloghost.aspx?username=cphost1&password=yrHASH1&logtype=host"));
        Assert.Contains("cphost1", c.Get("user/index.aspx"));
        Assert.Equal("/login.aspx", Get(panel.NewClient(), "my/userloghost.aspx?username=cphost1&password=yrHASH1&logtype=host"));
    }

    // 列表, 搜索 (keyword), 转移给另一会员: 数据库, 邮局, 域名
    [Theory]
    [InlineData("soldenex_mssql", "dataname", "mydatamssql", "mssql_push", "pushmssql")]
    [InlineData("soldenex_mysql", "dataname", "mydatamysql", "mysql_push", "pushmysql")]
    [InlineData("soldenex_mail", "account", "mymail", "mail_push", "pushmail")]
    [InlineData("soldenex_domain", "sld", "mydomain", "mydomain_push", "pushdomain")]
    public void RecordsAreListedSearchedAndHandedOver(string table, string column, string list, string push, string method)
    {
        // Names are derived from method so each data row gets its own users and records; for
        // pushmail the users are frompushmail and topushmail and the records pushmailone and
        // pushmailtwo.
        string from = "from" + method, to = "to" + method, one = method + "one", two = method + "two";
        User(from);
        User(to);
        // Table and column come from InlineData and are joined into the SQL text, while the values
        // go in as parameters.
        panel.Sql("insert into " + table + " (username," + column + ") values (@u,@a),(@u,@b)", "@u", from, "@a", one, "@b", two);
        Client c = Login(from);
        string page = c.Get("my/" + list + ".aspx");
        Assert.Contains(one, page);
        Assert.Contains(two, page);
        // keyword=two matches only the record whose name ends in two.
        page = c.Get("my/" + list + ".aspx?keyword=two");
        Assert.Contains(two, page);
        Assert.DoesNotContain(one, page);
        string id = panel.Sql("select id from " + table + " where " + column + "=@a", "@a", one).ToString();
        Assert.Contains(">" + one + "<", c.Get("my/" + push + ".aspx?id=" + id));
        // Domains are handed over by sld and tld, the others by account; the domain row was
        // inserted without a tld and an empty tld is sent.
        object answer = method == "pushdomain"
            ? c.Yiran(method, "sld", one, "tld", "", "pushtouser", to, "codenum", c.Captcha())
            : c.Yiran(method, "account", one, "pushtouser", to, "codenum", c.Captcha());
        Assert.Equal("1000", answer);
        Assert.DoesNotContain(one, c.Get("my/" + list + ".aspx"));
        // The record now lists under the target user and no longer under the sender.
        Assert.Contains(one, Login(to).Get("my/" + list + ".aspx"));
    }

    [Fact]
    public void QuestionIsAskedAndItsAnswerRead()
    {
        User("ask1");
        Client c = Login("ask1");
        Assert.Contains("<option value=\"主机问题\">", c.Get("my/question_add.aspx"));
        Assert.Equal("1000", c.Yiran("addquestion", "qtype", "主机问题", "question", "空间打不开", "info", "503", "codenum", c.Captcha()));
        Assert.Contains("空间打不开", c.Get("my/myquestion.aspx"));
        // The answer is set directly in the table, and myquestion.aspx then shows it.
        panel.Sql("update soldenex_question set answer='已重启' where username='ask1'");
        Assert.Contains("已重启", c.Get("my/myquestion.aspx"));
    }

    [Fact]
    public void ResellerSetsApiAddsCustomersAndSeesPrices()
    {
        User("plain1");
        // A user of the default price type gets the not-a-reseller notice.
        Assert.Contains("您还不是代理用户", Login("plain1").Get("my/myreseller.aspx"));
        User("sell1", "vipsales");
        // A host plan with a full price of 200 and a 12-month term; sell1's shop list later shows
        // 200 and 180 for it.
        panel.Sql("insert into soldenex_shop (shopid,shopclass,shopname,price,shopyear) values (71,'host','Plan71',200,12)");
        Client c = Login("sell1");
        string page = c.Submit("my/myreseller.aspx", "SetApi", "Apiip", "127.0.0.1", "Apicode", "code71", "Apistart", "Apistart");
        Assert.Contains("value=\"code71\"", page);
        // The || operator joins api, apiip and apicode into one value, so one query checks all
        // three; the api flag is saved as yes.
        Assert.Equal("yes|127.0.0.1|code71", panel.Sql("select api||'|'||apiip||'|'||apicode from soldenex_user where username='sell1'"));
        page = c.Submit("my/reseller_manage.aspx", "AddReseller", "Username", "sub71", "Password", "pw");
        Assert.Contains("sub71", page);
        // The customer the reseller just added can log in with the password given.
        Login("sub71");
        Assert.Contains("<td>Plan71</td><td></td><td>200</td><td>180</td><td>12 月 </td>", c.Get("my/shoplist.aspx"));
        Assert.Contains("href=\"mydomain.aspx\"", c.Get("my/myservice.aspx"));
    }

    [Fact]
    public void MessagesAreSentReadAndDeleted()
    {
        User("msga");
        User("msgb");
        Client a = Login("msga"), b = Login("msgb");
        // An unknown recipient is refused; the next call sends to MSGB in upper case and is
        // accepted.
        Assert.Equal("用户名不存在", a.Yiran("sendsms", "touser", "nobody2", "smstitle", "t", "smsinfo", "x"));
        Assert.Equal("1000", a.Yiran("sendsms", "touser", "MSGB", "smstitle", "你好", "smsinfo", "明天见"));
        Assert.Contains("明天见", a.Get("my/mysendsms.aspx"));
        // The row keeps touser exactly as it was sent, MSGB.
        string id = panel.Sql("select id from soldenex_sms where touser='MSGB'").ToString();
        // An unread message carries a readsms link with its row id; after readsms the link is gone
        // but the text stays.
        Assert.Contains("readsms(this,'" + id + "')", b.Get("my/mysms.aspx"));
        Assert.Equal(true, b.Yiran("readsms", "sid", id));
        string inbox = b.Get("my/mysms.aspx");
        Assert.Contains("明天见", inbox);
        Assert.DoesNotContain("readsms(this,'" + id + "')", inbox);
        // Deleting by sid removes the message from the inbox that comes back.
        Assert.DoesNotContain("明天见", b.Get("my/mysms.aspx?del=yes&sid=" + id));
    }

    [Fact]
    public void MobileSmsGoesThroughGateway()
    {
        User("sms1");
        Client c = Login("sms1");
        // A numeric mobile number gets 1000, and a non-numeric one does not.
        Assert.Equal("1000", c.Yiran("sendsmsapi", "mobilenum", "13800138000", "smsinfo", "验证码 1234"));
        Assert.NotEqual("1000", c.Yiran("sendsmsapi", "mobilenum", "abc", "smsinfo", "x"));
        // Reads the first file in the sms folder of the outside service; the message must name the
        // number in a To: line and hold the text.
        string sms = File.ReadAllText(Directory.GetFiles(Path.Combine(panel.Outside.Folder, "sms"))[0]);
        Assert.Contains("To: 13800138000", sms);
        Assert.Contains("验证码 1234", sms);
    }
}
