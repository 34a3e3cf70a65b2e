/*
 * Exposes the site's server-side operations to browser script: each public method carries the Ajax
 * library's AjaxMethod attribute, so client code calls it by name and receives its bool or string
 * result. A typical method pauses the thread briefly, checks session state or a verification code,
 * calls Yi for local records and API (or RAPI) for a remote host server, and answers "1000" on
 * success or a message on failure. Remote calls report through the shared mes and servermes
 * fields, and Yi.Mes() picks which of the two is returned. Session keys such as "soldenex",
 * "code", "yiranacc", "yiranuser", "yiransql", "yiranmail" and "myyiran" carry login state between
 * requests. Batch methods take comma-separated lists and act on each entry in turn.
 */
using System;
using System.Web;
using System.Threading;
using System.IO;
using System.Drawing.Imaging;
using Ajax;
using System.Data;
using System.Data.SqlClient;

namespace soldenex.com
{
	/// <summary>
	/// Every method that touches HttpContext.Current.Session is marked
	/// HttpSessionStateRequirement.ReadWrite. The methods marked with a plain AjaxMethod never read
	/// the session, so they run without any login or role check of their own.
	/// </summary>
	public class yiranajax
	{
        /// <summary>
        /// Receives local error text through the out parameter of each remote call, and through the
        /// ref parameter of SendSmsApi. Each call overwrites it, so an error reply always carries
        /// the text written by the most recent call.
        /// </summary>
        private string mes;
        /// <summary>
        /// These four helpers are created once per yiranajax instance and shared by every method on
        /// that instance.
        /// </summary>
        private Soldenex Yi = new Soldenex();
        private HostApi API = new HostApi();
        private ResellerAPI RAPI = new ResellerAPI();
        private SoldenexData Getdata = new SoldenexData();
        /// <summary>
        /// Receives the remote server's reply through out parameters and starts as null.
        /// chkhostdomain treats a non-null value after its call as proof that the server answered.
        /// When Yi.Mes() is true, error replies return this value passed through API.Reinfo instead
        /// of mes.
        /// </summary>
        private string servermes = null;

		#region 主机版API接口

		//为显示进度条而建立的等待程序
		[AjaxMethod]
        public bool wait(string s)
		{
            // The number of milliseconds to sleep comes from Yi.chknum(s). The method always
            // returns true once the pause ends.
            System.Threading.Thread.Sleep(Yi.chknum(s));
			return true;
		}

		//检测用户是否存在
		[AjaxMethod]
        public bool chkuser(string username)
        {
            // Returns Yi.ChkNewUser unchanged after a fixed 500 ms pause. sendsms reads a true
            // result from the same call as "user does not exist", so true here means no account
            // has this name yet.
            System.Threading.Thread.Sleep(500);
            return Yi.ChkNewUser(username);
		}

        //检测是否可以代理的域名
        [AjaxMethod]
        public bool chkdomain(string sld, string tld)
        {
            // Only these three exact, case-sensitive tld strings go to Yi.chkcndomain, and every
            // other value goes to Yi.chkdomain. A null tld fails all three comparisons and so
            // takes the second path.
            if (tld == "中国" || tld == "网络" || tld == "公司")
                return Yi.chkcndomain(sld, tld);
            else
                return Yi.chkdomain(sld, tld);
        }

        //获取域名註冊人信息
        [AjaxMethod]
        public string getwhois(string domainname)
        {
            return API.getwhois(domainname); 
        }

		//发表留言
		[AjaxMethod]
        public bool postyiran(string infotype, string username, string address, string info)
        {
            System.Threading.Thread.Sleep(500);
            // Only infotype and username pass through Yi.chktxt. address and info reach
            // Yi.PostSoldenex exactly as the client sent them.
            return Yi.PostSoldenex(Yi.chktxt(infotype), Yi.chktxt(username), address, info);
		}

		//验证用户是否登录
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public bool logined()
        {
            // Being logged in means only that the "soldenex" session key is present, which
            // chklogin sets on success. The stored value is not checked here.
            if (HttpContext.Current.Session["soldenex"] != null)
                return true;
            else
                return false;
		}

        //验证验证码
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public bool chkcode(string code)
        {
            // A missing session code always fails. This method only reads the stored code; callers
            // that make a code single-use, such as chklogin and acclogin, clear Session["code"]
            // themselves.
            if (HttpContext.Current.Session["code"] != null)
            {
                // The comparison ignores case, so "Ab3x" matches a stored "aB3X". A null code
                // argument makes ToLower throw a NullReferenceException, which is not caught here.
                if (HttpContext.Current.Session["code"].ToString().ToLower() == code.ToLower())
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        //ajax 商品订单结算
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string chkshopbag()
		{
            System.Threading.Thread.Sleep(500);
            // The checks run in a fixed order: login, then a non-empty bag, then balance. The
            // first failing check decides which message is returned.
            if (HttpContext.Current.Session["soldenex"] != null)
            {
                if (Yi.GetShopBagNum() > 0)
                {
                    // The balance must cover the bag total scaled by the reseller price as a
                    // percentage. For example, a bag total of 200 at reseller price 80 needs
                    // 200*80/100 = 160, so a balance of 150 fails and 160 passes. A bag total of
                    // -1 or lower fails regardless of balance.
                    if (Yi.GetUserPay() >= ((Yi.GetShopBagPay() * Yi.GetResellerPrice()) / 100) && Yi.GetShopBagPay() > -1)
                    {
                        // "1000" is the success marker used by every string-returning method in
                        // this class. payonline compares against this exact value.
                        return "1000";
                    }
                    else {
                        return "您的账户余额不足本次付款,请充值或改用其他付款方式!"; 
                    }
                }
                else {
                    return "您的购物篮中还没有商品!";
                }
            }
            else {
                return "您还没有登录,请先登录!";
            }
		}

        //生成订单
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string payonline()
        {
            // Calling chkshopbag reruns the login, bag and balance checks, including its 500 ms
            // pause. API.ShopBag is therefore only reached when all three checks pass at the
            // moment of payment.
            if (chkshopbag() == "1000")
            {
                return API.ShopBag();
            }
            else
            {
                return "读取购物篮失败,请稍后再试";
            }
		}
        #endregion

        #region 账户管理
        //创建空间账户用户名检测
        [AjaxMethod]
        public bool chkhostaccount(string account)
        {
            System.Threading.Thread.Sleep(500);
            // Returns Yi.ChkNewAccount unchanged after a 500 ms pause.
            return Yi.ChkNewAccount(account);
        }

		//创建空间账户绑定域名检测
		[AjaxMethod]
        public string chkhostdomain(string id, string domainname)
        {
            //代理模式: id 为上级的服务器编号, 由上级按编号找服务器
            string serverip = Yi.Sales() ? Yi.GetServerip(Yi.chknum(id)) : Yi.chknum(id).ToString();
            // The domain is always checked against port "80". The server port and password are
            // looked up from the resolved serverip, not from id.
            bool reinfo = API.ChkHostDomain(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), domainname, "80", out mes, out servermes);
            // Because servermes is an out argument, ChkHostDomain must assign it. A null value
            // here therefore comes from this call, and it is reported as a communication timeout
            // whatever reinfo says.
            if (servermes != null)
            {
                if (reinfo == true)
                    return "1000";
                else
                    return "域名已经绑定,请重新输入!";
            }
            else
            {
                return "与服务端通信超时,请您与服务商联系!";
            }
        }

		//设置网站模板
		[AjaxMethod]
        public bool setskins(string id)
        {
            System.Threading.Thread.Sleep(500);
            // The id string is turned into an int by Yi.chknum before Yi.SetSkin receives it.
            return Yi.SetSkin(Yi.chknum(id));
		}

		//会员登录
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string chklogin(string username, string password, string codenum)
        {
            System.Threading.Thread.Sleep(50);
			string thecode;
			try
			{
                // If no code is stored, the null Session value makes ToString throw, and the catch
                // below supplies a value instead.
                thecode = HttpContext.Current.Session["code"].ToString().ToLower();
			}
			catch
			{
				// The fallback from API.GetNum gives the comparison something to test. The client
				// has not been shown this value, so a login without a stored code normally fails
				// with the code error.
				thecode=API.GetNum();
			}
			// The code is cleared before it is compared, so each stored code allows exactly one
			// attempt, whether that attempt is right or wrong.
			HttpContext.Current.Session["code"]=null;
			if(codenum.ToLower()==thecode)
			{
                if (Yi.ChkAccountLogin(username, password) == true)
				{
                    // The name is stored after Yi.chktxt. This stored value, not the raw input, is
                    // what later methods read as the logged-in member, for example in edituserinfo
                    // and sendsms.
                    HttpContext.Current.Session["soldenex"]=Yi.chktxt(username);
                    return "1000";
				}
				else
				{
                    return "用户名或密码错误或您的账户被锁定,请重新输入";
				}
			}
			else
			{
                return "验证码错误,请重新输入";
			}
		}
        #endregion

        #region 前台API接口
		//提示新闻
		[AjaxMethod]
        public string getnews(string newstype)
        {
            System.Threading.Thread.Sleep(500);
			try
			{
				string newslist=null;
				DataTable dt;
				// An empty newstype returns the eight newest items by id. Any other value, null
				// included, filters by type with no ORDER BY.
				if(newstype!="")
				{
                    // The parameter is added before gettable runs the query that refers to
                    // @newstype.
                    Getdata.AddParameter("@newstype", newstype, DbType.String, 50, ParameterDirection.Input);
					dt=Getdata.gettable("select top 8 id,title from [soldenex_news] where newstype = @newstype");
				}
				else
				{
					dt=Getdata.gettable("select top 8 id,title from [soldenex_news] order by id desc");
				}
				// The reply is built as "id,title|id,title|" with a trailing "|". Both fields pass
				// through Yi.chktxt first.
				for(int i=0;i<dt.Rows.Count;i++)
				{
                    newslist += Yi.chktxt(dt.Rows[i].ItemArray.GetValue(0).ToString()) + ",";
                    newslist += Yi.chktxt(dt.Rows[i].ItemArray.GetValue(1).ToString()) + "|";
				}
				// When the query returns no rows, newslist is never assigned and the method
				// returns null, not an empty string.
				return newslist;
			}
			catch
			{
				// Any exception, including a failed query, is swallowed and yields an empty
				// string.
				return "";
			}
		}

		//验证空间账户
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string acclogin(string account, string password, string method, string codenum)
        {
            System.Threading.Thread.Sleep(500);
            // The verification result is captured before the code is cleared, so the code is
            // single-use even when the check fails.
            bool codeok = chkcode(codenum);
            HttpContext.Current.Session["code"] = null;
            if (codeok == true)
            {
                // Only the "host" method, in any letter case, hashes the password with API.ftpmd5
                // before checking. Other methods compare the plain text, and a null method throws
                // on ToLower.
                if (method.ToLower() == "host")
                {
                    password = API.ftpmd5(password);
                }
                // A successful check only returns "1000". This method writes no session key
                // itself.
                if (Yi.ChkHostLogin(account, password, method) == true)
                {
                    return "1000";
                }
                else
                {
                    return "账户名或密码错误,请联系您的服务商取得更多的帮助";
                }
            }
            else
            {
                return "验证码错误,请重新输入";
            }
		}

		//修改会员资料
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public bool edituserinfo(string useremail, string question, string answer, string province, string tel, string qq, string address)
        {
            System.Threading.Thread.Sleep(500);
            if (HttpContext.Current.Session["soldenex"] != null)
            {
                // The account edited is always the session's member name, never a name sent by the
                // client. Without a login the method returns false and changes nothing.
                if (Yi.EditAccount(HttpContext.Current.Session["soldenex"].ToString(), useremail, question, answer, province, tel, qq, address) == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
		}

		//修改会员登录密码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public bool edituserpass(string pass, string newspassword)
        {
            System.Threading.Thread.Sleep(500);
            if (HttpContext.Current.Session["soldenex"] != null)
            {
                // Uses the three-argument Yi.EditAccountPassword: the session member name, the
                // current password and the new one.
                return Yi.EditAccountPassword(HttpContext.Current.Session["soldenex"].ToString(), pass, newspassword);
            }
            else
                return false;
		}
        #endregion
		//远程获取CPU配置信息
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getcpuinfo()
        {
            // The server is chosen by the argument-less Yi.GetServerIP(). Its port and password
            // are then looked up by that IP, and the rest of this file follows the same pattern.
            string serverip = Yi.GetServerIP();
            return API.GetCpuInfo(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip));
		}

		//远程测试服务器是否连接成功
		[AjaxMethod]
        public string testserver(string serverip)
        {
			string testinfo = API.TestServer(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip));
			// The server's "|"-separated lines are converted for HTML display, so "ok|v2" becomes
			// "ok<br />v2".
			testinfo = testinfo.Replace("|", "<br />");
			return testinfo;
		}

		//读取用户目录
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getuserdir(string path)
        {
			// The client uses "|" as the path separator. "|www|img" becomes "\www\img", and the
			// single leading backslash is then removed to give "www\img". Only one leading
			// backslash is removed, and an empty path is left as it is.
			path = path.Replace("|", "\\");
			if(path.IndexOf("\\")==0)
			{
				path=path.Substring(1,path.Length-1);
			}
            string serverip = Yi.GetServerIP();
            // The account comes from Session["yiranacc"]. If that key is absent, ToString throws a
            // NullReferenceException.
            return API.GetUserDir(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), path);
		}

