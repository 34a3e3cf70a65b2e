using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Security;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// The served panel for the admin's manage pages: the Yiran stand-in registered as server 1, the
/// outside services stand-in as its SMS gateway (web.config) and SMTP server, two customers, and an
/// admin logged in whose captcha stays in its session.
/// </summary>
public class AdminArea : IDisposable
{
    public readonly Panel Panel = new Panel();
    public readonly YiranStandIn Yiran = new YiranStandIn();
    public readonly string Outside = Path.Combine(Path.GetTempPath(), "outside-" + Guid.NewGuid().ToString("N"));
    readonly Process outside;
    public readonly Client Admin;
    public string Code;

    public AdminArea()
    {
        int http = Panel.FreePort(), smtp = Panel.FreePort();
        outside = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outside.exe") + "\" \"" + Outside + "\" " + http + " " + smtp) { UseShellExecute = false });
        // 改 web.config 后面板重启: 等到旧的 Session 失效
        Client probe = Panel.NewClient();
        string code = probe.Captcha();
        string config = "/tmp/renvazo-" + Panel.Port + "/root/web.config";
        File.WriteAllText(config, File.ReadAllText(config).Replace("http://127.0.0.1:8091/", "http://127.0.0.1:" + http + "/"));
        for (int i = 0; i < 100 && (bool)probe.Yiran("chkcode", "code", code); i++) Thread.Sleep(200);
        Panel.Sql("insert into soldenex_server (servername,serverip,serverport,serverpath,serverpass,host) values ('S1','127.0.0.1',@port,'D:\\web\\',@pass,'asp,php')", "@port", Yiran.Point, "@pass", YiranStandIn.Pass);
        Panel.Sql("insert into soldenex_user (username,password,usertype) values ('zhang','x','price'),('li','x','price')");
        Panel.Sql("update soldenex_system set smsuser='smsacc',smspass='sp',mailname='admin@renvazo.test',smtpserver=@s,smtpuser='mu',smtppass='mp'", "@s", "127.0.0.1:" + smtp);
        for (int i = 0; Admin == null; i++)
        {
            Client c = Panel.NewClient();
            Code = c.Captcha();
            c.Submit("manage/admin_login.aspx", "adminlogin", "Username", "admin", "Password", "admin888", "Codenum", Code);
            if (c.Location == "/manage/index.aspx") Admin = c;
            else if (i == 5) throw new Exception("admin login failed");
        }
    }

    public void Dispose()
    {
        Panel.Dispose();
        Yiran.Dispose();
        outside.Kill();
        outside.WaitForExit();
        Directory.Delete(Outside, true);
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

    object Y(string method, params object[] nameValues)
    {
        return area.Admin.Yiran(method, nameValues);
    }

    string Page(string url)
    {
        return area.Admin.Get("manage/" + url);
    }

    string Sql(string sql, params object[] nameValues)
    {
        return Convert.ToString(panel.Sql(sql, nameValues));
    }

    XElement State()
    {
        return XElement.Load(Path.Combine(area.Yiran.Folder, "Yiran.State.xml"));
    }

    // 手工添加主机 (客户 zhang, 服务器 1), 返回其 id
    string NewHost(string account)
    {
        Assert.Equal("1000", Y("set_addhost", "serverid", "1", "username", "zhang", "account", account, "password", "hp", "websize", "100", "domainname", "",
            "maxdomain", "3", "maxsite", "2", "maxiis", "10", "maxcpu", "20", "host", "asp,php,", "endtime", "2030-01-01"));
        return Sql("select id from soldenex_webhost where account=@a", "@a", account);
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
        Assert.Contains("<td>searchme</td><td>s@renvazo.test</td><td>普通代理</td><td>7</td><td>no</td><td>0</td>", Page("user_manage.aspx"));
        string found = Page("user_manage.aspx?keyword=renvazo.test&sletter=sea");
        Assert.Contains("<td>searchme</td>", found);
        Assert.DoesNotContain("<td>zhang</td>", found);
    }

    [Fact]
    public void CustomerAddedOnce()
    {
        Assert.Equal("1000", Y("manage_adduser", "username", "newcomer", "pass", "np", "usertype", "vipsales"));
        Assert.Equal("用户名已经存在,请重新输入", Y("manage_adduser", "username", "newcomer", "pass", "np", "usertype", "price"));
        Assert.Contains("<td>newcomer</td><td></td><td>高级代理</td>", Page("user_manage.aspx?keyword=newcomer"));
    }

    [Fact]
    public void CustomerPasswordChanged()
    {
        panel.Sql("insert into soldenex_user (username,password) values ('forgetful','old')");
        Assert.Equal(true, Y("manage_editpass", "userlist", "forgetful,", "password", "new1"));
        Client c = panel.NewClient();
        Assert.Equal("1000", c.Yiran("chklogin", "username", "forgetful", "password", "new1", "codenum", c.Captcha()));
    }

    [Fact]
    public void CustomerLevelNeedsCaptcha()
    {
        panel.Sql("insert into soldenex_user (username,usertype) values ('climber','price')");
        Assert.Equal("验证码错误,请重新输入", Y("manage_usertype", "userlist", "climber,", "name", "advsales", "codenum", "WRONG"));
        Assert.Equal("1000", Y("manage_usertype", "userlist", "climber,", "name", "advsales", "codenum", area.Code));
        Assert.Contains("<td>climber</td><td></td><td>金牌代理</td>", Page("user_manage.aspx?keyword=climber"));
    }

    [Fact]
    public void CustomerBalanceAddedAsPayment()
    {
        panel.Sql("insert into soldenex_user (username,pay) values ('payee',5)");
        Assert.Equal("1000", Y("manage_userpay", "userlist", "payee,", "pay", "50", "codenum", area.Code));
        Assert.Contains("<td>payee</td><td></td><td>普通会员</td><td>55</td>", Page("user_manage.aspx?keyword=payee"));
        Assert.Matches("<td>payee</td><td>管理员充值</td><td>50</td><td>admin</td>", Page("pay_manage.aspx?keyword=payee"));
    }

    [Fact]
    public void CustomerLockedAndUnlocked()
    {
        panel.Sql("insert into soldenex_user (username) values ('locked')");
        Assert.Equal("1000", Y("manage_lockuser", "userlist", "locked,", "locktype", "yes", "codenum", area.Code));
        Assert.Contains("<td>0</td><td>yes</td>", Page("user_manage.aspx?keyword=locked"));
        Assert.Equal("1000", Y("manage_lockuser", "userlist", "locked,", "locktype", "no", "codenum", area.Code));
        Assert.Contains("<td>0</td><td>no</td>", Page("user_manage.aspx?keyword=locked"));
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
        Assert.Equal(false, Y("saveadminuser", "username", "boss", "password", "b2"));
        Assert.Equal(true, Y("editadminpass", "username", "boss", "pass", "b3"));
        Assert.Equal(FormsAuthentication.HashPasswordForStoringInConfigFile("b3", "md5").ToLower(), Sql("select password from soldenex_admin where username='boss'"));
        string id = Sql("select id from soldenex_admin where username='boss'");
        Assert.Contains("<td>" + id + "</td><td>boss</td>", Page("admin_manage.aspx"));
        Assert.DoesNotContain("<td>boss</td>", Page("admin_manage.aspx?del=yes&id=" + id));
    }

    [Fact]
    public void PaymentsListedSearchedDeleted()
    {
        panel.Sql("insert into soldenex_pay (payid,username,payname,pay,status) values ('P100','zhang','支付宝',30,'yes'),('P101','li','支付宝',40,'yes'),('P102','li','支付宝',50,'no')");
        Assert.Contains("action=\"pay_manage.aspx\"", Page("pay_search.aspx"));
        string found = Page("pay_manage.aspx?keyword=P10&payname=" + HttpUtility.UrlEncode("支付宝"));
        Assert.Contains("<td>P101</td><td>li</td><td>支付宝</td><td>40</td>", found);
        Assert.Contains("<span id=\"totalpay\">2</span> 笔, 合计 <span id=\"total\">70</span>", found);
        Assert.Equal("1000", Y("manage_delpay", "paylist", Sql("select id from soldenex_pay where payid='P100'") + ","));
        Assert.DoesNotContain("<td>P100</td>", Page("pay_manage.aspx"));
    }

    [Fact]
    public void OrdersListedSearchedDeleted()
    {
        panel.Sql("insert into soldenex_order (ordernum,username,shopclass,shopname,shoppay,status) values ('R1','zhang','host','ASP 100M',100,'yes'),('R2','zhang','mssql','MSSQL 50M',30,'no')");
        Assert.Contains("action=\"order_manage.aspx\"", Page("order_search.aspx"));
        string found = Page("order_manage.aspx?keyword=zhang&status=yes");
        Assert.Contains("<td>R1</td><td>zhang</td><td>host</td><td>ASP 100M</td>", found);
        Assert.DoesNotContain("<td>R2</td>", found);
        Assert.Equal("1000", Y("manage_delorder", "orderlist", "R1,R2,"));
        Assert.DoesNotContain("<td>R", Page("order_manage.aspx"));
    }

    [Fact]
    public void HostAddedByHandListedSearched()
    {
        NewHost("handhost");
        Assert.Contains("主机已存在", (string)Y("set_addhost", "serverid", "1", "username", "li", "account", "handhost", "password", "hp", "websize", "100", "domainname", "",
            "maxdomain", "3", "maxsite", "2", "maxiis", "10", "maxcpu", "20", "host", "asp,", "endtime", "2030-01-01"));
        Assert.Equal("asp,php", State().Elements("host").Single(h => (string)h.Attribute("account") == "handhost").Attribute("type").Value);
        Assert.Contains("action=\"host_manage.aspx\"", Page("host_search.aspx"));
        Assert.Contains("<td>handhost</td><td>zhang</td><td>100</td><td>S1</td><td>127.0.0.1</td><td>3</td><td>2</td><td>10</td><td>20</td><td>asp,php</td>", Page("host_manage.aspx?keyword=hand&host=php"));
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
        string id = NewHost("set" + attr);
        Assert.Equal("1000", Y(method, "username", "zhang", "account", "set" + attr, name, value));
        XElement state = State();
        Assert.Equal(value.TrimEnd(','), state.Elements().Where(e => (string)e.Attribute("account") == "set" + attr).Select(e => (string)e.Attribute(attr)).First(v => v != null));
        if (attr != "bandwidth") Assert.Contains(value.TrimEnd(','), Page("host_manageset.aspx?id=" + id));
    }

    [Fact]
    public void HostFtpPasswordReachesYiran()
    {
        NewHost("ftphost");
        Assert.Equal("1000", Y("editftppass", "username", "zhang", "account", "ftphost", "newpass", "np"));
        string pass = new soldenex.com.HostApi().ftpmd5("np");
        Assert.Equal(pass, State().Elements("host").Single(h => (string)h.Attribute("account") == "ftphost").Attribute("password").Value);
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
        Assert.Equal("验证码错误,请重新输入", Y("manage_delhost", "hostlist", "gonehost,", "codenum", "WRONG"));
        Assert.Equal("1000", Y("manage_backuphost", "hostlist", "gonehost,", "codenum", area.Code));
        Assert.Single(Directory.GetFiles(Path.Combine(area.Yiran.Folder, "back"), "gonehost_*.zip"));
        Assert.Equal("1000", Y("manage_delhost", "hostlist", "gonehost,", "codenum", area.Code));
        Assert.DoesNotContain(State().Elements("host"), h => (string)h.Attribute("account") == "gonehost");
        Assert.DoesNotContain("<td>gonehost</td>", Page("host_manage.aspx"));
    }

    [Fact]
    public void HostHandedOver()
    {
        string id = NewHost("pushhost");
        Assert.Contains("<option value=\"li\">li</option>", Page("host_push.aspx?id=" + id));
        Assert.Equal("转移的目标用户不存在", Y("pushhost", "account", "pushhost", "pushtouser", "nobody", "codenum", area.Code));
        Assert.Equal("1000", Y("pushhost", "account", "pushhost", "pushtouser", "li", "codenum", area.Code));
        Assert.Contains("<td>pushhost</td><td>li</td>", Page("host_manage.aspx?keyword=pushhost"));
    }

    [Fact]
    public void AdminOpensOwnersHostPanel()
    {
        NewHost("loghost");
        string link = Regex.Match(Page("host_manage.aspx?keyword=loghost"), "sysloghost.aspx\\?[^\"]*").Value;
        area.Admin.Get("manage/" + HttpUtility.HtmlDecode(link));
        Assert.Equal("/user/index.aspx", area.Admin.Location);
    }

    [Theory]
    [InlineData("mssql", "mssqlist")]
    [InlineData("mysql", "mysqlist")]
    public void DatabaseAddedByHandListedDeleted(string type, string list)
    {
        Assert.Equal("1000", Y("set_addsql", "datatype", type, "serverid", "1", "username", "zhang", "account", type + "db", "password", "dp", "datasize", "50", "endtime", "2030-01-01"));
        Assert.Contains("<td>" + type + "db</td><td>zhang</td><td>127.0.0.1</td><td>50</td>", Page(type + "_manage.aspx"));
        Assert.Contains(State().Elements("db"), d => (string)d.Attribute("name") == type + "db");
        Assert.Equal("1000", Y("manage_del" + type, list, type + "db,", "codenum", area.Code));
        Assert.DoesNotContain(State().Elements("db"), d => (string)d.Attribute("name") == type + "db");
        Assert.DoesNotContain("<td>" + type + "db</td>", Page(type + "_manage.aspx"));
    }

    [Theory]
    [InlineData("mssql", "dataname")]
    [InlineData("mysql", "dataname")]
    [InlineData("mail", "account")]
    public void DatabaseOrMailboxHandedOver(string kind, string column)
    {
        panel.Sql("insert into soldenex_" + kind + " (username," + column + ",serverip) values ('zhang',@n,'127.0.0.1')", "@n", "push" + kind);
        Assert.Contains("push" + kind, Page(kind + "_push.aspx?id=" + Sql("select id from soldenex_" + kind + " where " + column + "=@n", "@n", "push" + kind)));
        Assert.Equal("1000", Y("push" + kind, "account", "push" + kind, "pushtouser", "li", "codenum", area.Code));
        Assert.Contains("<td>push" + kind + "</td><td>li</td>", Page(kind + "_manage.aspx"));
    }

    [Fact]
    public void MailboxesListedDeleted()
    {
        panel.Sql("insert into soldenex_mail (username,account,serverip,maildomain,mailsize,maxmail) values ('zhang','oldmail','127.0.0.1','old.test',100,5)");
        Assert.Contains("<td>oldmail</td><td>zhang</td><td>127.0.0.1</td><td>old.test</td><td>100</td><td>5</td>", Page("mail_manage.aspx"));
        Assert.Equal("1000", Y("manage_delmail", "maillist", "oldmail,", "codenum", area.Code));
        Assert.DoesNotContain("<td>oldmail</td>", Page("mail_manage.aspx"));
    }

    [Fact]
    public void DomainsListedHandedOverDeleted()
    {
        panel.Sql("insert into soldenex_domain (username,sld,tld,domainapi) values ('zhang','movedom','com','enom'),('zhang','deldom','net','enom')");
        Assert.Contains("<td>movedom.com</td><td>zhang</td><td>enom</td>", Page("domain_manage.aspx"));
        Page("domain_push.aspx?id=" + Sql("select id from soldenex_domain where sld='movedom'"));
        Assert.Equal("1000", Y("pushdomain", "sld", "movedom", "tld", "com", "pushtouser", "li", "codenum", area.Code));
        Assert.Equal("1000", Y("manage_deldomain", "domainlist", "deldom.net,", "codenum", area.Code));
        string list = Page("domain_manage.aspx");
        Assert.Contains("<td>movedom.com</td><td>li</td>", list);
        Assert.DoesNotContain("deldom", list);
    }

    [Fact]
    public void NewsAddedEditedDeleted()
    {
        area.Admin.Submit("manage/news_add.aspx", "Savenews", "Newstitle", "开业", "Newstype", "行业新闻", "Newsinfo", "今天开业");
        Assert.Equal("/manage/news_manage.aspx", area.Admin.Location);
        string id = Sql("select id from soldenex_news where title='开业'");
        Assert.Contains("<option selected=\"selected\" value=\"行业新闻\">", Page("news_edit.aspx?id=" + id));
        Assert.Equal(true, area.Admin.Ajax("renvazo.manage.news_edit", "editnews", "newstitle", "开业大吉", "newstype", "网站公告", "newsinfo", "明天开业", "id", id));
        Assert.Contains("<td>开业大吉</td><td>网站公告</td><td>明天开业</td>", Page("news_manage.aspx"));
        Assert.Equal("1000", Y("manage_delnews", "nid", id + ","));
        Assert.DoesNotContain("开业大吉", Page("news_manage.aspx"));
    }

    [Fact]
    public void QuestionAnsweredThenDeleted()
    {
        panel.Sql("insert into soldenex_question (username,question,info,classname) values ('zhang','主机打不开','急','主机问题')");
        string id = Sql("select id from soldenex_question where question='主机打不开'");
        Assert.Contains("<option selected=\"selected\" value=\"主机问题\">", Page("question_answer.aspx?id=" + id));
        Assert.Equal(true, Y("manage_editfaq", "username", "zhang", "question", "主机打不开", "qtype", "主机问题", "answer", "已重启", "qid", id));
        Assert.Contains("<td>主机打不开</td><td>急</td><td>已重启</td><td>chkyes.gif</td>", Page("question_manage.aspx"));
        Assert.Equal("1000", Y("manage_delfaq", "qid", id + ","));
        Assert.DoesNotContain("主机打不开", Page("question_manage.aspx"));
    }

    [Fact]
    public void FaqAddedAndEdited()
    {
        Assert.Contains("<option value=\"财务问题\">", Page("question_manage.aspx"));
        Assert.Equal(true, Y("manage_addfaq", "question", "如何付款", "qtype", "财务问题", "answer", "在线支付"));
        string id = Sql("select id from soldenex_question where question='如何付款'");
        Assert.Equal(true, Y("manage_editfaq", "username", "system", "question", "如何付款", "qtype", "财务问题", "answer", "在线支付或汇款", "qid", id));
        Assert.Contains("<td>system</td><td>财务问题</td><td>如何付款</td><td></td><td>在线支付或汇款</td>", Page("question_manage.aspx"));
    }

    [Fact]
    public void MessageSentToCustomersOrAll()
    {
        area.Admin.Submit("manage/sms_manage.aspx", "Sendsms", "Smsto", "zhang,nobody", "Smstitle", "续费", "Smsinfo", "请续费");
        area.Admin.Submit("manage/sms_manage.aspx", "Sendsms", "Smsto", "li,system", "Smstitle", "公告", "Smsinfo", "今晚维护");
        string list = Page("sms_manage.aspx");
        Assert.Contains("<td>system</td><td>zhang</td><td>续费</td><td>请续费</td><td>no</td>", list);
        Assert.Contains("<td>system</td><td>system</td><td>公告</td>", list);
        Assert.DoesNotContain("<td>nobody</td>", list);
        Assert.DoesNotContain("<td>li</td>", list);
    }

    [Fact]
    public void EmailSentThroughSmtp()
    {
        Assert.Equal("1000", Y("sendemail", "mailaddress", "a@renvazo.test,b@renvazo.test", "mailtitle", "通知", "mailinfo", "您好"));
        string[] mails = Directory.GetFiles(Path.Combine(area.Outside, "mail")).Select(File.ReadAllText).ToArray();
        Assert.Equal(2, mails.Length);
        Assert.Contains(mails, m => m.Contains("X-Envelope-To: <b@renvazo.test>") && m.Contains("X-Auth-User: mu"));
    }

    [Fact]
    public void MobileSmsSentThroughGateway()
    {
        Assert.Equal("1000", Y("sendmobilesms", "num", "13800138000", "smsinfo", "主机已开通"));
        Assert.StartsWith("400", (string)Y("sendmobilesms", "num", "no-number", "smsinfo", "x"));
        string sms = File.ReadAllText(Directory.GetFiles(Path.Combine(area.Outside, "sms")).Single());
        Assert.Contains("To: 13800138000", sms);
        Assert.EndsWith("\n\n主机已开通", sms);
    }
}
