using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Script.Serialization;
using Mono.Data.Sqlite;

/// <summary>
/// The panel served for HTTP tests: 002_renvazo/start.sh on a free loopback port with a fresh
/// database of its own; stopped on Dispose. Sql() arranges data straight in that database.
/// </summary>
public class Panel : IDisposable
{
    public static readonly string Repo = FindRepo();
    public readonly int Port = FreePort();
    public readonly string Db;
    public readonly int OutsidePort = FreePort();
    public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

    // TestDb first: the test folder must stand as the web application's root before any page class starts System.Web.
    static Panel()
    {
        TestDb.FilePath.ToString();
    }

    public Panel()
    {
        Db = Path.Combine(Path.GetTempPath(), "renvazo-" + Port + ".db");
        File.Delete(Db);
        Run("", "panel did not start");
    }

    static string FindRepo()
    {
        DirectoryInfo d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
        while (!File.Exists(Path.Combine(d.FullName, "002_renvazo", "start.sh"))) d = d.Parent;
        return d.FullName;
    }

    public static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public static void WaitFor(int port)
    {
        for (int i = 0; i < 100; i++)
        {
            try { new TcpClient("127.0.0.1", port).Close(); return; }
            catch (SocketException) { System.Threading.Thread.Sleep(100); }
        }
    }

    void Run(string arg, string error)
    {
        ProcessStartInfo psi = new ProcessStartInfo("bash", Path.Combine(Repo, "002_renvazo", "start.sh") + " " + arg);
        psi.UseShellExecute = false;
        psi.RedirectStandardOutput = true;
        psi.EnvironmentVariables["PORT"] = Port.ToString();
        psi.EnvironmentVariables["DB"] = Db;
        psi.EnvironmentVariables["OUTSIDE"] = "127.0.0.1:" + OutsidePort;
        using (Process p = Process.Start(psi))
        {
            p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            if (p.ExitCode != 0) throw new Exception(error);
        }
    }

    public object Sql(string sql, params object[] nameValues)
    {
        using (SqliteConnection conn = new SqliteConnection("Data Source=" + Db + ";Version=3;"))
        {
            conn.Open();
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            for (int i = 0; i < nameValues.Length; i += 2) cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1]);
            return cmd.ExecuteScalar();
        }
    }

    public Client NewClient()
    {
        return new Client(Url);
    }

    public void Dispose()
    {
        Run("stop", "panel did not stop");
        File.Delete(Db);
    }
}

/// <summary>
/// A browser's part: cookies, pages, Web Forms postbacks, the pages' Ajax calls and the captcha.
/// </summary>
public class Client
{
    readonly string root;
    public readonly CookieContainer Cookies = new CookieContainer();
    public string Location, ContentType;
    public HttpStatusCode Status;

    public Client(string root)
    {
        this.root = root;
    }

    HttpWebRequest Request(string url)
    {
        HttpWebRequest r = (HttpWebRequest)WebRequest.Create(url.StartsWith("http") ? url : root + url);
        r.CookieContainer = Cookies;
        r.AllowAutoRedirect = true;
        r.Timeout = 60000;
        return r;
    }

    byte[] Read(HttpWebRequest r)
    {
        HttpWebResponse res;
        try { res = (HttpWebResponse)r.GetResponse(); }
        catch (WebException e) when (e.Response != null) { res = (HttpWebResponse)e.Response; }
        using (res)
        using (MemoryStream m = new MemoryStream())
        {
            Location = res.ResponseUri.AbsolutePath;
            ContentType = res.ContentType;
            Status = res.StatusCode;
            res.GetResponseStream().CopyTo(m);
            return m.ToArray();
        }
    }

    public string Get(string url)
    {
        return Encoding.UTF8.GetString(Read(Request(url)));
    }

    public string Post(string url, IDictionary<string, string> fields)
    {
        StringBuilder b = new StringBuilder();
        foreach (KeyValuePair<string, string> f in fields) b.Append(b.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(f.Key)).Append('=').Append(HttpUtility.UrlEncode(f.Value ?? ""));
        byte[] body = Encoding.UTF8.GetBytes(b.ToString());
        HttpWebRequest r = Request(url);
        r.Method = "POST";
        r.ContentType = "application/x-www-form-urlencoded";
        using (Stream s = r.GetRequestStream()) s.Write(body, 0, body.Length);
        return Encoding.UTF8.GetString(Read(r));
    }

