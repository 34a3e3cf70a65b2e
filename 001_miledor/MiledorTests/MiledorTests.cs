/*
 * Checks the helper's form and myyiran against the sc found first on PATH. The static constructor
 * puts the repository's stubs/sc folder at the front of PATH, and sets a state folder that is
 * unique to each process. The constructor and Dispose both delete the Yiran service, the state
 * folder and the Lic, Code, Log and state files in the assembly folder, so each test starts from
 * nothing. Form tests run through WithForm. They reach private controls and handlers by
 * reflection, and check the running service by sending its XML protocol over loopback TCP.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using miledor;
using Xunit;

// The helper's form and myyiran as Program joins them; `sc` is stubs/sc, which runs the Yiran stand-in.
public class MiledorTests : IDisposable
{
    /// <summary>
    /// myyiran reads and writes its files in this same base directory, so Dispose cleans exactly
    /// the files the code under test touches.
    /// </summary>
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
    /// <summary>
    /// The process id in the name keeps two test processes from sharing one state folder.
    /// </summary>
    static readonly string State = Path.Combine(Path.GetTempPath(), "miledor-sc-" + Process.GetCurrentProcess().Id);

    static MiledorTests()
    {
        string d = Bin;   // the test assembly itself is shadow-copied
        while (!File.Exists(Path.Combine(d, "stubs/sc/sc"))) d = Path.GetDirectoryName(d);
        // Putting the folder first makes the bare name "sc", used both by myyiran and by Sc below,
        // resolve there before any system sc.
        Environment.SetEnvironmentVariable("PATH", Path.Combine(d, "stubs/sc") + ":" + Environment.GetEnvironmentVariable("PATH"));
        // Child processes inherit the environment, so every sc started afterwards sees this
        // folder.
        Environment.SetEnvironmentVariable("SC_STATE", State);
    }

    /// <summary>
    /// Cleaning before each test as well as after it means leftovers from an earlier test cannot
    /// change the outcome.
    /// </summary>
    public MiledorTests() { Dispose(); }

    public void Dispose()
    {
        // The exit code is ignored, so deleting a service that does not exist does no harm here.
        Sc("delete Yiran");
        if (Directory.Exists(State)) Directory.Delete(State, true);
        // File.Delete does not throw for a missing file, so every name can be deleted without
        // checking first.
        foreach (string f in new[] { "Soldenex.Lic", "Soldenex.Code", "Soldenex.Log", "Yiran.State.xml" }) File.Delete(Path.Combine(Bin, f));
    }

    [Fact]
    public void Open_fills_the_form_from_the_saved_lic()
    {
        // With no Lic file, the form must show myyiran's fallbacks: the default ftp path and point
        // 1000.
        WithForm(f => Assert.Equal("C:\\Program Files\\Serv-U|1000", Text(f, "Ftppath") + "|" + Text(f, "Ypoint")));
        IPAddress[] ips = Dns.GetHostAddresses(Dns.GetHostName());
        // The test expects Iplist to select the saved ftpip, so the address is taken from this
        // host's own list.
        string ip = ips[ips.Length - 1].ToString();
        new myyiran().lic(ip, "/srv/ftp", "/srv/back", "/srv/rar", "/srv/mssql", "/srv/mysql", "sqlpw", "http://127.0.0.1/mail", 4321, "ypw", "L1");
        WithForm(f =>
        {
            Assert.Equal(ip, Field<ComboBox>(f, "Iplist").SelectedItem.ToString());
            string shown = "";
            foreach (string c in new[] { "Ftppath", "Backpath", "Rarpath", "Mssqlpath", "Mysqlpath", "Mysqlpass", "Mailapi", "Ypoint", "Ypass", "Ylic" }) shown += Text(f, c) + "|";
            Assert.Equal("/srv/ftp|/srv/back|/srv/rar|/srv/mssql|/srv/mysql|sqlpw|http://127.0.0.1/mail|4321|ypw|L1|", shown);
        });
    }

    [Fact]
    public void Install_saves_cleaned_values_and_starts_the_service()
    {
        int port = FreePorts()[0];
        WithForm(f =>
        {
            // The surrounding spaces and single quotes must be stripped on save. For example, "
            // '/srv/ftp' " becomes "/srv/ftp" and " p'w " becomes "pw", as the assertion after the
            // form closes shows.
            Set(f, "Ftppath", " '/srv/ftp' ");
            Set(f, "Ypoint", " '" + port + "' ");
            Set(f, "Ypass", " p'w ");
            Click(f, "Yins");
            Assert.Equal("依然服务端已成功安装", Field<Label>(f, "Info").Text);
            Assert.NotEqual("", Text(f, "Servercode"));
            // Servercode must equal Soldenex.Code with whitespace trimmed, which is the value
            // getservercode returns.
            Assert.Equal(File.ReadAllText(Path.Combine(Bin, "Soldenex.Code")).Trim(), Text(f, "Servercode"));
            Assert.Equal(Field<ComboBox>(f, "Iplist").SelectedItem.ToString(), new myyiran().getip());
        });
        myyiran yi = new myyiran();
        Assert.Equal("/srv/ftp|" + port + "|pw", yi.getftppath() + "|" + yi.getpoint() + "|" + yi.getyiranpass());
        Assert.False(File.Exists(Path.Combine(Bin, "Soldenex.Log")));
        // "1000" is the Code the service answers with when the password "pw" saved above is
        // accepted.
        Assert.Equal("1000", Send(port, "pw"));
    }

    [Fact]
    public void Update_restarts_the_service_on_a_changed_point()
    {
        int[] ports = FreePorts();
        WithForm(f =>
        {
            Set(f, "Ypass", "pw");
            // "12a" does not parse. The form must save 1000 in its place, otherwise getpoint's
            // int.Parse would throw.
            Set(f, "Ypoint", "12a");
            Call(f, "Yreset");   // no service yet: only the Lic is saved
            Assert.Equal(1000, new myyiran().getpoint());
            Set(f, "Ypoint", ports[0].ToString());
            Call(f, "Yinstall");
            // Send retries until the service on ports[0] answers, so the Yreset below restarts a
            // service that is already running.
            Send(ports[0], "pw");
            Set(f, "Ypoint", ports[1].ToString());
            Call(f, "Yreset");
            Assert.Equal("依然服务端已重启启动", Field<Label>(f, "Info").Text);
        });
        Assert.Equal("1000", Send(ports[1], "pw"));
        // With retry off, the refused connection on the old port surfaces at once as a
        // SocketException.
        Assert.Throws<SocketException>(() => Send(ports[0], "pw", false));
    }

    [Fact]
    public void Uninstall_leaves_nothing_listening()
    {
        int port = FreePorts()[0];
        WithForm(f =>
        {
            Set(f, "Ypoint", port.ToString());
            Call(f, "Yinstall");
            // This only waits until the service is listening; the empty password's answer is not
            // checked.
            Send(port, "");
            Call(f, "Yuninstall");
            Assert.Equal("依然服务端已成功卸载,感谢您使用依然主机管理系统", Field<Label>(f, "Info").Text);
        });
        Assert.Throws<SocketException>(() => Send(port, "", false));
        // A nonzero exit from query means the service is no longer registered.
        Assert.NotEqual(0, Sc("query Yiran"));
    }

    // Runs body on an STA thread with the form shown (so Load has run), rethrowing its failure.
    static void WithForm(Action<soldenex> body)
    {
        // The failure is captured on the form thread and rethrown here with its original stack.
        // The TargetInvocationException that wraps failures from reflection calls is unwrapped, so
        // the real assertion failure is reported.
        ExceptionDispatchInfo error = null;
        Thread t = new Thread(() =>
        {
            try
            {
                // Show followed by DoEvents lets Load run and fill the controls before body reads
                // them.
                using (soldenex f = new soldenex()) { f.Show(); Application.DoEvents(); body(f); f.Close(); }
            }
            catch (Exception e) { error = ExceptionDispatchInfo.Capture(e is TargetInvocationException ? e.InnerException : e); }
        });
        // WinForms controls need a single-threaded apartment, which the test runner's thread may
        // not provide.
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        t.Join();
        if (error != null) error.Throw();
    }

    /// <summary>
    /// Reads a private instance field by name. A misspelled name makes GetField return null, and
    /// the call then fails with a NullReferenceException.
    /// </summary>
    static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o); }
    static string Text(object f, string name) { return Field<TextBox>(f, name).Text; }
    static void Set(object f, string name, string text) { Field<TextBox>(f, name).Text = text; }
    static void Call(object f, string name) { f.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null); }

    // Clicks a button as the user does (its work runs on another thread, which may touch the controls only through the
    // form's thread), keeping the form's messages going until the button is enabled again.
    static void Click(object f, string name)
    {
        // This is a process-wide static. Turning it on makes a worker that touches controls
        // directly throw, and finally turns it off again for the other tests.
        Control.CheckForIllegalCrossThreadCalls = true;
        try
        {
            f.GetType().GetMethod(name + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, EventArgs.Empty });
            // Polls for at most 600 × 50 ms = 30 s while the PictureBox named like the button
            // stays disabled. A timeout does not fail here; the assertions that follow do.
            for (int i = 0; i < 600 && !Field<PictureBox>(f, name).Enabled; i++) { Application.DoEvents(); Thread.Sleep(50); }
        }
        finally { Control.CheckForIllegalCrossThreadCalls = false; }
    }

    static int[] FreePorts()
    {
        // Port 0 lets the OS pick the port. Both listeners are open at the same moment, so the two
        // ports differ, and they are stopped again so the service can bind them.
        TcpListener a = new TcpListener(IPAddress.Loopback, 0), b = new TcpListener(IPAddress.Loopback, 0);
        a.Start(); b.Start();
        int[] ports = { ((IPEndPoint)a.LocalEndpoint).Port, ((IPEndPoint)b.LocalEndpoint).Port };
        a.Stop(); b.Stop();
        return ports;
    }

    static int Sc(string args)
    {
        ProcessStartInfo psi = new ProcessStartInfo("sc", args) { UseShellExecute = false, RedirectStandardOutput = true };
        // Standard output is read to the end before WaitForExit, so a full pipe cannot keep the
        // child from exiting.
        using (Process p = Process.Start(psi)) { p.StandardOutput.ReadToEnd(); p.WaitForExit(); return p.ExitCode; }
    }

    // Sends `test` in the Yiran protocol and returns the answer's Code (retrying the connection for a while if asked).
    static string Send(int port, string pass, bool retry = true)
    {
        // Makes up to 51 attempts, 200 ms apart (about 10 s), while retry is true. The when filter
        // lets the last failure, or any failure with retry off, propagate.
        for (int i = 0; ; i++)
        {
            try
            {
                using (TcpClient c = new TcpClient())
                {
                    c.Connect(IPAddress.Loopback, port);
                    NetworkStream s = c.GetStream();
                    byte[] b = Encoding.UTF8.GetBytes("<Yiran><PassWord>" + pass + "</PassWord><CMD>test</CMD></Yiran>");
                    s.Write(b, 0, b.Length);
                    // Shutting down the send side marks the end of the request. ReadToEnd then
                    // returns once the server closes its side.
                    c.Client.Shutdown(SocketShutdown.Send);
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(new StreamReader(s, Encoding.UTF8).ReadToEnd());
                    return doc.SelectSingleNode("/Renvazo/Code").InnerText;
                }
            }
            catch (SocketException) when (retry && i < 50) { Thread.Sleep(200); }
        }
    }
}