		//读取用户目录文件
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getuserfile(string path)
        {
			// Applies the same "|"-to-backslash conversion and single leading-backslash removal as
			// getuserdir.
			path = path.Replace("|", "\\");
			if(path.IndexOf("\\")==0)
			{
				path=path.Substring(1,path.Length-1);
			}
			//从服务端获取目录名
            string serverip = Yi.GetServerIP();
            return API.GetUserFile(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), path);
		}

		//设置目录权限
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string setdir(string path, string iis, string users, string method, string codenum)
        {
            System.Threading.Thread.Sleep(300);
			// The code is checked but not cleared here, so it stays valid for later calls in the
			// same session.
			if(chkcode(codenum)==true)
			{
				path = path.Replace("|", "\\");
				if(path.IndexOf("\\")==0)
				{
					path=path.Substring(1,path.Length-1);
				}
				// Commas and outer spaces are removed from the permission strings, so " r,w "
				// becomes "rw".
				iis=iis.Replace(",","").Trim();
				users=users.Replace(",","").Trim();
                string serverip = Yi.GetServerIP();
                if (API.SetDir(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), path, iis, users, method, out mes, out servermes) == true)
                {
                    return "1000";
                }
                else
                {
                    // When Yi.Mes() is true the server's reply, passed through API.Reinfo, is
                    // returned. Otherwise the local mes text is returned. Every later failure
                    // branch in this file uses the same choice.
                    if (Yi.Mes())
                    {
                        return API.Reinfo(servermes);
                    }
                    else
                    {
                        return mes; 
                    }
                }
			}
			else
			{
				return "验证码错误,请重新输入,看不清请点击图片刷新";
			}
		}

		//读取解析IP/域名列表
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getdomain(string siteid)
        {
            string serverip = Yi.GetServerIP();
            return API.GetDomain(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), siteid);
		}

		//设置域名/IP 绑定/解绑
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string binding(string domainname, string port, string siteid, string method)
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
			// Only "add", in any case, runs the count limit and the domain availability check
			// before binding. Any other method binds directly.
			if(method.ToLower()=="add")
			{
				int thecount=1000;
				try
				{
					// The prospective count is the number of existing non-empty "|"-separated
					// entries plus one. "a.com|b.com|" gives 2 entries, so thecount is 3.
					string theid = getdomain(siteid);
					string[] domain=theid.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
					thecount=domain.Length+1;
				}
				catch
				{
					// If reading or splitting the list throws, thecount is 1000 instead of the
					// real number of entries.
					thecount=1000;
				}
                // Both Session["yiranuser"] and Session["yiranacc"] must be set, or ToString
                // throws before the limit is checked.
                if (Yi.ChkMaxdomain(HttpContext.Current.Session["yiranuser"].ToString(), HttpContext.Current.Session["yiranacc"].ToString(), thecount))
                {
                    // The availability check uses the port the client sent. Binding then
                    // overwrites mes and servermes, so a failure reply describes whichever of the
                    // two calls failed.
                    if (API.ChkHostDomain(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), domainname, port, out mes, out servermes) == true)
                    {
                        if (API.Binding(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), domainname, port, siteid, method, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes) == true)
                        {
                            return "1000";
                        }
                        else
                        {
                            if (Yi.Mes())
                                return API.Reinfo(servermes);
                            else
                                return mes; 
                        }
                    }
                    else
                    {
                        if (Yi.Mes())
                            return API.Reinfo(servermes);
                        else
                            return mes; 
                    }
                }
                else
                {
                    return "您绑定的域名已经超过了最大绑定数,请联系您的服务商取得更多的帮助";
                }
			}
			else
			{
                // This branch, used for every method except "add", skips both the count limit and
                // the availability check.
                if (API.Binding(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), domainname, port, siteid, method, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
		}

		//读取MIME列表
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getmime(string siteid)
        {
            string serverip = Yi.GetServerIP();
            return API.GetMime(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), siteid);
		}

		//添加MIME编码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string addmime(string mimename, string mimetype, string siteid)
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
            if (API.AddMime(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), mimename, mimetype, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes) == true)
            {
                return "1000";
            }
            else
            {
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
            }
		}

		//删除MIME编码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string delmime(string mimename, string siteid)
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
            if (API.DelMime(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), mimename, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes) == true)
            {
                return "1000";
            }
            else
            {
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
            }
		}

		//读取IP黑名单
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getipden(string siteid)
        {
            string serverip = Yi.GetServerIP();
            return API.GetIpDen(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), siteid, HttpContext.Current.Session["yiranacc"].ToString());
		}

		//修改IP黑名单
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string addipden(string ipden, string siteid)
        {
            System.Threading.Thread.Sleep(500);
			ipden=ipden.Replace("\r",";").Replace(";;",";");
			// A trailing ";" is added unless one is already there or the whole value is "0". "a;b"
			// becomes "a;b;". An empty string makes Substring throw ArgumentOutOfRangeException.
			if(ipden.Substring(ipden.Length-1,1)!=";"&&ipden!="0")
			{
				ipden=ipden+";";
			}
            string serverip = Yi.GetServerIP();
            if (API.AddIpDen(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), ipden, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes) == true)
            {
                return "1000";
            }
            else
            {
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
            }
		}

		//修改空间账户密码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string edithostpass(string password, string codenum)
        {
			if(chkcode(codenum)==true)
			{
                string serverip = Yi.GetServerIP();
                // The remote server receives the API.ftpmd5 hash of the password, never the plain
                // text. The same hash is computed again for the local record.
                if (API.EditFtppassword(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), API.ftpmd5(password), out mes, out servermes) == true)
                {
                    // The local record is written only after the remote change succeeds. If
                    // SetFtpPass fails, the remote password has already changed and the reply
                    // reports the database error.
                    if (Yi.SetFtpPass(HttpContext.Current.Session["yiranuser"].ToString(), HttpContext.Current.Session["yiranacc"].ToString(), API.ftpmd5(password)) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                    }
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
			{
				return "验证码错误,请重新输入,看不清请点击图片刷新";
			}
		}

		//设置启用关闭日志记录
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string setlog(string method, string siteid)
        {
			string loginfo=null;
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
			// "start" and "stop" are matched in any case but passed to Setsitelog in their
			// original casing. Both branches reply "1000" on success.
			if(method.ToLower()=="start")
			{
                if (API.Setsitelog(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), method, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out loginfo) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
            else if (method.ToLower() == "stop")
            {
                if (API.Setsitelog(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), method, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out loginfo) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes;
                }
            }
			else
			{
                // Any other method is sent as is, and the loginfo text is returned whatever
                // Setsitelog's result was. It may be null if the call leaves it unset.
                API.Setsitelog(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), method, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out loginfo);
				return loginfo;
			}
		}

		//设置IIS防盗链
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string setiisden(string passden, string url, string img, string down, string name, string time, string method, string siteid)
        {
			string denyinfo=null;
			System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
			// Follows the same pattern as setlog: "start" and "stop" give "1000" or an error, and
			// any other method returns the denyinfo text whatever the result.
			if(method.ToLower()=="start")
			{
                if (API.SetIISden(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), passden, url, img, down, name, time, method, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out denyinfo) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else if(method.ToLower()=="stop")
			{
                if (API.SetIISden(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), passden, url, img, down, name, time, method, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out denyinfo) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
			{
                API.SetIISden(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), passden, url, img, down, name, time, method, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out denyinfo);
				return denyinfo;
			}
		}

		//设置主机目录
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string setsitedir(string sitepath, string method, string siteid)
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
			string sitedir=null;
			// Only "get", in any case, reads the current directory. The literal "get" is passed as
			// the path argument, and the result is returned regardless of success.
			if(method.ToLower()=="get")
			{
                API.EditSitePath(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), "get", siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out sitedir);
				// The configured root is removed from the reply. With root "D:\web\" and reply
				// "D:\web\abc" the client receives "abc". If sitedir is null while a root is set,
				// Replace throws.
				if(Yi.GetSiteRoot()!="")
				{sitedir=sitedir.Replace(Yi.GetSiteRoot(),"").Trim();}
				return sitedir;
			}
			else
			{
                // The new path passes through Yi.chktxt before it is sent.
                if (API.EditSitePath(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), Yi.chktxt(sitepath), siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out sitedir) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
		}

		//读取脚本列表
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getscript(string siteid)
        {
            string serverip = Yi.GetServerIP();
            return API.GetScript(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), siteid, HttpContext.Current.Session["yiranacc"].ToString());
		}

		//添加支持脚本
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string addscript(string ext, string filename, string siteid)
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
            if (API.AddScript(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), ext, filename, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes) == true)
            {
                return "1000";
            }
            else
            {
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
            }
		}

		//删除支持脚本
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string delscript(string ext, string siteid)
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
            if (API.DelScript(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), ext, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes) == true)
            {
                return "1000";
            }
            else
            {
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
            }
		}

		//设置默认页
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string setindexpage(string indexpage, string siteid)
        {
			string indexname=null;
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
			// Each "\r" becomes a comma, then any pair of commas becomes ";". The result passes
			// through Yi.chktxt before it is compared with "get", so "get" is matched after that
			// processing.
			indexpage=Yi.chktxt(indexpage.Replace("\r",",").Replace(",,",";"));
			if(indexpage.ToLower()=="get")
			{
                API.SetIndexPage(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), "get", siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out indexname);
				// The stored comma list is turned back into "\r"-separated lines, so
				// "index.htm,default.asp" becomes "index.htm\rdefault.asp".
				return indexname.Replace(",","\r").Trim();
			}
			else
			{
                if (API.SetIndexPage(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), indexpage, siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out indexname) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
		}

		//设置自定义错误页
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string seterrpage(string page404, string page500, string siteid)
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
			string errorname=null;
			// Only page404 gets the "\r" and comma conversion. page500 is only passed through
			// Yi.chktxt when it is sent.
			page404=Yi.chktxt(page404.Replace("\r",",").Replace(",,",";"));
			if(page404.ToLower()=="get")
			{
                API.SetErrPage(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), "get", "", siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out errorname);
				// A valid reply must contain "|" and the segment "\error\".
				// "D:\s\error\404.htm|D:\s\error\500.htm" returns "404.htm|500.htm". Anything else
				// returns an empty string.
				if(errorname.IndexOf("|")>-1&&errorname.IndexOf("\\error\\")>-1)
				{
					string[] errlist=errorname.Split('|');
					string errpage=Path.GetFileName(errlist[0]);
					string error500=Path.GetFileName(errlist[1]);
					return (errpage+"|"+error500);
				}
				else
				{
					return "";
				}
			}
			else
			{
                // page404 has already passed through Yi.chktxt once, and it is passed through
                // again here.
                if (API.SetErrPage(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), Yi.chktxt(page404), Yi.chktxt(page500), siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes, out errorname) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
		}

		//读取网站列表
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getusersite()
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
            // The server's reply is returned unchanged, whether or not the call succeeded.
            return API.GetUserSite(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes);
		}

		//设置文件夹加密/解密
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string rar(string path, string status, string codenum)
        {
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum))
			{
                string serverip = Yi.GetServerIP();
                // Unlike getuserdir, the path is sent without any "|" conversion or
                // leading-backslash removal.
                if (API.Rar(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), path, status, out mes, out servermes) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
			{
                return "验证码错误,请重新输入";
			}
		}

		//删除网站信息
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public bool delsite(string siteid)
        {
            string serverip = Yi.GetServerIP();
            // The local site record is removed only after the remote delete succeeds. The result
            // of Yi.DelWebSite is ignored, so true reflects only the remote call.
            if (API.DelSite(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), siteid, HttpContext.Current.Session["yiranacc"].ToString(), out mes, out servermes) == true)
            {
                Yi.DelWebSite(Yi.chknum(siteid));
                return true;
            }
            else
            {
                return false; 
            }
		}

		//子目录绑定
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string add_site(string domainname, string path, string codenum)
        {
            System.Threading.Thread.Sleep(500);
			try
			{
				// The checks run in order: verification code, then the site limit, then the remote
				// add, then the local record. The try around them means a missing session key also
				// ends in the generic failure message.
				if(chkcode(codenum)==true)
				{
                    if (Yi.ChkMaxsite(HttpContext.Current.Session["yiranuser"].ToString(), HttpContext.Current.Session["yiranacc"].ToString()))
                    {
                        string serverip = Yi.GetServerIP();
                        if (API.AddSite(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), domainname, path, out mes, out servermes) == true)
                        {
                            // The new site's id is read from the server reply by RAPI.GetInfo and
                            // turned into an int by Yi.chknum before it is stored.
                            string siteid = RAPI.GetInfo(servermes);
                            Yi.AddWebSite(HttpContext.Current.Session["yiranuser"].ToString(), HttpContext.Current.Session["yiranacc"].ToString(), domainname, Yi.chknum(siteid));
                            return "1000";
                        }
                        else
                        {
                            if (Yi.Mes())
                                return API.Reinfo(servermes);
                            else
                                return mes; 
                        }
                    }
                    else
                    {
                        return "子目录已超过最大绑定数,请您与服务商联系取得更多的帮助";
                    }
				}
				else
				{
					return "验证码错误,请重新输入";
				}
			}
			catch
			{
				// Any exception in the block, such as a null session value, returns this fixed
				// message. It hides which step failed.
				return "子目录绑定错误,请与您的服务商联系取得更多的帮助";
			}
		}

		//回收程序池
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public bool resetpool(string poolname)
        {
            System.Threading.Thread.Sleep(500);
            string serverip = Yi.GetServerIP();
            // The pool name is passed through Yi.chktxt and then lowercased before it is sent.
            return API.ResetPool(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiranacc"].ToString(), Yi.chktxt(poolname).ToLower(), out mes, out servermes);
		}

		//修改MSSQL密码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string editmssqlpass(string newpass, string codenum)
        {
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum)==true)
			{
                // The database server is found from the database account in Session["yiransql"],
                // not from the account's host server.
                string serverip = Yi.GetMssqlServerIP(HttpContext.Current.Session["yiransql"].ToString());
                if (API.EditMssqlPass(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiransql"].ToString(), Yi.chktxt(newpass), out mes, out servermes) == true)
                {
                    // The same Yi.chktxt-processed password goes to the server and to the local
                    // record. The local update runs only after the remote change succeeds.
                    if (Yi.EditMssqlPass(HttpContext.Current.Session["yiranuser"].ToString(), HttpContext.Current.Session["yiransql"].ToString(), Yi.chktxt(newpass)) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        return "更新数据库出错,请确定是否有权限或数据库是否配置好";
                    }
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
			{
                return "验证码错误,请重新输入";
			}
		}

		//修改MYSQL密码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string editmysqlpass(string newpass, string codenum)
        {
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum)==true)
            {
                // Mirrors editmssqlpass, using the MySQL server lookup and the MySQL update calls.
                string serverip = Yi.GetMysqlServerIP(HttpContext.Current.Session["yiransql"].ToString());
                if (API.EditMysqlPass(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), HttpContext.Current.Session["yiransql"].ToString(), Yi.chktxt(newpass), out mes, out servermes) == true)
                {
                    if (Yi.EditMysqlPass(HttpContext.Current.Session["yiranuser"].ToString(), HttpContext.Current.Session["yiransql"].ToString(), Yi.chktxt(newpass)) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        return "更新数据库出错,请确定是否有权限或数据库是否配置好";
                    }
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
			{
                return "验证码错误,请重新输入";
			}
		}

		//读取邮箱账户信息
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string getmailinfo()
        {
            System.Threading.Thread.Sleep(500);
            // Both Session["yiranuser"] and Session["yiranmail"] must be set, or ToString throws.
            return API.GetMailUserInfo(HttpContext.Current.Session["yiranuser"].ToString(), HttpContext.Current.Session["yiranmail"].ToString());
		}

		//增加邮箱账户
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string addmailuser(string mailuser, string mailpass, string mailsize, string codenum)
        {
            System.Threading.Thread.Sleep(100);
			if(chkcode(codenum))
			{
                string mailaccount = HttpContext.Current.Session["yiranmail"].ToString();
                string username = HttpContext.Current.Session["yiranuser"].ToString();
                // The mail server is looked up with the Yi.chktxt form of the mail account, but
                // the unprocessed account is what gets sent to AddMailUser.
                string serverip = Yi.GetMailIp(Yi.chktxt(mailaccount));
                if (API.AddMailUser(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), username, mailaccount, mailuser, mailpass, mailsize, out mes, out servermes) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
			{
				return "验证码错误,看不清请点击图片刷新";
			}
		}

		//修改邮箱账户
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string editmailuser(string mailuser, string mailpass, string mailsize, string codenum)
        {
			if(chkcode(codenum))
			{
                string mailaccount = HttpContext.Current.Session["yiranmail"].ToString();
                string username = HttpContext.Current.Session["yiranuser"].ToString();
                string serverip = Yi.GetMailIp(Yi.chktxt(mailaccount));
                if (API.EditMailUser(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), username, mailaccount, mailuser, mailpass, mailsize, out mes, out servermes) == true)
                    return "1000";
                // The same flow as addmailuser written with early returns, but without the pause.
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                return mes;
			}
			return "验证码错误,看不清请点击图片刷新";
		}

		//删除邮箱账户
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public bool delmailuser(string mailuser)
        {
            string mailaccount = HttpContext.Current.Session["yiranmail"].ToString();
            string username = HttpContext.Current.Session["yiranuser"].ToString();
            string serverip = Yi.GetMailIp(Yi.chktxt(mailaccount));
            string maildomain = Yi.GetMailDomain(mailaccount);
            // No verification code is required here. The mail domain is derived from the mail
            // account by Yi.GetMailDomain.
            return API.DelMailUser(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), username, mailaccount, mailuser, maildomain, out mes, out servermes);
		}

		//修改邮箱账户域名
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string editmaildomain(string newdomain, string codenum)
        {
            System.Threading.Thread.Sleep(100);
			if(chkcode(codenum))
			{
                string mailaccount = HttpContext.Current.Session["yiranmail"].ToString();
                string username = HttpContext.Current.Session["yiranuser"].ToString();
                string serverip = Yi.GetMailIp(Yi.chktxt(mailaccount));
				// The mail account is passed in two argument positions, followed by the new
				// domain.
				if(API.EditMailDomain(serverip,Yi.GetServerPort(serverip),Yi.GetServerPass(serverip),username,mailaccount,mailaccount,newdomain,out mes, out servermes)==true)
				{
					return "1000";
				}
				else
				{
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
				}
			}
			else
			{
				return "验证码错误,看不清请点击图片刷新";
			}
		}

		//修改设置网站信息
		[AjaxMethod]
        public bool savesiteinfo(string sitename, string keyword, string des, string sitemenu, string copyright)
        {
            System.Threading.Thread.Sleep(500);
			// The five values go to Yi.SaveSiteinfo without any processing here.
			return Yi.SaveSiteinfo(sitename,keyword,des,sitemenu,copyright);
		}

		//修改邮局设置信息
		[AjaxMethod]
        public bool savesmtpinfo(string mailname, string smtpserver, string smtpuser, string smtppass)
        {
            System.Threading.Thread.Sleep(500);
			return Yi.SaveSmtpinfo(mailname,smtpserver,smtpuser,smtppass);
		}

		//修改短信接口设置信息
		[AjaxMethod]
        public bool savesmsinfo(string smsuser, string smspass)
        {
            System.Threading.Thread.Sleep(500);
			return Yi.SaveSmsinfo(smsuser,smspass);
		}

		//修改网站模板
		[AjaxMethod]
        public bool saveskin(string siteskin)
        {
            System.Threading.Thread.Sleep(500);
			if(Yi.SetSkin(Yi.chknum(siteskin))==true)
			{
				// The result of Yi.GetSkin is discarded. The reply depends only on Yi.SetSkin.
				Yi.GetSkin();
				return true;
			}
			else
			{
				return false;
			}
		}

		#region 经销版接口

		//检测经销权限
		[AjaxMethod]
    	public bool issales()
		{
            System.Threading.Thread.Sleep(500);
			return Yi.Sales();
		}

		//设置经销设置
		[AjaxMethod]
    	public bool setsales(string sales, string url, string code, string user, string pass)
		{
            System.Threading.Thread.Sleep(500);
			return Yi.SetSales(sales,url,code,user,pass);
		}

		//获取提示信息
		[AjaxMethod]
    	public string testreseller()
		{
            // The reseller test reply is lowercased before API.Reinfo receives it.
            return API.Reinfo(RAPI.SendTest().ToLower());
		}
        #endregion

		//设置支付通道
		[AjaxMethod]
    	public bool setpayapi(string payid, string username, string password)
		{
            System.Threading.Thread.Sleep(500);
			return Yi.SetPayAPI(payid,username,password);
		}

		//设置域名代理
		[AjaxMethod]
    	public bool setdomapi(string apiid, string username, string password, string email, string tld)
		{
            System.Threading.Thread.Sleep(500);
			return Yi.SetDomAPI(apiid,username,password,email,tld);
		}

		//检测域名信息
		[AjaxMethod]
    	public bool getdomainshop(int shopid)
    	{
            return true;
		}

		//设置出售价格
		[AjaxMethod]
    	public bool setprice(string salesprice, string vipprice, string advprice)
		{
            System.Threading.Thread.Sleep(500);
			// Each price starts at 100 and keeps the client value only when Yi.chknum gives 1 to
			// 100. "85" gives 85, while "0" and "150" both give 100.
			int thesalesprice=100;
			int thevipprice=100;
			int theadvprice=100;
			if(Yi.chknum(salesprice)>0&&Yi.chknum(salesprice)<=100)
			{
				thesalesprice=Yi.chknum(salesprice);
			}
			else
			{
				thesalesprice=100;
			}

			if(Yi.chknum(vipprice)>0&&Yi.chknum(vipprice)<=100)
			{
				thevipprice=Yi.chknum(vipprice);
			}
			else
			{
				thevipprice=100;
			}

			if(Yi.chknum(advprice)>0&&Yi.chknum(advprice)<=100)
			{
				theadvprice=Yi.chknum(advprice);
			}
			else
			{
				theadvprice=100;
			}
			// The three clamped values are sent as strings.
			return Yi.SetResellerPrice(thesalesprice.ToString(),thevipprice.ToString(),theadvprice.ToString());
		}

		//锁定订单
		[AjaxMethod]
    	public string lockshop(string shopid)
    	{
            System.Threading.Thread.Sleep(500);
			string orderinfo=null;
    		// orderinfo is filled through ref and returned as is, possibly null.
    		Yi.LockShop(Yi.chknum(shopid),ref orderinfo);
            return orderinfo;
		}

		//添加服务器
		[AjaxMethod]
    	public string addserver(string name, string ip, string port, string pass, string path, string pool, string domain, string siteport, string host)
		{
            System.Threading.Thread.Sleep(500);
			string ids=null;
			// A port that Yi.chknum turns into 0 falls back to 1000.
			int serverport=Yi.chknum(port);
			if(serverport==0)
			{serverport=1000;}
			// A trailing backslash is added when missing, so "D:\host" becomes "D:\host\". An
			// empty path makes Substring throw.
			if(path.Substring(path.Length-1,1)!="\\")
			{path=path+"\\";}
			// ip, domain and siteport pass through Yi.chktxt, and pool becomes an int. name, pass
			// and host are stored unprocessed.
			if(Yi.AddServer(name,Yi.chktxt(ip),serverport,path,pass,Yi.chktxt(domain),Yi.chktxt(siteport),Yi.chknum(pool),host,ref ids)==true)
			{
				return "1000";
			}
			else
			{
				// On failure, the text that Yi.AddServer put into ids is returned.
				return ids;
			}
		}

		//修改服务器
		[AjaxMethod]
    	public bool editserver(string name, string ip, string port, string pass, string path, string pool, string domain, string siteport, string host, string id)
		{
            System.Threading.Thread.Sleep(500);
			// Applies the same port fallback and trailing-backslash rule as addserver. The record
			// to change is chosen by Yi.chknum(id).
			int serverport=Yi.chknum(port);
			if(serverport==0)
			{serverport=1000;}
			if(path.Substring(path.Length-1,1)!="\\")
			{path=path+"\\";}
			return Yi.EditServer(name,Yi.chktxt(ip),serverport,path,pass,Yi.chktxt(domain),Yi.chktxt(siteport),Yi.chknum(pool),host,Yi.chknum(id));
		}

		//修改服务器IP
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string changeserverip(string serverip, string newip, string code)
		{
            System.Threading.Thread.Sleep(500);
			// Needs a valid verification code but no session role. serverip and newip go to
			// Yi.ChangeServerIP unprocessed.
			if(chkcode(code)==true)
			{
				if(Yi.ChangeServerIP(serverip,newip)==true)
				{
					return "1000";
				}
				else
				{
					return "更新数据库出错,请确定是否有权限或数据库是否配置好";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//重启IIS
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string iisreset(string serverip, string method, string logpass, string code)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(code)==true)
			{
				// Both the verification code and the admin password checked by Yi.IsAdmin must
				// pass before the server is contacted.
				if(Yi.IsAdmin(logpass)==true)
				{
                    if (API.IISReset(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), method, out mes, out servermes) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        if (Yi.Mes())
                            return API.Reinfo(servermes);
                        else
                            return mes; 
                    }
				}
				else
				{
                    return "登录密码错误,请重新输入";
				}
			}
			else
			{
                return "验证码错误,请重新输入";
			}
		}

		//重启服务器
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string resetserver(string serverip, string logpass, string code)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(code)==true)
			{
				if(Yi.IsAdmin(logpass)==true)
				{
                    // Uses the same remote call as iisreset but always sends the method "reboot".
                    if (API.IISReset(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), "reboot", out mes, out servermes) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        if (Yi.Mes())
                            return API.Reinfo(servermes);
                        else
                            return mes; 
                    }
				}
				else
				{
                    return "登录密码错误,请重新输入";
				}
			}
			else
			{
                return "验证码错误,请重新输入";
			}
		}

		//重启服务器服务
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string resetservice(string serverip, string servername, string method, string logpass, string code)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(code)==true)
			{
				if(Yi.IsAdmin(logpass)==true)
				{
                    // servername and method are sent unprocessed after the code and admin-password
                    // checks.
                    if (API.ResetService(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), servername, method, out mes, out servermes) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        if (Yi.Mes())
                            return API.Reinfo(servermes);
                        else
                            return mes; 
                    }
				}
				else
				{
                    return "登录密码错误,请重新输入";
				}
			}
			else
			{
                return "验证码错误,请重新输入";
			}
		}


		//修改账户密码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public bool manage_editpass(string userlist, string password)
    	{
            System.Threading.Thread.Sleep(500);
			bool editpass=false;
			string userinfo=userlist.Trim();
			string[] thepass=userinfo.Split(',');
			// The list is expected to end with a comma. "a,b," splits into "a", "b" and "", and
			// the loop stops before the empty last entry. Without the trailing comma, the final
			// name is not processed.
			for(int i=0;i<thepass.Length-1;i++)
    		{
    			// Each iteration overwrites editpass, so the result reflects only the last user
    			// updated.
    			editpass=Yi.EditAccountPassword(thepass[i],password);
    		}
    		return editpass;
		}

		//设置账户类型
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_usertype(string userlist, string name, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			string thecode;
			try
			{
                // The code is read with the same fallback as chklogin but is not cleared
                // afterwards.
                thecode = HttpContext.Current.Session["code"].ToString().ToLower();
			}
			catch
			{
                thecode = API.GetNum();
			}
			if(codenum.ToLower()==thecode)
			{
				bool edittype=false;
				string userinfo=userlist.Trim();
				string[] thetype=userinfo.Split(',');
				// Applies the same trailing-comma rule. The reply depends only on the last
				// Yi.EditAccountLevel result.
				for(int i=0;i<thetype.Length-1;i++)
				{
					edittype=Yi.EditAccountLevel(thetype[i],name);
				}
				if(edittype==true)
				{
					return "1000";
				}
				else
				{
					return "设置用户级别操作失败,请确定您是否有权限或用户是否存在或数据库是否配置好";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//设置账户余额
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_userpay(string userlist, string pay, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			string thecode;
			try
			{
                thecode = HttpContext.Current.Session["code"].ToString().ToLower();
			}
			catch
			{
                thecode = API.GetNum();
			}
			if(codenum.ToLower()==thecode)
			{
				bool resetpay=false;
				string userinfo=userlist.Trim();
				string[] userpays=userinfo.Split(',');
				for(int i=0;i<userpays.Length-1;i++)
				{
                    System.Threading.Thread.Sleep(20);
					// pay is parsed by Yi.chknum for each user. As with the other batch methods,
					// only the last result decides the reply.
					resetpay=Yi.AddPay(userpays[i],Yi.chknum(pay));
				}
				if(resetpay==true)
				{
					return "1000";
				}
				else
				{
					return "用户充值操作失败,请确定您是否有权限或用户是否存在或数据库是否配置好";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//锁定/解锁用户
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_lockuser(string userlist, string locktype, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			string thecode;
			try
			{
                thecode = HttpContext.Current.Session["code"].ToString().ToLower();
			}
			catch
			{
                thecode = API.GetNum();
			}
			if(codenum.ToLower()==thecode)
			{
				bool lockuser=false;
				string userinfo=userlist.Trim();
				string[] userlocks=userinfo.Split(',');
				// locktype passes through Yi.chktxt before each Yi.SetAccountLock call.
				for(int i=0;i<userlocks.Length-1;i++)
				{
                    System.Threading.Thread.Sleep(20);
					lockuser=Yi.SetAccountLock(userlocks[i],Yi.chktxt(locktype));
				}
				if(lockuser==true)
				{
					return "1000";
				}
				else
				{
					return "锁定/解锁用户操作失败,请确定您是否有权限或用户是否存在或数据库是否配置好";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//删除账户
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_deluser(string userlist)
    	{
            System.Threading.Thread.Sleep(500);
			bool deluser=false;
			string userinfo=userlist.Trim();
			string[] delname=userinfo.Split(',');
			// No verification code is checked before accounts are deleted. The trailing-comma rule
			// applies.
			for(int i=0;i<delname.Length-1;i++)
			{
                System.Threading.Thread.Sleep(20);
				deluser=Yi.DelAccount(delname[i]);
			}
			if(deluser==true)
			{
				return "1000";
			}
			else
			{
				return "删除用户操作失败,请确定您是否有权限或用户是否存在或数据库是否配置好";
			}
		}

		//添加账户
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public string manage_adduser(string username, string pass, string usertype)
		{
            System.Threading.Thread.Sleep(500);
			string usererr=null;
			// usererr is filled through ref and returned when Yi.AddAccount fails.
			if(Yi.AddAccount(username,pass,usertype,ref usererr)==true)
			{
				return "1000";
			}
			else
			{
				return usererr;
			}
		}

		//删除充值列表
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public string manage_delpay(string paylist)
		{
            System.Threading.Thread.Sleep(500);
			bool delpay=false;
			string payinfo=paylist.Trim();
			string[] delpay2=payinfo.Split(',');
			// Each entry is passed to Yi.DelPay as a string, with no numeric conversion.
			for(int i=0;i<delpay2.Length-1;i++)
			{
                System.Threading.Thread.Sleep(20);
				delpay=Yi.DelPay(delpay2[i]);
			}
			if(delpay==true)
			{
				return "1000";
			}
			else
			{
				return "删除充值订单操作失败,请确定您是否有权限或订单是否存在或数据库是否配置好";
			}
		}

		//删除订单
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_delorder(string orderlist)
    	{
            System.Threading.Thread.Sleep(500);
			bool delorder=false;
			string orderinfo=orderlist.Trim();
			string[] delorder2=orderinfo.Split(',');
			// Each entry is passed to Yi.DelOrder as a string. The reply reflects only the last
			// deletion.
			for(int i=0;i<delorder2.Length-1;i++)
			{
                System.Threading.Thread.Sleep(20);
				delorder=Yi.DelOrder(delorder2[i]);
			}
			if(delorder==true)
			{
				return "1000";
			}
			else
			{
				return "删除订单操作失败,请确定您是否有权限或订单是否存在或数据库是否配置好";
			}
		}

		//删除域名数据
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_deldomain(string domainlist, string codenum)
    	{
            System.Threading.Thread.Sleep(500);
			bool deldomain=false;
			if(chkcode(codenum)==true)
			{
				string domaininfo=domainlist.Trim();
                string[] deldomain2 = domaininfo.Split(',');
				string yandomain=null;
				string yantld=null;
				for(int i=0;i<deldomain2.Length-1;i++)
				{
					// Each entry is split at its first ".". "example.com.cn" gives "example" and
					// "com.cn". An entry with no "." makes Substring(0, -1) throw.
					yandomain=deldomain2[i].Substring(0,deldomain2[i].IndexOf("."));
					yantld=deldomain2[i].Substring(deldomain2[i].IndexOf(".")+1,deldomain2[i].Length-deldomain2[i].IndexOf(".")-1);
                    System.Threading.Thread.Sleep(20);
					// Yi.DelDomain takes the tld first and the name second.
					deldomain=Yi.DelDomain(yantld,yandomain);
				}
				if(deldomain==true)
				{
					return "1000";
				}
				else
				{
					return "删除域名数据操作失败,请确定您是否有权限或订单是否存在或数据库是否配置好";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//删除主机空间
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_delhost(string hostlist, string codenum)
    	{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum)==true)
			{
				string serverip,serverport,serverpass;
				bool delhost=false;
				string userinfo=hostlist.Trim();
				string[] delhost2=userinfo.Split(',');
				// For each account, the server IP is looked up before any record is removed.
				for(int i=0;i<delhost2.Length-1;i++)
				{
                    System.Threading.Thread.Sleep(20);
					serverip=Yi.GetServerIP(delhost2[i]);
					// The remote host is deleted only when Yi.Sales() is true, and that call's
					// result is ignored. Local records are removed in either case.
					if(Yi.Sales()==true)
					{
						serverport=Yi.GetServerPort(serverip);
						serverpass=Yi.GetServerPass(serverip);
                        API.DelHost(serverip, serverport, serverpass, delhost2[i], out mes, out servermes);
					}
					// The pool name is read with Yi.GetSitePool before the host and site records
					// are deleted.
					Yi.RemoveSitepool(Yi.GetSitePool(delhost2[i]),serverip);
					Yi.DelWebHost(delhost2[i]);
					// Only the last Yi.DelWebSite result decides the reply.
					delhost=Yi.DelWebSite(delhost2[i]);
				}
				if(delhost==true)
				{
					return "1000";
				}
				else
				{
					return "删除主机空间操作失败,可能原因您没有权限或者数据库配置出错";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//备份主机空间
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_backuphost(string hostlist, string codenum)
    	{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum)==true)
			{
				string serverip,serverport,serverpass;
				bool backuphost=false;
				string userinfo=hostlist.Trim();
				string[] backuphost2=userinfo.Split(',');
				// Backup runs only when Yi.Sales() is true. Otherwise backuphost stays false and
				// the failure message is returned.
				for(int i=0;i<backuphost2.Length-1;i++)
				{
                    System.Threading.Thread.Sleep(20);
					serverip=Yi.GetServerIP(backuphost2[i]);
					if(Yi.Sales()==true)
					{
						serverport=Yi.GetServerPort(serverip);
						serverpass=Yi.GetServerPass(serverip);
                        // Each call overwrites backuphost, so the reply reflects only the last
                        // account.
                        backuphost = API.BackupSite(serverip, serverport, serverpass, backuphost2[i], out mes, out servermes);
					}
				}
				if(backuphost==true)
				{
					return "1000";
				}
				else
				{
					return "备份主机空间操作失败,可能原因您没有权限或服务端没有正确配置";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//删除MSSQL数据库
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_delmssql(string mssqlist, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum)==true)
			{
				string serverip,serverport,serverpass;
				bool delhost=false;
				string userinfo=mssqlist.Trim();
				string[] delhost2=userinfo.Split(',');
				// Applies the same trailing-comma list rule. The remote drop happens only when
				// Yi.Sales() is true, and its result is ignored.
				for(int i=0;i<delhost2.Length-1;i++)
				{
                    System.Threading.Thread.Sleep(20);
					if(Yi.Sales()==true)
					{
						serverip=Yi.GetMssqlServerIP(delhost2[i]);
						serverport=Yi.GetServerPort(serverip);
						serverpass=Yi.GetServerPass(serverip);
                        API.DelMssql(serverip, serverport, serverpass, delhost2[i], out mes, out servermes);
					}
					// The local record is deleted whatever happened remotely, and the last result
					// decides the reply.
					delhost=Yi.DelMssql(delhost2[i]);
				}
				if(delhost==true)
				{
					return "1000";
				}
				else
				{
					return "删除MSSQL数据库操作失败,可能原因您没有权限或者数据库配置出错";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//删除MYSQL数据库
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_delmysql(string mysqlist, string codenum)
    	{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum)==true)
			{
				string serverip,serverport,serverpass;
				bool delhost=false;
				string userinfo=mysqlist.Trim();
				string[] delhost2=userinfo.Split(',');
				// Mirrors manage_delmssql using the MySQL server lookup and the MySQL delete
				// calls.
				for(int i=0;i<delhost2.Length-1;i++)
				{
                    System.Threading.Thread.Sleep(20);
					if(Yi.Sales()==true)
					{
						serverip=Yi.GetMysqlServerIP(delhost2[i]);
						serverport=Yi.GetServerPort(serverip);
						serverpass=Yi.GetServerPass(serverip);
                        API.DelMysql(serverip, serverport, serverpass, delhost2[i], out mes, out servermes);
					}
					delhost=Yi.DelMysql(delhost2[i]);
				}
				if(delhost==true)
				{
					return "1000";
				}
				else
				{
					return "删除MYSQL数据库操作失败,可能原因您没有权限或者数据库配置出错";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//删除邮局
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_delmail(string maillist, string codenum)
    	{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum)==true)
			{
				string serverip,serverport,serverpass;
				bool delhost=false;
				string userinfo=maillist.Trim();
				string[] delmail=userinfo.Split(',');
				// For each mail account in the comma list, its mailboxes are deleted on the server
				// when Yi.Sales() is true, and the account's local record is deleted afterwards in
				// every case.
				for(int i=0;i<delmail.Length-1;i++)
				{
                    System.Threading.Thread.Sleep(20);
					if(Yi.Sales()==true)
					{
						serverip=Yi.GetMailIp(delmail[i]);
						serverport=Yi.GetServerPort(serverip);
						serverpass=Yi.GetServerPass(serverip);
                        // A fresh @account parameter is added on each iteration, before the query
                        // that uses it.
                        Getdata.AddParameter("@account", delmail[i], DbType.String, 50, ParameterDirection.Input);
						DataTable gettable=Getdata.gettable("select username,account,mailuser from [soldenex_maillist] where account = @account");
						for(int j=0;j<gettable.Rows.Count;j++)
						{
							string username=Yi.chktxt(gettable.Rows[j].ItemArray.GetValue(0).ToString());
							string mailaccount=Yi.chktxt(gettable.Rows[j].ItemArray.GetValue(1).ToString());
							string mailuser=Yi.chktxt(gettable.Rows[j].ItemArray.GetValue(2).ToString());
							string maildomain=Yi.GetMailDomain(mailaccount);
                            // Each mailbox row of the account is deleted remotely in turn. The
                            // results are ignored.
                            API.DelMailUser(serverip, serverport, serverpass, username, mailaccount, mailuser, maildomain, out mes, out servermes);
						}
					}
					// Only the last Yi.DelMail result decides the reply.
					delhost=Yi.DelMail(delmail[i]);
				}
				if(delhost==true)
				{
					return "1000";
				}
				else
				{
					return "删除邮局操作失败,可能原因您没有权限或者数据库配置出错";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//备份SQLSERVER数据库
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_backupsql(string serverip, string method, string codenum)
    	{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum)==true)
			{
                // serverip and method come straight from the client. Only the verification code is
                // checked.
                if (API.BackupDatabase(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), method, out mes, out servermes) == true)
                {
                    return "1000";
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
			{
                return "验证码错误,请重新输入";
			}
		}
		#region 修改FTP信息

		//修改FTP用户容量
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string editftpsize(string username, string account, string websize)
    	{
            System.Threading.Thread.Sleep(500);
			// Any non-null "myyiran" session value grants access to this and the other FTP edit
			// methods.
			if(HttpContext.Current.Session["myyiran"]==null) return "您没有权限使用此功能";
			string serverip=Yi.GetServerIP(account);
            // The server receives websize unchanged, while the local record stores
            // Yi.chknum(websize).
            if (API.EditFtpsize(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), account, websize, out mes, out servermes) == true)
            {
                // The local record is written only after the remote change succeeds.
                if (Yi.SetWebSize(username, account, Yi.chknum(websize)) == true)
                {
                    return "1000";
                }
                else
                {
                    return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                }
            }
            else
            {
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
            }
		}

		//修改FTP用户密码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string editftppass(string username, string account, string newpass)
		{
			// Has the same gate as editftpsize but no pause. The server and the local record both
			// receive the API.ftpmd5 hash.
			if(HttpContext.Current.Session["myyiran"]==null) return "您没有权限使用此功能";
			string serverip=Yi.GetServerIP(account);
            if (API.EditFtppassword(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), account, API.ftpmd5(newpass), out mes, out servermes) == true)
            {
                if (Yi.SetFtpPass(username, account, API.ftpmd5(newpass)) == true)
                {
                    return "1000";
                }
                else
                {
                    return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                }
            }
			else
			{
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
			}
		}

		//修改过期时间
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string editendtime(string username, string account, string endtime)
		{
            System.Threading.Thread.Sleep(500);
			// Applies the same session gate in if/else form. endtime is sent and stored
			// unprocessed.
			if(HttpContext.Current.Session["myyiran"]!=null)
			{
				string serverip=Yi.GetServerIP(account);
                if (API.EditEndtime(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), endtime, account, out mes, out servermes) == true)
                {
                    if (Yi.SetEndTime(username, account, endtime) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                    }
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
				return "您没有权限使用此功能";
		}

		//修改绑定数量
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string editdomainsite(string username, string account, string maxdomain, string maxsite)
		{
            System.Threading.Thread.Sleep(500);
			if(HttpContext.Current.Session["myyiran"]!=null)
			{
				// Because && short-circuits, Yi.SetMaxSite runs only if Yi.SetMaxDomain succeeded.
				// A failure in either gives the same message.
				if(Yi.SetMaxDomain(username,account,Yi.chknum(maxdomain))==true&&Yi.SetMaxSite(username,account,Yi.chknum(maxsite))==true)
				{
					return "1000";
				}
				else
				{
					return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
				}
			}
			else
				return "您没有权限使用此功能";
		}

		//修改最大IIS进程数
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string editiis(string username, string account, string maxiis)
		{
            System.Threading.Thread.Sleep(500);
			if(HttpContext.Current.Session["myyiran"]==null) return "您没有权限使用此功能";
			string serverip=Yi.GetServerIP(account);
            // The two parameters are added in the order the query names them, before gettable runs
            // it.
            Getdata.AddParameter("@username", username, DbType.String, 50, ParameterDirection.Input);
            Getdata.AddParameter("@account", account, DbType.String, 50, ParameterDirection.Input);
			DataTable gettable=Getdata.gettable("select siteid from [soldenex_website] where username = @username and account = @account Order by id");
			for(int i=0;i<gettable.Rows.Count;i++)
			{
				int siteid=Yi.chknum(gettable.Rows[i].ItemArray.GetValue(0).ToString());
                // The limit is pushed to every site of the account, and each result is ignored.
                API.SetMaxiis(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), maxiis, siteid.ToString(), out mes, out servermes);
			}
            // The local limit is saved whatever the remote calls returned.
            if (Yi.SetMaxiis(username, account, Yi.chknum(maxiis)) == true)
            {
                return "1000";
            }
            else
            {
                return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
            }
		}

		//更改主机类型
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string edithosttype(string username, string account, string hosttype)
		{
            System.Threading.Thread.Sleep(500);
			if(HttpContext.Current.Session["myyiran"]!=null)
			{
				// One trailing comma is removed, so "asp,php," becomes "asp,php". An empty
				// hosttype makes Substring throw.
				if(hosttype.Substring(hosttype.Length-1,1)==",")
				{
					hosttype=hosttype.Substring(0,hosttype.Length-1);
				}
				string serverip=Yi.GetServerIP(account);
                // The local host type is updated only after the server accepts the change.
                if (API.EditHost(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), hosttype, account, out mes, out servermes) == true)
                {
                    if (Yi.SetHostType(username, account, hosttype) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                    }
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
				return "您没有权限使用此功能";
		}

		//修改网站带宽
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string editbandwidth(string username, string account, string bandwidth)
		{
            System.Threading.Thread.Sleep(500);
			if(HttpContext.Current.Session["myyiran"]==null) return "您没有权限使用此功能";
			string serverip=Yi.GetServerIP(account);
            Getdata.AddParameter("@username", username, DbType.String, 50, ParameterDirection.Input);
            Getdata.AddParameter("@account", account, DbType.String, 50, ParameterDirection.Input);
			DataTable gettable=Getdata.gettable("select siteid from [soldenex_website] where username = @username and account = @account Order by id");
			bool setbandwidth=true;
			for(int i=0;i<gettable.Rows.Count;i++)
			{
				int siteid=Yi.chknum(gettable.Rows[i].ItemArray.GetValue(0).ToString());
                // The API call comes before && so it runs for every site even after a failure, and
                // any single failure leaves setbandwidth false. The bandwidth is normalized
                // through Yi.chknum before it is sent.
                setbandwidth = API.SetBandwidth(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), Yi.chknum(bandwidth).ToString(), siteid.ToString(), out mes, out servermes) && setbandwidth;
			}
			// An account with no sites keeps setbandwidth true and returns "1000". The error reply
			// carries mes and servermes from the last site's call.
			if (setbandwidth)
				return "1000";
			if (Yi.Mes())
				return API.Reinfo(servermes);
			else
				return mes;
		}

		//修改CPU使用最大时间
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string editcpu(string username, string account, string maxcpu)
		{
            System.Threading.Thread.Sleep(500);
			if(HttpContext.Current.Session["myyiran"]==null) return "您没有权限使用此功能";
			string serverip=Yi.GetServerIP(account);
			string poolname=null;
            Getdata.AddParameter("@username", username, DbType.String, 50, ParameterDirection.Input);
            Getdata.AddParameter("@account", account, DbType.String, 50, ParameterDirection.Input);
			// The loop keeps the pool name of the last row in id order. With no rows, poolname
			// stays null.
			DataTable gettable=Getdata.gettable("select poolname from [soldenex_webhost] where username = @username and account = @account Order by id");
			for(int i=0;i<gettable.Rows.Count;i++)
			{
				poolname=Yi.chktxt(gettable.Rows[i].ItemArray.GetValue(0).ToString());
			}
            // maxcpu is sent after Yi.chktxt and stored as Yi.chknum(maxcpu). A null poolname is
            // sent when the account has no host row.
            if (API.SetMaxcpu(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), poolname, Yi.chktxt(maxcpu), out mes, out servermes) == true)
            {
                if (Yi.SetMaxCpu(username, account, Yi.chknum(maxcpu)) == true)
                {
                    return "1000";
                }
                else
                {
                    return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                }
            }
            else
            {
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
            }
		}
		#endregion

		//在服务端创建主机空间信息
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string set_addhost(string serverid, string username, string account, string password, string websize, string domainname, string maxdomain, string maxsite, string maxiis, string maxcpu, string host, string endtime)
		{
			string serverip=Yi.GetServerip(Yi.chknum(serverid));
			string sitepath=Yi.GetServerPath(Yi.chknum(serverid));
			string poolname=Yi.SetPoolname(serverip);
			string reinfo=null;
			// The last character of host is dropped, so "asp," becomes "asp". An empty host makes
			// Substring throw.
			host=host.Substring(0,host.Length-1);
			int yiransize=Yi.chknum(websize);
			int yrmaxdomain=Yi.chknum(maxdomain);
			int yrmaxsite=Yi.chknum(maxsite);
			// A site or process limit of zero or below is stored and sent as -1.
			if(yrmaxsite<=0)
			{
				yrmaxsite=-1;
			}
			int yrmaxiis=Yi.chknum(maxiis);
			if(yrmaxiis<=0)
			{
				yrmaxiis=-1;
			}
			int yrmaxcpu=Yi.chknum(maxcpu);
			// A CPU value above 100 becomes 0. "150" is sent and stored as 0, while the pool
			// record below receives Yi.chknum(maxcpu), which is 150.
			if(yrmaxcpu>100)
			{
				yrmaxcpu=0;
			}
            // The server receives the API.ftpmd5 hash of the password and the fixed port "80".
            if (API.AddHost(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), account, API.ftpmd5(password), sitepath, yiransize.ToString(), domainname, "80", poolname, yrmaxiis.ToString(), yrmaxcpu.ToString(), host, endtime, out mes, out servermes, out reinfo) == true)
            {
                // The server reply is "|"-separated, and the site id is its thirteenth field
                // (index 12). A reply with fewer fields throws IndexOutOfRangeException.
                string[] getinfo = reinfo.Split('|');
                int siteid = Yi.chknum(getinfo[12]);
                // The host record stores the same hash and the adjusted limits sent to the server.
                if (Yi.AddWebHost(username, account, API.ftpmd5(password), sitepath, yiransize, serverip, yrmaxdomain, yrmaxsite, yrmaxiis, yrmaxcpu, poolname, host, "", endtime) == true)
                {
                    Yi.AddWebSite(username, account, domainname, siteid);
                    // The results of Yi.AddWebSite and Yi.AddSitePool are ignored. Success depends
                    // only on the server call and Yi.AddWebHost.
                    Yi.AddSitePool(poolname, Yi.chknum(maxcpu), serverip);
                    return "1000";
                }
                else
                {
                    return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                }
            }
            else
            {
                if (Yi.Mes())
                    return API.Reinfo(servermes);
                else
                    return mes; 
            }
		}

		//创建数据库
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string set_addsql(string datatype, string serverid, string username, string account, string password, string datasize, string endtime)
    	{
			string serverip=Yi.GetServerip(Yi.chknum(serverid));
			string reinfo=null;
			// Only the exact lowercase "mssql" selects SQL Server. Every other value, including
			// "MSSQL", creates a MySQL database.
			if(datatype=="mssql")
			{
                if (API.AddMssql(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), account, password, Yi.chknum(datasize).ToString(), endtime, out mes, out servermes, out reinfo) == true)
                {
                    if (Yi.AddMssql(username, account, password, serverip, Yi.chknum(datasize), "", endtime) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                    }
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
			else
			{
                if (API.AddMysql(serverip, Yi.GetServerPort(serverip), Yi.GetServerPass(serverip), account, password, Yi.chknum(datasize).ToString(), endtime, out mes, out servermes, out reinfo) == true)
                {
                    if (Yi.AddMysql(username, account, password, serverip, Yi.chknum(datasize), "", endtime) == true)
                    {
                        return "1000";
                    }
                    else
                    {
                        return "更新数据库出错,请检查您的数据库连接或者数据库写入权限";
                    }
                }
                else
                {
                    if (Yi.Mes())
                        return API.Reinfo(servermes);
                    else
                        return mes; 
                }
			}
		}

		//登录FTP
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public bool sysloghost(string account, string password, string logtype)
    	{
			// Returns Yi.ChkHostLogin unchanged. There is no verification code, no pause and no
			// password hashing, unlike acclogin.
			return Yi.ChkHostLogin(account,password,logtype);
		}

		//删除新闻
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_delnews(string nid)
    	{
            System.Threading.Thread.Sleep(500);
			bool delnews=false;
			string arrnews=nid.Trim();
			string[] delnews2=arrnews.Split(',');
			// Each id passes through Yi.chknum, the list follows the trailing-comma rule, and the
			// last result decides the reply.
			for(int i=0;i<delnews2.Length-1;i++)
			{
                System.Threading.Thread.Sleep(20);
				delnews=Yi.DelNews(Yi.chknum(delnews2[i]));
			}
			if(delnews==true)
			{
				return "1000";
			}
			else
			{
				return "删除新闻操作失败,请确定您是否有权限或数据库是否配置好";
			}
		}
		#region 邮件群发
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string sendemail(string mailaddress, string mailtitle, string mailinfo)
		{
            System.Threading.Thread.Sleep(500);
			// Access needs a non-null "myyiran" session value, and sending needs a non-empty SMTP
			// server from Yi.GetSmtpServer().
			if(HttpContext.Current.Session["myyiran"]!=null)
			{
				bool sendemail=true;
				// Line breaks between addresses become commas, so a list typed one per line
				// becomes "a@x,b@y".
				mailaddress=mailaddress.Replace("\r\n",",");
				if(Yi.GetSmtpServer()!="")
				{
					if(mailaddress.IndexOf(",")==-1)
					{
						if(Yi.SendMail(mailaddress,mailtitle,mailinfo)==true)
						{
							return "1000";
						}
						else
						{
							return "邮件发送失败,可能是邮件地址错误或者邮件发送服务器设置错误";
						}
					}
					else
					{
						string arrmail=mailaddress.Trim();
						string[] sendmail=arrmail.Split(',');
						// This loop runs to the full Length. A trailing comma such as "a@x,b@y,"
						// therefore adds an empty third address, which is also sent.
						for(int i=0;i<sendmail.Length;i++)
						{
                            System.Threading.Thread.Sleep(20);
							// SendMail is called before && so every address is tried even after a
							// failure. The reply reports failure if any send failed.
							sendemail=Yi.SendMail(sendmail[i],mailtitle,mailinfo)&&sendemail;
						}
						if(sendemail==true)
						{
							return "1000";
						}
						else
						{
							return "邮件发送至少有一个失败,可能是邮件地址错误或者邮件发送服务器设置错误";
						}
					}
				}
				else
				{
					return "您没有启用此功能,请到基本设置中开启此功能";
				}
			}
			else
			{
				return "您没有权限使用邮件群发功能";
			}
		}
		#endregion

        #region 手机短信群发
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
        public string sendmobilesms(string num, string smsinfo)
        {
            if (HttpContext.Current.Session["myyiran"] != null)
            {
                System.Threading.Thread.Sleep(500);
                bool sendsms = true;
                // Line breaks become commas, as in sendemail. Sending requires a non-empty
                // Yi.GetSmsUser().
                num = num.Replace("\r\n", ",");
                if (Yi.GetSmsUser() != "")
                {
                    if (num.IndexOf(",") == -1)
                    {
                        // For a single number, mes is filled through ref by SendSmsApi and
                        // returned on failure.
                        if (Yi.SendSmsApi(num, smsinfo, ref mes))
                        {
                            return "1000";
                        }
                        else
                        {
                            return mes;
                        }
                    }
                    else
                    {
                        string arrnum = num.Trim();
                        string[] sendnum = arrnum.Split(',');
                        for (int i = 0; i < sendnum.Length; i++)
                        {
                            System.Threading.Thread.Sleep(20);
                            // Every number is tried, and mes ends up holding the last call's text.
                            // Only a fixed message is returned when any send fails.
                            sendsms = Yi.SendSmsApi(sendnum[i], smsinfo, ref mes) && sendsms;
                        }
                        if (sendsms == true)
                        {
                            return "1000";
                        }
                        else
                        {
                            return "至少有一条短信发送失败,可能是手机号码错误或者接口网关设置错误";
                        }
                    }
                }
                else
                {
                    return "您没有启用此功能,请到基本设置中开启此功能";
                }
            }
            else
            {
                return "您没有权限使用手机短信群发功能";
            }
        }
        #endregion

        #region 常见问题
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public bool manage_addfaq(string question, string qtype, string answer)
    	{
			// The three values go to Yi.AddSysQuestion without processing or any session check.
			return Yi.AddSysQuestion(question,qtype,answer);
		}

		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public bool manage_editfaq(string username, string question, string qtype, string answer, string qid)
    	{
			return Yi.EditQuestion(username,question,qtype,answer,Yi.chknum(qid));
		}

		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_delfaq(string qid)
    	{
            System.Threading.Thread.Sleep(500);
			bool delfaq=false;
			string arrfaq=qid.Trim();
			string[] delfaq2=arrfaq.Split(',');
			// Each id passes through Yi.chknum, and the trailing-comma list rule applies.
			for(int i=0;i<delfaq2.Length-1;i++)
			{
                System.Threading.Thread.Sleep(20);
				delfaq=Yi.DelQuestion(Yi.chknum(delfaq2[i]));
			}
			if(delfaq==true)
			{
				return "1000";
			}
			else
			{
				return "删除问题操作失败,请确定您是否有权限或数据库是否配置好";
			}
		}
		#endregion

		#region 站内短信
		//删除短信
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string manage_delsms(string sid)
    	{
            System.Threading.Thread.Sleep(500);
			bool delsms=false;
			string arrsms=sid.Trim();
			string[] delsms2=arrsms.Split(',');
			// Applies the same id parsing and trailing-comma rule as manage_delfaq, for messages.
			for(int i=0;i<delsms2.Length-1;i++)
			{
                System.Threading.Thread.Sleep(20);
				delsms=Yi.DelSms(Yi.chknum(delsms2[i]));
			}
			if(delsms==true)
			{
				return "1000";
			}
			else
			{
				return "删除短信操作失败,请确定您是否有权限或数据库是否配置好";
			}
		}

		//设置短信为已读
    	[AjaxMethod]
    	public bool readsms(string sid)
    	{
            // Sleeps a full second, longer than the other methods, before marking the message
            // read.
            System.Threading.Thread.Sleep(1000);
			return Yi.ReadSms(Yi.chknum(sid));
		}

		//发送消息
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public string sendsms(string touser, string smstitle, string smsinfo)
		{
            System.Threading.Thread.Sleep(20);
			// The sender is always the logged-in member from Session["soldenex"].
			if(HttpContext.Current.Session["soldenex"]!=null)
			{
				// A false result from Yi.ChkNewUser means the recipient exists, so only then does
				// sending go ahead.
				if(Yi.ChkNewUser(touser)==false)
				{
	                // The sender and recipient are compared case-insensitively, so "Bob" cannot
	                // message "bob".
	                if (HttpContext.Current.Session["soldenex"].ToString().ToLower() != touser.ToLower())
	                {
	                    if (Yi.SendSms(HttpContext.Current.Session["soldenex"].ToString(), touser, smstitle, smsinfo) == true)
	                    {
	                        return "1000";
	                    }
	                    else
	                    {
	                        return "短信发送失败,请稍后再试……";
	                    }
	                }
	                else
	                {
	                    return "不能发短信给自己";
	                }
				}
				else
				{
					return "用户名不存在";
				}
			}
			else
			{
				return "您没有权限使用此功能";
			}	
		}

        //发送手机/小灵活短信
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public string sendsmsapi(string mobilenum, string smsinfo)
		{
            System.Threading.Thread.Sleep(500);
			if(HttpContext.Current.Session["soldenex"]!=null)
			{
				if(Yi.GetSmsUser()!="")
				{
					string smsmessage=null;
					// The gateway's text in smsmessage is discarded. The client gets a fixed
					// failure message.
					if(Yi.SendSmsApi(mobilenum,smsinfo,ref smsmessage)==true)
					{
						return "1000";
					}
					else
					{
						return "手机/小灵活短信发送失败,请稍后再试……";
					}
				}
				else
				{
					return "服务商没有启用此功能,请联系您的服务商取得更多的帮助……";
				}
			}
			else
			{
				return "您没有权限使用此功能";
			}
        }
        #endregion

        #region 信息反馈
        [AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public string addquestion(string qtype, string question, string info, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			// Login is checked before the code, so a logged-out request never tests the code.
			if(HttpContext.Current.Session["soldenex"]!=null)
			{
				if(chkcode(codenum)==true)
				{
					if(Yi.AddQuestion(HttpContext.Current.Session["soldenex"].ToString(),Yi.chktxt(question),Yi.chktxt(info),qtype)==true)
					{
						return "1000";
					}
					else
					{
						return "提交问题错误,请与您的服务商联系取得更多的帮助";
					}
				}
				else
				{
					return "验证码错误,请重新输入";
				}
			}
			else
			{
				return "您没有权限使用此功能";
			}
		}
		#endregion

		//域名转移
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string pushdomain(string sld, string tld, string pushtouser, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum))
			{
				// Either a member login ("soldenex") or a "myyiran" session passes. The code is
				// checked first.
				if(HttpContext.Current.Session["soldenex"]!=null||HttpContext.Current.Session["myyiran"]!=null)
				{
					// Convert.ToString turns a missing "soldenex" value into an empty string, so
					// with only "myyiran" set the self-transfer test compares against "".
					if(Yi.chktxt(pushtouser).ToLower()!=Convert.ToString(HttpContext.Current.Session["soldenex"]).ToLower())
					{
						string inform=null;
						// The unprocessed pushtouser goes to Yi.DomainPush, while the self check
						// used its Yi.chktxt form. inform is filled through ref for the failure
						// reply.
						if(Yi.DomainPush(sld,tld,Convert.ToString(HttpContext.Current.Session["soldenex"]),pushtouser,ref inform)==true)
						{
							return "1000";
						}
						else
						{
							return inform;
						}
					}
					else
					{
						return "您不能转移给自己";
					}
				}
				else
				{
					return "您没有权限使用此功能";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//虚拟主机转移
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string pushhost(string account, string pushtouser, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum))
			{
				if(HttpContext.Current.Session["soldenex"]!=null||HttpContext.Current.Session["myyiran"]!=null)
				{
					// Uses the same gate and self-transfer rule as pushdomain, transferring a host
					// account through Yi.HostPush.
					if(Yi.chktxt(pushtouser).ToLower()!=Convert.ToString(HttpContext.Current.Session["soldenex"]).ToLower())
					{
						string inform=null;
						if(Yi.HostPush(account,Convert.ToString(HttpContext.Current.Session["soldenex"]),pushtouser,ref inform)==true)
						{
							return "1000";
						}
						else
						{
							return inform;
						}
					}
					else
					{
						return "您不能转移给自己";
					}
				}
				else
				{
					return "您没有权限使用此功能";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//MSSQL转移
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string pushmssql(string account, string pushtouser, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum))
			{
				if(HttpContext.Current.Session["soldenex"]!=null||HttpContext.Current.Session["myyiran"]!=null)
				{
					// Uses the same gate and self-transfer rule as pushdomain, through
					// Yi.MssqlPush.
					if(Yi.chktxt(pushtouser).ToLower()!=Convert.ToString(HttpContext.Current.Session["soldenex"]).ToLower())
					{
						string inform=null;
						if(Yi.MssqlPush(account,Convert.ToString(HttpContext.Current.Session["soldenex"]),pushtouser,ref inform)==true)
						{
							return "1000";
						}
						else
						{
							return inform;
						}
					}
					else
					{
						return "您不能转移给自己";
					}
				}
				else
				{
					return "您没有权限使用此功能";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//MYSQL转移
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string pushmysql(string account, string pushtouser, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum))
			{
				if(HttpContext.Current.Session["soldenex"]!=null||HttpContext.Current.Session["myyiran"]!=null)
				{
					// Uses the same gate and self-transfer rule as pushdomain, through
					// Yi.MysqlPush.
					if(Yi.chktxt(pushtouser).ToLower()!=Convert.ToString(HttpContext.Current.Session["soldenex"]).ToLower())
					{
						string inform=null;
						if(Yi.MysqlPush(account,Convert.ToString(HttpContext.Current.Session["soldenex"]),pushtouser,ref inform)==true)
						{
							return "1000";
						}
						else
						{
							return inform;
						}
					}
					else
					{
						return "您不能转移给自己";
					}
				}
				else
				{
					return "您没有权限使用此功能";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}

		//邮箱转移
    	[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
    	public string pushmail(string account, string pushtouser, string codenum)
		{
            System.Threading.Thread.Sleep(500);
			if(chkcode(codenum))
			{
				if(HttpContext.Current.Session["soldenex"]!=null||HttpContext.Current.Session["myyiran"]!=null)
				{
					// Uses the same gate and self-transfer rule as pushdomain, through
					// Yi.MailPush.
					if(Yi.chktxt(pushtouser).ToLower()!=Convert.ToString(HttpContext.Current.Session["soldenex"]).ToLower())
					{
						string inform=null;
						if(Yi.MailPush(account,Convert.ToString(HttpContext.Current.Session["soldenex"]),pushtouser,ref inform)==true)
						{
							return "1000";
						}
						else
						{
							return inform;
						}
					}
					else
					{
						return "您不能转移给自己";
					}
				}
				else
				{
					return "您没有权限使用此功能";
				}
			}
			else
			{
				return "验证码错误,请重新输入";
			}
		}
    

		//修改管理密码
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public bool editadminpass(string username, string pass)
		{
            System.Threading.Thread.Sleep(500);
			// Both values pass through Yi.chktxt. This method checks neither a session value nor a
			// verification code.
			return Yi.EditAdminPass(Yi.chktxt(username),Yi.chktxt(pass));
		}

		//添加管理员
		[AjaxMethod(HttpSessionStateRequirement.ReadWrite)]
		public bool saveadminuser(string username, string password)
		{
            System.Threading.Thread.Sleep(500);
			// Both values pass through Yi.chktxt before Yi.ADDAdminUser, again without any session
			// or code check.
			return Yi.ADDAdminUser(Yi.chktxt(username),Yi.chktxt(password));
		}
    }
}
