/*
 * Runs HostApi's remote calls against a live Yiran process started by YiranStandIn. xUnit builds
 * YiranStandIn once and shares it across every test in SendTests, while TestDb.Fresh resets the
 * panel database before each test. The fixture writes a settings XML into a unique temp folder,
 * launches Yiran.exe under mono with that folder as its argument, and on disposal kills the
 * process and deletes the folder. The tests drive host creation, domain binding and MIME changes
 * through the service, then check how a wrong password and an unreachable port are reported.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using soldenex.com;
using Xunit;

/// <summary>
/// Starts the Yiran service stand-in (stubs/Yiran) on a free loopback port with a fresh Soldenex.Lic folder.
/// </summary>
public class YiranStandIn : IDisposable
{
    /// <summary>
    /// A new GUID names the folder each time, so separate runs never share their ftp or back
    /// folders.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "yiran-" + Guid.NewGuid().ToString("N"));
    public readonly string Point;
    public const string Pass = "yiranpass";
    readonly Process process;

    public YiranStandIn()
    {
        Point = Panel.FreePort().ToString();
        Directory.CreateDirectory(Folder);
        // The XML names the loopback address, the ftp and back subfolders, the chosen port and
        // Pass, so the service and the tests agree on where to connect and which password to send.
        File.WriteAllText(Path.Combine(Folder, "Soldenex.Lic"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Soldenex><ftpip>127.0.0.1</ftpip><ftppath>"
            + Path.Combine(Folder, "ftp") + "</ftppath><backpath>" + Path.Combine(Folder, "back") + "</backpath><rarpath/><mssqlpath/><mysqlpath/><mysqlpassword/><mailapi/><point>"
            + Point + "</point><yiranpass>" + Pass + "</yiranpass><lic/></Soldenex>");
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs/Yiran/bin/Yiran.exe"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "stubs/Yiran/bin/Yiran.exe") + "\" \"" + Folder + "\"") { UseShellExecute = false });
        Panel.WaitFor(int.Parse(Point));
    }

    public void Dispose()
    {
        // The process is killed and waited on before the folder is deleted, so nothing still holds
        // its files.
        process.Kill();
        process.WaitForExit();
        Directory.Delete(Folder, true);
    }
}

/// <summary>
/// HostApi commanding the Yiran service (through send) as the panel calls it, in sales mode.
/// </summary>
public class SendTests : IClassFixture<YiranStandIn>
{
    readonly YiranStandIn yiran;
    readonly HostApi api = new HostApi();
    readonly string ip = "127.0.0.1", point, pass = YiranStandIn.Pass;
    string message, receiveinfo;

    public SendTests(YiranStandIn yiran)
    {
        this.yiran = yiran;
        point = yiran.Point;
        TestDb.Fresh();
    }

    [Fact]
    public void HostAddedDomainBoundMimeMapAddedAndRemoved()
    {
        string item;
        // Index 12 of the returned item is taken as the site id that the later binding and MIME
        // calls need. An ftp folder named after the host must appear under the fixture folder.
        Assert.True(api.AddHost(ip, point, pass, "sendhost", api.ftpmd5("pw"), "D:\\web\\", "100", "send.example", "80", "pool1", "-1", "0", "asp", "2030-01-01 00:00:00", out message, out receiveinfo, out item), message);
        Assert.Contains("<Code>1000</Code>", receiveinfo);
        Assert.Equal("sendhost", api.getitemname(item, 1));
        string siteid = api.getitemname(item, 12);
        Assert.True(Directory.Exists(Path.Combine(yiran.Folder, "ftp", "sendhost")));

        // The domain passes this check before binding and is refused by the same check afterwards.
        // GetDomain lists the domain from AddHost and the bound one as host:port pairs joined by
        // '|'.
        Assert.True(api.ChkHostDomain(ip, point, pass, "www.send.example", "80", out message, out receiveinfo), message);
        Assert.True(api.Binding(ip, point, pass, "www.send.example", "80", siteid, "add", "sendhost", out message, out receiveinfo), message);
        Assert.Equal("send.example:80|www.send.example:80", api.GetDomain(ip, point, pass, "sendhost", siteid));
        Assert.False(api.ChkHostDomain(ip, point, pass, "www.send.example", "80", out message, out receiveinfo));

        // MIME entries come back as "extension,type" pairs joined by '|'. Deleting an extension
        // that is already gone returns false.
        Assert.True(api.AddMime(ip, point, pass, ".apk", "application/vnd.android.package-archive", siteid, "sendhost", out message, out receiveinfo), message);
        Assert.Contains(".apk,application/vnd.android.package-archive", api.GetMime(ip, point, pass, "sendhost", siteid).Split('|'));
        Assert.True(api.DelMime(ip, point, pass, ".apk", siteid, "sendhost", out message, out receiveinfo), message);
        Assert.DoesNotContain(".apk", api.GetMime(ip, point, pass, "sendhost", siteid));
        Assert.False(api.DelMime(ip, point, pass, ".apk", siteid, "sendhost", out message, out receiveinfo));
    }

    [Fact]
    public void WrongPasswordRefused()
    {
        // With a wrong password TestServer returns an empty string, while ChkHostDomain fails and
        // puts the expected text in message.
        Assert.Equal("", api.TestServer(ip, point, "wrong"));
        Assert.False(api.ChkHostDomain(ip, point, "wrong", "pw.example", "80", out message, out receiveinfo));
        Assert.Contains("密码", message);
    }

    [Fact]
    public void UnreachableServerReported()
    {
        // A second free port has no listener, so the connection fails. TestServer on the real port
        // with the right password still returns text containing the expected words.
        Assert.False(api.ChkHostDomain(ip, Panel.FreePort().ToString(), pass, "un.example", "80", out message, out receiveinfo));
        Assert.Contains("无法连接", message);
        Assert.Contains("机器码", api.TestServer(ip, point, pass));
    }
}
