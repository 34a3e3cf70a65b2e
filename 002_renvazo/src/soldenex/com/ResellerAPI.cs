/*
 * Forwards hosting, site and mail commands to an upstream panel and reads its XML answers; on the
 * upstream side it also checks that an account or site belongs to a reseller. Every Send method
 * ends in Post. Post reads the upstream URL, the reseller user and the API code from the first row
 * of soldenex_system, adds the username, the command and a signature to the caller's name/value
 * pairs, and posts them as a form. Site commands go through PostSite first, which puts the
 * account, the server IP recorded locally and a site id in front of the other fields. The answers
 * come back as raw text, and GetCode, GetInfo and GetMessage read single elements out of them.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Net;
using System.Text;
using System.Web.Security;
using System.Xml;

namespace soldenex.com
{
    /// <summary>
    /// 代理模式: 把主机操作转发到上级面板的 yiranapi.aspx (地址、代理用户、API验证码见 soldenex_system)
    /// </summary>
    public class ResellerAPI
    {
        /// <summary>
        /// 签名: md5(用户名 + 命令 + API验证码), 小写; 上级由 Soldenex.ChkReseller 验证
        /// </summary>
        public static string Sign(string username, string yirancmd, string apicode)
        {
            // The username, command and code are joined with no separator.
            // HashPasswordForStoringInConfigFile returns uppercase hex, so ToLower is applied to
            // give the lowercase form the upstream compares against.
            return FormsAuthentication.HashPasswordForStoringInConfigFile(username + yirancmd + apicode, "md5").ToLower();
        }

        /// <summary>
        /// 向上级发送命令, fields 为 名称,值 成对; 返回上级的回答 (失败: "")
        /// </summary>
        private string Post(string yirancmd, params string[] fields)
        {
            try
            {
                // Only the first row is used; an empty table makes Rows[0] throw, and the catch
                // then returns "".
                DataTable dt = new SoldenexData().gettable("select top 1 reselleruser,resellercode,resellerurl from [soldenex_system]");
                string user = dt.Rows[0][0].ToString().Trim();
                NameValueCollection form = new NameValueCollection();
                // Names and values are read in pairs; with an odd count the last name has no value
                // and is dropped.
                for (int i = 0; i + 1 < fields.Length; i += 2)
                {
                    form[fields[i]] = fields[i + 1];
                }
                // Set after the caller's pairs, so a caller field named username, yirancmd or sign
                // is overwritten by these values.
                form["username"] = user;
                form["yirancmd"] = yirancmd;
                form["sign"] = Sign(user, yirancmd, dt.Rows[0][1].ToString().Trim());
                using (WebClient client = new WebClient())
                {
                    // The resellerurl value is used as the full address. UploadValues sends the
                    // collection as a url-encoded form, and the reply bytes are decoded as UTF-8.
                    string answer = Encoding.UTF8.GetString(client.UploadValues(dt.Rows[0][2].ToString().Trim(), "POST", form));
                    // 上级未授权时, SOLDENEX 模块在回答前写入横幅 (<div>…</div>): 去掉
                    while (answer.StartsWith("<div") && answer.IndexOf("</div>") > -1)
                    {
                        answer = answer.Substring(answer.IndexOf("</div>") + 6);
                    }
                    return answer;
                }
            }
            catch (Exception)
            {
                // Any failure gives "", and Read returns "" for every element of such an answer
                // because LoadXml throws on it.
                return "";
            }
        }

        /// <summary>
        /// 本地记录的主机账户信息 (服务器IP 或 站点ID)
        /// </summary>
        private string Local(string sql, string account)
        {
            // A fresh SoldenexData is used for each lookup, so only @account is bound to the
            // query.
            SoldenexData data = new SoldenexData();
            data.AddParameter("@account", account, DbType.String, 50, ParameterDirection.Input);
            return data.getname(sql);
        }

        private string ServerIP(string account)
        {
            return Local("select top 1 serverip from [soldenex_webhost] where account = @account", account);
        }

        private string SiteID(string account)
        {
            // Picks the account's lowest site id; it is used by the commands below that take no
            // site id.
            return Local("select top 1 siteid from [soldenex_website] where account = @account order by siteid asc", account);
        }

        /// <summary>
        /// 账户的站点命令: 带上账户、服务器IP和站点ID
        /// </summary>
        private string PostSite(string yirancmd, string account, string siteid, params string[] fields)
        {
            // The first six slots are fixed, so PostSite("delmime", "a", "3", "mimename", ".x")
            // sends account=a, serverip=<local IP>, siteid=3 and then mimename=.x.
            string[] all = new string[fields.Length + 6];
            fields.CopyTo(all, 6);
            all[0] = "account"; all[1] = account;
            // The server IP always comes from soldenex_webhost, never from the caller.
            all[2] = "serverip"; all[3] = ServerIP(account);
            all[4] = "siteid"; all[5] = siteid;
            return Post(yirancmd, all);
        }

        private string Read(string receiveinfo, string name)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(receiveinfo);
                // Reads only direct children of the Renvazo root; a missing element or text that
                // is not XML gives "".
                XmlNode node = doc.SelectSingleNode("/Renvazo/" + name);
                return node == null ? "" : node.InnerText;
            }
            catch (Exception)
            {
                return "";
            }
        }

        public string GetCode(string receiveinfo) { return Read(receiveinfo, "Code"); }
        public string GetInfo(string receiveinfo) { return Read(receiveinfo, "Info"); }
        public string GetMessage(string receiveinfo) { return Read(receiveinfo, "Message"); }

        /// <summary>
        /// 上级: 主机账户是否属于该代理
        /// </summary>
        public bool ChkResellerAccount(string username, string account)
        {
            SoldenexData data = new SoldenexData();
            data.AddParameter("@username", username, DbType.String, 50, ParameterDirection.Input);
            data.AddParameter("@account", account, DbType.String, 50, ParameterDirection.Input);
            // True only when the account row carries this username; the same account under another
            // username does not count.
            return data.getnum("select count(*) from [soldenex_webhost] where username = @username and account = @account") > 0;
        }

        /// <summary>
        /// 上级: 主机账户的站点是否属于该代理
        /// </summary>
        public bool ChkResellerSiteID(string username, string account, int siteid)
        {
            SoldenexData data = new SoldenexData();
            data.AddParameter("@username", username, DbType.String, 50, ParameterDirection.Input);
            data.AddParameter("@account", account, DbType.String, 50, ParameterDirection.Input);
            data.AddParameter("@siteid", siteid, DbType.Int32, 4, ParameterDirection.Input);
            return data.getnum("select count(*) from [soldenex_website] where username = @username and account = @account and siteid = @siteid") > 0;
        }

        /// <summary>
        /// Sends only the username, command and signature, which exercises the URL, user and code
        /// settings without any other fields.
        /// </summary>
        public string SendTest() { return Post("test"); }

        public string SendAutoHost(string serverid, string shopid, string account, string password, string domainname, string host, string websize, string yearnum, string maxdomain, string maxsite, string maxiis, string maxcpu, string mssql, string mysql, string mailsize, string maxmail)
        {
            // The field names do not follow the parameter names: serverid travels as "mysql", the
            // mysql size as "mysqlsize", maxmail as "webmail" and the password as "accpass".
            return Post("autohost", "mysql", serverid, "shopid", shopid, "account", account, "accpass", password, "domain", domainname, "host", host, "websize", websize, "yearnum", yearnum,
                "maxdomain", maxdomain, "maxsite", maxsite, "maxiis", maxiis, "maxcpu", maxcpu, "mssql", mssql, "mysqlsize", mysql, "mailsize", mailsize, "webmail", maxmail);
        }

        public string SendAutoMssql(string shopid, string dataname, string datapass, string mssql)
        {
            // The database name is sent under the "account" field.
            return Post("automssql", "shopid", shopid, "account", dataname, "accpass", datapass, "mssql", mssql);
        }

        public string SendAutoMysql(string shopid, string dataname, string datapass, string mysql)
        {
            return Post("automysql", "shopid", shopid, "account", dataname, "accpass", datapass, "mysql", mysql);
        }

        public string SendAutoMail(string shopid, string account, string password, string maildomain)
        {
            return Post("automail", "shopid", shopid, "account", account, "accpass", password, "maildomain", maildomain);
        }

        /// <summary>
        /// 服务器编号 (上级放在 Message 中)
        /// </summary>
        public string SendServerRanIP(string shopid) { return GetMessage(Post("serverranid", "shopid", shopid)); }
        /// <summary>
        /// As in SendAutoHost, the server id is carried in the "mysql" field.
        /// </summary>
        public string SendServerName(string serverid) { return Post("servername", "mysql", serverid); }
        public string SendServerDomain(string serverid) { return Post("serverdomain", "mysql", serverid); }
        public string SendChkAccount(string account) { return Post("chkaccount", "account", account); }
        /// <summary>
        /// The port is sent in the "mysql" field.
        /// </summary>
        public string SendChkHostDomain(string serverip, string domain, string port) { return Post("chkdomain", "serverip", serverip, "domain", domain, "mysql", port); }
        /// <summary>
        /// Posted with an empty site id, and only the Info element of the answer is returned.
        /// </summary>
        public string SendSitePort(string account) { return GetInfo(PostSite("getsiteport", account, "")); }

        public string SendBinding(string account, string domainname, string siteport, string method, string siteid)
        {
            return PostSite("binding", account, siteid, "domain", domainname, "mysql", siteport, "method", method);
        }

        public string SendGetDomain(string account, string siteid) { return PostSite("getdomain", account, siteid); }
        public string SendSitePath(string account, string sitepath, string siteid) { return PostSite("editsitepath", account, siteid, "mypath", sitepath); }
        /// <summary>
        /// The FTP password applies to the account, so the site id is left empty.
        /// </summary>
        public string SendEditFTPPassword(string account, string password) { return PostSite("editftppassword", account, "", "accpass", password); }
        public string SendGetMime(string account, string siteid) { return PostSite("getmimemap", account, siteid); }
        public string SendAddMime(string account, string mimename, string mimetype, string siteid) { return PostSite("addmime", account, siteid, "mimename", mimename, "mimetype", mimetype); }
        public string SendDelMime(string account, string mimename, string siteid) { return PostSite("delmime", account, siteid, "mimename", mimename); }
        public string SendGetIPden(string account, string siteid) { return PostSite("getipden", account, siteid); }
        public string SendAddIPden(string account, string ipden, string siteid) { return PostSite("addipden", account, siteid, "ipden", ipden); }
        public string SendGetScript(string account, string siteid) { return PostSite("getscript", account, siteid); }
        public string SendAddScript(string account, string scriptext, string scriptpath, string siteid) { return PostSite("addscript", account, siteid, "scriptext", scriptext, "scriptpath", scriptpath); }
        public string SendDelScript(string account, string scriptext, string siteid) { return PostSite("delscript", account, siteid, "scriptext", scriptext); }
        public string SendIndexPage(string account, string indexpage, string siteid) { return PostSite("setindexpage", account, siteid, "indexpage", indexpage); }
        public string SendErrPage(string account, string page404, string page500, string siteid) { return PostSite("seterrpage", account, siteid, "page404", page404, "page500", page500); }
        public string SendSiteLog(string account, string method, string siteid) { return PostSite("sitelog", account, siteid, "method", method); }
        public string SendEditSite(string account, string method, string siteid) { return PostSite("editsite", account, siteid, "method", method); }
        public string SendDelSite(string account, string siteid) { return PostSite("delsite", account, siteid); }
        /// <summary>
        /// The site id is not a parameter here; SiteID fills in the account's lowest local site id,
        /// as it also does for the directory, file and RAR commands below.
        /// </summary>
        public string SendResetPool(string account, string poolname) { return PostSite("resetpool", account, SiteID(account), "poolname", poolname); }
        public string SendDelDir(string account, string path, string siteid) { return PostSite("deldir", account, siteid, "mypath", path); }
        public string SendGetDir(string account, string path) { return PostSite("getuserdir", account, SiteID(account), "mypath", path); }
        public string SendGetFile(string account, string path) { return PostSite("getuserfile", account, SiteID(account), "mypath", path); }
        public string SendRAR(string account, string path, string method) { return PostSite("rar", account, SiteID(account), "mypath", path, "method", method); }
        public string SendDirSize(string account, string siteid) { return PostSite("dirsize", account, siteid); }

        public string SendAddMailUser(string serverip, string account, string mailuser, string mailpass, string mailsize)
        {
            return Post("addmailuser", "serverip", serverip, "account", account, "mailuser", mailuser, "mailpass", mailpass, "mailsize", mailsize);
        }

        public string SendEditMailUser(string serverip, string account, string mailuser, string mailpass, string mailsize)
        {
            return Post("editmailuser", "serverip", serverip, "account", account, "mailuser", mailuser, "mailpass", mailpass, "mailsize", mailsize);
        }

        public string SendEditMailDomain(string serverip, string account, string mailuser, string maildomain)
        {
            return Post("editmaildomain", "serverip", serverip, "account", account, "mailuser", mailuser, "maildomain", maildomain);
        }

        public string SendDelMailUser(string serverip, string account, string mailuser)
        {
            // Unlike SendEditMailUser, the mail domain is not a parameter but is looked up for the
            // account through Soldenex.GetMailDomain.
            return Post("delmailuser", "serverip", serverip, "account", account, "mailuser", mailuser, "maildomain", new Soldenex().GetMailDomain(account));
        }

        public string SendGetMailInfo(string account) { return Post("getmailinfo", "account", account); }
    }
}
