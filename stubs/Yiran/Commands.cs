// Stand-in for the Yiran service agent: its commands, each taking its arguments in the order HostApi adds them,
// and its state (Yiran.State.xml: hosts, sites, databases, mail users). Lists in Info: rows split by '|', fields by ','.
// Paths reported to the panel are its own form: webroot + account + "\" + folder; on disk a host lives in <ftppath>/<account>.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;

namespace Yiran
{
    partial class Program
    {
        static XElement state;
        static string StateFile { get { return Path.Combine(dir, "Yiran.State.xml"); } }

        static void LoadState() { state = File.Exists(StateFile) ? XElement.Load(StateFile) : new XElement("State"); }
        static void SaveState() { state.Save(StateFile); }

        static string A(XElement e, string name) { return (string)e.Attribute(name) ?? ""; }
        static string Now() { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }

        static XElement Host(string account)
        {
            XElement h = state.Elements("host").FirstOrDefault(e => A(e, "account") == account);
            if (h == null) throw new Fail("主机不存在: " + account);
            return h;
        }

        static XElement Site(string id)
        {
            XElement s = state.Elements("site").FirstOrDefault(e => A(e, "id") == id);
            if (s == null) throw new Fail("站点不存在: " + id);
            return s;
        }

        static IEnumerable<XElement> Pool(string pool)
        {
            List<XElement> hosts = state.Elements("host").Where(e => A(e, "pool") == pool).ToList();
            if (hosts.Count == 0) throw new Fail("应用程序池不存在: " + pool);
            return hosts;
        }

        static string HostDir(string account) { return Path.GetFullPath(Path.Combine(Lic("ftppath"), account)); }

        // 主机目录下的路径 (面板以 \ 分隔), 不得越出主机目录
        static string Disk(string account, string rel)
        {
            string root = HostDir(account);
            string full = Path.GetFullPath(Path.Combine(root, (rel ?? "").Replace('\\', '/').Trim('/')));
            if (full != root && !full.StartsWith(root + "/")) throw new Fail("路径越界: " + rel);
            return full;
        }

        static string PanelRoot(XElement host) { return A(host, "webroot") + A(host, "account") + "\\"; }
        static string SitePanelPath(XElement site) { return PanelRoot(Host(A(site, "account"))) + A(site, "path").Replace('/', '\\'); }

        // 面板路径或相对主机目录的路径 -> 相对路径
        static string Rel(XElement host, string path)
        {
            return path.StartsWith(PanelRoot(host), StringComparison.OrdinalIgnoreCase) ? path.Substring(PanelRoot(host).Length) : path;
        }

        static string Bound(string domain) { return state.Elements("site").Where(s => s.Elements("domain").Any(d => d.Value == domain)).Select(s => A(s, "id")).FirstOrDefault(); }

        static void Bind(XElement site, string domain, string port)
        {
            string id = Bound(domain + ":" + port);
            if (id != null) throw new Fail("域名 " + domain + ":" + port + " 已绑定到站点 " + id);
            site.Add(new XElement("domain", domain + ":" + port));
        }

        static XElement NewSite(string account, string rel)
        {
            int id = (int?)state.Attribute("lastid") ?? 0;
            state.SetAttributeValue("lastid", ++id);
            Directory.CreateDirectory(Disk(account, rel));
            XElement site = new XElement("site", new XAttribute("id", id), new XAttribute("account", account), new XAttribute("path", rel), new XAttribute("status", "start"));
            state.Add(site);
            return site;
        }

        static string Rows(IEnumerable<string> rows) { return string.Join("|", rows); }

        // 列表项: key 属性相同者替换
        static void Put(XElement parent, string name, string key, string value, string vname, string v)
        {
            parent.Elements(name).Where(e => A(e, key) == value).Remove();
            parent.Add(new XElement(name, new XAttribute(key, value), new XAttribute(vname, v)));
        }

        static void Drop(XElement parent, string name, string key, string value)
        {
            List<XElement> items = parent.Elements(name).Where(e => A(e, key) == value).ToList();
            if (items.Count == 0) throw new Fail("不存在: " + value);
            items.Remove();
        }