    /// <summary>
    /// Gets the page, then posts its form back with the given control values (by ID) and the button
    /// clicked, as a browser does.
    /// </summary>
    public string Submit(string url, string button, params string[] idValues)
    {
        string page = Get(url);
        Dictionary<string, string> f = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(page, "<input[^>]*type=\"hidden\"[^>]*>"))
        {
            Match n = Regex.Match(m.Value, "name=\"([^\"]*)\""), v = Regex.Match(m.Value, "value=\"([^\"]*)\"");
            if (n.Success) f[n.Groups[1].Value] = HttpUtility.HtmlDecode(v.Groups[1].Value);
        }
        for (int i = 0; i < idValues.Length; i += 2) f[NameOf(page, idValues[i])] = idValues[i + 1];
        if (button != null) f[NameOf(page, button)] = button;
        return Post(url, f);
    }

    static string NameOf(string page, string id)
    {
        Match m = Regex.Match(page, "name=\"([^\"]*)\"[^>]*id=\"" + id + "\"|id=\"" + id + "\"[^>]*name=\"([^\"]*)\"");
        return m.Success ? m.Groups[1].Value + m.Groups[2].Value : id;
    }

    /// <summary>
    /// Calls an Ajax method as the page's script does: ajax/type.ashx with _method and the named
    /// arguments. Returns the answer's value; an answered error throws.
    /// </summary>
    public object Ajax(string type, string method, params object[] nameValues)
    {
        Dictionary<string, string> f = new Dictionary<string, string>();
        f["_method"] = method;
        for (int i = 0; i < nameValues.Length; i += 2) f[(string)nameValues[i]] = Convert.ToString(nameValues[i + 1]);
        Dictionary<string, object> a = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(Post("ajax/" + type + ".ashx", f));
        if (a["error"] != null) throw new Exception(Convert.ToString(a["error"]));
        return a["value"];
    }

    public object Yiran(string method, params object[] nameValues)
    {
        return Ajax("soldenex.com.yiranajax", method, nameValues);
    }

    /// <summary>
    /// Reads the captcha image of code.aspx as a person would: each character in turn is the
    /// candidate whose drawing, in the font Yicode draws with, best matches the picture.
    /// </summary>
    public string Captcha()
    {
        return ReadCode(new Bitmap(new MemoryStream(Read(Request("code.aspx")))));
    }

    static string ReadCode(Bitmap pic)
    {
        const string chars = "123456789ABCDEFGHJKLMNPQRSTUVWXYZ";
        List<string> beam = new List<string> { "" };
        using (Font font = new Font("Verdana", 9, FontStyle.Bold))
        {
            for (int k = 0; k < 5; k++)
            {
                List<KeyValuePair<long, string>> next = new List<KeyValuePair<long, string>>();
                foreach (string text in beam)
                    foreach (char c in chars)
                        next.Add(new KeyValuePair<long, string>(Diff(pic, font, text + c, k == 4), text + c));
                next.Sort((a, b) => a.Key.CompareTo(b.Key));
                beam = next.GetRange(0, k == 4 ? 1 : 4).ConvertAll(p => p.Value);
            }
        }
        return beam[0];
    }

    // How far the drawing of text differs from the picture, over the width the text takes (or the whole picture).
    static long Diff(Bitmap pic, Font font, string text, bool whole)
    {
        using (Bitmap b = new Bitmap(58, 20))
        using (Graphics g = Graphics.FromImage(b))
        {
            g.DrawString(text, font, Brushes.White, 3, 3);
            int right = whole ? 58 : (int)Math.Min(58, 3 + g.MeasureString(text, font).Width);
            long diff = 0;
            for (int x = 0; x < right; x++)
                for (int y = 0; y < 20; y++)
                    diff += Math.Abs(b.GetPixel(x, y).G - pic.GetPixel(x, y).G);
            return diff * 58 / Math.Max(1, right);
        }
    }
}
