/*
 * Serves the reseller HTTP API. ResellerOnline reads every possible request parameter, cleaning
 * each with chktxt, and verifies the caller with ChkReseller using username, remote address, sign
 * and command. It then dispatches on yirancmd to HostApi calls and writes one reply as text/xml.
 * Most site operations first confirm through ResellerAPI that the account or site id belongs to
 * this reseller, answering code 2000 with a message when it does not; code 1000 marks success.
 * ReceiveInfo and Message are instance fields shared by every branch, filled by HostApi through
 * out parameters and wrapped by getreceiveinfo; ResellerItem provisions, records and charges
 * database and mail purchases.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Net.Sockets;
using System.Text;

namespace soldenex.com
{
    public class yiranapi
    {
        Soldenex Yi = new Soldenex();
        HostApi Host = new HostApi();
        ResellerAPI API = new ResellerAPI();
        /// <summary>
        /// This is the text written as the response body. A branch either builds it with
        /// getreceiveinfo or lets a HostApi method fill it through an out parameter, in which case
        /// that method's text is sent unchanged.
        /// </summary>
        string ReceiveInfo;
        /// <summary>
        /// Holds the status text. ChkReseller fills it through ref when verification fails, HostApi
        /// and ResellerItem calls fill it through out parameters, and replies then use it as their
        /// message.
        /// </summary>
        string Message;

        /// <summary>
        /// 代理API函数
        /// </summary>
        public void ResellerOnline()
        {
            // Port and password are looked up from the supplied serverip, so server commands
            // target the record matching that value; the chkdomain branch looks them up again
            // after converting a numeric id.
            string serverip = Yi.chktxt(HttpContext.Current.Request["serverip"]);
            string serverport = Yi.GetServerPort(serverip);
            string serverpass = Yi.GetServerPass(serverip);
            string mysql = Yi.chktxt(HttpContext.Current.Request["mysql"]);
            // mime is never read from the request, so autohost always passes an empty string.
            string mime = string.Empty;
            string scriptext = Yi.chktxt(HttpContext.Current.Request["scriptext"]);
            string scriptpath = Yi.chktxt(HttpContext.Current.Request["scriptpath"]);
            string username = Yi.chktxt(HttpContext.Current.Request["username"]);
            string sign = Yi.chktxt(HttpContext.Current.Request["sign"]);
            // The caller's address comes from REMOTE_ADDR, not from a parameter. It takes part in
            // the reseller check and is echoed in every XML reply.
            string requestip = Yi.chktxt(HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"]);
            string yirancmd = Yi.chktxt(HttpContext.Current.Request["yirancmd"]);

            string host = Yi.chktxt(HttpContext.Current.Request["host"]);
            string domain = Yi.chktxt(HttpContext.Current.Request["domain"]);
            string account = Yi.chktxt(HttpContext.Current.Request["account"]);
            string accpass = Yi.chktxt(HttpContext.Current.Request["accpass"]);
            string method = Yi.chktxt(HttpContext.Current.Request["method"]);
            string mypath = Yi.chktxt(HttpContext.Current.Request["mypath"]);

            string indexpage = Yi.chktxt(HttpContext.Current.Request["indexpage"]);
            string page404 = Yi.chktxt(HttpContext.Current.Request["page404"]);
            string page500 = Yi.chktxt(HttpContext.Current.Request["page500"]);
            string mimename = Yi.chktxt(HttpContext.Current.Request["mimename"]);
            string mimetype = Yi.chktxt(HttpContext.Current.Request["mimetype"]);
            // A missing ipden becomes an empty string. Otherwise the list is split on semicolons,
            // each entry is cleaned by chktxt on its own and the entries are rejoined, so "a;b"
            // reaches AddIpDen as two cleaned entries with the separator kept.
            string ipden = string.Join(";", Array.ConvertAll((HttpContext.Current.Request["ipden"] ?? "").Split(';'), Yi.chktxt));
            string logstatus = Yi.chktxt(HttpContext.Current.Request["logstatus"]);
            string requesturl = Yi.chktxt(HttpContext.Current.Request["requesturl"]);
            string websize = Yi.chktxt(HttpContext.Current.Request["websize"]);

            string yearnum = Yi.chktxt(HttpContext.Current.Request["yearnum"]);
            string maxdomain = Yi.chktxt(HttpContext.Current.Request["maxdomain"]);
            string maxsite = Yi.chktxt(HttpContext.Current.Request["maxsite"]);
            string maxiis = Yi.chktxt(HttpContext.Current.Request["maxiis"]);
            string maxcpu = Yi.chktxt(HttpContext.Current.Request["maxcpu"]);
            string shopid = Yi.chktxt(HttpContext.Current.Request["shopid"]);
            string siteid = Yi.chktxt(HttpContext.Current.Request["siteid"]);
            string mssql = Yi.chktxt(HttpContext.Current.Request["mssql"]);

            string mysqlsize = Yi.chktxt(HttpContext.Current.Request["mysqlsize"]);

            string mailuser = Yi.chktxt(HttpContext.Current.Request["mailuser"]);
            string mailpass = Yi.chktxt(HttpContext.Current.Request["mailpass"]);
            string maildomain = Yi.chktxt(HttpContext.Current.Request["maildomain"]);
            string mailsize = Yi.chktxt(HttpContext.Current.Request["mailsize"]);

            string webmail = Yi.chktxt(HttpContext.Current.Request["webmail"]);
            string poolname = Yi.chktxt(HttpContext.Current.Request["poolname"]);


            //检查是否通过了代理商模式的验证
            if (Yi.ChkReseller(username, requestip, sign, yirancmd, ref Message))
            {
                // This is reached only when ChkReseller accepts the caller. Each case sets
                // ReceiveInfo, either wrapped in XML or as raw HostApi output, before the single
                // write at the end.
                switch (yirancmd)
                {
                    case "test"://代理API连接测试
                        // The test reply carries its own fixed code instead of 1000 and confirms
                        // that the credentials pass.
                        ReceiveInfo = getreceiveinfo(requestip, yirancmd, "88888", "test", "恭喜您,代理API测试成功.您现在可以使用代理模式的所有功能!");
                        break;
                    case "serverranid"://获取服务器的编号
                        // The server id looked up from shopid goes in the message element, while
                        // the mysql parameter is echoed in the info element.
                        ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", mysql, Host.GetServerID(Yi.chknum(shopid)).ToString());
                        break;
                    case "servername"://获取服务器的名称
                        // servername and serverdomain treat the mysql parameter as a numeric
                        // server id. They send HostApi's string as is, without the XML envelope,
                        // although the content type is still text/xml.
                        ReceiveInfo = Host.GetServerName(Yi.chknum(mysql));
                        break;
                    case "serverdomain"://获取服务器的域名
                        ReceiveInfo = Host.GetServerDomain(Yi.chknum(mysql));
                        break;
                    case "chkaccount"://检测账号是否可用
                        // ChkAccount writes its answer straight into ReceiveInfo; no ownership
                        // check is made for an availability test.
                        Host.ChkAccount(account, out ReceiveInfo);
                        break;
                    case "chkdomain"://检测域名是否可用 (商店页面只有服务器编号: 按编号找服务器)
                        // A value equal to its own integer round trip is a bare number: "3" gives
                        // 3 and then "3" again, so it is taken as a server id and swapped for that
                        // server's IP. A dotted address can never equal an integer's text, so it
                        // is used as given.
                        if (serverip == Yi.chknum(serverip).ToString())
                        {
                            serverip = Yi.GetServerip(Yi.chknum(serverip));
                        }
                        // Port and password are fetched again here because serverip may have just
                        // changed from an id to an address.
                        Host.ChkHostDomain(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), domain, mysql, out Message, out ReceiveInfo);
                        break;
                    case "getdomain"://获取已经绑定的域名
                        // ChkResellerSiteID confirms that the account and numeric site id belong
                        // to this reseller. On failure getdomain answers with an empty body rather
                        // than a code 2000 reply.
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            ReceiveInfo = Host.GetDomain(serverip, serverport, serverpass, account, siteid);
                        }
                        else
                        {
                            ReceiveInfo = "";
                        }
                        break;
                    case "getsiteport"://获取空闲的站点绑定端口
                        if (API.ChkResellerAccount(username, account))
                        {
                            // The free port is returned in the info element of a code 1000 reply.
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", Host.GetSitePort(Yi.chktxt(account)), "");
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "请求站点用户不正确");
                        }
                        break;
                    case "binding"://绑定站点域名
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            // Binding, like most modifying calls, fills Message and ReceiveInfo
                            // itself, so its reply is sent exactly as produced.
                            Host.Binding(serverip, serverport, serverpass, domain, mysql, siteid, method, account, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "请求站点不正确");
                        }
                        break;
                    case "editsitepath"://修改站点路径
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            string P_path = string.Empty;
                            // The new path returned through P_path is discarded; only ReceiveInfo
                            // reaches the caller.
                            Host.EditSitePath(serverip, serverport, serverpass, mypath, siteid, account, out Message, out ReceiveInfo, out P_path);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "请求站点不正确");
                        }
                        break;
                    case "editftppassword"://更改FTP密码
                        if (API.ChkResellerAccount(username, account))
                        {
                            // FTP and pool commands check only that the account belongs to the
                            // reseller, since no site id is involved.
                            Host.EditFtppassword(serverip, serverport, serverpass, account, accpass, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该FTP账户");
                        }
                        break;
                    case "getmimemap"://读取站点的MIME映射
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            ReceiveInfo = Host.GetMime(serverip, serverport, serverpass, account, siteid);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "addmime"://增加一条站点的MIME映射
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            Host.AddMime(serverip, serverport, serverpass, mimename, mimetype, siteid, account, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "delmime"://删除一条站点的MIME映射
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            Host.DelMime(serverip, serverport, serverpass, mimename, siteid, account, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "getipden"://读取站点禁止IP
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            ReceiveInfo = Host.GetIpDen(serverip, serverport, serverpass, siteid, account);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "addipden"://增加一条站点禁止IP
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            // ipden holds the semicolon-joined list cleaned entry by entry at the
                            // top of the method.
                            Host.AddIpDen(serverip, serverport, serverpass, ipden, siteid, account, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "getscript"://读取站点伪静态
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            ReceiveInfo = Host.GetScript(serverip, serverport, serverpass, siteid, account);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "addscript"://增加一条伪静态
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            Host.AddScript(serverip, serverport, serverpass, scriptext, scriptpath, siteid, account, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "delscript"://删除一条伪静态
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            Host.DelScript(serverip, serverport, serverpass, scriptext, siteid, account, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "setindexpage"://设置站点默认文档
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            string P_indexpage = null;
                            // As with P_path, the value returned here is not used.
                            Host.SetIndexPage(serverip, serverport, serverpass, indexpage, siteid, account, out Message, out ReceiveInfo, out P_indexpage);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "seterrpage"://设置站点错误页面
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            string P_page = null;
                            Host.SetErrPage(serverip, serverport, serverpass, page404, page500, siteid, account, out Message, out ReceiveInfo, out P_page);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "sitelog"://设置站点的访问日志
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            string P_log = null;
                            Host.Setsitelog(serverip, serverport, serverpass, method, siteid, account, out Message, out ReceiveInfo, out P_log);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "editsite"://设置站点的细节信息
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            Host.Editsite(serverip, serverport, serverpass, method, siteid, account, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "setmaxiis"://设置站点的连接数
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            // SetMaxiis and SetMaxcpu receive only the site id, not the account,
                            // so the ownership check above is the only link to the account.
                            Host.SetMaxiis(serverip, serverport, serverpass, maxiis, siteid, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "setmaxcpu"://设置站点的带宽流量
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            Host.SetMaxcpu(serverip, serverport, serverpass, maxcpu, siteid, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "adddir"://增加目录
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "deldir"://删除目录
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            Host.DelDir(serverip, serverport, serverpass, account, mypath, siteid, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "getuserdir"://获取用户目录
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            // GetUserDir and GetUserFile work from account and mypath; the site id
                            // serves only the ownership check.
                            ReceiveInfo = Host.GetUserDir(serverip, serverport, serverpass, account, mypath);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "getuserfile"://获取用户文件
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            ReceiveInfo = Host.GetUserFile(serverip, serverport, serverpass, account, mypath);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "rar"://解压缩
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            Host.Rar(serverip, serverport, serverpass, account, mypath, method, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "dirsize":
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            // The directory size string is returned unwrapped.
                            ReceiveInfo = Host.GetDirSize(serverip, serverport, serverpass, account, siteid);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "autohost":
                        // autohost converts shopid, mysql and yearnum to numbers and passes the
                        // rest as strings. On success HostApi's ReceiveInfo becomes the info of a
                        // code 1000 reply; on failure its Message becomes the message of a code
                        // 2000 reply.
                        if (Host.ResellerHost(Yi.chknum(shopid), Yi.chknum(mysql), username, account, accpass, websize, domain, mime, maxdomain, maxsite, maxiis, maxcpu, host, mssql, mysqlsize, mailsize, webmail, Yi.chknum(yearnum), out Message, out ReceiveInfo))
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", ReceiveInfo, "");
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", Message);
                        }
                        break;
                    case "automssql"://购买MSSQL数据库
                    case "automysql"://购买MYSQL数据库
                    case "automail"://购买企业邮局
                        // Substring(4) drops the "auto" prefix, so "automysql" becomes "mysql" and
                        // "automail" becomes "mail", the shopclass values ResellerItem branches
                        // on.
                        if (ResellerItem(yirancmd.Substring(4), Yi.chknum(shopid), username, account, accpass, maildomain))
                        {
                            // Mail results are sent as produced, while database results first pass
                            // through API.GetInfo.
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", yirancmd == "automail" ? ReceiveInfo : API.GetInfo(ReceiveInfo), Message);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", Message);
                        }
                        break;
                    case "delsite"://删除站点
                        if (API.ChkResellerSiteID(username, account, Yi.chknum(siteid)))
                        {
                            // delsite uses the same site ownership check before the removal call.
                            Host.DelSite(serverip, serverport, serverpass, siteid, account, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该站点");
                        }
                        break;
                    case "resetpool"://回收程序池
                        if (API.ChkResellerAccount(username, account))
                        {
                            Host.ResetPool(serverip, serverport, serverpass, account, poolname, out Message, out ReceiveInfo);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "代理用户中不存在该主机");
                        }
                        break;
                    case "getmailinfo":
                        // Mail information is looked up by reseller username and account and is
                        // always returned as a code 1000 reply.
                        ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", Host.GetMailUserInfo(username, account), "");
                        break;
                    case "addmailuser":
                        // The mail user commands report success as a bool. Both outcomes send an
                        // empty info element carrying HostApi's Message.
                        if (Host.AddMailUser(serverip, serverport, serverpass, username, account, mailuser, mailpass, mailsize, out Message, out ReceiveInfo))
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", "", Message);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", Message);
                        }
                        break;
                    case "editmailuser":
                        if (Host.EditMailUser(serverip, serverport, serverpass, username, account, mailuser, mailpass, mailsize, out Message, out ReceiveInfo))
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", "", Message);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", Message);
                        }
                        break;
                    case "editmaildomain":
                        if (Host.EditMailDomain(serverip, serverport, serverpass, username, account, mailuser, maildomain, out Message, out ReceiveInfo))
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", "", Message);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", Message);
                        }
                        break;
                    case "delmailuser":
                        if (Host.DelMailUser(serverip, serverport, serverpass, username, account, mailuser, maildomain, out Message, out ReceiveInfo))
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "1000", "", Message);
                        }
                        else
                        {
                            ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", Message);
                        }
                        break;
                    default:
                        // An unknown command that passed verification gets code 2000.
                        ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", "不支持的命令");
                        break;
                }
            }
            else
            {
                // Verification failed, and Message holds the reason ChkReseller set through ref.
                ReceiveInfo = getreceiveinfo(requestip, yirancmd, "2000", "", Message);
            }
            // Every path reaches here, so the reply is written exactly once per request.
            HttpContext.Current.Response.ContentType = "text/xml";
            HttpContext.Current.Response.Write(ReceiveInfo);
        }

        /// <summary>
        /// 代理购买数据库或邮局 (shopclass: mssql, mysql, mail): 余额验证, 订单, 开通后扣款, 如 HostApi.ResellerHost
        /// </summary>
        private bool ResellerItem(string shopclass, int shopid, string username, string account, string accpass, string maildomain)
        {
            // One order number ties together the provisioning call, the order record and the later
            // status update.
            string orderid = Host.GetNum();
            int truepay;
            bool done;
            // Any shopclass other than mssql or mysql takes the mail branch. Databases get a
            // server from GetSqlRanServerId; mail gets one from GetMailRanServerId.
            if (shopclass == "mssql")
                done = Host.AutoMssql(shopid, Host.GetSqlRanServerId("mssql"), username, account, accpass, orderid, out truepay, out Message, out ReceiveInfo);
            else if (shopclass == "mysql")
                done = Host.AutoMysql(shopid, Host.GetSqlRanServerId("mysql"), username, account, accpass, orderid, out truepay, out Message, out ReceiveInfo);
            else
                done = Host.AutoMail(shopid, Yi.GetMailRanServerId(), username, maildomain, account, accpass, orderid, out truepay, out Message, out ReceiveInfo);
            // The order is written whenever truepay is at least 0, even when provisioning failed,
            // and truepay is used for both price arguments. A failed purchase leaves that order
            // without the "yes" status.
            if (truepay > -1)
            {
                Yi.AddOrder(orderid, username, shopclass, Yi.GetShopName(shopid), shopid, truepay, Yi.GetShopYear(shopid), truepay, Yi.GetShopItem(shopid));
            }
            if (done)
            {
                // Only a successful call marks the order "yes" with Message and then debits the
                // balance by truepay as a negative amount, so a failed purchase is never charged.
                Yi.EditOrder(orderid, Message, "yes");
                Yi.EditUserPay(username, -truepay);
            }
            return done;
        }

        public void logout()
        {
            // Only the "username" session entry is cleared; other session values stay.
            HttpContext.Current.Session["username"] = null;
        }
        /// <summary>
        /// Builds the reply document by string concatenation: a fixed header, then the caller's IP,
        /// the command, the code (1000 success, 2000 failure), the info, the message and the
        /// server's current time. If building throws, an empty string is returned.
        /// </summary>
        private string getreceiveinfo(string ip, string yirancmd, string code, string info, string mes)
        {
            try
            {
                StringBuilder t = new StringBuilder();
                t.Append("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                t.Append("<Renvazo>");
                t.Append("<Name>依然主机系统代理接口返回信息</Name>");
                t.Append("<Version>Soldenex Host Reseller API V5.0</Version>");
                t.Append("<Copyright>Www.HostPanel.Example All Rights Reserved</Copyright>");
                t.Append("<RequestIP>" + ip + "</RequestIP>");
                t.Append("<SoldenexCmd>" + yirancmd + "</SoldenexCmd>");
                t.Append("<Code>" + code + "</Code>");
                t.Append("<Info>" + info + "</Info>");
                t.Append("<Message>" + mes + "</Message>");
                t.Append("<ExecTime>" + DateTime.Now.ToString() + "</ExecTime>");
                t.Append("</Renvazo>");
                return t.ToString();
            }
            catch
            {
                return "";
            }
        }
    }
}
