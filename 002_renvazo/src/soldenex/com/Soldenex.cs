/*
 * Backs a hosting-reseller web site: member and administrator accounts, balances and payment
 * records, products, shopping bags and orders, servers and process pools, hosting space,
 * databases, post offices, domains, site messages, and outgoing mail, SMS and reseller-API checks.
 * Nearly every method turns its arguments into name/value pairs through Data, runs one
 * parameterised statement through Exec or Run, and reports success as "at least one row changed"
 * or "exactly one row inserted". State between requests lives in ASP.NET Session keys: soldenex
 * holds the member, myyiran the administrator, and yiranacc, yirandomain, yiransql, yiranmail and
 * yiranuser are filled by ChkHostLogin and read by the per-account helpers. Some methods depend on
 * call order: RemoveSitepool must run while the host row still exists, SetPoolname only proposes a
 * name that AddSitePool then stores, and ChkPay credits a balance only after it has flipped a
 * pending record.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Net;
using System.Net.Mail;

namespace soldenex.com
{
    /// <summary>
    /// 核心类: 文本检查, 网站设置, 会员与管理员, 余额与充值, 新闻, 问题, 站内短信.
    /// 会员在 Session["soldenex"], 管理员在 Session["myyiran"]; 管理操作须管理员已登录.
    /// </summary>
    public class Soldenex
    {
        // 会员级别 (soldenex_user.usertype) 与其名称
        private static readonly string[] levels = { "price", "sales", "vipsales", "advsales" };
        /// <summary>
        /// Kept in step with levels by index. Index 0 is the ordinary member and every index above
        /// 0 is a reseller, so IsReseller and ChkReseller test the index, and GetResellerPrice uses
        /// it to pick a price column.
        /// </summary>
        private static readonly string[] levelnames = { "普通会员", "普通代理", "高级代理", "金牌代理" };
        // 充值方式 (AddPay 的 payapi; 0 为管理员充值)
        private static readonly string[] paynames = { "管理员充值", "云网支付", "网银在线", "环迅支付", "快钱支付", "支付宝" };
        // 厂商为本副本登记的授权 (授权文件的 SHA-256); 本副本没有登记任何授权
        private static readonly string[] licensed = { };

        /// <summary>
        /// The class keeps no instance state; everything is read from the database or the current
        /// Session, so any number of instances behave the same.
        /// </summary>
        public Soldenex()
        {
        }

        #region 内部方法
        // 参数依次为 名称, 值 (int 为整数, 其余为文本)
        private static SoldenexData Data(params object[] p)
        {
            // Each pair becomes one input parameter. A value that is exactly an int is bound as
            // Int32, and anything else, including a null turned into "", is bound as a string.
            SoldenexData data = new SoldenexData();
            // The loop stops at i + 1 < p.Length, so a trailing name with no value is dropped
            // rather than read past the end; ("@a", 1, "@b") binds only @a.
            for (int i = 0; i + 1 < p.Length; i += 2)
            {
                // The name is cast with (string), so callers must pass a string name at every even
                // position, or the cast throws before any SQL runs.
                data.AddParameter((string)p[i], p[i + 1] ?? "", p[i + 1] is int ? DbType.Int32 : DbType.String, 0, ParameterDirection.Input);
            }
            return data;
        }

        // 执行增删改, 返回改动的行数
        private static int Exec(string sql, params object[] p)
        {
            // The statement is followed by the database's changes() query, and its single value is
            // returned, so callers read how many rows the insert, update or delete touched. Most
            // methods compare it with > 0, and inserts compare it with == 1.
            return Data(p).getnum(sql + "; select changes()");
        }

        private static string Sys(string column)
        {
            // The column name is concatenated into the SQL, so callers pass only fixed column
            // names from this class. Only the first row of soldenex_system is read, and the value
            // is trimmed.
            return new SoldenexData().getname("select top 1 " + column + " from [soldenex_system]").Trim();
        }

        private static string Session(string key)
        {
            // This is null outside an HTTP request, so every session-based check reports "not
            // logged in" there instead of throwing.
            HttpContext context = HttpContext.Current;
            if (context == null || context.Session == null || context.Session[key] == null)
            {
                return null;
            }
            // The session value is returned through ToString(), so whatever object a page stored
            // is compared as text.
            return context.Session[key].ToString();
        }

        private static bool Admin()
        {
            // Any value under myyiran counts as an administrator login, and the password is not
            // looked at again; IsAdmin is the method that re-checks it.
            return Session("myyiran") != null;
        }

        private static string md5(string str)
        {
            // The digest is lowercased because stored member and admin passwords are compared in
            // SQL by plain equality, so every writer and every login check must produce the same
            // lowercase hex form.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(str, "md5").ToLower();
        }

        private bool ValidName(string username)
        {
            // Comparing with chktxt(username) rejects names with leading or trailing spaces or any
            // of ' " < > ;, because stripping them would change the name. The pattern then allows
            // 1 to 50 word characters (in .NET these include CJK letters), dots, @ and hyphens.
            return username != null && username == chktxt(username) && Regex.IsMatch(username, @"^[\w.@-]{1,50}$");
        }

        private static string UserType(string username)
        {
            // Returns "" when the user does not exist, which is not in levels, so callers map it
            // to the ordinary member level.
            return Data("@username", username).getname("select usertype from [soldenex_user] where username=@username").Trim();
        }

        private bool NewUser(string username, string password, string usertype, string topname, string useremail, string question, string answer, string province, string tel, string qq, string address)
        {
            // The name checks are repeated here even though AddAccount runs them first, so
            // RegAccount and AddReseller get the same validation and duplicate test.
            if (!ValidName(username) || !ChkNewUser(username) || string.IsNullOrEmpty(password))
            {
                return false;
            }
            // New rows always start with a zero balance and lock 'no'. Only the MD5 of the
            // password is stored, and the result is true only when exactly one row was inserted.
            return Exec("insert into [soldenex_user] (username,password,useremail,question,answer,province,tel,qq,address,pay,usertype,lock,topname) values (@username,@password,@useremail,@question,@answer,@province,@tel,@qq,@address,0,@usertype,'no',@topname)",
                "@username", username, "@password", md5(password), "@useremail", useremail, "@question", question, "@answer", answer, "@province", province,
                "@tel", tel, "@qq", qq, "@address", address, "@usertype", usertype, "@topname", topname) == 1;
        }
        #endregion

        #region 文本与检查
        /// <summary>
        /// 过滤非法字符
        /// </summary>
        public string chktxt(string str)
        {
            // A null input gives "", so callers can pass raw request values without checking them
            // first.
            if (str == null)
            {
                return "";
            }
            // Each character is removed, not escaped. For example " a'b; " becomes " ab " and then
            // "ab" after the trim.
            foreach (string badchar in new string[] { "'", "\"", "<", ">", ";" })
            {
                str = str.Replace(badchar, "");
            }
            return str.Trim();
        }

        /// <summary>
        /// 转为整数 (非数字为 0)
        /// </summary>
        public int chknum(string str)
        {
            int num;
            // A null input becomes "" and parses to 0. Surrounding spaces are trimmed, so " 42 "
            // gives 42, while "12abc" and values beyond the int range such as "99999999999" give
            // 0.
            return int.TryParse((str ?? "").Trim(), out num) ? num : 0;
        }

        /// <summary>
        /// 检测英文域名是否合法, 且其后缀在商品中出售
        /// </summary>
        public bool chkdomain(string sld, string tld)
        {
            // The label must be 1 to 63 letters, digits or hyphens and may not start or end with a
            // hyphen, so "my-site" passes and "-site" fails. The suffix may be one part ("com") or
            // two ("com.cn"), and it must also be sold.
            return Regex.IsMatch(sld ?? "", "^[a-zA-Z0-9]([a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?$") && Regex.IsMatch(tld ?? "", @"^[a-zA-Z]{2,6}(\.[a-zA-Z]{2,3})?$") && SellTld(tld);
        }

        /// <summary>
        /// 检测中文域名是否合法, 且其后缀在商品中出售
        /// </summary>
        public bool chkcndomain(string sld, string tld)
        {
            // The label may mix ASCII letters, digits and CJK characters (U+4E00 to U+9FA5), 1 to
            // 20 long, with inner hyphens only. The suffix is not pattern-checked here; it only
            // has to be sold.
            return Regex.IsMatch(sld ?? "", "^[a-zA-Z0-9\u4e00-\u9fa5]([a-zA-Z0-9\u4e00-\u9fa5-]{0,18}[a-zA-Z0-9\u4e00-\u9fa5])?$") && SellTld(tld);
        }

        private static bool SellTld(string tld)
        {
            // Suffixes may be stored with or without a leading dot, so both "com" and ".com" are
            // tried. Only unlocked products of class domain count.
            return Data("@tld", tld, "@dottld", "." + tld).getnum("select count(*) from [soldenex_shop] where shopclass='domain' and lock='no' and (shopitem=@tld or shopitem=@dottld)") > 0;
        }

        /// <summary>
        /// 是否显示服务端的原始返回信息 (管理员登录时)
        /// </summary>
        public bool Mes()
        {
            // Pages use this to decide whether to show a remote service's raw reply, so it simply
            // follows the administrator session.
            return Admin();
        }

        /// <summary>
        /// 数据库能否连接
        /// </summary>
        public bool Chkconn()
        {
            // Only an exact scalar of 1 counts as connected.
            return new SoldenexData().getnum("select 1") == 1;
        }

        /// <summary>
        /// 授权检查: App_Data/soldenex.lic 须为厂商为本站域名签发的授权 (域名|到期日|授权码), 未过期,
        /// 且其摘要在本副本登记的授权之中. 本副本没有厂商授权, 检查不通过.
        /// </summary>
        public bool lic()
        {
            try
            {
                // The whole file is trimmed and split on '|', so the three fields keep any inner
                // spaces and a trailing newline does not matter.
                string[] lic = File.ReadAllText(Path.Combine(HttpRuntime.AppDomainAppPath, "App_Data", "soldenex.lic")).Trim().Split('|');
                // An unparsable date makes DateTime.Parse throw, and the catch below turns that
                // into false. The host comparison ignores case, so "Example.com" matches
                // "example.com".
                if (lic.Length != 3 || DateTime.Parse(lic[1]) < DateTime.Now || !lic[0].Equals(HttpContext.Current.Request.Url.Host, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                // The digest covers the three fields joined again with '|', so it is the SHA-256
                // of the trimmed file text as lowercase hex with no dashes.
                string digest = BitConverter.ToString(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(string.Join("|", lic)))).Replace("-", "").ToLower();
                // With the licensed list empty, IndexOf always returns -1, so every file fails
                // here even after passing the earlier checks.
                return Array.IndexOf(licensed, digest) > -1;
            }
            catch
            {
                // A missing file, an unreadable date or the absence of a current request all end
                // up here as false.
                return false;
            }
        }

        /// <summary>
        /// 程序版本
        /// </summary>
        public string GetSoldenexVer()
        {
            // This is the assembly version of the code itself, not a value from the database.
            return typeof(Soldenex).Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// 数据库名 (连接字符串中的数据文件)
        /// </summary>
        public string GetDataName()
        {
            // The appSetting is parsed as a generic connection string. A missing key becomes "",
            // which yields no Data Source and so returns "".
            DbConnectionStringBuilder cs = new DbConnectionStringBuilder();
            cs.ConnectionString = ConfigurationManager.AppSettings["SoldenexData"] ?? "";
            object source;
            // Only the file name is returned, so a path such as folder\site.db gives "site.db".
            return cs.TryGetValue("Data Source", out source) ? Path.GetFileName(source.ToString()) : "";
        }
        #endregion

        #region 网站设置
        /// <summary>
        /// These getters each read one column of the first system row through Sys, trimmed, with no
        /// caching, so every call is a query.
        /// </summary>
        public string GetTitle() { return Sys("sitename"); }
        public string GetKeyword() { return Sys("sitekeyword"); }
        public string GetDescription() { return Sys("sitedescription"); }
        public string GetMenu() { return Sys("sitemenu"); }
        public string GetCopyright() { return Sys("sitecopyright"); }
        public string GetSkin() { return Sys("skin"); }
        public string GetSmtpServer() { return Sys("smtpserver"); }

        /// <summary>
        /// A skin of 0 or below is rejected before any SQL runs.
        /// </summary>
        public bool SetSkin(int skin)
        {
            // These setters update soldenex_system without a where clause, so they rely on the
            // table having a single row. An empty table changes nothing and returns false.
            return skin > 0 && Exec("update [soldenex_system] set skin=@skin", "@skin", skin) > 0;
        }

        public bool SaveSiteinfo(string sitename, string keyword, string description, string sitemenu, string copyright)
        {
            return Exec("update [soldenex_system] set sitename=@sitename,sitekeyword=@keyword,sitedescription=@description,sitemenu=@sitemenu,sitecopyright=@copyright",
                "@sitename", sitename, "@keyword", keyword, "@description", description, "@sitemenu", sitemenu, "@copyright", copyright) > 0;
        }

        public bool SaveSmtpinfo(string mailname, string smtpserver, string smtpuser, string smtppass)
        {
            return Exec("update [soldenex_system] set mailname=@mailname,smtpserver=@smtpserver,smtpuser=@smtpuser,smtppass=@smtppass",
                "@mailname", mailname, "@smtpserver", smtpserver, "@smtpuser", smtpuser, "@smtppass", smtppass) > 0;
        }

        public bool SaveSmsinfo(string smsuser, string smspass)
        {
            return Exec("update [soldenex_system] set smsuser=@smsuser,smspass=@smspass", "@smsuser", smsuser, "@smspass", smspass) > 0;
        }

        /// <summary>
        /// 销售模式 (true) 或代理模式 (false)
        /// </summary>
        public bool Sales()
        {
            return Sys("sales") == "yes";
        }

        /// <summary>
        /// 设置销售模式 (sales: yes/no) 与上级代理账户
        /// </summary>
        public bool SetSales(string sales, string url, string code, string user, string pass)
        {
            // Any sales value other than "yes" or "no" is rejected before the update, so Sales()
            // only ever compares against a value written here.
            return (sales == "yes" || sales == "no") && Exec("update [soldenex_system] set sales=@sales,resellerurl=@url,resellercode=@code,reselleruser=@user,resellerpass=@pass",
                "@sales", sales, "@url", url, "@code", code, "@user", user, "@pass", pass) > 0;
        }

        /// <summary>
        /// 设置支付通道 (1-6) 的商户号与密钥
        /// </summary>
        public bool SetPayAPI(string payid, string username, string password)
        {
            // A non-numeric payid becomes 0 and fails the range check.
            int id = chknum(payid);
            // The channel number is part of the column names, so id 3 writes payuser3 and
            // paypass3. The 1 to 6 check must stay before Exec because the number goes straight
            // into the SQL text.
            return id >= 1 && id <= 6 && Exec("update [soldenex_system] set payuser" + id + "=@user,paypass" + id + "=@pass", "@user", username, "@pass", password) > 0;
        }

        public string GetPayUser(int payid)
        {
            // Out-of-range channels return "" without touching the database.
            return payid >= 1 && payid <= 6 ? Sys("payuser" + payid) : "";
        }

        public string GetPayPass(int payid)
        {
            return payid >= 1 && payid <= 6 ? Sys("paypass" + payid) : "";
        }

        /// <summary>
        /// 设置域名注册商 (1-6) 的账户与其代理的后缀
        /// </summary>
        public bool SetDomAPI(string apiid, string username, string password, string email, string tld)
        {
            // As in SetPayAPI, the validated id picks the numbered domuser, dompass, domemail and
            // domtld columns.
            int id = chknum(apiid);
            return id >= 1 && id <= 6 && Exec("update [soldenex_system] set domuser" + id + "=@user,dompass" + id + "=@pass,domemail" + id + "=@email,domtld" + id + "=@tld",
                "@user", username, "@pass", password, "@email", email, "@tld", tld) > 0;
        }

        /// <summary>
        /// 设置各代理级别的价格百分比 (1-100)
        /// </summary>
        public bool SetResellerPrice(string salesprice, string vipprice, string advprice)
        {
            // Non-numeric input becomes 0 and so falls outside 1 to 100.
            int sales = chknum(salesprice), vip = chknum(vipprice), adv = chknum(advprice);
            if (sales < 1 || sales > 100 || vip < 1 || vip > 100 || adv < 1 || adv > 100)
            {
                return false;
            }
            return Exec("update [soldenex_system] set salesprice=@sales,vipsalesprice=@vip,advsalesprice=@adv", "@sales", sales, "@vip", vip, "@adv", adv) > 0;
        }

        /// <summary>
        /// 当前会员所付的价格百分比 (未登录为原价 100)
        /// </summary>
        public int GetResellerPrice()
        {
            // With no logged-in member the full price (100) applies.
            string username = Session("soldenex");
            return username == null ? 100 : GetResellerPrice(username);
        }

        /// <summary>
        /// 会员所付的价格百分比, 按其级别; 会员不存在为 -1
        /// </summary>
        public int GetResellerPrice(string username)
        {
            // Joining the user with the system row gives columns usertype, salesprice,
            // vipsalesprice and advsalesprice in the same order as levels. No row means either an
            // unknown user or an empty system table, and both give -1.
            DataTable dt = Data("@username", username).gettable("select top 1 u.usertype,s.salesprice,s.vipsalesprice,s.advsalesprice from [soldenex_user] u, [soldenex_system] s where u.username=@username");
            if (dt.Rows.Count == 0)
            {
                return -1;
            }
            // The level index doubles as the column index. For example, "vipsales" is index 2, so
            // column 2 (vipsalesprice) is read, and a stored 85 returns 85.
            int level = Array.IndexOf(levels, dt.Rows[0][0].ToString().Trim());
            // "price" (index 0) and unknown types (-1) both pay 100.
            return level > 0 ? chknum(dt.Rows[0][level].ToString()) : 100;
        }
        #endregion

        #region 会员
        /// <summary>
        /// 用户名是否可以注册 (不存在, 且不是保留的 system)
        /// </summary>
        public bool ChkNewUser(string username)
        {
            // Null becomes "" and is trimmed. "system" is reserved in any letter case because
            // system questions and broadcast messages use that name.
            username = (username ?? "").Trim();
            if (username == "" || username.ToLower() == "system")
            {
                return false;
            }
            // The lower() comparison makes "Alice" collide with an existing "alice".
            return Data("@username", username).getnum("select count(*) from [soldenex_user] where lower(username)=lower(@username)") == 0;
        }

        public bool RegAccount(string username, string password, string useremail, string question, string answer, string province, string tel, string qq, string address)
        {
            // Self-registered members are always ordinary members with no parent reseller.
            return NewUser(username, password, "price", "", useremail, question, answer, province, tel, qq, address);
        }

        /// <summary>
        /// 会员登录验证 (锁定的账户不能登录)
        /// </summary>
        public bool ChkAccountLogin(string username, string password)
        {
            // A null password is rejected because md5 cannot hash null, while an empty password is
            // still hashed and compared.
            if (string.IsNullOrEmpty(username) || password == null)
            {
                return false;
            }
            // Only an exact lock value of 'yes' blocks login.
            return Data("@username", username, "@password", md5(password)).getnum("select count(*) from [soldenex_user] where username=@username and password=@password and lock<>'yes'") > 0;
        }

        /// <summary>
        /// 记住登录名 ("" 清除)
        /// </summary>
        public void SetUserCookie(string username)
        {
            // The name is URL-encoded so that non-ASCII names survive in the cookie.
            HttpCookie cookie = new HttpCookie("soldenexuser", HttpUtility.UrlEncode(username ?? ""));
            // An empty name gets an expiry in the past, which makes the browser drop the cookie,
            // and a real name is kept for 30 days.
            cookie.Expires = string.IsNullOrEmpty(username) ? DateTime.Now.AddDays(-1) : DateTime.Now.AddDays(30);
            HttpContext.Current.Response.Cookies.Add(cookie);
        }

        public string GetUserCookie()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["soldenexuser"];
            // The cookie comes from the client, so its decoded value is passed through chktxt
            // before use.
            return cookie == null ? "" : chktxt(HttpUtility.UrlDecode(cookie.Value));
        }

        public string GetLoginIP()
        {
            return HttpContext.Current.Request.UserHostAddress;
        }

        public int GetUserPay()
        {
            // Without a member session the name is null; Data binds it as "", so the lookup finds
            // no member.
            return GetUserPay(Session("soldenex"));
        }

        public int GetUserPay(string username)
        {
            return Data("@username", username).getnum("select pay from [soldenex_user] where username=@username");
        }

        /// <summary>
        /// 增减余额 (pay 为负则扣款)
        /// </summary>
        public bool EditUserPay(string username, int pay)
        {
            // The update adds to the stored value inside SQL instead of reading and writing it
            // back, so concurrent calls both take effect. Nothing here stops a balance from going
            // below zero.
            return Exec("update [soldenex_user] set pay=pay+@pay where username=@username", "@pay", pay, "@username", username) > 0;
        }

        /// <summary>
        /// 当前会员的级别名称
        /// </summary>
        public string GetUserReseller()
        {
            // An unknown or missing user type gives index -1, and Math.Max turns it into 0, the
            // ordinary member name.
            return levelnames[Math.Max(Array.IndexOf(levels, UserType(Session("soldenex"))), 0)];
        }

        /// <summary>
        /// 当前会员是否代理; level 为其级别名称
        /// </summary>
        public bool IsReseller(ref string level)
        {
            // The session is read again through UserType, so a member who is not logged in gets i
            // = -1.
            int i = Array.IndexOf(levels, UserType(Session("soldenex")));
            // The level name is always set, even when the result is false.
            level = levelnames[Math.Max(i, 0)];
            // Only the three reseller types (index 1 to 3) count.
            return i > 0;
        }

        public bool EditAccount(string username, string useremail, string question, string answer, string province, string tel, string qq, string address)
        {
            // The row is chosen only by the username argument; this method does not compare it
            // with the session.
            return Exec("update [soldenex_user] set useremail=@useremail,question=@question,answer=@answer,province=@province,tel=@tel,qq=@qq,address=@address where username=@username",
                "@useremail", useremail, "@question", question, "@answer", answer, "@province", province, "@tel", tel, "@qq", qq, "@address", address, "@username", username) > 0;
        }

        public bool EditAccountLevel(string username, string usertype)
        {
            // Only types listed in levels are stored, so the index-based lookups elsewhere always
            // find them.
            return Admin() && Array.IndexOf(levels, usertype) > -1 && Exec("update [soldenex_user] set usertype=@usertype where username=@username", "@usertype", usertype, "@username", username) > 0;
        }

        /// <summary>
        /// 管理员重设会员密码
        /// </summary>
        public bool EditAccountPassword(string username, string password)
        {
            return Admin() && !string.IsNullOrEmpty(password) && Exec("update [soldenex_user] set password=@password where username=@username", "@password", md5(password), "@username", username) > 0;
        }

        /// <summary>
        /// 会员修改密码 (须原密码正确)
        /// </summary>
        public bool EditAccountPassword(string username, string oldpassword, string password)
        {
            // The old hash is part of the where clause, so a wrong old password changes no rows
            // and returns false without a separate check.
            return !string.IsNullOrEmpty(password) && oldpassword != null && Exec("update [soldenex_user] set password=@password where username=@username and password=@oldpassword",
                "@password", md5(password), "@username", username, "@oldpassword", md5(oldpassword)) > 0;
        }

        /// <summary>
        /// 锁定 (yes) 或解锁 (no) 会员
        /// </summary>
        public bool SetAccountLock(string username, string locktype)
        {
            return Admin() && (locktype == "yes" || locktype == "no") && Exec("update [soldenex_user] set lock=@lock where username=@username", "@lock", locktype, "@username", username) > 0;
        }

        /// <summary>
        /// 管理员添加会员; usererr 为失败原因
        /// </summary>
        public bool AddAccount(string username, string password, string usertype, ref string usererr)
        {
            // The checks run in this order and only the first failure is reported; for example, a
            // taken name with an empty password reports the name.
            if (!Admin())
                usererr = "您没有权限添加用户";
            else if (!ValidName(username))
                usererr = "用户名不合法,请重新输入";
            else if (!ChkNewUser(username))
                usererr = "用户名已经存在,请重新输入";
            else if (string.IsNullOrEmpty(password))
                usererr = "密码不能为空";
            else if (Array.IndexOf(levels, usertype) < 0)
                usererr = "用户级别错误";
            else if (NewUser(username, password, usertype, "", "", "", "", "", "", "", ""))
                return true;
            else
                usererr = "添加用户失败,请确定数据库是否配置好";
            return false;
        }

        /// <summary>
        /// 删除会员: 管理员可删任意会员, 代理只能删自己的下级
        /// </summary>
        public bool DelAccount(string username)
        {
            // Administrators may delete any member.
            if (Admin())
            {
                return Exec("delete from [soldenex_user] where username=@username", "@username", username) > 0;
            }
            // Anyone else may delete only members whose topname is their own session name; an
            // ordinary member has no such rows and deletes nothing.
            string topname = Session("soldenex");
            return topname != null && Exec("delete from [soldenex_user] where username=@username and topname=@topname", "@username", username, "@topname", topname) > 0;
        }

        /// <summary>
        /// 空间/域名/数据库/邮局账户是否属于当前会员 (logtype 同 ChkHostLogin: host, domain, mssql, mysql, sql, mail)
        /// </summary>
        public bool IsUserAccount(string account, string logtype)
        {
            string where = " where username=@username and ";
            string sql;
            // An unknown type returns false before the session is read. The "sql" case adds the
            // MSSQL and MySQL counts, so a database of either kind matches.
            switch ((logtype ?? "").ToLower())
            {
                case "host": sql = "select count(*) from [soldenex_webhost]" + where + "account=@account"; break;
                // Domains are stored as separate sld and tld, so the account is compared against
                // sld '.' tld, such as "example" and "com" giving "example.com".
                case "domain": sql = "select count(*) from [soldenex_domain]" + where + "sld||'.'||tld=@account"; break;
                case "mssql": sql = "select count(*) from [soldenex_mssql]" + where + "dataname=@account"; break;
                case "mysql": sql = "select count(*) from [soldenex_mysql]" + where + "dataname=@account"; break;
                case "sql": sql = "select (select count(*) from [soldenex_mssql]" + where + "dataname=@account)+(select count(*) from [soldenex_mysql]" + where + "dataname=@account)"; break;
                case "mail": sql = "select count(*) from [soldenex_mail]" + where + "account=@account"; break;
                default: return false;
            }
            string username = Session("soldenex");
            // Ownership is always tied to the member session; without one the result is false.
            return username != null && Data("@account", account, "@username", username).getnum(sql) > 0;
        }

        /// <summary>
        /// 代理添加下级会员
        /// </summary>
        public bool AddReseller(string username, string password)
        {
            string level = null;
            // The new member's topname is the reseller's session name, which is what later lets
            // DelAccount remove it.
            return IsReseller(ref level) && NewUser(username, password, "price", Session("soldenex"), "", "", "", "", "", "", "");
        }

        /// <summary>
        /// 设置当前会员的代理API (api: yes/no)
        /// </summary>
        public bool SetUserApi(string apiip, string apicode, string api)
        {
            // The IP and code are trimmed here because ChkReseller compares them as exact strings
            // after trimming.
            return (api == "yes" || api == "no") && Exec("update [soldenex_user] set api=@api,apiip=@apiip,apicode=@apicode where username=@username",
                "@api", api, "@apiip", (apiip ?? "").Trim(), "@apicode", (apicode ?? "").Trim(), "@username", Session("soldenex")) > 0;
        }

        /// <summary>
        /// 发表留言 (存为问题: 留言为 question, 联系方式为 info)
        /// </summary>
        public bool PostSoldenex(string infotype, string username, string address, string info)
        {
            // Only the message text is required; an empty name or contact is stored as given.
            return !string.IsNullOrEmpty(info) && Exec("insert into [soldenex_question] (username,question,info,classname) values (@username,@question,@info,@classname)",
                "@username", username, "@question", info, "@info", address, "@classname", infotype) == 1;
        }
        #endregion

        #region 管理员
        public bool ChkAdminLogin(string username, string password)
        {
            if (string.IsNullOrEmpty(username) || password == null)
            {
                return false;
            }
            // This only checks the pair; putting the name into myyiran is left to the caller.
            return Data("@username", username, "@password", md5(password)).getnum("select count(*) from [soldenex_admin] where username=@username and password=@password") > 0;
        }

        public bool ADDAdminUser(string username, string password)
        {
            // The insert selects its values only when no admin has that name, so a duplicate
            // inserts zero rows and returns false.
            return Admin() && !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(password)
                && Exec("insert into [soldenex_admin] (username,password) select @username,@password where not exists (select 1 from [soldenex_admin] where username=@username)",
                    "@username", username, "@password", md5(password)) == 1;
        }

        /// <summary>
        /// 删除管理员 (至少保留一个)
        /// </summary>
        public bool DelAdminUser(int id)
        {
            // The count subquery keeps the last administrator: with one admin left, the delete
            // matches no row and returns false.
            return Admin() && Exec("delete from [soldenex_admin] where id=@id and (select count(*) from [soldenex_admin])>1", "@id", id) > 0;
        }

        public bool EditAdminPass(string username, string password)
        {
            return Admin() && !string.IsNullOrEmpty(password) && Exec("update [soldenex_admin] set password=@password where username=@username", "@password", md5(password), "@username", username) > 0;
        }

        /// <summary>
        /// 当前管理员的密码是否正确
        /// </summary>
        public bool IsAdmin(string password)
        {
            string username = Session("myyiran");
            // This re-checks the logged-in administrator's password, which Admin() alone never
            // does.
            return username != null && password != null && Data("@username", username, "@password", md5(password)).getnum("select count(*) from [soldenex_admin] where username=@username and password=@password") > 0;
        }
        #endregion

        #region 充值
        /// <summary>
        /// 在线充值订单 (待付款); payapi 为支付通道
        /// </summary>
        public bool AddPay(string username, int payapi, int pay, string payid, string payinfo)
        {
            // The record is created only if the member exists, and it starts with status 'no'
            // until ChkPay confirms it.
            return pay > 0 && !string.IsNullOrEmpty(payid) && Exec("insert into [soldenex_pay] (payid,username,payname,pay,payinfo,status) select @payid,@username,@payname,@pay,@payinfo,'no' where exists (select 1 from [soldenex_user] where username=@username)",
                "@payid", payid, "@username", username, "@payname", payapi > 0 && payapi < paynames.Length ? paynames[payapi] : payapi.ToString(), "@pay", pay, "@payinfo", payinfo) == 1;
        }

        /// <summary>
        /// 管理员为会员充值 (直接入账)
        /// </summary>
        public bool AddPay(string username, int pay)
        {
            // The balance is changed first, and no record is written if that fails. A negative
            // amount is allowed, so administrators can deduct.
            if (!Admin() || pay == 0 || !EditUserPay(username, pay))
            {
                return false;
            }
            // The record id is the current time down to milliseconds, so two credits within the
            // same millisecond would share it. The administrator's session name is kept as
            // payinfo.
            return Exec("insert into [soldenex_pay] (payid,username,payname,pay,payinfo,status) values (@payid,@username,@payname,@pay,@payinfo,'yes')",
                "@payid", DateTime.Now.ToString("yyyyMMddHHmmssfff"), "@username", username, "@payname", paynames[0], "@pay", pay, "@payinfo", Session("myyiran")) == 1;
        }

        /// <summary>
        /// 支付成功: 相符的待付款订单入账, 同一订单只入账一次
        /// </summary>
        public bool ChkPay(string username, int pay, string payid, string payinfo)
        {
            // The record must match on payid, user and amount and still be 'no'. Requiring exactly
            // one changed row means a repeated notice finds the record already 'yes' and credits
            // nothing. The && runs the credit only after the status has flipped.
            return Exec("update [soldenex_pay] set status='yes',payinfo=@payinfo where payid=@payid and username=@username and pay=@pay and status='no'",
                "@payinfo", payinfo, "@payid", payid, "@username", username, "@pay", pay) == 1 && EditUserPay(username, pay);
        }

        public bool DelPay(string id)
        {
            // A non-numeric id becomes 0.
            return Admin() && Exec("delete from [soldenex_pay] where id=@id", "@id", chknum(id)) > 0;
        }
        #endregion

        #region 新闻与问题
        public bool AddNews(string title, string newstype, string info)
        {
            // The news methods need an administrator session and a non-empty title.
            return Admin() && !string.IsNullOrEmpty(title) && Exec("insert into [soldenex_news] (title,newstype,info) values (@title,@newstype,@info)", "@title", title, "@newstype", newstype, "@info", info) == 1;
        }

        public bool EditNews(string title, string newstype, string info, int id)
        {
            return Admin() && !string.IsNullOrEmpty(title) && Exec("update [soldenex_news] set title=@title,newstype=@newstype,info=@info where id=@id", "@title", title, "@newstype", newstype, "@info", info, "@id", id) > 0;
        }

        public bool DelNews(int id)
        {
            return Admin() && Exec("delete from [soldenex_news] where id=@id", "@id", id) > 0;
        }

        public bool AddQuestion(string username, string question, string info, string classname)
        {
            // Members post questions without an administrator check; only the question text is
            // required.
            return !string.IsNullOrEmpty(question) && Exec("insert into [soldenex_question] (username,question,info,classname) values (@username,@question,@info,@classname)",
                "@username", username, "@question", question, "@info", info, "@classname", classname) == 1;
        }

        /// <summary>
        /// 常见问题 (用户名为 system)
        /// </summary>
        public bool AddSysQuestion(string question, string classname, string answer)
        {
            // The owner is the reserved name system, which ChkNewUser never lets a member
            // register.
            return Admin() && !string.IsNullOrEmpty(question) && Exec("insert into [soldenex_question] (username,question,classname,answer) values ('system',@question,@classname,@answer)",
                "@question", question, "@classname", classname, "@answer", answer) == 1;
        }

        public bool EditQuestion(string username, string question, string classname, string answer, int id)
        {
            // Administrators may also reassign the question's owner here.
            return Admin() && Exec("update [soldenex_question] set username=@username,question=@question,classname=@classname,answer=@answer where id=@id",
                "@username", username, "@question", question, "@classname", classname, "@answer", answer, "@id", id) > 0;
        }

        /// <summary>
        /// 删除问题: 管理员可删任意问题, 会员只能删自己的
        /// </summary>
        public bool DelQuestion(int id)
        {
            // The same split as DelAccount: administrators delete any row, and members only rows
            // owned by their session name.
            if (Admin())
            {
                return Exec("delete from [soldenex_question] where id=@id", "@id", id) > 0;
            }
            string username = Session("soldenex");
            return username != null && Exec("delete from [soldenex_question] where id=@id and username=@username", "@id", id, "@username", username) > 0;
        }
        #endregion

        #region 站内短信
        /// <summary>
        /// 发送站内短信 (system 发给 system 为群发)
        /// </summary>
        public bool SendSms(string username, string touser, string smstitle, string smsinfo)
        {
            // Sender and recipient must both be non-empty; neither name is checked against
            // soldenex_user.
            return !string.IsNullOrEmpty(username) && !string.IsNullOrEmpty(touser) && Exec("insert into [soldenex_sms] (username,touser,smstitle,smsinfo) values (@username,@touser,@smstitle,@smsinfo)",
                "@username", username, "@touser", touser, "@smstitle", smstitle, "@smsinfo", smsinfo) == 1;
        }

        public bool ReadSms(int id)
        {
            // Marks any message id as read; there is no owner filter.
            return Exec("update [soldenex_sms] set smsread='yes' where id=@id", "@id", id) > 0;
        }

        /// <summary>
        /// 删除短信: 管理员可删任意短信, 会员只能删自己发出或收到的
        /// </summary>
        public bool DelSms(int id)
        {
            if (Admin())
            {
                return Exec("delete from [soldenex_sms] where id=@id", "@id", id) > 0;
            }
            string username = Session("soldenex");
            // A member may delete a message they sent or one they received.
            return username != null && Exec("delete from [soldenex_sms] where id=@id and (username=@username or touser=@username)", "@id", id, "@username", username) > 0;
        }
        #endregion


        #region 数据库辅助

        private static DataTable Table(string sql, params object[] nv)
        {
            // Table, Num and Name wrap Data for the later sections; Name also trims the result,
            // and Num and Name are what the shop, server and hosting code uses for lookups.
            return Data(nv).gettable(sql);
        }

        private static int Num(string sql, params object[] nv)
        {
            return Data(nv).getnum(sql);
        }

        private static string Name(string sql, params object[] nv)
        {
            return Data(nv).getname(sql).Trim();
        }

        // 执行写入, 有记录被改动时为 true
        private static bool Run(string sql, params object[] nv)
        {
            // Any exception from the database becomes false, so callers cannot tell a failed
            // statement from one that matched no rows.
            try
            {
                return Exec(sql, nv) > 0;
            }
            catch
            {
                return false;
            }
        }

        private static string SessionOrEmpty(string key)
        {
            // Using "" instead of null keeps the session-scoped queries below valid when nobody is
            // logged in.
            return Session(key) ?? "";
        }

        // 日期存为 yyyy-MM-dd HH:mm:ss
        private static string DbDate(string date)
        {
            DateTime d;
            // Text that parses is rewritten in the fixed year-month-day 24-hour form. Anything
            // else is stored unchanged.
            return DateTime.TryParse(date, out d) ? d.ToString("yyyy-MM-dd HH:mm:ss") : date;
        }

        // 同 HostApi.ftpmd5
        private static string Ftpmd5(string password)
        {
            // Unlike md5() above, this output is not lowercased, so its hex case is whatever the
            // framework returns, behind the fixed "yr" prefix.
            return "yr" + FormsAuthentication.HashPasswordForStoringInConfigFile("yr" + password, "md5");
        }

        #endregion

        #region 商品

        /// <summary>
        /// 添加商品, 商品编号 shopid 从 2 起 (1 为自定义主机)
        /// </summary>
        public bool AddShop(string shopclass, string shopitem, string shopname, string shopinfo, int price, int shopyear)
        {
            // The new shopid is max(existing maximum or 0, 1) + 1. An empty table gives max(0,1)+1
            // = 2, and a highest shopid of 7 gives 8, so 1 is never handed out.
            return Run("insert into [soldenex_shop] (shopid,shopclass,shopname,shopitem,shopinfo,price,shopyear) select max(ifnull(max(shopid),0),1)+1,@shopclass,@shopname,@shopitem,@shopinfo,@price,@shopyear from [soldenex_shop]",
                "@shopclass", shopclass, "@shopname", shopname, "@shopitem", shopitem, "@shopinfo", shopinfo, "@price", price, "@shopyear", shopyear);
        }

        public bool EditShop(string shopname, string shopinfo, string shopitem, int shopid, int price, int shopyear, int id)
        {
            // The shopid may be set freely here, so two products can end up with the same shopid;
            // the shopid getters read only the first match.
            return Run("update [soldenex_shop] set shopname=@shopname,shopinfo=@shopinfo,shopitem=@shopitem,shopid=@shopid,price=@price,shopyear=@shopyear where id=@id",
                "@shopname", shopname, "@shopinfo", shopinfo, "@shopitem", shopitem, "@shopid", shopid, "@price", price, "@shopyear", shopyear, "@id", id);
        }

        public bool DelShop(int id)
        {
            return Run("delete from [soldenex_shop] where id=@id", "@id", id);
        }

        /// <summary>
        /// 锁定/解锁商品 (id); orderinfo: 新的锁定状态 yes/no 或出错信息
        /// </summary>
        public bool LockShop(int id, ref string orderinfo)
        {
            // The stored lock value decides the new one: "yes" becomes "no", and anything else,
            // including a missing product (""), becomes "yes".
            string lockstate = Name("select top 1 lock from [soldenex_shop] where id=@id", "@id", id) == "yes" ? "no" : "yes";
            // A missing id makes the update change no rows, which the else path reports.
            if (Run("update [soldenex_shop] set lock=@lock where id=@id", "@lock", lockstate, "@id", id))
            {
                orderinfo = lockstate;
                return true;
            }
            orderinfo = "商品不存在或数据库出错";
            return false;
        }

        private static string Shop(string column, int shopid)
        {
            // Like Sys, the column name is concatenated, so only the fixed names from the getters
            // below are passed.
            return Name("select top 1 " + column + " from [soldenex_shop] where shopid=@shopid", "@shopid", shopid);
        }

        public int GetShopPrice(int shopid)
        {
            return Num("select top 1 price from [soldenex_shop] where shopid=@shopid", "@shopid", shopid);
        }

        public int GetShopYear(int shopid)
        {
            return Num("select top 1 shopyear from [soldenex_shop] where shopid=@shopid", "@shopid", shopid);
        }

        public string GetShopItem(int shopid)
        {
            return Shop("shopitem", shopid);
        }

        public string GetShopName(int shopid)
        {
            return Shop("shopname", shopid);
        }

        public string GetShopClass(int shopid)
        {
            return Shop("shopclass", shopid);
        }

        /// <summary>
        /// 域名商品编号 (商品项目为后缀)
        /// </summary>
        public int GetShopID(string tld)
        {
            // The suffix must match shopitem exactly, unlike SellTld, which also accepts the
            // dotted form.
            return Num("select top 1 shopid from [soldenex_shop] where shopclass='domain' and lock='no' and shopitem=@tld", "@tld", tld);
        }

        public bool IsShopItem(string shopclass, string shopitem)
        {
            return Num("select count(*) from [soldenex_shop] where shopclass=@shopclass and shopitem=@shopitem", "@shopclass", shopclass, "@shopitem", shopitem) > 0;
        }

        /// <summary>
        /// 主机商品所需的脚本 (商品项目第一项)
        /// </summary>
        public string GetHost(int shopid)
        {
            // The product item holds '|'-separated parts and the first part is the script. A
            // missing product gives "", which splits to one empty part.
            return Name("select top 1 shopitem from [soldenex_shop] where shopclass='host' and shopid=@shopid", "@shopid", shopid).Split('|')[0];
        }

        #endregion

        #region 购物篮与订单

        public bool AddShopBag(string username, string shopname, string shopid, string shopclass, string shoppay, string shopyear, string truepay, string shopinfo)
        {
            // Numeric fields arrive as text and go through chknum, so non-numeric amounts are
            // stored as 0.
            return Run("insert into [soldenex_shopbag] (username,shopname,shopid,shopclass,shoppay,shopyear,truepay,shopinfo) values (@username,@shopname,@shopid,@shopclass,@shoppay,@shopyear,@truepay,@shopinfo)",
                "@username", username, "@shopname", shopname, "@shopid", chknum(shopid), "@shopclass", shopclass, "@shoppay", chknum(shoppay), "@shopyear", chknum(shopyear), "@truepay", chknum(truepay), "@shopinfo", shopinfo);
        }

        /// <summary>
        /// 删除当前用户购物篮: method 1 删除 id 一项, 0 全部清空
        /// </summary>
        public bool DelShopBag(string id, int method)
        {
            // Both deletes are limited to the session member, so one member cannot remove another
            // member's items.
            if (method == 1)
            {
                return Run("delete from [soldenex_shopbag] where id=@id and username=@username", "@id", chknum(id), "@username", SessionOrEmpty("soldenex"));
            }
            // Any method other than 1 clears the whole bag.
            return Run("delete from [soldenex_shopbag] where username=@username", "@username", SessionOrEmpty("soldenex"));
        }

        public int GetShopBagNum()
        {
            // Only rows with manage='yes' are counted, and the same filter applies to the total
            // below.
            return Num("select count(*) from [soldenex_shopbag] where manage='yes' and username=@username", "@username", SessionOrEmpty("soldenex"));
        }

        /// <summary>
        /// 购物篮总价, 未登录时 -1
        /// </summary>
        public int GetShopBagPay()
        {
            // -1 marks "not logged in" so callers can tell it apart from an empty bag.
            if (SessionOrEmpty("soldenex") == "")
            {
                return -1;
            }
            return Num("select sum(truepay) from [soldenex_shopbag] where manage='yes' and username=@username", "@username", SessionOrEmpty("soldenex"));
        }

        public bool AddOrder(string ordernum, string username, string shopclass, string shopname, int shopid, int orderpay, int shopyear, int shoppay, string orderinfo)
        {
            return Run("insert into [soldenex_order] (ordernum,username,shopclass,shopname,shopid,orderpay,shopyear,shoppay,orderinfo) values (@ordernum,@username,@shopclass,@shopname,@shopid,@orderpay,@shopyear,@shoppay,@orderinfo)",
                "@ordernum", ordernum, "@username", username, "@shopclass", shopclass, "@shopname", shopname, "@shopid", shopid, "@orderpay", orderpay, "@shopyear", shopyear, "@shoppay", shoppay, "@orderinfo", orderinfo);
        }

        /// <summary>
        /// 修改订单状态 (yes 已开通, no 未开通) 与说明
        /// </summary>
        public bool EditOrder(string ordernum, string message, string status)
        {
            // The order is chosen by its number alone; status is stored as given.
            return Run("update [soldenex_order] set message=@message,status=@status where ordernum=@ordernum", "@message", message, "@status", status, "@ordernum", ordernum);
        }

        /// <summary>
        /// 删除订单: 管理员任意订单, 会员只删自己未开通的订单
        /// </summary>
        public bool DelOrder(string ordernum)
        {
            // Equivalent to Admin(): any administrator session value allows deleting any order.
            if (SessionOrEmpty("myyiran") != "")
            {
                return Run("delete from [soldenex_order] where ordernum=@ordernum", "@ordernum", ordernum);
            }
            // Members may remove only their own orders that are still 'no'.
            return Run("delete from [soldenex_order] where ordernum=@ordernum and username=@username and status='no'", "@ordernum", ordernum, "@username", SessionOrEmpty("soldenex"));
        }

        #endregion

        #region 服务器与进程池

        /// <summary>
        /// 添加服务器; ids: 出错信息
        /// </summary>
        public bool AddServer(string servername, string serverip, int serverport, string serverpath, string serverpass, string domainname, string siteport, int sitepool, string host, ref string ids)
        {
            // An empty IP or one already used by another server is rejected before inserting.
            if (serverip == "" || Num("select count(*) from [soldenex_server] where serverip=@serverip", "@serverip", serverip) > 0)
            {
                ids = "服务器IP为空或已存在";
                return false;
            }
            // The port is stored as text and siteport as a comma-separated list, which SitePorts
            // and ChkSitePort read.
            if (Run("insert into [soldenex_server] (servername,serverip,serverport,serverpath,serverpass,domainname,siteport,sitepool,host) values (@servername,@serverip,@serverport,@serverpath,@serverpass,@domainname,@siteport,@sitepool,@host)",
                "@servername", servername, "@serverip", serverip, "@serverport", serverport.ToString(), "@serverpath", serverpath, "@serverpass", serverpass, "@domainname", domainname, "@siteport", siteport, "@sitepool", sitepool, "@host", host))
            {
                ids = "";
                return true;
            }
            ids = "更新数据库出错,请确定是否有权限或数据库是否配置好";
            return false;
        }

        public bool EditServer(string servername, string serverip, int serverport, string serverpath, string serverpass, string domainname, string siteport, int sitepool, string host, int id)
        {
            return Run("update [soldenex_server] set servername=@servername,serverip=@serverip,serverport=@serverport,serverpath=@serverpath,serverpass=@serverpass,domainname=@domainname,siteport=@siteport,sitepool=@sitepool,host=@host where id=@id",
                "@servername", servername, "@serverip", serverip, "@serverport", serverport.ToString(), "@serverpath", serverpath, "@serverpass", serverpass, "@domainname", domainname, "@siteport", siteport, "@sitepool", sitepool, "@host", host, "@id", id);
        }

        public bool DelServer(int id)
        {
            return Run("delete from [soldenex_server] where id=@id", "@id", id);
        }

        /// <summary>
        /// 当前空间账户 (yiranacc) 所在服务器IP
        /// </summary>
        public string GetServerIP()
        {
            // Uses the hosting account set by ChkHostLogin("host").
            return GetServerIP(SessionOrEmpty("yiranacc"));
        }

        public string GetServerIP(string account)
        {
            return Name("select top 1 serverip from [soldenex_webhost] where account=@account", "@account", account);
        }

        private static string Server(string column, string where, object value)
        {
            // Both the column and the where column are fixed names from the callers; only the
            // value is a parameter.
            return Name("select top 1 " + column + " from [soldenex_server] where " + where + "=@value", "@value", value);
        }

        public string GetServerip(int id)
        {
            return Server("serverip", "id", id);
        }

        public string GetServerPort(string serverip)
        {
            return Server("serverport", "serverip", serverip);
        }

        public string GetServerPass(string serverip)
        {
            return Server("serverpass", "serverip", serverip);
        }

        public string GetServerPath(int id)
        {
            return Server("serverpath", "id", id);
        }

        public string GetServerName(int id)
        {
            return Server("servername", "id", id);
        }

        /// <summary>
        /// 服务器名称 (按IP, 同IP多条时取路径相同者)
        /// </summary>
        public string GetServerName(string serverip, string serverpath)
        {
            // Ordering by serverpath=@serverpath desc puts the row with the matching path first,
            // with lower ids breaking ties.
            return Name("select top 1 servername from [soldenex_server] where serverip=@serverip order by serverpath=@serverpath desc,id", "@serverip", serverip, "@serverpath", serverpath);
        }

        public string GetServerDomain(int id)
        {
            return Server("domainname", "id", id);
        }

        /// <summary>
        /// 更换服务器IP, 连同其上的主机、站点、数据库、邮局与进程池
        /// </summary>
        public bool ChangeServerIP(string serverip, string newip)
        {
            // The new IP must be non-empty and unused, so two servers never end up with the same
            // IP.
            if (newip == "" || Num("select count(*) from [soldenex_server] where serverip=@newip", "@newip", newip) > 0)
            {
                return false;
            }
            // The server row is moved first; if that changes nothing, the other tables are left
            // untouched.
            if (!Run("update [soldenex_server] set serverip=@newip where serverip=@serverip", "@newip", newip, "@serverip", serverip))
            {
                return false;
            }
            // These tables hold the old IP as text, so each must follow or its records would point
            // at a server that no longer exists.
            foreach (string table in new string[] { "soldenex_webhost", "soldenex_website", "soldenex_mssql", "soldenex_mysql", "soldenex_mail", "soldenex_sitepool" })
            {
                // Results are not checked because a table with no records on this server matches
                // no rows and returns false.
                Run("update [" + table + "] set serverip=@newip where serverip=@serverip", "@newip", newip, "@serverip", serverip);
            }
            return true;
        }

        // 负载最轻的服务器ID: host 列 (逗号分隔) 须含 need 中每一项, 负载为 table 中该服务器的记录数; 无则 0
        private static int RanServer(string need, string table)
        {
            int best = 0;
            int bestload = int.MaxValue;
            foreach (DataRow row in Table("select id,serverip,host from [soldenex_server] order by id").Rows)
            {
                // The host list is wrapped in commas with spaces removed and lowercased, so "ASP,
                // PHP" becomes ",asp,php," and whole items can be matched.
                string has = "," + row[2].ToString().Replace(" ", "").ToLower() + ",";
                bool fit = true;
                foreach (string item in need.Replace(" ", "").ToLower().Split(','))
                {
                    // An empty item always fits, so need "" accepts every server; "php" fits
                    // ",asp,php," but not ",php5,".
                    fit = fit && (item == "" || has.Contains("," + item + ","));
                }
                // Load is the number of records in the given table that point at this server's IP.
                int load = Num("select count(*) from [" + table + "] where serverip=@serverip", "@serverip", row[1].ToString());
                // Strict < with rows in id order keeps the lowest id on ties. Servers 1 with 3
                // hosts and 2 with 1 host both fitting gives 2; no fitting server leaves 0.
                if (fit && load < bestload)
                {
                    best = Convert.ToInt32(row[0]);
                    bestload = load;
                }
            }
            return best;
        }

        /// <summary>
        /// 支持主机脚本 host 且主机最少的服务器ID
        /// </summary>
        public int GetRanServerId(string host)
        {
            return RanServer(host, "soldenex_webhost");
        }

        /// <summary>
        /// 数据库 (mssql/mysql) 最少的服务器ID; 优先 host 列注明该类型的服务器
        /// </summary>
        public int GetSqlRanServerId(string data)
        {
            // Anything other than "mysql" in any case is treated as MSSQL.
            string kind = data.ToLower() == "mysql" ? "mysql" : "mssql";
            int id = RanServer(kind, "soldenex_" + kind);
            // If no server lists this type, the least loaded server of all is used.
            return id > 0 ? id : RanServer("", "soldenex_" + kind);
        }

        /// <summary>
        /// 邮局最少的服务器ID; 优先 host 列注明 mail 的服务器
        /// </summary>
        public int GetMailRanServerId()
        {
            int id = RanServer("mail", "soldenex_mail");
            return id > 0 ? id : RanServer("", "soldenex_mail");
        }

        public string GetMssqlServerIP(string dataname)
        {
            return Name("select top 1 serverip from [soldenex_mssql] where dataname=@dataname", "@dataname", dataname);
        }

        public string GetMysqlServerIP(string dataname)
        {
            return Name("select top 1 serverip from [soldenex_mysql] where dataname=@dataname", "@dataname", dataname);
        }

        public string GetMailIp(string account)
        {
            return Name("select top 1 serverip from [soldenex_mail] where account=@account", "@account", account);
        }

        /// <summary>
        /// 新主机的进程池名: 服务器 sitepool 为 0 时独立进程池, 否则共用站点数未满 sitepool 的进程池
        /// </summary>
        public string SetPoolname(string serverip)
        {
            // 0 or a missing server means every host gets its own pool.
            int share = Num("select top 1 sitepool from [soldenex_server] where serverip=@serverip", "@serverip", serverip);
            if (share > 0)
            {
                // The first pool, in id order, whose hosts on this server are fewer than sitepool
                // is shared.
                string pool = Name("select top 1 poolname from [soldenex_sitepool] p where serverip=@serverip and (select count(*) from [soldenex_webhost] w where w.poolname=p.poolname and w.serverip=p.serverip)<@share order by id",
                    "@serverip", serverip, "@share", share);
                if (pool != "")
                {
                    return pool;
                }
            }
            // Numbering starts after the pool count and moves up past names in use. With
            // yiranpool1 and yiranpool3 present, count 2 tries yiranpool3, finds it taken, and
            // returns yiranpool4.
            int n = Num("select count(*) from [soldenex_sitepool] where serverip=@serverip", "@serverip", serverip);
            string name;
            do
            {
                name = "yiranpool" + (++n);
            }
            while (Num("select count(*) from [soldenex_sitepool] where poolname=@poolname and serverip=@serverip", "@poolname", name, "@serverip", serverip) > 0);
            // The name is only proposed; AddSitePool must store it, or a second call returns the
            // same name.
            return name;
        }

        public bool AddSitePool(string poolname, int maxcpu, string serverip)
        {
            if (Num("select count(*) from [soldenex_sitepool] where poolname=@poolname and serverip=@serverip", "@poolname", poolname, "@serverip", serverip) > 0)
            {
                // An existing pool counts as success, so callers may add the same pool for each
                // new host.
                return true;
            }
            return Run("insert into [soldenex_sitepool] (poolname,maxcpu,serverip) values (@poolname,@maxcpu,@serverip)", "@poolname", poolname, "@maxcpu", maxcpu, "@serverip", serverip);
        }

        public string GetSitePool(string account)
        {
            return Name("select top 1 poolname from [soldenex_webhost] where account=@account", "@account", account);
        }

        /// <summary>
        /// 移出一个主机: 进程池无其他主机时删除 (在删除主机记录之前调用)
        /// </summary>
        public bool RemoveSitepool(string poolname, string serverip)
        {
            // The count still includes the host being removed, so more than one means other hosts
            // remain; that is why this must run before the host row is deleted.
            if (Num("select count(*) from [soldenex_webhost] where poolname=@poolname and serverip=@serverip", "@poolname", poolname, "@serverip", serverip) > 1)
            {
                return true;
            }
            return Run("delete from [soldenex_sitepool] where poolname=@poolname and serverip=@serverip", "@poolname", poolname, "@serverip", serverip);
        }

        #endregion

        #region 主机与站点

        /// <summary>
        /// 空间账户名是否未被使用
        /// </summary>
        public bool ChkNewAccount(string account)
        {
            // Null or blank names are never available.
            return account != null && account.Trim() != "" && Num("select count(*) from [soldenex_webhost] where account=@account", "@account", account) == 0;
        }

        /// <summary>
        /// 空间账户登录 (method: host 密码为 ftpmd5 形式, domain, mssql, mysql, sql, mail); 成功时写入 yiranuser 与该类账户的 Session
        /// </summary>
        public bool ChkHostLogin(string account, string password, string method)
        {
            string user = "";
            string key;
            method = (method ?? "").ToLower();
            // Host passwords are compared as stored, so the caller passes the already-hashed form.
            if (method == "host")
            {
                key = "yiranacc";
                user = Name("select top 1 username from [soldenex_webhost] where account=@account and password=@password", "@account", account, "@password", password);
            }
            else if (method == "domain")
            {
                key = "yirandomain";
                // An empty stored password never matches, and the given text is accepted either
                // as-is or in its Ftpmd5 form.
                user = Name("select top 1 username from [soldenex_domain] where sld||'.'||tld=@account and password<>'' and (password=@password or password=@md5)", "@account", account, "@password", password, "@md5", Ftpmd5(password));
            }
            else if (method == "mssql" || method == "mysql" || method == "sql")
            {
                key = "yiransql";
                // For "sql", MSSQL is tried before MySQL and the first owner found is kept.
                foreach (string table in new string[] { "mssql", "mysql" })
                {
                    if (user == "" && (method == "sql" || method == table))
                    {
                        user = Name("select top 1 username from [soldenex_" + table + "] where dataname=@account and password=@password", "@account", account, "@password", password);
                    }
                }
            }
            else if (method == "mail")
            {
                key = "yiranmail";
                user = Name("select top 1 username from [soldenex_mail] where account=@account and password=@password", "@account", account, "@password", password);
            }
            else
            {
                return false;
            }
            // An empty password is refused even after a match.
            if (user == "" || password == "")
            {
                return false;
            }
            // yiranuser holds the owning member, which ChkMssql and ChkMysql read; the
            // type-specific key holds the account itself.
            HttpContext.Current.Session["yiranuser"] = user;
            HttpContext.Current.Session[key] = account;
            return true;
        }

        public bool AddWebHost(string username, string account, string password, string webroot, int websize, string serverip, int maxdomain, int maxsite, int maxiis, int maxcpu, string poolname, string host, string orderid, string endtime)
        {
            return Run("insert into [soldenex_webhost] (username,account,password,webroot,websize,serverip,maxdomain,maxsite,maxiis,maxcpu,poolname,host,orderid,endtime) values (@username,@account,@password,@webroot,@websize,@serverip,@maxdomain,@maxsite,@maxiis,@maxcpu,@poolname,@host,@orderid,@endtime)",
                "@username", username, "@account", account, "@password", password, "@webroot", webroot, "@websize", websize, "@serverip", serverip, "@maxdomain", maxdomain,
                "@maxsite", maxsite, "@maxiis", maxiis, "@maxcpu", maxcpu, "@poolname", poolname, "@host", host, "@orderid", orderid, "@endtime", DbDate(endtime));
        }

        public bool DelWebHost(string account)
        {
            return Run("delete from [soldenex_webhost] where account=@account", "@account", account);
        }

        /// <summary>
        /// 记录主机的站点 (进程池与服务器取自该主机)
        /// </summary>
        public bool AddWebSite(string username, string account, string domainname, int siteid)
        {
            // Pool and server are copied from the host row, so a missing host inserts nothing and
            // returns false.
            return Run("insert into [soldenex_website] (username,account,domainname,siteid,poolname,serverip) select @username,@account,@domainname,@siteid,poolname,serverip from [soldenex_webhost] where account=@account limit 1",
                "@username", username, "@account", account, "@domainname", domainname, "@siteid", siteid);
        }

        /// <summary>
        /// 删除当前空间账户 (yiranacc) 的站点
        /// </summary>
        public bool DelWebSite(int siteid)
        {
            // Limited to the session hosting account, so a site id from another account deletes
            // nothing.
            return Run("delete from [soldenex_website] where siteid=@siteid and account=@account", "@siteid", siteid, "@account", SessionOrEmpty("yiranacc"));
        }

        /// <summary>
        /// 删除空间账户的全部站点
        /// </summary>
        public bool DelWebSite(string account)
        {
            return Run("delete from [soldenex_website] where account=@account", "@account", account);
        }

        // 服务器可绑定的端口 (逗号分隔, 未设时 80)
        private static string SitePorts(string serverip)
        {
            string ports = Server("siteport", "serverip", serverip);
            // A server with no ports set accepts only 80.
            return ports == "" ? "80" : ports;
        }

        /// <summary>
        /// 空间账户所在服务器可绑定的端口
        /// </summary>
        public string GetSitePort(string account)
        {
            return SitePorts(GetServerIP(account));
        }

        public bool ChkSitePort(string serverip, string siteport)
        {
            // Both sides are wrapped in commas, so "80, 8080" accepts "8080" but not "808".
            return ("," + SitePorts(serverip).Replace(" ", "") + ",").Contains("," + (siteport ?? "").Trim() + ",");
        }

        /// <summary>
        /// 当前空间账户的主目录 (服务器路径加账户名)
        /// </summary>
        public string GetSiteRoot()
        {
            // The result is webroot, then the account, then a backslash, read for the session
            // hosting account.
            return Name("select top 1 webroot||account||'\\' from [soldenex_webhost] where account=@account", "@account", SessionOrEmpty("yiranacc"));
        }

        private static bool SetHost(string column, string username, string account, object value)
        {
            // Every host setter is limited to the given owner and account, so a mismatched pair
            // changes nothing.
            return Run("update [soldenex_webhost] set " + column + "=@value where username=@username and account=@account", "@value", value, "@username", username, "@account", account);
        }

        public bool SetWebSize(string username, string account, int websize)
        {
            return SetHost("websize", username, account, websize);
        }

        public bool SetMaxiis(string username, string account, int maxiis)
        {
            return SetHost("maxiis", username, account, maxiis);
        }

        public bool SetMaxSite(string username, string account, int maxsite)
        {
            return SetHost("maxsite", username, account, maxsite);
        }

        public bool SetMaxDomain(string username, string account, int maxdomain)
        {
            return SetHost("maxdomain", username, account, maxdomain);
        }

        public bool SetMaxCpu(string username, string account, int maxcpu)
        {
            return SetHost("maxcpu", username, account, maxcpu);
        }

        public bool SetHostType(string username, string account, string host)
        {
            return SetHost("host", username, account, host);
        }

        public bool SetFtpPass(string username, string account, string password)
        {
            return SetHost("password", username, account, password);
        }

        public bool SetEndTime(string username, string account, string endtime)
        {
            return SetHost("endtime", username, account, DbDate(endtime));
        }

        /// <summary>
        /// 能否再绑定一个子站点: 主站点外的站点数小于 maxsite (负数不限)
        /// </summary>
        public bool ChkMaxsite(string username, string account)
        {
            DataTable dt = Table("select top 1 maxsite from [soldenex_webhost] where username=@username and account=@account", "@username", username, "@account", account);
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            int maxsite = Convert.ToInt32(dt.Rows[0][0]);
            // The recorded site count is compared with <=, so with maxsite 2, two site rows pass
            // and a third is refused.
            return maxsite < 0 || Num("select count(*) from [soldenex_website] where username=@username and account=@account", "@username", username, "@account", account) <= maxsite;
        }

        /// <summary>
        /// 绑定后的域名数 count 是否不超过 maxdomain (负数不限)
        /// </summary>
        public bool ChkMaxdomain(string username, string account, int count)
        {
            DataTable dt = Table("select top 1 maxdomain from [soldenex_webhost] where username=@username and account=@account", "@username", username, "@account", account);
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            int maxdomain = Convert.ToInt32(dt.Rows[0][0]);
            // The caller passes the count after binding; a negative limit allows any number.
            return maxdomain < 0 || count <= maxdomain;
        }

        public int GetMaxdomain(string account)
        {
            return Num("select top 1 maxdomain from [soldenex_webhost] where account=@account", "@account", account);
        }

        // 把 fromuser 的记录转给已存在的用户 touser; also: 同条件一并转移的表
        private static bool Push(string table, string also, string where, string fromuser, string touser, ref string inform, params object[] nv)
        {
            // The caller's parameters come first and the two owner parameters are appended, so one
            // array serves all three statements.
            object[] all = new object[nv.Length + 4];
            nv.CopyTo(all, 0);
            all[nv.Length] = "@fromuser";
            all[nv.Length + 1] = fromuser;
            all[nv.Length + 2] = "@touser";
            all[nv.Length + 3] = touser;
            if (Num("select count(*) from [soldenex_user] where username=@touser", all) == 0)
            {
                inform = "转移的目标用户不存在";
                return false;
            }
            where = where + " and username=@fromuser";
            if (!Run("update [" + table + "] set username=@touser where " + where, all))
            {
                inform = "转移的记录不存在或不属于您";
                return false;
            }
            if (also != null)
            {
                // The linked table uses the same condition, so only rows still owned by fromuser
                // move with it; its result is not checked because it may have no rows.
                Run("update [" + also + "] set username=@touser where " + where, all);
            }
            inform = "";
            return true;
        }

        public bool HostPush(string account, string fromuser, string touser, ref string inform)
        {
            return Push("soldenex_webhost", "soldenex_website", "account=@account", fromuser, touser, ref inform, "@account", account);
        }

        public int GetUserHost(string username)
        {
            return Num("select count(*) from [soldenex_webhost] where username=@username", "@username", username);
        }

        #endregion

        #region 数据库

        private static bool AddData(string table, string username, string dataname, string password, string serverip, int datasize, string orderid, string endtime)
        {
            // MSSQL and MySQL records share one layout, so only the table name differs.
            return Run("insert into [" + table + "] (username,dataname,password,serverip,datasize,orderid,endtime) values (@username,@dataname,@password,@serverip,@datasize,@orderid,@endtime)",
                "@username", username, "@dataname", dataname, "@password", password, "@serverip", serverip, "@datasize", datasize, "@orderid", orderid, "@endtime", DbDate(endtime));
        }

        public bool AddMssql(string username, string dataname, string password, string serverip, int datasize, string orderid, string endtime)
        {
            return AddData("soldenex_mssql", username, dataname, password, serverip, datasize, orderid, endtime);
        }

        public bool AddMysql(string username, string dataname, string password, string serverip, int datasize, string orderid, string endtime)
        {
            return AddData("soldenex_mysql", username, dataname, password, serverip, datasize, orderid, endtime);
        }

        public bool DelMssql(string dataname)
        {
            return Run("delete from [soldenex_mssql] where dataname=@dataname", "@dataname", dataname);
        }

        public bool DelMysql(string dataname)
        {
            return Run("delete from [soldenex_mysql] where dataname=@dataname", "@dataname", dataname);
        }

        public bool EditMssqlPass(string username, string dataname, string password)
        {
            return Run("update [soldenex_mssql] set password=@password where username=@username and dataname=@dataname", "@password", password, "@username", username, "@dataname", dataname);
        }

        public bool EditMysqlPass(string username, string dataname, string password)
        {
            return Run("update [soldenex_mysql] set password=@password where username=@username and dataname=@dataname", "@password", password, "@username", username, "@dataname", dataname);
        }

        /// <summary>
        /// dataname 是否为登录用户 (yiranuser) 的 MSSQL 数据库
        /// </summary>
        public bool ChkMssql(string dataname)
        {
            // The owner comes from yiranuser, set by ChkHostLogin.
            return Num("select count(*) from [soldenex_mssql] where dataname=@dataname and username=@username", "@dataname", dataname, "@username", SessionOrEmpty("yiranuser")) > 0;
        }

        /// <summary>
        /// dataname 是否为登录用户 (yiranuser) 的 MYSQL 数据库
        /// </summary>
        public bool ChkMysql(string dataname)
        {
            return Num("select count(*) from [soldenex_mysql] where dataname=@dataname and username=@username", "@dataname", dataname, "@username", SessionOrEmpty("yiranuser")) > 0;
        }

        public bool MssqlPush(string dataname, string fromuser, string touser, ref string inform)
        {
            return Push("soldenex_mssql", null, "dataname=@dataname", fromuser, touser, ref inform, "@dataname", dataname);
        }

        public bool MysqlPush(string dataname, string fromuser, string touser, ref string inform)
        {
            return Push("soldenex_mysql", null, "dataname=@dataname", fromuser, touser, ref inform, "@dataname", dataname);
        }

        public int GetUserMssql(string username)
        {
            return Num("select count(*) from [soldenex_mssql] where username=@username", "@username", username);
        }

        public int GetUserMysql(string username)
        {
            return Num("select count(*) from [soldenex_mysql] where username=@username", "@username", username);
        }

        #endregion

        #region 邮局

        public bool AddMail(string username, string account, string password, string serverip, string maildomain, int mailsize, int maxmail, string orderid, string endtime)
        {
            return Run("insert into [soldenex_mail] (username,account,password,serverip,maildomain,mailsize,maxmail,orderid,endtime) values (@username,@account,@password,@serverip,@maildomain,@mailsize,@maxmail,@orderid,@endtime)",
                "@username", username, "@account", account, "@password", password, "@serverip", serverip, "@maildomain", maildomain, "@mailsize", mailsize, "@maxmail", maxmail, "@orderid", orderid, "@endtime", DbDate(endtime));
        }

        /// <summary>
        /// 删除邮局及其邮箱
        /// </summary>
        public bool DelMail(string account)
        {
            // Mailboxes are removed first and that result is ignored, because a post office may
            // have none; only the post office delete decides the return value.
            Run("delete from [soldenex_maillist] where account=@account", "@account", account);
            return Run("delete from [soldenex_mail] where account=@account", "@account", account);
        }

        public bool AddMailUser(string username, string account, string mailuser, string mailpass, string mailsize)
        {
            // The mailbox size arrives as text, so a non-numeric value is stored as 0.
            return Run("insert into [soldenex_maillist] (username,account,mailuser,mailpass,mailsize) values (@username,@account,@mailuser,@mailpass,@mailsize)",
                "@username", username, "@account", account, "@mailuser", mailuser, "@mailpass", mailpass, "@mailsize", chknum(mailsize));
        }

        public bool EditMailUser(string username, string account, string mailuser, string mailpass, string mailsize)
        {
            return Run("update [soldenex_maillist] set mailpass=@mailpass,mailsize=@mailsize where username=@username and account=@account and mailuser=@mailuser",
                "@mailpass", mailpass, "@mailsize", chknum(mailsize), "@username", username, "@account", account, "@mailuser", mailuser);
        }

        public bool EditMailDomain(string username, string account, string maildomain)
        {
            return Run("update [soldenex_mail] set maildomain=@maildomain where username=@username and account=@account", "@maildomain", maildomain, "@username", username, "@account", account);
        }

        public bool DelMailUser(string username, string account, string mailuser)
        {
            return Run("delete from [soldenex_maillist] where username=@username and account=@account and mailuser=@mailuser", "@username", username, "@account", account, "@mailuser", mailuser);
        }

        /// <summary>
        /// 邮局 account 是否属于 username
        /// </summary>
        public bool ChkMail(string username, string account)
        {
            return Num("select count(*) from [soldenex_mail] where username=@username and account=@account", "@username", username, "@account", account) > 0;
        }

        public bool IsNewMailUser(string username, string account, string mailuser)
        {
            return Num("select count(*) from [soldenex_maillist] where username=@username and account=@account and mailuser=@mailuser", "@username", username, "@account", account, "@mailuser", mailuser) == 0;
        }

        /// <summary>
        /// 邮箱大小: 大于 0 且不超过邮局的大小
        /// </summary>
        public bool IsMailSize(string account, int mailsize)
        {
            // Must be above 0 and not above the post office's total size.
            return mailsize > 0 && mailsize <= Num("select top 1 mailsize from [soldenex_mail] where account=@account", "@account", account);
        }

        /// <summary>
        /// 邮箱数量未满 maxmail
        /// </summary>
        public bool IsMailNum(string account)
        {
            // Strictly less than maxmail, so a post office with maxmail 5 and 5 mailboxes refuses
            // a sixth.
            return Num("select count(*) from [soldenex_maillist] where account=@account", "@account", account) < Num("select top 1 maxmail from [soldenex_mail] where account=@account", "@account", account);
        }

        public string GetMailDomain(string account)
        {
            return Name("select top 1 maildomain from [soldenex_mail] where account=@account", "@account", account);
        }

        public string GetMailEndDate(string account)
        {
            return Name("select top 1 endtime from [soldenex_mail] where account=@account", "@account", account);
        }

        public bool MailPush(string account, string fromuser, string touser, ref string inform)
        {
            // Mailboxes move together with their post office.
            return Push("soldenex_mail", "soldenex_maillist", "account=@account", fromuser, touser, ref inform, "@account", account);
        }

        public int GetUserMail(string username)
        {
            return Num("select count(*) from [soldenex_mail] where username=@username", "@username", username);
        }

        #endregion

        #region 域名

        public bool DomainPush(string sld, string tld, string fromuser, string touser, ref string inform)
        {
            return Push("soldenex_domain", null, "sld=@sld and tld=@tld", fromuser, touser, ref inform, "@sld", sld, "@tld", tld);
        }

        public bool DelDomain(string tld, string sld)
        {
            // Note the argument order: tld comes before sld.
            return Run("delete from [soldenex_domain] where sld=@sld and tld=@tld", "@sld", sld, "@tld", tld);
        }

        public int GetUserDomain(string username)
        {
            return Num("select count(*) from [soldenex_domain] where username=@username", "@username", username);
        }

        #endregion


        /// <summary>
        /// 短信接口用户名 ("": SMS not enabled)
        /// </summary>
        public string GetSmsUser()
        {
            return Sys("smsuser");
        }

        /// <summary>
        /// 发送手机短信 through the SMS gateway at appSettings "SmsApiUrl" (answer "200 ..." when sent); mes: the gateway's answer
        /// </summary>
        public bool SendSmsApi(string mobile, string smsinfo, ref string mes)
        {
            try
            {
                DataTable dt = new SoldenexData().gettable("select top 1 smsuser,smspass from [soldenex_system]");
                // Every field is URL-escaped so that non-ASCII message text and symbols in
                // credentials survive the form body. A missing system row throws here and is
                // reported through mes.
                string body = "user=" + Uri.EscapeDataString(dt.Rows[0][0].ToString().Trim()) + "&pass=" + Uri.EscapeDataString(dt.Rows[0][1].ToString().Trim())
                    + "&mobile=" + Uri.EscapeDataString((mobile ?? "").Trim()) + "&content=" + Uri.EscapeDataString(smsinfo ?? "");
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // UploadString with no method given sends a POST of the form body to the
                    // configured address.
                    mes = client.UploadString(ConfigurationManager.AppSettings["SmsApiUrl"], body);
                }
                // Success means only that the gateway's reply starts with "200"; mes keeps the
                // full reply either way.
                return mes.StartsWith("200");
            }
            catch (Exception e)
            {
                mes = e.Message;
                return false;
            }
        }

        /// <summary>
        /// 发送邮件 from mailname through the SMTP server smtpserver (host or host:port) with the account smtpuser/smtppass
        /// </summary>
        public bool SendMail(string mailaddress, string mailtitle, string mailinfo)
        {
            try
            {
                DataTable dt = new SoldenexData().gettable("select top 1 mailname,smtpserver,smtpuser,smtppass from [soldenex_system]");
                // "host:port" is split; without a port, 25 is used, and a non-numeric port throws
                // and returns false.
                string[] server = dt.Rows[0][1].ToString().Trim().Split(':');
                using (SmtpClient smtp = new SmtpClient(server[0], server.Length > 1 ? Convert.ToInt32(server[1]) : 25))
                using (MailMessage mail = new MailMessage(dt.Rows[0][0].ToString().Trim(), mailaddress.Trim()))
                {
                    smtp.Credentials = new NetworkCredential(dt.Rows[0][2].ToString().Trim(), dt.Rows[0][3].ToString().Trim());
                    mail.Subject = mailtitle;
                    mail.Body = mailinfo;
                    // The body is sent as HTML in UTF-8.
                    mail.IsBodyHtml = true;
                    mail.SubjectEncoding = Encoding.UTF8;
                    mail.BodyEncoding = Encoding.UTF8;
                    smtp.Send(mail);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }


        /// <summary>
        /// 代理API验证: 代理用户存在、API已开启、请求IP与签名 (ResellerAPI.Sign) 正确; message 为拒绝原因
        /// </summary>
        public bool ChkReseller(string username, string requestip, string sign, string yirancmd, ref string message)
        {
            DataTable dt = Data("@username", username).gettable("select top 1 usertype,api,apiip,apicode from [soldenex_user] where username = @username");
            // The username is tested after the query, so an empty name still queries but is then
            // reported as not found.
            if (string.IsNullOrEmpty(username) || dt.Rows.Count == 0)
            {
                message = "代理用户不存在";
                return false;
            }
            string usertype = dt.Rows[0][0].ToString().Trim();
            string apicode = dt.Rows[0][3].ToString().Trim();
            // IndexOf below 1 rejects both ordinary members (0) and unknown types (-1).
            if (Array.IndexOf(levels, usertype) < 1)
            {
                message = "该用户不是代理用户";
                return false;
            }
            if (dt.Rows[0][1].ToString().Trim() != "yes")
            {
                message = "代理API未开启";
                return false;
            }
            // The request IP must equal the stored apiip exactly as text.
            if (dt.Rows[0][2].ToString().Trim() != requestip)
            {
                message = "请求IP " + requestip + " 未授权";
                return false;
            }
            // An empty code is always refused. Otherwise the signature is computed again from the
            // name, command and code and compared ignoring case.
            if (apicode == "" || !string.Equals(ResellerAPI.Sign(username, yirancmd, apicode), sign, StringComparison.OrdinalIgnoreCase))
            {
                message = "API验证码不正确";
                return false;
            }
            message = "";
            return true;
        }
    }
}
