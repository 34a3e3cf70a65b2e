using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using soldenex.com;
using Xunit;

/// <summary>
/// Starts the Yiran service stand-in (stubs/Yiran) on a free loopback port with a fresh Soldenex.Lic folder.
/// </summary>
public class YiranStandIn : IDisposable
{
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "yiran-" + Guid.NewGuid().ToString("N"));
    public readonly string Point;
    public const string Pass = "yiranpass";
    readonly Process process;

    public YiranStandIn()
    {
        Point = FreePort().ToString();
        Directory.CreateDirectory(Folder);
        File.WriteAllText(Path.Combine(Folder, "Soldenex.Lic"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><Soldenex><ftpip>127.0.0.1</ftpip><ftppath>"
            + Path.Combine(Folder, "ftp") + "</ftppath><backpath>" + Path.Combine(Folder, "back") + "</backpath><rarpath/><mssqlpath/><mysqlpath/><mysqlpassword/><mailapi/><point>"
            + Point + "</point><yiranpass>" + Pass + "</yiranpass><lic/></Soldenex>");
        string dir = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(dir, "stubs/Yiran/bin/Yiran.exe"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
        process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "stubs/Yiran/bin/Yiran.exe") + "\" \"" + Folder + "\"") { UseShellExecute = false });
        for (int i = 0; i < 100; i++)
        {
            try { new TcpClient("127.0.0.1", int.Parse(Point)).Close(); return; }
            catch (SocketException) { Thread.Sleep(100); }
        }
    }

    public static int FreePort()
    {
        TcpListener free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return port;
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
        Directory.Delete(Folder, true);
    }
}

/// <summary>
/// The panel's client of the Yiran service, one send for all calls as HostApi keeps it;
/// each step sends what the named HostApi method sends.
/// </summary>
public class SendTests : IClassFixture<YiranStandIn>
{
    readonly YiranStandIn yiran;
    readonly send Send = new send();

    public SendTests(YiranStandIn yiran)
    {
        this.yiran = yiran;
    }

    void CallServer(string ip, string point, string pass, string cmd, params string[] args)
    {
        Send.IP(ip);
        Send.Point(point);
        Send.PassWord(pass);
        Send.CMD(cmd);
        foreach (string a in args) Send.Add(a);
        Send.Send();
    }

    void Call(string cmd, params string[] args)
    {
        CallServer("127.0.0.1", yiran.Point, YiranStandIn.Pass, cmd, args);
    }

    [Fact]
    public void HostAddedDomainBoundMimeMapAddedAndRemoved()
    {
        // HostApi.AddHost: account, password, webroot, websize, domainname, domainpoint, poolname, maxiis, maxcpu, host, endtime
        Call("addhost", "sendhost", "pw", "D:\\web\\", "100", "send.example", "80", "pool1", "-1", "0", "asp", "2030-01-01 00:00:00");
        Assert.True(Send.Code == 1000, Send.Message);
        Assert.Contains("<Code>1000</Code>", Send.ReceiveInfo);
        string[] item = Send.Info.Split('|');
        Assert.Equal("sendhost", item[1]);
        string siteid = item[12];
        Assert.True(Directory.Exists(Path.Combine(yiran.Folder, "ftp", "sendhost")));

        // HostApi.ChkHostDomain: domain, domainport; then HostApi.Binding: domainname, siteport, siteid, method
        Call("chkdomain", "www.send.example", "80");
        Assert.Equal(1000, Send.Code);
        Call("binding", "www.send.example", "80", siteid, "add");
        Assert.Equal(1000, Send.Code);
        // HostApi.GetDomain: siteid
        Call("getdomain", siteid);
        Assert.Equal(new[] { "send.example:80", "www.send.example:80" }, Send.Info.Split('|'));
        Call("chkdomain", "www.send.example", "80");
        Assert.NotEqual(1000, Send.Code);

        // HostApi.AddMime: newExtension, newMimeType, siteid; HostApi.GetMime: siteid; HostApi.DelMime: newExtension, siteid
        Call("addmimemap", ".apk", "application/vnd.android.package-archive", siteid);
        Assert.Equal(1000, Send.Code);
        Call("getmimemap", siteid);
        Assert.Contains(".apk,application/vnd.android.package-archive", Send.Info.Split('|'));
        Call("delmimemap", ".apk", siteid);
        Assert.Equal(1000, Send.Code);
        Call("getmimemap", siteid);
        Assert.DoesNotContain(".apk", Send.Info);
        Call("delmimemap", ".apk", siteid);
        Assert.Equal(2000, Send.Code);
    }

    [Fact]
    public void WrongPasswordRefused()
    {
        // HostApi.TestServer with a wrong server password
        CallServer("127.0.0.1", yiran.Point, "wrong", "test");
        Assert.Equal(3000, Send.Code);
        Assert.Contains("密码", Send.Message);
        Assert.Equal("", Send.Info);
    }

    [Fact]
    public void UnreachableServerReported()
    {
        // HostApi.TestServer against a port nothing listens on
        CallServer("127.0.0.1", YiranStandIn.FreePort().ToString(), YiranStandIn.Pass, "test");
        Assert.NotEqual(1000, Send.Code);
        Assert.Contains("无法连接", Send.Message);
        Call("test");
        Assert.Equal(1000, Send.Code);
    }
}
