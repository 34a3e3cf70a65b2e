/*
 * Drives the panel's admin manage pages end to end. AdminArea is shared by all tests through
 * IClassFixture: it inserts one server on YiranStandIn's port, the customers zhang and li, and the
 * SMS and SMTP settings, then logs the admin in. Tests act through the admin's Client, either
 * fetching pages and searching the HTML for rows built with Td, or calling server methods through
 * Y, which answer "1000", an error message or a bool. Results are checked in the database through
 * Sql, in Yiran.State.xml in YiranStandIn's folder, and in the files under OutsideStandIn's
 * folder. Because the data is shared, each test uses its own account names.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The served panel for the admin's manage pages: the Yiran stand-in as server 1, the outside services
/// stand-in as SMS gateway (web.config) and SMTP server, customers zhang and li, and the admin logged in
/// (Code: the captcha in the admin's session).
/// </summary>
public class AdminArea : IDisposable
{
    public readonly Panel Panel = new Panel();
    public readonly YiranStandIn Yiran = new YiranStandIn();
    public readonly OutsideStandIn Outside;
    public readonly Client Admin;
    /// <summary>
    /// Several tests send this same value as codenum, so they rely on the admin actions accepting
    /// it more than once.
    /// </summary>
    public string Code;

    public AdminArea()
    {
        // Outside is created here rather than at its field because it needs the panel's
        // OutsidePort.
        Outside = new OutsideStandIn(Panel.OutsidePort);
        // Tests refer to this server as serverid 1, so it must be the first row inserted into
        // soldenex_server.
        Panel.Sql("insert into soldenex_server (servername,serverip,serverport,serverpath,serverpass) values ('S1','127.0.0.1',@port,'D:\\web\\',@pass)", "@port", Yiran.Point, "@pass", YiranStandIn.Pass);
        Panel.Sql("insert into soldenex_user (username,usertype) values ('zhang','price'),('li','price')");
        // smtpserver is host:port pointing at Outside's SMTP listener. smsuser 'smsacc' is
        // replaced later by MobileSmsSentThroughGatewayWithSavedAccount.
        Panel.Sql("update soldenex_system set smsuser='smsacc',smspass='sp',mailname='admin@renvazo.test',smtpserver=@s,smtpuser='mu',smtppass='mp'", "@s", "127.0.0.1:" + Outside.SmtpPort);
        // Each attempt uses a fresh client and captcha; a redirect to /manage/index.aspx marks
        // success. After the sixth failure (i == 5) the fixture throws, which fails every test in
        // the class.
        for (int i = 0; Admin == null; i++)
        {
            Client c = Panel.NewClient();
            c.Submit("manage/admin_login.aspx", "adminlogin", "Username", "admin", "Password", "admin888", "Codenum", c.Captcha());
            if (c.Location == "/manage/index.aspx") Admin = c;
            else if (i == 5) throw new Exception("admin login failed");
        }
        Code = Admin.Captcha();   // the login used its code up; the pages' actions take the next one
    }

    public void Dispose()
    {
        Panel.Dispose();
        Yiran.Dispose();
        Outside.Dispose();
    }
}

public class AdminManageTests : IClassFixture<AdminArea>
{
    readonly AdminArea area;
    readonly Panel panel;

    public AdminManageTests(AdminArea area)
    {
        this.area = area;
        panel = area.Panel;
    }

    /// <summary>
    /// The answer may be a string or a bool depending on the method, which is why tests compare
    /// with "1000", messages, true or false.
    /// </summary>
    object Y(string method, params object[] nameValues) { return area.Admin.Yiran(method, nameValues); }

    string Page(string url) { return area.Admin.Get("manage/" + url); }

    /// <summary>
    /// Convert.ToString turns a query with no row (null) into "", which makes an empty result easy
    /// to compare.
    /// </summary>
    string Sql(string sql, params object[] nameValues) { return Convert.ToString(panel.Sql(sql, nameValues)); }

    /// <summary>
    /// For example Td("a", "b") gives "&lt;td&gt;a&lt;/td&gt;&lt;td&gt;b&lt;/td&gt;", so a match
    /// requires the cells to be adjacent and in that order.
    /// </summary>
    static string Td(params string[] cells) { return "<td>" + string.Join("</td><td>", cells) + "</td>"; }

    // 账户 account 在 Yiran 替身中的 host/site/db 元素
    XElement[] State(string account)
    {
        // The file is reloaded on every call, so it reflects the latest change. Elements come back
        // in file order, and a host may have several matching elements.
        return XElement.Load(Path.Combine(area.Yiran.Folder, "Yiran.State.xml")).Elements().Where(e => (string)e.Attribute("account") == account || (string)e.Attribute("name") == account).ToArray();
    }

    // 手工添加主机 (客户 zhang, 服务器 1), 返回其 id
    string NewHost(string account, string owner = "zhang")
    {
        object r = Y("set_addhost", "serverid", "1", "username", owner, "account", account, "password", "hp", "websize", "100", "domainname", "",
            "maxdomain", "3", "maxsite", "2", "maxiis", "10", "maxcpu", "20", "host", "asp,php,", "endtime", "2030-01-01");
        // On "1000" the new row's id is returned; otherwise the error text is returned unchanged,
        // so a duplicate can be checked with Assert.Contains.
        return r as string == "1000" ? Sql("select id from soldenex_webhost where account=@a", "@a", account) : (string)r;
    }

    [Fact]
    public void PagesSendStrangersToAdminLogin()
    {
        Client c = panel.NewClient();
        c.Get("manage/user_manage.aspx");
        Assert.Equal("/manage/admin_login.aspx", c.Location);
    }

    [Fact]
    public void CustomersListedAndSearched()
    {
        panel.Sql("insert into soldenex_user (username,useremail,usertype,pay) values ('searchme','s@renvazo.test','sales',7)");
        Assert.Contains("action=\"user_manage.aspx\"", Page("user_search.aspx"));
        // The list shows usertype sales by its level name; the remaining cells are email, pay 7
        // and the lock and count columns.
        Assert.Contains(Td("searchme", "s@renvazo.test", "普通代理", "7", "no", "0"), Page("user_manage.aspx"));
        // keyword matches the email and sletter the name, so only searchme remains and zhang,
        // whose name and email match neither, drops out.
        string found = Page("user_manage.aspx?keyword=renvazo.test&sletter=sea");
        Assert.Contains("<td>searchme</td>", found);
        Assert.DoesNotContain("<td>zhang</td>", found);
    }

    [Fact]
    public void CustomerListPagedOn()
    {
        for (int i = 0; i < 11; i++) panel.Sql("insert into soldenex_user (username) values (@u)", "@u", "pager" + i);
        // Eleven matching users are enough to produce a page=2 link, which is taken from the first
        // page's HTML with its query string intact. The test expects pager0, the first inserted,
        // to land on that page.
        Match next = Regex.Match(Page("user_manage.aspx?keyword=pager"), "href=\"(\\?[^\"]*page=2)\"");
        Assert.Contains("<td>pager0</td>", Page("user_manage.aspx" + next.Groups[1].Value));
    }

    [Fact]
    public void CustomerAddedOnce()
    {
        Assert.Equal("1000", Y("manage_adduser", "username", "newcomer", "pass", "np", "usertype", "vipsales"));
        // A second add with the same username is rejected whatever usertype is sent.
        Assert.Equal("用户名已经存在,请重新输入", Y("manage_adduser", "username", "newcomer", "pass", "np", "usertype", "price"));
        Assert.Contains(Td("newcomer", "", "高级代理"), Page("user_manage.aspx?keyword=newcomer"));
    }

    [Fact]
    public void CustomerPasswordChanged()
    {
        // userlist is comma-terminated, and this method answers with a bool rather than "1000".
        Assert.Equal(true, Y("manage_editpass", "userlist", "zhang,", "password", "new1"));
        Client c = panel.NewClient();
        // The new password is proved by a fresh, unauthenticated client logging in with it.
        Assert.Equal("1000", c.Yiran("chklogin", "username", "zhang", "password", "new1", "codenum", c.Captcha()));
    }

    [Theory]
    [InlineData("manage_usertype", "name", "advsales", "金牌代理")]
    [InlineData("manage_userpay", "pay", "50", "55")]
    [InlineData("manage_lockuser", "locktype", "yes", "yes")]
    public void CustomerLevelBalanceLockNeedCaptcha(string method, string name, string value, string shown)
    {
        // Each case gets its own user (usertypeuser, payuser, locktypeuser), so the cases do not
        // disturb each other.
        panel.Sql("insert into soldenex_user (username,usertype,pay) values (@u,'price',5)", "@u", name + "user");
        Assert.Equal("验证码错误,请重新输入", Y(method, "userlist", name + "user,", name, value, "codenum", "WRONG"));
        Assert.Equal("1000", Y(method, "userlist", name + "user,", name, value, "codenum", area.Code));
        // For manage_userpay, pay 5 plus 50 shows as 55, so the amount is added rather than
        // replacing the balance.
        Assert.Contains("<td>" + shown + "</td>", Page("user_manage.aspx?keyword=" + name + "user"));
    }

    [Fact]
    public void CustomersDeleted()
    {
        panel.Sql("insert into soldenex_user (username) values ('leaving1'),('leaving2')");
        Assert.Equal("1000", Y("manage_deluser", "userlist", "leaving1,leaving2,"));
        Assert.DoesNotContain("<td>leaving", Page("user_manage.aspx?keyword=leaving"));
    }

    [Fact]
    public void AdminAddedPasswordChangedDeleted()
    {
        Assert.Equal(true, Y("saveadminuser", "username", "boss", "password", "b1"));
        // A second admin with an existing name is refused with false.
        Assert.Equal(false, Y("saveadminuser", "username", "boss", "password", "b2"));
        Assert.Equal(true, Y("editadminpass", "username", "boss", "pass", "b3"));
        // The stored password must be the lowercase MD5 hex of "b3".
        Assert.Equal(FormsAuthentication.HashPasswordForStoringInConfigFile("b3", "md5").ToLower(), Sql("select password from soldenex_admin where username='boss'"));
        string id = Sql("select id from soldenex_admin where username='boss'");
        Assert.Contains(Td(id, "boss"), Page("admin_manage.aspx"));
        // A delete link without its key leaves boss listed.
        Assert.Contains("<td>boss</td>", Page("admin_manage.aspx?del=yes&id=" + id));
        // Only the link printed on the page, which carries key, deletes boss. Its &amp; separators
        // are decoded before it is followed.
        Assert.DoesNotContain("<td>boss</td>", Page(HttpUtility.HtmlDecode(Regex.Match(Page("admin_manage.aspx"), "admin_manage\\.aspx\\?del=yes&amp;id=" + id + "&amp;key=\\w+").Value)));
    }

    [Fact]
    public void PaymentsListedSearchedDeleted()
    {
        // P102 has status 'no'.
        panel.Sql("insert into soldenex_pay (payid,username,payname,pay,status) values ('P100','zhang','alipay',30,'yes'),('P101','li','alipay',40,'yes'),('P102','li','alipay',50,'no')");
        Assert.Contains("action=\"pay_manage.aspx\"", Page("pay_search.aspx"));
        string found = Page("pay_manage.aspx?keyword=P10&payname=" + HttpUtility.UrlEncode("alipay"));
        Assert.Contains(Td("P101", "li", "alipay", "40"), found);
        // The search over P10 with that payname counts P100 and P101 only, giving 2 payments and
        // 30 + 40 = 70, so the unpaid P102 is left out.
        Assert.Contains("<span id=\"totalpay\">2</span> 笔, 合计 <span id=\"total\">70</span>", found);
        // manage_delpay takes row ids, not payids.
        Assert.Equal("1000", Y("manage_delpay", "paylist", Sql("select id from soldenex_pay where payid='P100'") + ","));
        Assert.DoesNotContain("<td>P100</td>", Page("pay_manage.aspx"));
    }

    [Fact]
    public void OrdersListedSearchedDeleted()
    {
        panel.Sql("insert into soldenex_order (ordernum,username,shopclass,shopname,status) values ('R1','zhang','host','ASP 100M','yes'),('R2','zhang','mssql','MSSQL 50M','no')");
        Assert.Contains("action=\"order_manage.aspx\"", Page("order_search.aspx"));
        string found = Page("order_manage.aspx?keyword=zhang&status=yes");
        Assert.Contains(Td("R1", "zhang", "host", "ASP 100M"), found);
        Assert.DoesNotContain("<td>R2</td>", found);
        // manage_delorder takes ordernums, and both orders are deleted in one call.
        Assert.Equal("1000", Y("manage_delorder", "orderlist", "R1,R2,"));
        Assert.DoesNotContain("<td>R", Page("order_manage.aspx"));
    }

    [Fact]
    public void HostAddedByHandListedSearched()
    {
        NewHost("handhost");
        // The same account is refused even for a different owner.
        Assert.Contains("主机已存在", NewHost("handhost", "li"));
        // The "asp,php," sent to set_addhost is stored without its trailing comma.
        Assert.Equal("asp,php", State("handhost")[0].Attribute("type").Value);
        Assert.Contains("action=\"host_manage.aspx\"", Page("host_search.aspx"));
        Assert.Contains(Td("handhost", "zhang", "100", "S1", "127.0.0.1", "3", "2", "10", "20", "asp,php"), Page("host_manage.aspx?keyword=hand&host=php"));
        Assert.DoesNotContain("<td>handhost</td>", Page("host_manage.aspx?keyword=hand&host=htm"));
    }

    [Theory]
    [InlineData("editftpsize", "websize", "300", "size")]
    [InlineData("editendtime", "endtime", "2031-02-03", "end")]
    [InlineData("edithosttype", "hosttype", "htm,php,", "type")]
    [InlineData("editiis", "maxiis", "15", "iis")]
    [InlineData("editbandwidth", "bandwidth", "512", "bandwidth")]
    [InlineData("editcpu", "maxcpu", "30", "cpu")]
    public void HostSettingReachesYiran(string method, string name, string value, string attr)
    {
        // Each case uses its own host, "set" + attr.
        string id = NewHost("set" + attr);
        Assert.Equal("1000", Y(method, "username", "zhang", "account", "set" + attr, name, value));
        // Several elements may match the account, so the check uses the last one that carries the
        // attribute. The trailing comma is trimmed, so "htm,php," becomes "htm,php".
        Assert.Equal(value.TrimEnd(','), State("set" + attr).Select(e => (string)e.Attribute(attr)).Last(v => v != null));
        // Bandwidth is not expected on host_manageset.aspx, so only Yiran's state is checked for
        // it.
        if (attr != "bandwidth") Assert.Contains(value.TrimEnd(','), Page("host_manageset.aspx?id=" + id));
    }

    [Fact]
    public void HostFtpPasswordReachesYiran()
    {
        NewHost("ftphost");
        // A client that has not logged in is refused, whatever host and password it sends.
        Assert.Equal("您没有权限使用此功能", panel.NewClient().Yiran("editftppass", "username", "zhang", "account", "ftphost", "newpass", "stranger"));
        Assert.Equal("1000", Y("editftppass", "username", "zhang", "account", "ftphost", "newpass", "np"));
        // Both Yiran and the database must hold ftpmd5 of the new password, not the plain text.
        string pass = new soldenex.com.HostApi().ftpmd5("np");
        Assert.Equal(pass, State("ftphost")[0].Attribute("password").Value);
        Assert.Equal(pass, Sql("select password from soldenex_webhost where account='ftphost'"));
    }

    [Fact]
    public void HostDomainAndSiteLimitsSet()
    {
        string id = NewHost("limithost");
        Assert.Equal("1000", Y("editdomainsite", "username", "zhang", "account", "limithost", "maxdomain", "7", "maxsite", "6"));
        string page = Page("host_manageset.aspx?id=" + id);
        Assert.Contains("value=\"7\" name=\"Maxdomain\"", page);
        Assert.Contains("value=\"6\" name=\"Maxsite\"", page);
    }

    [Fact]
    public void HostBackedUpThenDeleted()
    {
        NewHost("gonehost");
        // With a wrong code nothing is deleted, so the backup below still finds the host.
        Assert.Equal("验证码错误,请重新输入", Y("manage_delhost", "hostlist", "gonehost,", "codenum", "WRONG"));
        Assert.Equal("1000", Y("manage_backuphost", "hostlist", "gonehost,", "codenum", area.Code));
        // The backup is a single zip named after the account in Yiran's back folder.
        Assert.Single(Directory.GetFiles(Path.Combine(area.Yiran.Folder, "back"), "gonehost_*.zip"));
        Assert.Equal("1000", Y("manage_delhost", "hostlist", "gonehost,", "codenum", area.Code));
        // Deleting removes every element for the host, not just one of them.
        Assert.Empty(State("gonehost"));
        Assert.DoesNotContain("<td>gonehost</td>", Page("host_manage.aspx"));
    }

    [Fact]
    public void HostHandedOver()
    {
        string id = NewHost("pushhost");
        Assert.Contains("<option value=\"li\">li</option>", Page("host_push.aspx?id=" + id));
        // A missing target user is reported before anything is moved.
        Assert.Equal("转移的目标用户不存在", Y("pushhost", "account", "pushhost", "pushtouser", "nobody", "codenum", area.Code));
        Assert.Equal("1000", Y("pushhost", "account", "pushhost", "pushtouser", "li", "codenum", area.Code));
        Assert.Contains(Td("pushhost", "li"), Page("host_manage.aspx?keyword=pushhost"));
    }

    [Fact]
    public void AdminOpensOwnersHostPanel()
    {
        NewHost("loghost");
        // The sysloghost link is taken from the host list and HTML-decoded. Following it takes the
        // admin to the owner's panel at /user/index.aspx.
        area.Admin.Get("manage/" + HttpUtility.HtmlDecode(Regex.Match(Page("host_manage.aspx?keyword=loghost"), "sysloghost.aspx\\?[^\"]*").Value));
        Assert.Equal("/user/index.aspx", area.Admin.Location);
    }

    [Theory]
    [InlineData("mssql", "mssqlist")]
    [InlineData("mysql", "mysqlist")]
    public void DatabaseAddedByHandListedDeleted(string type, string list)
    {
        // One server method adds both kinds of database; datatype chooses which.
        Assert.Equal("1000", Y("set_addsql", "datatype", type, "serverid", "1", "username", "zhang", "account", type + "db", "password", "dp", "datasize", "50", "endtime", "2030-01-01"));
        Assert.Contains(Td(type + "db", "zhang", "127.0.0.1", "50"), Page(type + "_manage.aspx"));
        Assert.Single(State(type + "db"));
        // The delete method and its list parameter are named per kind, for example manage_delmssql
        // with mssqlist.
        Assert.Equal("1000", Y("manage_del" + type, list, type + "db,", "codenum", area.Code));
        Assert.Empty(State(type + "db"));
        Assert.DoesNotContain("<td>" + type + "db</td>", Page(type + "_manage.aspx"));
    }

    [Theory]
    [InlineData("mssql", "dataname")]
    [InlineData("mysql", "dataname")]
    [InlineData("mail", "account")]
    public void DatabaseOrMailboxHandedOver(string kind, string column)
    {
        // Mailboxes keep their name in account and databases in dataname, so the column comes with
        // each case.
        panel.Sql("insert into soldenex_" + kind + " (username," + column + ") values ('zhang',@n)", "@n", "push" + kind);
        Assert.Contains("push" + kind, Page(kind + "_push.aspx?id=" + Sql("select id from soldenex_" + kind + " where " + column + "=@n", "@n", "push" + kind)));
        Assert.Equal("1000", Y("push" + kind, "account", "push" + kind, "pushtouser", "li", "codenum", area.Code));
        Assert.Contains(Td("push" + kind, "li"), Page(kind + "_manage.aspx"));
    }

    [Fact]
    public void MailboxesListedDeleted()
    {
        panel.Sql("insert into soldenex_mail (username,account,serverip,maildomain,mailsize,maxmail) values ('zhang','oldmail','127.0.0.1','old.test',100,5)");
        Assert.Contains(Td("oldmail", "zhang", "127.0.0.1", "old.test", "100", "5"), Page("mail_manage.aspx"));
        Assert.Equal("1000", Y("manage_delmail", "maillist", "oldmail,", "codenum", area.Code));
        Assert.DoesNotContain("<td>oldmail</td>", Page("mail_manage.aspx"));
    }

    [Fact]
    public void DomainsListedHandedOverDeleted()
    {
        panel.Sql("insert into soldenex_domain (username,sld,tld,domainapi) values ('zhang','movedom','com','enom'),('zhang','deldom','net','enom')");
        Assert.Contains(Td("movedom.com", "zhang", "enom"), Page("domain_manage.aspx"));
        string bysld = Page("domain_manage.aspx?sld=movedom");
        Assert.Contains("movedom.com", bysld);
        Assert.DoesNotContain("deldom.net", bysld);
        Page("domain_push.aspx?id=" + Sql("select id from soldenex_domain where sld='movedom'"));
        Assert.Equal("1000", Y("pushdomain", "sld", "movedom", "tld", "com", "pushtouser", "li", "codenum", area.Code));
        Assert.Equal("1000", Y("manage_deldomain", "domainlist", "deldom.net,", "codenum", area.Code));
        string list = Page("domain_manage.aspx");
        Assert.Contains(Td("movedom.com", "li"), list);
        Assert.DoesNotContain("deldom.net", list);
    }

    [Fact]
    public void NewsAddedEditedDeleted()
    {
        area.Admin.Submit("manage/news_add.aspx", "Savenews", "Newstitle", "open", "Newstype", "行业新闻", "Newsinfo", "today");
        Assert.Equal("/manage/news_manage.aspx", area.Admin.Location);
        string id = Sql("select id from soldenex_news where title='open'");
        Assert.Contains("<option selected=\"selected\" value=\"行业新闻\">", Page("news_edit.aspx?id=" + id));
        // An unauthenticated client gets false and the news stays unchanged; the admin's identical
        // call gets true.
        Assert.Equal(false, panel.NewClient().Ajax("renvazo.manage.news_edit", "editnews", "newstitle", "grand open", "newstype", "网站公告", "newsinfo", "tomorrow", "id", id));
        Assert.Equal(true, area.Admin.Ajax("renvazo.manage.news_edit", "editnews", "newstitle", "grand open", "newstype", "网站公告", "newsinfo", "tomorrow", "id", id));
        Assert.Contains(Td("grand open", "网站公告", "tomorrow"), Page("news_manage.aspx"));
        Assert.Equal("1000", Y("manage_delnews", "nid", id + ","));
        Assert.DoesNotContain("grand open", Page("news_manage.aspx"));
    }

    [Fact]
    public void QuestionAnsweredThenDeleted()
    {
        panel.Sql("insert into soldenex_question (username,question,info,classname) values ('zhang','host down','urgent','主机问题')");
        string id = Sql("select id from soldenex_question where question='host down'");
        Assert.Contains("<option selected=\"selected\" value=\"主机问题\">", Page("question_answer.aspx?id=" + id));
        // answer marks the question answered, which the list shows as chkyes.gif.
        Assert.Equal(true, Y("manage_editfaq", "username", "zhang", "question", "host down", "qtype", "主机问题", "answer", "restarted", "qid", id));
        Assert.Contains(Td("host down", "urgent", "restarted", "chkyes.gif"), Page("question_manage.aspx"));
        Assert.Equal("1000", Y("manage_delfaq", "qid", id + ","));
        Assert.DoesNotContain("host down", Page("question_manage.aspx"));
    }

    [Fact]
    public void FaqAddedAndEdited()
    {
        Assert.Contains("<option value=\"财务问题\">", Page("question_manage.aspx"));
        Assert.Equal(true, Y("manage_addfaq", "question", "how to pay", "qtype", "财务问题", "answer", "online"));
        string id = Sql("select id from soldenex_question where question='how to pay'");
        // Editing with username system puts system in the owner cell of the list.
        Assert.Equal(true, Y("manage_editfaq", "username", "system", "question", "how to pay", "qtype", "财务问题", "answer", "online or bank", "qid", id));
        Assert.Contains(Td("system", "财务问题", "how to pay", "", "online or bank"), Page("question_manage.aspx"));
    }

    [Fact]
    public void MessageSentToCustomersOrAll()
    {
        // An unknown recipient such as nobody gets no message, while zhang gets his own row.
        area.Admin.Submit("manage/sms_manage.aspx", "Sendsms", "Smsto", "zhang,nobody", "Smstitle", "renew", "Smsinfo", "please renew");
        // With system in the list the message is stored once with recipient system, and li gets no
        // row of his own.
        area.Admin.Submit("manage/sms_manage.aspx", "Sendsms", "Smsto", "li,system", "Smstitle", "notice", "Smsinfo", "maintenance");
        string list = Page("sms_manage.aspx");
        Assert.Contains(Td("system", "zhang", "renew", "please renew", "no"), list);
        Assert.Contains(Td("system", "system", "notice"), list);
        Assert.DoesNotContain("<td>nobody</td>", list);
        Assert.DoesNotContain("<td>li</td>", list);
    }

    [Fact]
    public void EmailSentThroughSmtp()
    {
        // The addresses are comma-separated, and one mail file is expected per recipient, sent
        // with the SMTP login mu set up in the fixture.
        Assert.Equal("1000", Y("sendemail", "mailaddress", "a@renvazo.test,b@renvazo.test", "mailtitle", "note", "mailinfo", "hello"));
        string[] mails = Directory.GetFiles(Path.Combine(area.Outside.Folder, "mail")).Select(File.ReadAllText).ToArray();
        Assert.Equal(2, mails.Length);
        Assert.Contains(mails, m => m.Contains("X-Envelope-To: <b@renvazo.test>") && m.Contains("X-Auth-User: mu"));
    }

    [Fact]
    public void MobileSmsSentThroughGatewayWithSavedAccount()
    {
        // The saved account replaces smsacc, so the message below must go out as smsnew.
        Assert.Equal(true, Y("savesmsinfo", "smsuser", "smsnew", "smspass", "sp2"));
        Assert.Contains("value=\"smsnew\"", Page("siteinfo.aspx"));
        Assert.Equal("1000", Y("sendmobilesms", "num", "13800138000", "smsinfo", "host ready"));
        // A bad number answers with text starting "400" and writes no file, so Single sees only
        // the first message.
        Assert.StartsWith("400", (string)Y("sendmobilesms", "num", "no-number", "smsinfo", "x"));
        string sms = File.ReadAllText(Directory.GetFiles(Path.Combine(area.Outside.Folder, "sms")).Single());
        Assert.Contains("To: 13800138000", sms);
        // The message text follows the headers after a blank line.
        Assert.EndsWith("\n\nhost ready", sms);
        Assert.StartsWith("User: smsnew\n", sms);
    }
}
