/*
 * Runs the panel's registrar, SMS, mail and whois classes against a separate Outside.exe process
 * and checks what that process records. OutsideStandIn starts the process under mono with a
 * private folder and two ports, and blocks until both ports accept connections. It kills the
 * process and deletes the folder on dispose. AppConfigOutside resets the database, then starts the
 * process on the port taken from the DomainAPIUrl setting. OutsideServicesTests shares one such
 * process across its tests and resets the database before each one, so rows never carry over
 * between tests.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using soldenex.com;
using Xunit;

/// <summary>
/// Starts the outside services stand-in (stubs/Outside) with a fresh state folder, on the given HTTP port
/// and a free one for SMTP.
/// </summary>
public class OutsideStandIn : IDisposable
{
    /// <summary>
    /// A new GUID per instance keeps concurrent runs from sharing the folder where the process
    /// writes its "sms" and "mail" files.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "outside-" + Guid.NewGuid().ToString("N"));
    public readonly int SmtpPort;
    readonly Process process;

    public OutsideStandIn(int httpPort)
    {
        SmtpPort = Panel.FreePort();
        // The arguments are the quoted executable path, then the quoted state folder, the HTTP
        // port and the SMTP port, in that order.
        process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outside.exe") + "\" \"" + Folder + "\" " + httpPort + " " + SmtpPort) { UseShellExecute = false });
        // The constructor returns only when both ports answer, so no test can call the process
        // before it listens.
        Panel.WaitFor(httpPort);
        Panel.WaitFor(SmtpPort);
    }


    public void Dispose()
    {
        process.Kill();
        // Waiting for the exit before the recursive delete lets the killed process let go of its
        // files first.
        process.WaitForExit();
        Directory.Delete(Folder, true);
    }
}

/// <summary>
/// The stand-in where the tests' App.config points the panel's classes (DomainAPIUrl), on a fresh database.
/// </summary>
public class AppConfigOutside : OutsideStandIn
{
    /// <summary>
    /// Fresh() runs before the base constructor, so the database is reset before the process
    /// starts.
    /// </summary>
    public AppConfigOutside() : base(Fresh())
    {
    }

    static int Fresh()
    {
        TestDb.Fresh();
        // Only the port of the configured URL is used, because the process always listens on
        // loopback.
        return new Uri(ConfigurationManager.AppSettings["DomainAPIUrl"]).Port;
    }
}

public class OutsideServicesTests : IClassFixture<AppConfigOutside>
{
    readonly OutsideStandIn outside;

    public OutsideServicesTests(AppConfigOutside outside)
    {
        this.outside = outside;
        // xUnit builds this class once per test, so every test starts on an empty database while
        // sharing the fixture's process.
        TestDb.Fresh();
    }


    static bool Reg(DomainAPI api, string method, string sld)
    {
        // Reflection calls enomreg and xinreg by name with one shared list of 20 arguments, so
        // both registrars receive identical registrant data.
        return (bool)typeof(DomainAPI).GetMethod(method).Invoke(api, new object[] { "zhang", sld, "com", "Zhang San", "公司", "2", "Company", "010-1234567", "", "100000",
            "地址", "Address", "北京", "Beijing", "北京", "Beijing", "zhang@example.com", "张三", "e10adc3949ba59abbe56e057f20f883e", "20240101" });
    }

    [Fact]
    public void DomainRegisteredOnceThenRefused()
    {
        Soldenex yi = new Soldenex();
        yi.SetDomAPI("2", "enomacc", "p2", "", "com,net");
        yi.SetDomAPI("5", "xinacc", "p5", "", "cn");
        DomainAPI api = new DomainAPI();
        // Only account 2 lists "com", so the choice for "com" comes out as 2 and not 5.
        Assert.Equal(2, api.GetRanDomainAPI("com"));
        Assert.True(Reg(api, "enomreg", "renvazo-test"));
        Assert.Equal("zhang|enom|e10adc3949ba59abbe56e057f20f883e", new SoldenexData().getname("select username || '|' || domainapi || '|' || password from soldenex_domain where sld='renvazo-test' and tld='com'"));
        // The second registrar is refused because the sld and tld are already recorded, and the
        // count below confirms that no second row was added.
        Assert.False(Reg(api, "xinreg", "renvazo-test"));
        Assert.Equal(1, new SoldenexData().getnum("select count(*) from soldenex_domain"));
    }

    [Fact]
    public void NoRegistrarForTldWithoutAccount()
    {
        Soldenex yi = new Soldenex();
        yi.SetDomAPI("3", "", "", "", "org");
        yi.SetDomAPI("4", "netacc", "p4", "net@renvazo.test", "net");
        DomainAPI api = new DomainAPI();
        // Account 3 has an empty user name, so "org" has no usable registrar and the answer is 0.
        Assert.Equal(0, api.GetRanDomainAPI("org"));
        // ".NET" still resolves to account 4, so a leading dot and upper case are both accepted
        // for "net".
        Assert.Equal(4, api.GetRanDomainAPI(".NET"));
    }

    [Fact]
    public void SmsReachesGateway()
    {
        new SoldenexData().getnum("update soldenex_system set smsuser='smsacc', smspass='sp'");
        Soldenex yi = new Soldenex();
        string mes = null;
        Assert.Equal("smsacc", yi.GetSmsUser());
        Assert.True(yi.SendSmsApi("13800138000", "您的主机已开通", ref mes));
        // Single() also checks that exactly one SMS reached the process.
        string sms = File.ReadAllText(Directory.GetFiles(Path.Combine(outside.Folder, "sms")).Single());
        Assert.Contains("To: 13800138000", sms);
        // The message text comes after the first blank line, following headers such as "To:".
        Assert.EndsWith("\n\n您的主机已开通", sms);
        // An invalid number is refused and mes holds the gateway's answer, which starts with its
        // 400 status.
        Assert.False(yi.SendSmsApi("no-number", "x", ref mes));
        Assert.StartsWith("400", mes);
    }

    [Fact]
    public void MailReachesSmtpServer()
    {
        Soldenex yi = new Soldenex();
        yi.SaveSmtpinfo("admin@renvazo.test", "127.0.0.1:" + outside.SmtpPort, "smtpacc", "mp");
        Assert.True(yi.SendMail("user@example.com", "通知", "<b>您好</b>"));
        string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(outside.Folder, "mail")).Single());
        Assert.Contains("X-Auth-User: smtpacc", mail);
        Assert.Contains("X-Envelope-To: <user@example.com>", mail);
        // The body starts after the first CRLF CRLF. Its wrapped base64 lines are joined, then
        // decoded as UTF-8 to get back the HTML that was sent.
        string body = mail.Substring(mail.IndexOf("\r\n\r\n") + 4).Replace("\r\n", "");
        Assert.Equal("<b>您好</b>", Encoding.UTF8.GetString(Convert.FromBase64String(body)));
    }

    [Fact]
    public void WhoisAnswersForRegisteredDomain()
    {
        new Soldenex().SetDomAPI("2", "enomacc", "p2", "", "com");
        Assert.True(Reg(new DomainAPI(), "enomreg", "whois-test"));
        HostApi api = new HostApi();
        Assert.Contains("Domain Name: whois-test.com<br>Registrar: enom", api.getwhois("whois-test.com"));
        // Only the domain registered above is known to whois, so any other name answers "No
        // match".
        Assert.StartsWith("No match", api.getwhois("other-test.com"));
    }
}
