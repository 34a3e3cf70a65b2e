// Stand-in for the panel's outside services, on loopback:
//   HTTP  POST /<enom|dns|net|xin>/register   the four domain registrars (one registry: a name taken once is refused after)
//   HTTP  GET  /whois?domain=<name>            whois, answering from the names registered here
//   HTTP  POST /sms/send                       the mobile SMS gateway (each message kept as a file)
//   SMTP                                       the mail server (each message kept as a file)
// Usage: mono Outside.exe <state folder> <http port> <smtp port>
// State: <folder>/domains.txt (one registered name a line), <folder>/sms/*.txt, <folder>/mail/*.eml
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;

class Outside
{
    static string dir;
    static readonly object gate = new object();
    static int seq;

    static void Main(string[] args)
    {
        dir = Path.GetFullPath(args[0]);
        Directory.CreateDirectory(Path.Combine(dir, "sms"));
        Directory.CreateDirectory(Path.Combine(dir, "mail"));
        var smtp = new TcpListener(IPAddress.Loopback, int.Parse(args[2]));
        smtp.Start();
        new Thread(() => { while (true) { var c = smtp.AcceptTcpClient(); new Thread(() => Smtp(c)).Start(); } }) { IsBackground = true }.Start();
        var http = new HttpListener();
        http.Prefixes.Add("http://127.0.0.1:" + args[1] + "/");
        http.Start();
        Console.WriteLine("Outside services: http " + args[1] + ", smtp " + args[2] + ", state " + dir);
        while (true)
        {
            var ctx = http.GetContext();
            string answer;
            try { answer = Http(ctx.Request); }
            catch (Exception e) { answer = "500 " + e.Message; }
            var b = Encoding.UTF8.GetBytes(answer);
            ctx.Response.ContentType = "text/html; charset=utf-8";
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.Close();
        }
    }

    static string Http(HttpListenerRequest req)
    {
        NameValueCollection f = req.HttpMethod == "POST"
            ? HttpUtility.ParseQueryString(new StreamReader(req.InputStream, Encoding.UTF8).ReadToEnd(), Encoding.UTF8)
            : HttpUtility.ParseQueryString(req.Url.Query, Encoding.UTF8);
        string[] path = req.Url.AbsolutePath.Trim('/').Split('/');
        lock (gate)
        {
            if (path.Length == 2 && path[1] == "register" && new[] { "enom", "dns", "net", "xin" }.Contains(path[0]))
                return Register(path[0], f);
            if (path[0] == "whois")
                return Whois((f["domain"] ?? "").Trim().ToLowerInvariant());
            if (path.Length == 2 && path[0] == "sms" && path[1] == "send")
            {
                // Any non-empty user and pass are accepted here, whereas a real SMS gateway checks
                // the account.
                if (string.IsNullOrEmpty(f["user"]) || string.IsNullOrEmpty(f["pass"])) return "401 no account";
                if (!Regex.IsMatch(f["mobile"] ?? "", @"^\+?\d{5,15}$")) return "400 bad mobile number";
                if (string.IsNullOrEmpty(f["content"])) return "400 empty message";
                Keep("sms", ".txt", "User: " + f["user"] + "\nTo: " + f["mobile"] + "\n\n" + f["content"]);
                return "200 sent";
            }
        }
        return "404 unknown service";
    }

    static string Register(string registrar, NameValueCollection f)
    {
        string domain = (f["domain"] ?? "").Trim().ToLowerInvariant();
        // Any non-empty user and pass are accepted, whereas a real registrar checks the account
        // before registering.
        if (string.IsNullOrEmpty(f["user"]) || string.IsNullOrEmpty(f["pass"])) return "401 no registrar account";
        if (!Regex.IsMatch(domain, @"^[a-z0-9][a-z0-9-]{0,62}(\.[a-z]{2,10})+$")) return "400 bad domain name";
        int years;
        if (!int.TryParse(f["years"], out years) || years < 1 || years > 10) return "400 bad period";
        if (Find(domain) != null) return "409 " + domain + " is taken";
        string line = string.Join("\t", domain, registrar, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
            DateTime.Now.AddYears(years).ToString("yyyy-MM-dd HH:mm:ss"), Clean(f["name"]), Clean(f["email"]));
        File.AppendAllText(Path.Combine(dir, "domains.txt"), line + "\n");
        return "200 " + domain + " registered";
    }