        static string Set(XElement e, string name, string value) { e.SetAttributeValue(name, value); return value; }

        static long Size(string path)
        {
            return Directory.Exists(path) ? new DirectoryInfo(path).GetFiles("*", SearchOption.AllDirectories).Sum(f => f.Length) : 0;
        }

        static string Backup(string name)
        {
            string backpath = Path.GetFullPath(Lic("backpath"));
            Directory.CreateDirectory(backpath);
            return Path.Combine(backpath, name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
        }

        static XElement Db(string type, string name)
        {
            XElement db = state.Elements("db").FirstOrDefault(e => A(e, "type") == type && A(e, "name") == name);
            if (db == null) throw new Fail("数据库不存在: " + name);
            return db;
        }

        static string AddDb(string type, string[] a)
        {
            if (state.Elements("db").Any(e => A(e, "type") == type && A(e, "name") == a[0])) throw new Fail("数据库已存在: " + a[0]);
            state.Add(new XElement("db", new XAttribute("type", type), new XAttribute("name", a[0]), new XAttribute("password", a[1]), new XAttribute("size", a[2])));
            return Lic("ftpip") + "|" + a[0] + "|" + a[1] + "|" + a[2];
        }

        static XElement Mail(string user, string domain)
        {
            XElement m = state.Elements("mail").FirstOrDefault(e => A(e, "user") == user && A(e, "domain") == domain);
            if (m == null) throw new Fail("邮箱不存在: " + user + "@" + domain);
            return m;
        }

        static string SetMail(XElement m, string[] a)
        {
            m.SetAttributeValue("password", a[1]); m.SetAttributeValue("size", a[3]); m.SetAttributeValue("end", a[4]);
            return a[0] + "@" + a[2];
        }

        static string Proc(string file, string key)
        {
            string line = File.ReadAllLines(file).FirstOrDefault(l => l.StartsWith(key));
            return line == null ? "" : line.Substring(line.IndexOf(':') + 1).Trim();
        }

        static string Service(string name, string method)
        {
            string m = method.ToLower();
            if (m != "start" && m != "stop" && m != "restart") throw new Fail("未知操作: " + method);
            XElement s = state.Elements("service").FirstOrDefault(e => A(e, "name") == name);
            if (s == null) state.Add(s = new XElement("service", new XAttribute("name", name)));
            s.SetAttributeValue("status", m == "stop" ? "stopped" : "running");
            return name + "," + A(s, "status") + "," + Set(s, "time", Now());
        }

        static Dictionary<string, Func<string[], string>> Commands = new Dictionary<string, Func<string[], string>>
        {
            { "test", a => "服务器:" + Environment.MachineName + "|系统:" + Environment.OSVersion + "|运行库:" + Environment.Version + "|时间:" + Now() + "|机器码:" + machinecode },
            { "getcpuinfo", a => "CPU:" + Proc("/proc/cpuinfo", "model name") + "|核心数:" + Environment.ProcessorCount + "|负载:" + File.ReadAllText("/proc/loadavg").Trim() + "|内存:" + Proc("/proc/meminfo", "MemTotal") + "|可用内存:" + Proc("/proc/meminfo", "MemAvailable") },
            { "iisreset", a => { state.SetAttributeValue("iis", a[0]); return a[0] + "," + Set(state, "iistime", Now()); } },
            // reset_services: 小写服务名为命令, method start/stop/restart
            { "mssqlserver", a => Service("mssqlserver", a[0]) },
            { "mysql", a => Service("mysql", a[0]) },
            { "msftpsvc", a => Service("msftpsvc", a[0]) },
            { "smtpsvc", a => Service("smtpsvc", a[0]) },
            // account, password, webroot, websize, domainname, domainpoint, poolname, maxiis, maxcpu, host, endtime
            { "addhost", a => {
                if (state.Elements("host").Any(e => A(e, "account") == a[0])) throw new Fail("主机已存在: " + a[0]);
                if (a[4] != "" && Bound(a[4] + ":" + a[5]) != null) throw new Fail("域名已绑定: " + a[4]);
                state.Add(new XElement("host", new XAttribute("account", a[0]), new XAttribute("password", a[1]), new XAttribute("webroot", a[2]), new XAttribute("size", a[3]),
                    new XAttribute("pool", a[6]), new XAttribute("iis", a[7]), new XAttribute("cpu", a[8]), new XAttribute("type", a[9]), new XAttribute("end", a[10])));
                XElement site = NewSite(a[0], "");
                if (a[4] != "") Bind(site, a[4], a[5]);
                return Lic("ftpip") + "|" + string.Join("|", a) + "|" + A(site, "id"); } },
            { "delhost", a => {
                Host(a[0]).Remove();
                state.Elements("site").Where(s => A(s, "account") == a[0]).Remove();
                if (Directory.Exists(HostDir(a[0]))) Directory.Delete(HostDir(a[0]), true);
                return a[0]; } },
            { "edithosttype", a => Set(Host(a[1]), "type", a[0]) },
            { "editendtime", a => Set(Host(a[1]), "end", a[0]) },
            { "editftppassword", a => { Set(Host(a[0]), "password", a[1]); return a[0]; } },
            { "editftpsize", a => Set(Host(a[0]), "size", a[1]) },
            { "editbandwidth", a => Set(Site(a[1]), "bandwidth", a[0]) },
            { "editiis", a => Set(Site(a[1]), "iis", a[0]) },
            { "editcpu", a => { foreach (XElement h in Pool(a[0])) h.SetAttributeValue("cpu", a[1]); return a[1]; } },
            { "setapppool", a => { string t = Now(); foreach (XElement h in Pool(a[0])) h.SetAttributeValue("recycled", t); return a[0] + "," + a[1] + "," + t; } },
            // account, domainname, path -> 新站点ID
            { "addsite", a => {
                XElement host = Host(a[0]);
                string rel = Rel(host, a[2]).Replace('\\', '/').Trim('/');
                if (Bound(a[1] + ":80") != null) throw new Fail("域名已绑定: " + a[1]);
                XElement site = NewSite(a[0], rel);
                Bind(site, a[1], "80");
                return A(site, "id"); } },
            { "delsite", a => { Site(a[0]).Remove(); return a[0]; } },
            { "editsite", a => Set(Site(a[1]), "status", a[0]) },
            { "getusersite", a => { Host(a[0]); return Rows(state.Elements("site").Where(s => A(s, "account") == a[0])
                .Select(s => A(s, "id") + "," + SitePanelPath(s) + "," + string.Join(";", s.Elements("domain").Select(d => d.Value)) + "," + A(s, "status"))); } },
            { "getdomain", a => Rows(Site(a[0]).Elements("domain").Select(d => d.Value)) },
            { "chkdomain", a => { string id = Bound(a[0] + ":" + a[1]); if (id != null) throw new Fail("域名 " + a[0] + ":" + a[1] + " 已绑定到站点 " + id); return a[0] + ":" + a[1]; } },
            // domainname, siteport, siteid, method (add 绑定, 其他解绑)
            { "binding", a => {
                XElement site = Site(a[2]);
                if (a[3].ToLower() == "add") Bind(site, a[0], a[1]);
                else
                {
                    XElement d = site.Elements("domain").FirstOrDefault(e => e.Value == a[0] + ":" + a[1]);
                    if (d == null) throw new Fail("站点未绑定该域名: " + a[0] + ":" + a[1]);
                    d.Remove();
                }
                return Rows(site.Elements("domain").Select(d => d.Value)); } },
            { "getmimemap", a => Rows(Site(a[0]).Elements("mime").Select(m => A(m, "ext") + "," + A(m, "type"))) },
            { "addmimemap", a => { Put(Site(a[2]), "mime", "ext", a[0], "type", a[1]); return a[0] + "," + a[1]; } },
            { "delmimemap", a => { Drop(Site(a[1]), "mime", "ext", a[0]); return a[0]; } },
            { "showipden", a => A(Site(a[0]), "ipden") },
            { "addipden", a => Set(Site(a[1]), "ipden", a[0] == "0" ? "" : a[0]) },
            { "getscript", a => Rows(Site(a[0]).Elements("script").Select(m => A(m, "ext") + "," + A(m, "processor"))) },
            { "addscript", a => { Put(Site(a[2]), "script", "ext", a[0], "processor", a[1]); return a[0] + "," + a[1]; } },
            { "delscript", a => { Drop(Site(a[1]), "script", "ext", a[0]); return a[0]; } },
            // indexpage (get 读取), siteid -> 以 , 分隔的默认页
            { "indexpage", a => a[0].ToLower() == "get" ? A(Site(a[1]), "index")
                : Set(Site(a[1]), "index", string.Join(",", a[0].Split(new[] { ',', ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Trim()))) },
            // page404 (get 读取), page500, siteid -> 404路径|500路径
            { "errpage", a => {
                XElement site = Site(a[2]);
                if (a[0].ToLower() != "get") { site.SetAttributeValue("e404", a[0]); site.SetAttributeValue("e500", a[1]); }
                string err = SitePanelPath(site).TrimEnd('\\') + "\\error\\";
                return A(site, "e404") == "" ? "" : err + A(site, "e404") + "|" + err + A(site, "e500"); } },
            // method (start/stop, 其他读取), siteid
            { "sitelog", a => { string m = a[0].ToLower(); return m == "start" || m == "stop" ? Set(Site(a[1]), "log", m) : A(Site(a[1]), "log"); } },
            // passden, url, img, down, name, time, siteid, method (start/stop, 其他读取)
            { "iisden", a => {
                XElement site = Site(a[6]);
                string m = a[7].ToLower();
                if (m == "start" || m == "stop") site.SetAttributeValue("iisden", string.Join("|", a.Take(6)) + "|" + m);
                return A(site, "iisden"); } },
            // account, path, iis, users, method (del 删除, 其他设置)
            { "setuserdir", a => {
                XElement host = Host(a[0]);
                string rel = Rel(host, a[1]).Replace('\\', '/').Trim('/');
                if (!Directory.Exists(Disk(a[0], rel))) throw new Fail("目录不存在: " + a[1]);
                host.Elements("dir").Where(d => A(d, "path") == rel).Remove();
                if (a[4].ToLower() != "del") host.Add(new XElement("dir", new XAttribute("path", rel), new XAttribute("iis", a[2]), new XAttribute("users", a[3])));
                return rel + "," + a[2] + "," + a[3]; } },
            { "getdir", a => { Host(a[0]); return Rows(new DirectoryInfo(Disk(a[0], a[1])).GetDirectories().OrderBy(d => d.Name).Select(d => d.Name)); } },
            { "getfile", a => { Host(a[0]); return Rows(new DirectoryInfo(Disk(a[0], a[1])).GetFiles().OrderBy(f => f.Name)
                .Select(f => f.Name + "," + f.Length + "," + f.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss"))); } },
            // sitepath (get/path 读取), siteid -> 站点路径
            { "editdir", a => {
                XElement site = Site(a[1]);
                string m = a[0].ToLower();
                if (m != "get" && m != "path")
                {
                    string rel = Rel(Host(A(site, "account")), a[0]).Replace('\\', '/').Trim('/');
                    Directory.CreateDirectory(Disk(A(site, "account"), rel));
                    site.SetAttributeValue("path", rel);
                }
                return SitePanelPath(site); } },
            // path: 主机的面板路径, 或 FTP 根下的 account\目录
            { "delpath", a => {
                XElement host = state.Elements("host").FirstOrDefault(h => a[0].StartsWith(PanelRoot(h), StringComparison.OrdinalIgnoreCase));
                string rel;
                if (host != null) rel = a[0].Substring(PanelRoot(host).Length);
                else
                {
                    string[] p = a[0].Replace('/', '\\').Trim('\\').Split(new[] { '\\' }, 2);
                    host = Host(p[0]);
                    rel = p.Length > 1 ? p[1] : "";
                }
                if (rel.Trim('\\', '/') == "") throw new Fail("不能删除主机根目录");
                string full = Disk(A(host, "account"), rel);
                if (File.Exists(full)) File.Delete(full);
                else if (Directory.Exists(full)) Directory.Delete(full, true);
                else throw new Fail("路径不存在: " + a[0]);
                return a[0]; } },
            { "dirsize", a => { XElement site = Site(a[0]); return (Size(Disk(A(site, "account"), A(site, "path"))) / 1048576.0).ToString("0.00"); } },
            // path, account, method: 以 un 开头解压 (文件 x.zip 解到 x 目录), 其他压缩 (目录 x 压到 x.zip)
            { "rar", a => {
                Host(a[1]);
                string full = Disk(a[1], a[0]);
                if (a[2].ToLower().StartsWith("un"))
                {
                    if (!File.Exists(full)) throw new Fail("文件不存在: " + a[0]);
                    string to = Path.Combine(Path.GetDirectoryName(full), Path.GetFileNameWithoutExtension(full));
                    using (ZipArchive zip = ZipFile.OpenRead(full))
                        foreach (ZipArchiveEntry e in zip.Entries)
                        {
                            string target = Path.GetFullPath(Path.Combine(to, e.FullName));
                            if (!target.StartsWith(to + "/")) throw new Fail("压缩包路径越界: " + e.FullName);
                            if (e.Name == "") { Directory.CreateDirectory(target); continue; }
                            Directory.CreateDirectory(Path.GetDirectoryName(target));
                            e.ExtractToFile(target, true);
                        }
                    return to.Substring(HostDir(a[1]).Length + 1).Replace('/', '\\');
                }
                if (!Directory.Exists(full)) throw new Fail("目录不存在: " + a[0]);
                if (File.Exists(full + ".zip")) File.Delete(full + ".zip");
                ZipFile.CreateFromDirectory(full, full + ".zip");
                return (full + ".zip").Substring(HostDir(a[1]).Length + 1).Replace('/', '\\'); } },
            { "backupsite", a => {
                Host(a[0]);
                string file = Backup(a[0]) + ".zip";
                ZipFile.CreateFromDirectory(HostDir(a[0]), file);
                return file; } },
            // method: mssql/mysql, 其他备份全部数据库
            { "backupdatabase", a => {
                string file = Backup(a[0] == "" ? "database" : a[0]) + ".xml";
                new XElement("Backup", state.Elements("db").Where(d => A(d, "type") == a[0] || (a[0] != "mssql" && a[0] != "mysql"))).Save(file);
                return file; } },
            { "addmssql", a => AddDb("mssql", a) },
            { "addmysql", a => AddDb("mysql", a) },
            { "delmssql", a => { Db("mssql", a[0]).Remove(); return a[0]; } },
            { "delmysql", a => { Db("mysql", a[0]).Remove(); return a[0]; } },
            { "editmssqlpass", a => { Set(Db("mssql", a[0]), "password", a[1]); return a[0]; } },
            { "editmysqlpass", a => { Set(Db("mysql", a[0]), "password", a[1]); return a[0]; } },
            // mailuser, mailpass, maildomain, mailsize, enddate
            { "addmailuser", a => {
                if (state.Elements("mail").Any(e => A(e, "user") == a[0] && A(e, "domain") == a[2])) throw new Fail("邮箱已存在: " + a[0] + "@" + a[2]);
                XElement m = new XElement("mail", new XAttribute("user", a[0]), new XAttribute("domain", a[2]));
                state.Add(m);
                return SetMail(m, a); } },
            { "editmailuser", a => SetMail(Mail(a[0], a[2]), a) },
            { "delmailuser", a => { Mail(a[0], a[1]).Remove(); return a[0] + "@" + a[1]; } },
            // account, 旧域名, 新域名
            { "editmaildomain", a => {
                foreach (XElement m in state.Elements("mail").Where(e => A(e, "domain") == a[1])) m.SetAttributeValue("domain", a[2]);
                state.Elements("maildomain").Where(e => A(e, "account") == a[0]).Remove();
                state.Add(new XElement("maildomain", new XAttribute("account", a[0]), new XAttribute("domain", a[2])));
                return a[2]; } },
        };
    }
}
