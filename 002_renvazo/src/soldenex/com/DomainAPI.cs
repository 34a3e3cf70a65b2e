/*
 * Keeps the per-registrar account settings that live in soldenex_system and registers domains
 * through a registrar HTTP API. GetRanDomainAPI picks at random one of registrars 2 to 5 that
 * lists the requested suffix and has a user name. The caller then uses the matching wrapper, and
 * each wrapper only passes its id and path segment to Reg. Reg posts the account credentials and
 * the owner's contact data as a form. It inserts the domain into soldenex_domain for the customer
 * only when the answer begins with "200".
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Net;
using System.Text;

namespace soldenex.com
{
    /// <summary>
    /// 域名注册接口: the registrar accounts that Soldenex.SetDomAPI keeps in soldenex_system
    /// (domuserN, dompassN, domemailN, domtldN by apiid) and registration through each registrar's
    /// HTTP API at appSettings "DomainAPIUrl" (POST &lt;registrar&gt;/register, answer "200 ..." when registered).
    /// </summary>
    public class DomainAPI
    {
        /// <summary>
        /// Used for the single-column settings reads; Reg creates its own instance for the
        /// parameterised insert.
        /// </summary>
        SoldenexData Getdata = new SoldenexData();

        public DomainAPI()
        {
        }

        /// <summary>
        /// 接口用户名
        /// </summary>
        public string GetDomainApiUser(int apiid)
        {
            // The column name is built from the id, so 3 reads domuser3. Only the digits of an int
            // enter the SQL, and an id with no matching column makes the query fail.
            return Getdata.getname("select top 1 domuser" + apiid + " from [soldenex_system]").Trim();
        }

        /// <summary>
        /// 接口密码
        /// </summary>
        public string GetDomainApiPass(int apiid)
        {
            return Getdata.getname("select top 1 dompass" + apiid + " from [soldenex_system]").Trim();
        }

        /// <summary>
        /// 接口邮箱
        /// </summary>
        public string GetDomainApiemail(int apiid)
        {
            return Getdata.getname("select top 1 domemail" + apiid + " from [soldenex_system]").Trim();
        }

        /// <summary>
        /// 随机取一个注册此后缀的接口 (2 enom, 3 dns, 4 net, 5 xin); 0: none
        /// </summary>
        public int GetRanDomainAPI(string tld)
        {
            // Normalised so that " .COM " and "com" are both compared as "com"; null becomes an
            // empty string.
            tld = (tld ?? "").Trim().TrimStart('.').ToLower();
            List<int> apis = new List<int>();
            for (int i = 2; i <= 5; i++)
            {
                // A stored list "com, net,.cn" becomes ",com,net,cn," after the spaces and the
                // dots after commas are removed. Wrapping it in commas makes only whole entries
                // match, so "cn" does not match an entry "com.cn".
                string tlds = "," + Getdata.getname("select top 1 domtld" + i + " from [soldenex_system]").Replace(" ", "").Replace(",.", ",").ToLower() + ",";
                // An empty suffix never matches, and a registrar whose user name is empty is
                // skipped even when it lists the suffix.
                if (tld != "" && GetDomainApiUser(i) != "" && tlds.Contains("," + tld + ","))
                {
                    apis.Add(i);
                }
            }
            // Returns 0 when no registrar qualifies; otherwise each qualifying id is equally
            // likely.
            return apis.Count == 0 ? 0 : apis[new Random().Next(apis.Count)];
        }

        public bool enomreg(string username, string sld, string tld, string ename, string company, string years, string ecompany, string tel, string fax, string postzip, string address, string eaddress, string province, string eprovince, string city, string ecity, string email, string name, string password, string orderid)
        {
            // The four wrappers differ only in the id and the URL path segment they pass: 2 and
            // "enom", 3 and "dns", 4 and "net", 5 and "xin".
            return Reg(2, "enom", username, sld, tld, ename, company, years, ecompany, tel, fax, postzip, address, eaddress, province, eprovince, city, ecity, email, name, password, orderid);
        }

        public bool dnsreg(string username, string sld, string tld, string ename, string company, string years, string ecompany, string tel, string fax, string postzip, string address, string eaddress, string province, string eprovince, string city, string ecity, string email, string name, string password, string orderid)
        {
            return Reg(3, "dns", username, sld, tld, ename, company, years, ecompany, tel, fax, postzip, address, eaddress, province, eprovince, city, ecity, email, name, password, orderid);
        }

        public bool netreg(string username, string sld, string tld, string ename, string company, string years, string ecompany, string tel, string fax, string postzip, string address, string eaddress, string province, string eprovince, string city, string ecity, string email, string name, string password, string orderid)
        {
            return Reg(4, "net", username, sld, tld, ename, company, years, ecompany, tel, fax, postzip, address, eaddress, province, eprovince, city, ecity, email, name, password, orderid);
        }

        public bool xinreg(string username, string sld, string tld, string ename, string company, string years, string ecompany, string tel, string fax, string postzip, string address, string eaddress, string province, string eprovince, string city, string ecity, string email, string name, string password, string orderid)
        {
            return Reg(5, "xin", username, sld, tld, ename, company, years, ecompany, tel, fax, postzip, address, eaddress, province, eprovince, city, ecity, email, name, password, orderid);
        }

        /// <summary>
        /// 向接口注册域名, and on success records it for the customer in soldenex_domain
        /// </summary>
        private bool Reg(int apiid, string registrar, string username, string sld, string tld, string ename, string company, string years, string ecompany, string tel, string fax, string postzip, string address, string eaddress, string province, string eprovince, string city, string ecity, string email, string name, string password, string orderid)
        {
            try
            {
                // Names sit at even indexes and their values right after them, and the array order
                // gives the order of the body. The credentials for user, pass and apiemail come
                // from the registrar's own settings columns.
                string[] form = { "user", GetDomainApiUser(apiid), "pass", GetDomainApiPass(apiid), "apiemail", GetDomainApiemail(apiid),
                    "domain", sld + "." + tld, "years", years, "password", password, "name", name, "ename", ename, "company", company, "ecompany", ecompany,
                    "address", address, "eaddress", eaddress, "province", province, "eprovince", eprovince, "city", city, "ecity", ecity,
                    "postzip", postzip, "tel", tel, "fax", fax, "email", email, "orderid", orderid };
                StringBuilder body = new StringBuilder();
                for (int i = 0; i < form.Length; i += 2)
                {
                    // Every value except the first is preceded by "&", and each value is
                    // percent-encoded with null sent as empty, so name "A B" becomes "name=A%20B".
                    body.Append(i == 0 ? "" : "&").Append(form[i]).Append('=').Append(Uri.EscapeDataString(form[i + 1] ?? ""));
                }
                string answer;
                using (WebClient client = new WebClient())
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    // The URL is the appSettings value followed by the path segment and
                    // "/register", so a setting ending in "/api/" with "dns" gives
                    // ".../api/dns/register". UploadString with a body posts it, and an HTTP error
                    // status throws WebException, which ends in the catch.
                    answer = client.UploadString(ConfigurationManager.AppSettings["DomainAPIUrl"] + registrar + "/register", body.ToString());
                }
                // Any answer that does not start with "200" counts as a failure, and nothing is
                // recorded locally.
                if (!answer.StartsWith("200"))
                {
                    return false;
                }
                SoldenexData data = new SoldenexData();
                data.AddParameter("@username", username, DbType.String, 50, ParameterDirection.Input);
                data.AddParameter("@sld", sld.ToLower(), DbType.String, 100, ParameterDirection.Input);
                data.AddParameter("@tld", tld.ToLower(), DbType.String, 50, ParameterDirection.Input);
                data.AddParameter("@domainapi", registrar, DbType.String, 50, ParameterDirection.Input);
                data.AddParameter("@regtime", DateTime.Now, DbType.DateTime, 0, ParameterDirection.Input);
                // The expiry is now plus the years given; years has to parse as an integer or
                // Convert throws and the method returns false.
                data.AddParameter("@endtime", DateTime.Now.AddYears(Convert.ToInt32(years)), DbType.DateTime, 0, ParameterDirection.Input);
                data.AddParameter("@password", password, DbType.String, 50, ParameterDirection.Input);
                data.getnum("insert into [soldenex_domain] (username,sld,tld,domainapi,regtime,endtime,password) values (@username,@sld,@tld,@domainapi,@regtime,@endtime,@password)");
                return true;
            }
            catch (Exception)
            {
                // Every exception, whether from the network, the configuration or the insert,
                // gives the same false, so callers cannot tell the causes apart.
                return false;
            }
        }
    }
}