    static string Whois(string domain)
    {
        string[] d = Find(domain);
        string text = d == null ? "No match for \"" + domain + "\"."
            : "Domain Name: " + d[0] + "\nRegistrar: " + d[1] + "\nCreation Date: " + d[2] + "\nExpiration Date: " + d[3]
              + "\nRegistrant: " + d[4] + "\nRegistrant Email: " + d[5];
        return "<html><body><pre>" + HttpUtility.HtmlEncode(text) + "</pre></body></html>";
    }

    static string[] Find(string domain)
    {
        string file = Path.Combine(dir, "domains.txt");
        if (!File.Exists(file)) return null;
        return File.ReadAllLines(file).Select(l => l.Split('\t')).FirstOrDefault(p => p[0] == domain);
    }

    static string Clean(string s) { return (s ?? "").Replace("\t", " ").Replace("\n", " ").Replace("\r", ""); }

    static void Keep(string sub, string ext, string text)
    {
        string name = DateTime.Now.ToString("yyyyMMddHHmmss") + "-" + Interlocked.Increment(ref seq) + ext;
        File.WriteAllText(Path.Combine(dir, sub, name), text);
    }

    // One SMTP session: HELO/EHLO, AUTH LOGIN/PLAIN (the user is kept with the message), MAIL, RCPT, DATA, QUIT.
    static void Smtp(TcpClient c)
    {
        using (c)
        {
            var s = c.GetStream();
            var r = new StreamReader(s, Encoding.UTF8);
            var w = new StreamWriter(s, new UTF8Encoding(false)) { NewLine = "\r\n", AutoFlush = true };
            string from = null, user = "";
            var to = new StringBuilder();
            w.WriteLine("220 127.0.0.1 SMTP stand-in");
            string line;
            while ((line = r.ReadLine()) != null)
            {
                string cmd = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line.ToUpperInvariant();
                if (cmd == "EHLO") { w.WriteLine("250-127.0.0.1"); w.WriteLine("250 AUTH LOGIN PLAIN"); }
                else if (cmd == "HELO" || cmd == "NOOP") w.WriteLine("250 OK");
                else if (cmd == "AUTH")
                {
                    string[] a = line.Split(' ');
                    if (a.Length > 1 && a[1].ToUpperInvariant() == "PLAIN")
                    {
                        if (a.Length < 3) { w.WriteLine("334 "); a = new[] { "", "", r.ReadLine() }; }
                        user = Encoding.UTF8.GetString(Convert.FromBase64String(a[2])).Split('\0')[1];
                    }
                    else
                    {
                        w.WriteLine("334 VXNlcm5hbWU6");
                        user = Encoding.UTF8.GetString(Convert.FromBase64String(r.ReadLine()));
                        w.WriteLine("334 UGFzc3dvcmQ6");
                        r.ReadLine();
                    }
                    // 235 is sent whatever the password. PLAIN keeps only the user field and LOGIN
                    // reads the password line and drops it, whereas a real SMTP server checks the
                    // credentials and refuses bad ones.
                    w.WriteLine("235 Authenticated");
                }
                else if (cmd == "MAIL") { from = line.Substring(line.IndexOf(':') + 1).Trim(); to.Clear(); w.WriteLine("250 OK"); }
                else if (cmd == "RCPT")
                {
                    if (from == null) { w.WriteLine("503 MAIL first"); continue; }
                    to.Append(line.Substring(line.IndexOf(':') + 1).Trim()).Append(' ');
                    w.WriteLine("250 OK");
                }
                else if (cmd == "DATA")
                {
                    if (to.Length == 0) { w.WriteLine("503 RCPT first"); continue; }
                    w.WriteLine("354 End with .");
                    var data = new StringBuilder();
                    while ((line = r.ReadLine()) != null && line != ".")
                        data.Append(line.StartsWith("..") ? line.Substring(1) : line).Append("\r\n");
                    lock (gate) Keep("mail", ".eml", "X-Auth-User: " + user + "\r\nX-Envelope-From: " + from + "\r\nX-Envelope-To: " + to + "\r\n" + data);
                    from = null;
                    w.WriteLine("250 OK kept");
                }
                else if (cmd == "RSET") { from = null; to.Clear(); w.WriteLine("250 OK"); }
                else if (cmd == "QUIT") { w.WriteLine("221 Bye"); break; }
                else w.WriteLine("502 Not implemented");
            }
        }
    }
}
