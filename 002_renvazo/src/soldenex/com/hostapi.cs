/*
 * Connects the site's pages to the provisioning back ends. Page helpers build the login panel, the
 * menu and footer HTML, cart descriptions, WHOIS text and page counts, while checkout turns cart
 * rows into orders and creates hosts, databases, mailboxes and domains. Almost every server
 * operation branches on Yi.Sales(). When it returns true, the shared Send field is loaded with
 * server IP, port, password, a command word and ordered arguments, sent, and judged by Send.Code
 * == 1000; otherwise the matching API call is made and success is API.GetCode(reply) == "1000".
 * Checkout runs ShopBag, then the Auto* methods, then ChkHostItem/GetItemPrice for price and
 * balance, then AddHost/AddMssql/AddMysql, and only then marks the order and debits the balance.
 * Results travel as strings with ';' between sections and '|' between fields, read back with
 * getitem and getitemname; the instance fields Send, Getdata and dt hold per-call state that each
 * method sets up again before use.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Net;
using System.Web.Security;
using System.Xml;
using soldenex.com;

namespace soldenex.com
{

/// <summary>
/// 主机方案和域名方案类
/// </summary>
public class HostApi
{     
    /// <summary>
    /// Result table shared by ShopBag and GetMailUserInfo. Each of them assigns it from a new
    /// query, so its rows are always those of the latest query run on this instance, and two
    /// overlapping calls on one instance would overwrite each other's rows.
    /// </summary>
    DataTable dt;
    /// <summary>
    /// One command sender reused by every direct-path method. Each method sets IP, port, password
    /// and command again, adds its arguments, calls Send(), and reads ReceiveInfo, Message, Info
    /// and Code straight afterwards, so those properties only ever describe the most recent send on
    /// this instance.
    /// </summary>
    send Send = new send();
    SoldenexData Getdata = new SoldenexData();
    Soldenex Yi = new Soldenex();
    DomainAPI YiDomain = new DomainAPI();
    ResellerAPI API = new ResellerAPI();
    
    /// <summary>
    /// 构造函数
    /// </summary>
    public HostApi()
    {
        
    }

    /// <summary>
    /// 过滤非法字符
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string chktxt(string str)
    {
        // Removes every listed character from str and trims after each replacement. The comma is
        // the list's own separator and is therefore never removed. Example: "a b=c" loses the
        // space and the '=' and becomes "abc", while "a,b" is returned unchanged.
        try
        {
            // Splitting on ',' gives single characters plus one empty entry produced by the
            // doubled comma after '_'; the last entry is a single space, which is how spaces
            // inside the text are removed.
            string badchars = "',=,!,#,$,^,&,*,(,),_,,<,>,?, ";
            string[] charlist = badchars.Split(',');
            foreach (string badchar in charlist)
            {
                // The empty entry has to be skipped because string.Replace throws
                // ArgumentException when the search string is empty.
                if (badchar != "")
                {
                    str = str.Replace(badchar, "").Trim();
                }
            }
            return str;
        }
        catch
        {
            // Any exception, for example a null str, returns the input as it came in, so null
            // stays null rather than becoming an empty string.
            return str;
        }
    }
    
    /// <summary>
    /// Static so every HostApi instance draws from one generator; separate Random objects created
    /// in the same clock tick would get the same seed and produce the same digits. Random is not
    /// thread-safe, which is why GetNum locks on it.
    /// </summary>
    private static readonly Random ran = new Random();

    /// <summary>
    /// 获取单号
    /// </summary>
    /// <returns></returns>
    public string GetNum()
    {
        // Builds an order number from the local time down to the second followed by five random
        // digits, 19 characters in all. ShopBag and ResellerHost use it as the order id.
        string StrRand;
        lock (ran)
        {
            // The upper bound of Next is exclusive, so the suffix runs from 10000 to 99998 and
            // always has exactly five digits; two numbers made in the same second collide only
            // when their random parts match.
            StrRand = Convert.ToString(ran.Next(10000, 99999));
        }
        // The invariant format info keeps the 14 timestamp digits in Gregorian form with ASCII
        // digits whatever culture the server runs under, so the id's length and layout stay fixed.
        string tempstr = "" + System.DateTime.Now.ToString("yyyyMMddHHmmss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + StrRand + "";
        return tempstr;
    }
    
    /// <summary>
    /// md5加密方法
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public string md5(string str)
    {
        // HashPasswordForStoringInConfigFile returns uppercase hexadecimal; lowering it gives the
        // 32-character lowercase MD5 of str.
        string tempstr = FormsAuthentication.HashPasswordForStoringInConfigFile(str, "md5").ToLower();
        return tempstr;
    }

    /// <summary>
    /// ftp密码md5加密方法
    /// </summary>
    /// <param name="ftppassword"></param>
    /// <returns></returns>
    public string ftpmd5(string ftppassword)
    {
        string start = "yr";
        // The fixed prefix is hashed together with the password and then put in front of the hash
        // again, giving 34 characters with the hex left uppercase. AutoHost sends and stores this
        // form for hosts, and ShopBag uses it for domain passwords, instead of the plain text.
        string newpass = start + FormsAuthentication.HashPasswordForStoringInConfigFile(start+ ftppassword, "md5");
        return newpass;
    }

    /// <summary>
    /// 返回日期模式
    /// </summary>
    /// <param name="mydate"></param>
    /// <returns></returns>
    public string GetDate(string mydate)
    {
        try
        {
            // Parses the text three times and joins year, month and day with '/' without zero
            // padding, so a month of 3 and a day of 7 appear as "3" and "7"; any time of day is
            // dropped.
            return "" + DateTime.Parse(mydate).Year + "/" + DateTime.Parse(mydate).Month + "/" + DateTime.Parse(mydate).Day + "";
        }
        catch
        {
            // Text that DateTime.Parse rejects, and null, come back unchanged, so callers can pass
            // raw column values.
            return mydate;
        }
    }

    /// <summary>
    /// 获取用户登陆状态
    /// </summary>
    /// <returns></returns>
    public string GetLogin()
    {
        // A visitor counts as logged in only when the "soldenex" session key is set. The panel
        // then shows that value together with the results of Yi.GetUserReseller() and
        // Yi.GetUserPay(), and a logout button that goes to logout.aspx.
        if(System.Web.HttpContext.Current.Session["soldenex"]!=null)
        {
        return "<div id=\"userinfo\"><ul><li><span>登录用户：</span><span class=\"user\">" + System.Web.HttpContext.Current.Session["soldenex"].ToString() + "</span></li><li><span>用户级别：</span>" + Yi.GetUserReseller() + "</li><li><span>账户余额：</span>" + Yi.GetUserPay() + " 元</li></ul><div align=\"center\" style=\"width:220px\"><input name=\"logout\" type=\"button\" class=\"ysubmit\" id=\"logout\" onclick=\"gourl('logout.aspx');\" value=\"退 出\" /></div></div>";
        }
        else
        {
            // Logged-out visitors get an empty string, so a page can insert the result without
            // checking first.
            return "";
        }
    }


    /// <summary>
    /// 域名搜索
    /// </summary>
    /// <param name="domainname"></param>
    /// <returns></returns>
    public string getwhois(string domainname)
    {
        try
        {
        // The lookup URL is the WhoisUrl application setting with the escaped domain appended
        // directly, so the setting must end exactly where the domain belongs; Uri.EscapeDataString
        // keeps characters such as '&' or spaces from altering the query.
        WebRequest myRequest = WebRequest.Create(System.Configuration.ConfigurationManager.AppSettings["WhoisUrl"]+Uri.EscapeDataString(domainname)+"");
        WebResponse myResponse = myRequest.GetResponse();
        Stream rec = myResponse.GetResponseStream();
        // Encoding.Default is the server's ANSI code page, so the reply is decoded with that page
        // and not with any charset the response declares.
        StreamReader readers = new StreamReader(rec, Encoding.Default);
        string reinfo = readers.ReadToEnd();
        myResponse.Close();
        // Keeps only the text between the first "<pre>" and the first "</pre>", skipping the five
        // characters of the opening tag. If "</pre>" is missing, the computed length is negative,
        // Substring throws, and the catch returns an empty string.
        string  wan = reinfo.Substring(reinfo.IndexOf("<pre>") + 5, reinfo.IndexOf("</pre>") - reinfo.IndexOf("<pre>") - 5);
        wan = wan.Replace("</body>", "");
        wan = wan.Replace("</html>", "");
        // Decoding first and then encoding leaves every character escaped exactly once: both a raw
        // "<" and an already escaped "&lt;" end up as "&lt;", so the WHOIS text cannot inject
        // markup.
        wan = System.Web.HttpUtility.HtmlEncode(System.Web.HttpUtility.HtmlDecode(wan));
        
         // Line breaks are turned into <br> after the encoding step, so these are the only live
         // tags in the returned text.
         wan = wan.Replace("\n", "<br>");
            // Runs of breaks are removed longest first: four breaks in a row lose three and keep
            // one, exactly two vanish completely and join their lines, and a single break stays as
            // it is.
            wan = wan.Replace("<br><br><br><br><br><br><br>", "");
            wan = wan.Replace("<br><br><br>", "");
            wan = wan.Replace("<br><br>", "");
        wan = wan.Replace("</body>", "");
        wan = wan.Replace("</html>", "");
        return wan;
        }
        catch
        {
        // Configuration, network, HTTP and parsing errors all end here and yield an empty string.
        return "";
        }
    }

    /// <summary>
    /// 获取网页内容
    /// </summary>
    /// <param name="mailpath"></param>
    /// <returns></returns>
    public string GetMailInfo(string mailpath)
    {
        try
        {
        StreamReader wanread;
        // The virtual path is mapped to a disk file and read as GB2312, so templates must be
        // stored in that encoding for Chinese text to come out intact.
        wanread = new StreamReader(System.Web.HttpContext.Current.Server.MapPath(mailpath), System.Text.Encoding.GetEncoding("gb2312"));
        string geted;
        geted = wanread.ReadToEnd();
        wanread.Close();
        wanread.Dispose();
        return geted;
        }
        catch
        {
        // A missing file or invalid path gives "" rather than an exception; an empty template and
        // a missing one look the same to the caller.
        return "";
        }
    }

    /// <summary>
    /// 获取网页标题
    /// </summary>
    /// <param name="mailinfo"></param>
    /// <returns></returns>
    public string GetMailTitle(string mailinfo)
    {
        try
        {
        // The whole text is lowercased before cutting, so the returned title is lowercase. It
        // starts at "<title>", ends before "</title>", and then the opening tag is removed and
        // whitespace trimmed: "<TITLE> Your Order </TITLE>" gives "your order". Without "<title>"
        // the start index is -1, Substring throws, and "" is returned.
        return mailinfo.ToLower().Substring(mailinfo.ToLower().IndexOf("<title>"),mailinfo.ToLower().IndexOf("</title>")-mailinfo.ToLower().IndexOf("<title>")).Replace("<title>","").Trim();
        }
        catch
        {
        return "";
        }
    }

    /// <summary>
    /// 设置菜单
    /// </summary>
    /// <returns></returns>
    public string SetMenu(string manage)
    {
    // Yi.GetMenu() supplies the menu markup; an empty result falls back to the built-in list.
    // Links are written with a leading "../", which the manage argument can strip later.
    string newstr = Yi.GetMenu();
        if (newstr=="")
        {
          // Built-in menu of ten items. Highlighting relies on each href containing the folder and
          // page name of the section it stands for.
          newstr = "<li><a href=\"../index.aspx\">首 页</a></li>"+
"<li><a href=\"../domain/index.aspx\">域名注册</a></li>"+
"<li><a href=\"../webhost/index.aspx\">主机空间</a></li>"+
"<li><a href=\"../webhost/hoststyle.aspx\">主机套餐</a></li>"+
"<li><a href=\"../webhost/database.aspx\">数据库</a></li>"+
"<li><a href=\"../webhost/host.aspx\">主机租用</a></li>"+
"<li><a href=\"../webmail/index.aspx\">企业邮局</a></li>"+
"<li><a href=\"../reseller/index.aspx\">代理中心</a></li>"+
"  <li><a href=\"../my/index.aspx\">我的账户</a></li>"+
"  <li><a href=\"../service/index.aspx\">客户服务</a></li>";
        }

        try
        {
            // The lowered full request URL, query string included, is split on '/'. For
            // ".../webhost/database.aspx" the folder is "webhost" and the page "database.aspx"; a
            // query after the page name stays in the last segment and stops it matching any link
            // in the second loop.
            string realurl = System.Web.HttpContext.Current.Request.Url.ToString().ToLower().Trim();
            string[] ml = realurl.Split('/');
            
            string strpage1 = ml[ml.Length - 2];// 当前页目录名
            string strpage2 = ml[ml.Length - 1];// 当前页页名
            string pagestr1 = null;
            string pagestr2 = null;
            string tempstr = null;
            // chkowner makes the first loop keep only its first match. If neither the "home"
            // preset nor either loop sets pagestr1, it stays null, the string handling below
            // throws, and the catch returns the menu without highlighting.
            int chkowner = 0;

            //获得此菜单赋值给pagestr1
            string[] lis = newstr.Replace("<li>", ",").Trim().ToLower().Split(',');
            // lis has one entry per item, made by turning each "<li>" into a comma and splitting.
            // Entry 0 holds whatever comes before the first item (empty for the built-in menu),
            // and each later entry runs up to the next item, with its "</li>" and spaces. Entries
            // are lowercased but newstr is not, so highlighting only works for menu markup that is
            // already lowercase. For "home", the first item is preselected, because at the root
            // the second-to-last URL segment is the host name, which normally matches no item.
            if (manage=="home")
            {
                pagestr1 = lis[1];
            }
            // The login page is highlighted as part of the "my" section.
            if (strpage2 == "login.aspx")
            {
                strpage1 = "my";
            }
            foreach (string str in lis)
            {

                // The first item whose text contains the folder name wins. Matching is by
                // substring, so for "webhost" this is the first webhost link, the 主机空间 item.
                if (str.IndexOf(strpage1) > -1 && chkowner == 0)
                {
                    pagestr1 = str;
                    chkowner = 1;

                }
            }
            // A second pass refines the choice: the last item containing both the folder and the
            // page name replaces it, so /webhost/database.aspx selects the 数据库 item rather than
            // the first webhost link.
            foreach (string str in lis)
            {
                if (str.IndexOf(strpage1) > -1)
                {

                    if (str.IndexOf(strpage2) > -1)
                    {
                        pagestr1 = str;
                    }
                }
            }

            //执行菜单替换逻辑
            pagestr2 = pagestr1.Replace("<li>", "").Trim();
            // Traced for the 我的账户 item: the trimmed entry '<a
            // href="../my/index.aspx">我的账户</a></li>' keeps what follows its first '>', then loses
            // "</a>", and becomes '<li class="now">我的账户</li>'. The current item is therefore shown
            // as plain text without its link.
            pagestr2 = pagestr2.Substring(pagestr2.IndexOf(">") + 1, pagestr2.Length - pagestr2.IndexOf(">") - 1);
            pagestr2 = pagestr2.Replace("</a>", "").Trim();
            pagestr2 = "<li class=\"now\">" + pagestr2;
            // Putting "<li>" back in front rebuilds the exact original substring, so the Replace
            // below changes only the chosen item and leaves the rest of the menu as it was.
            pagestr1 = "<li>" + pagestr1;
            tempstr = newstr.Replace(pagestr1, pagestr2);
            // Any non-empty manage value strips "../" so the links resolve from the site root;
            // SetMenu() passes "" and keeps the prefixes.
            if (manage != "")
            {
                tempstr = tempstr.Replace("../", "").Trim();
            }
            return tempstr;
        }
        catch
        {
            // On any failure the menu is still returned, just without a highlighted item, so pages
            // always get usable navigation.
            return newstr;
        }
    }
    
    /// <summary>
    /// 设置菜单
    /// </summary>
    /// <returns></returns>
    public string SetMenu()
    {
        // Same as SetMenu(""): the current item is highlighted and the "../" prefixes are kept.
        return SetMenu("");
    }

    /// <summary>
    /// 设置版权
    /// </summary>
    /// <returns></returns>
    public string SetCopyright(string manage)
    {
        // As with the menu, an empty result from Yi.GetCopyright() selects the built-in footer.
        string newstr = Yi.GetCopyright();
        if (newstr == "")
        {
            // The built-in footer uses "#" links and contains no "../", so the stripping step
            // below has no effect on it.
            newstr = "<li><span><a href=\"#\">关于我们</a> - <a href=\"#\">联系我们</a> - <a href=\"#\">支付方式</a> - <a href=\"#\">代理合作</a> - <a href=\"#\">隐私条款</a> - <a href=\"#\">客户服务</a> - <a href=\"#\">在线帮助</a> - <a href=\"#\">网站地图</a></span></li>" +
            "<li>&copy;2003-2008  Soldenex.com&#8482;. All Rights Reserved 星辰科技 版权所有</li>" +
           "<li>客户服务: EMAIL:Sales@hosting.example QQ:10000000 MSN:info@hosting.example </li>" +
          "<li>办事机构：北京 上海 广州 深圳 武汉 成都 杭州 南京 青岛 西安 大连 </li>"; 
        }
        // Unlike SetMenu, only the exact value "home" strips "../"; any other argument leaves the
        // links as they are stored.
        if (manage == "home")
        {
            newstr = newstr.Replace("../", "").Trim();
        }
        return newstr;
    }
 /// <summary>
    /// 设置版权
    /// </summary>
    /// <returns></returns>
    public string SetCopyright()
    {
        // Same as SetCopyright(""), which returns the footer unchanged.
        return SetCopyright("");
    }

    /// <summary>
    /// 返回页数
    /// </summary>
    /// <param name="countnum">总记录</param>
    /// <param name="pages">每页显示数</param>
    /// <returns></returns>
   public int GetPageCount(int countnum,int pages)
    {
        // Ceiling division. 25 records at 10 per page give 25 % 10 = 5, so 25 / 10 + 1 = 3 pages,
        // while 20 records give exactly 2. pages must not be zero, or the modulo throws
        // DivideByZeroException; 0 records give 0 pages.
        if (countnum % pages == 0)
        {
            return countnum / pages;
        }
        else
        {
            return countnum / pages + 1;
        }
    }

     /// <summary>
    /// 返回期限
    /// </summary>
    /// <param name="yearnum">正数为月数，负数为天数</param>
    /// <returns></returns>
   public string GetShopYear(int yearnum)
    {
        // Positive values are months and everything else counts as days: 12 gives "12 月 ", -30
        // gives "30 日 ", and 0 falls into the day branch as "0 日 ". GetEndtime uses the same sign
        // rule to compute dates.
        if (yearnum > 0)
        {
            return yearnum + " 月 ";
        }
        else
        {
            return -yearnum+ " 日 ";
        }
    }

   /// <summary>
   /// 处理接收信息
   /// </summary>
   /// <param name="reinfo"></param>
   /// <returns></returns>
   public string Reinfo(string reinfo)
   {
       // Makes a protocol reply readable. A "/br" marker is placed after the XML declaration, the
       // root tag and each listed closing tag before '<' and '>' are escaped. The markers survive
       // the escaping and then become the only real <br /> tags.
       reinfo = reinfo.Replace("?>", "?>/br");
       reinfo = reinfo.Replace("<renvazo>", "<renvazo>/br");
       reinfo = reinfo.Replace("</name>", "</name>/br");
       reinfo = reinfo.Replace("</version>", "</version>/br");
       reinfo = reinfo.Replace("</copyright>", "</copyright>/br");
       reinfo = reinfo.Replace("</requestip>", "</requestip>/br");
       reinfo = reinfo.Replace("</yirancmd>", "</yirancmd>/br");
       reinfo = reinfo.Replace("</code>", "</code>/br");
       reinfo = reinfo.Replace("</info>", "</info>/br");
       reinfo = reinfo.Replace("</message>", "</Message>/br");
       reinfo = reinfo.Replace("</exectime>", "</exectime>/br");
       reinfo = reinfo.Replace("<", "&lt;");
       reinfo = reinfo.Replace(">", "&gt;");
       reinfo = reinfo.Replace("/br", "<br />");
       // The whole result is uppercased at the end, escaped text and <br /> tags included, so the
       // output is meant for display and cannot be parsed back into the original reply.
       return reinfo.ToUpper();
   }

   /// <summary>
    /// 返回到期时间
    /// </summary>
    /// <param name="yearnum">正数为月数，负数为天数</param>
    /// <returns></returns>
    private string GetEndtime(int yearnum)
    {
        try
        {
        // A positive yearnum adds that many months to the current time, and any other value adds
        // -yearnum days: 12 gives a date one year ahead, -30 one thirty days ahead, 0 the current
        // moment. The string uses the server culture's default date-time format, and this is the
        // endtime that AddHost and the Yi.Add* calls receive.
        if (yearnum > 0)
        {

            DateTime wandatetime = System.DateTime.Now;
            wandatetime = wandatetime.AddMonths(yearnum);
            return wandatetime.ToString();
        }
        else
        {
            DateTime wandatetime = System.DateTime.Now;
            wandatetime = wandatetime.AddDays(-yearnum);
            return wandatetime.ToString();
        }
        }
        catch
        {
            // AddMonths and AddDays throw when the result would pass DateTime.MaxValue; the
            // current time is returned instead of an exception.
            DateTime wandatetime = System.DateTime.Now;
            return wandatetime.ToString();
        }
    }    

    /// <summary>
    ///获取购物车中商品信息
    /// </summary>
    /// <param name="shopid">商品ID</param>
    /// <param name="yearnum">年限</param>
    /// <param name="shopclass">类型</param>
    /// <param name="myinfo">说明</param>
    /// <returns></returns>
    public string GetShopInfo(string shopid,string yearnum,string shopclass,string myinfo)
    {
        // Returns null for any shopclass other than the five handled. Fields are read by position
        // from the '|'-separated myinfo, and a string with too few fields throws
        // IndexOutOfRangeException, which is not caught here.
        string thisinfo = null;
         string[] getshop;

        // Shop id "1" is the custom host built from priced items and is shown with per-item
        // monthly prices; every other id is a fixed package and is shown without prices.
        if (shopclass.ToLower() == "host")
        {if (shopid == "1")
		          {
             getshop = myinfo.Split('|');
        thisinfo = "主机购买期限:" + GetShopYear(Yi.chknum(yearnum))+"";
            // Host field layout, the same one ShopBag passes to AutoHost: 1 account, 3 bound
            // domain, 4 host type, 5 space, 6 domain count, 7 directory count, 8 IIS connections,
            // 9 CPU percent, 10 MSSQL size, 11 MySQL size, 12 mailbox size, 13 mailbox count.
            // Field 0 holds the server id and is not displayed.
            thisinfo = thisinfo+"主机账户:" + getshop[1] + "&nbsp;&nbsp;<br />";
            thisinfo = thisinfo + "绑定域名:" + getshop[3] + "&nbsp;&nbsp;";
            // Each item's monthly price sits ten positions after its value: space at 5 is priced
            // at 15, host type at 4 at 14, mailbox count at 13 at 23.
            thisinfo = thisinfo + "空间大小:" + getshop[5] + "M -- " + getshop[15] + "元/月&nbsp;&nbsp;";
            thisinfo = thisinfo + "主机类型:" +getshop[4] +" -- "+getshop[14]+ "元/月&nbsp;&nbsp;<br />";
            thisinfo = thisinfo + "域名绑定数:" +getshop[6] + "个 -- " + getshop[16] + "元/月&nbsp;&nbsp;";
            thisinfo = thisinfo + "目录绑定数:" + getshop[7] + "个 -- " + getshop[17] + "元/月&nbsp;&nbsp;";
            thisinfo = thisinfo + "IIS连接数:" + getshop[8] + "个 -- " + getshop[18] + "元/月&nbsp;&nbsp;<br />";
            thisinfo = thisinfo + "CPU使用率:" + getshop[9] + "% -- " + getshop[19] + "元/月&nbsp;&nbsp;";
            // Only a value of exactly "0" hides an optional database or mail line; an empty field
            // still prints it.
            if (getshop[10] != "0")
            {
                thisinfo = thisinfo + "MSSQl数据库:" +getshop[10] + "M -- " + getshop[20] + "元/月&nbsp;&nbsp;";
            }
            if (getshop[11] != "0")
            {
                thisinfo = thisinfo + "MYSQL数据库:" +getshop[11] +"M -- " + getshop[21] + "元/月&nbsp;&nbsp;<br />";
            }
            if (getshop[12] != "0")
            {
                // The mailbox count line hangs on the mailbox size field, so a size of "0" hides
                // both lines.
                thisinfo = thisinfo + "邮箱大小:" + getshop[12] + "M -- " + getshop[22] + "元/月&nbsp;&nbsp;";
                thisinfo = thisinfo + "邮箱数量:" + getshop[13] + "个 -- " + getshop[23] + "元/月&nbsp;&nbsp;";
            }               
			}
			else
			{
			 // The package branch reads the same field positions as the custom branch but prints
			 // no prices, so fields 14 to 23 may be absent here.
			 getshop = myinfo.Split('|');
        thisinfo = "购买期限:" + GetShopYear(Yi.chknum(yearnum))+"";
            thisinfo = thisinfo+"主机账户:" + getshop[1] +" , ";
            thisinfo = thisinfo + "绑定域名:" + getshop[3] + " , ";
            thisinfo = thisinfo + "空间大小:" + getshop[5] + "M ";
            thisinfo = thisinfo + "主机类型:" +getshop[4];
            thisinfo = thisinfo + "域名绑定数:" +getshop[6] + "个,";
            thisinfo = thisinfo + "目录绑定数:" +getshop[7] + "个,";
            thisinfo = thisinfo + "IIS连接数:" +getshop[8] + "个 <br />";
            thisinfo = thisinfo + "CPU使用率:" +getshop[9] + "% ,";
            if (getshop[10] != "0")
            {
                thisinfo = thisinfo + "MSSQl数据库:" +getshop[10] + "M ,";
            }
            if (getshop[11] != "0")
            {
                thisinfo = thisinfo + "MYSQL数据库:" +getshop[11] + "M  ,";
            }
            if (getshop[12] != "0")
            {
                thisinfo = thisinfo + "邮箱大小:" + getshop[12] + "M  ,";
                thisinfo = thisinfo + "邮箱数量:" +getshop[13] + "个  ,";
            }
			}
        }
        else if (shopclass.ToLower() == "domain")
        {
            getshop = myinfo.Split('|');
             // The domain term is printed as given with "年", not through GetShopYear, so it always
             // reads as years; the domain itself is fields 0 and 1 joined by a dot.
             thisinfo = "注册年限:"+yearnum+"年 <br />";
            
            thisinfo = thisinfo +"注册域名:" +getshop[0] + "."+getshop[1]+"";
           
        }
        else if (shopclass.ToLower() == "mssql")
        {
            getshop = myinfo.Split('|');
        // Database layout for both MSSQL and MySQL items: 0 account, 2 size in MB; field 1 is not
        // displayed.
        thisinfo = "Mssql数据库购买期限:" + GetShopYear(Yi.chknum(yearnum))+" <br />";
        thisinfo = thisinfo+"Mssql数据库账户:" + getshop[0] +" </br>";
        thisinfo = thisinfo + "Mssql数据库大小:" +getshop[2] + "M ";
            
        }
        else if (shopclass.ToLower() == "mysql")
        {
             getshop = myinfo.Split('|');
        thisinfo = "Mysql数据库购买期限:" + GetShopYear(Yi.chknum(yearnum))+" <br />";
        thisinfo = thisinfo+"Mysql数据库账户:" + getshop[0] + " <br />";
        thisinfo = thisinfo + "Mysql数据库大小:" +getshop[2] + "M ";
        }
        else if (shopclass.ToLower() == "mail")
        { getshop = myinfo.Split('|');
                // Mail layout: 0 account, 2 mail domain, 3 size in MB, 4 mailbox count; field 1 is
                // not displayed.
                thisinfo = "企业邮局购买期限:" + GetShopYear(Yi.chknum(yearnum)) + "&nbsp;&nbsp;";
        thisinfo = thisinfo+"企业邮局账户:" + getshop[0] + "&nbsp;&nbsp;";
        thisinfo = thisinfo + "企业邮局域名:" + getshop[2] + "&nbsp;&nbsp;<br />";
        thisinfo = thisinfo + "企业邮局大小:" +getshop[3] + " M&nbsp;&nbsp;";
        thisinfo = thisinfo + "企业邮局数量:" +getshop[4] + "个 ";
        }
        return thisinfo;
    }


    /// <summary>
    /// 结算购物车
    /// </summary>
    /// <returns></returns>
    public string ShopBag()
        {
        // Checks out every cart row of the session user that has manage = 'yes', creating one
        // order per row. The returned report holds one entry per handled row,
        // "name,orderid,yes,已付款N元|" on success or "name,orderid,no,|" on failure.
        string msgmessage = null;
        string neworderinfo = null;
        string getmessage = null;

        // Requires the "soldenex" session value; without it ToString throws and nothing is
        // processed. The parameter has to be added before gettable runs the query, and rows come
        // back in id order, so items are fulfilled in the order they were added.
        Getdata.AddParameter("@username", System.Web.HttpContext.Current.Session["soldenex"].ToString(), System.Data.DbType.String, 50, ParameterDirection.Input);
        dt=Getdata.gettable("select * from [soldenex_shopbag] where manage = 'yes' and username = @username Order by id");
        
        //基本信息
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            // Columns are read by position: 0 cart id, 1 user, 2 product name, 3 product id, 4
            // class, 5 order price, 6 term, 7 the amount scaled into truepay, 8 the '|'-separated
            // details whose layout depends on the class.
            int shopbagid = Yi.chknum(dt.Rows[i].ItemArray.GetValue(0).ToString());
            string username = Yi.chktxt(dt.Rows[i].ItemArray.GetValue(1).ToString());
            string shopname = Yi.chktxt(dt.Rows[i].ItemArray.GetValue(2).ToString());
            int shopid = Yi.chknum(dt.Rows[i].ItemArray.GetValue(3).ToString());
            string shopclass = Yi.chktxt(dt.Rows[i].ItemArray.GetValue(4).ToString());
            int orderpay = Yi.chknum(dt.Rows[i].ItemArray.GetValue(5).ToString());
            int yearnum = Yi.chknum(dt.Rows[i].ItemArray.GetValue(6).ToString());
            // Integer arithmetic truncates: an amount of 199 with Yi.GetResellerPrice() returning
            // 85 gives 199 * 85 / 100 = 16915 / 100 = 169.
            int truepay = Yi.chknum(dt.Rows[i].ItemArray.GetValue(7).ToString()) * Yi.GetResellerPrice() / 100;
            string myinfo = Yi.chktxt(dt.Rows[i].ItemArray.GetValue(8).ToString());
            // Every row gets its own order number, so one checkout can produce several orders.
            string orderid = GetNum();

            //添加订单以及付款
            Yi.AddOrder(orderid, username, shopclass, shopname, shopid, orderpay, yearnum, truepay, myinfo);           
            // The order is written and the cart row removed before provisioning starts, so a
            // failed item does not stay in the cart; its order is marked "no" with the reason
            // instead.
            Yi.DelShopBag(shopbagid.ToString(), 1);

            
            int serverID;
            int ban;
            string hostinfo;
            string[] orderarr;
            string orderid1;
            string orderid2;
            string orderid3;
            string orderid4;
            string orderid5;
            string orderid6;
            string orderid7;
            string orderid8;
            string orderid9;
            string orderid10;
            string orderid11;
            string orderid12;
            string orderid13;

            // Host details: field 0 is the server id and fields 1 to 13 are handed to AutoHost by
            // position (1 account, 2 password, 3 domain, 4 host type, 5 space, 6 to 9 limits, 10
            // to 13 database and mail sizes), with the domain port fixed at "80".
            if (shopclass.ToLower().Trim() == "host")
            {
                orderarr = myinfo.Split('|');
                serverID = Yi.chknum(orderarr[0]);
                orderid1 = orderarr[1];
                orderid2 = orderarr[2];
                orderid3 = orderarr[3];
                orderid4 = orderarr[4];
                orderid5 = orderarr[5];
                orderid6 = orderarr[6];
                orderid7 = orderarr[7];
                orderid8 = orderarr[8];
                orderid9 = orderarr[9];
                orderid10 = orderarr[10];
                orderid11 = orderarr[11];
                orderid12 = orderarr[12];
                orderid13 = orderarr[13];

                    ban = 0;
                    hostinfo = null;
                    
                    // The order is marked "yes" and the balance reduced only after AutoHost
                    // returns true; the amount debited is the truepay computed from the cart row.
                    if (AutoHost(shopid, serverID, username, orderid1, orderid2, orderid5, orderid3, "80", orderid6, orderid7, orderid8, orderid9, orderid4, orderid10, orderid11, orderid12, orderid13, yearnum, orderid, out ban, out msgmessage, out hostinfo))
                    {
                        //参入完成
                        Yi.EditOrder(orderid, "", "yes");
                        Yi.EditUserPay(username, -truepay);
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",yes,已付款" + ban + "元|";
                    }
                    else
                    {
                        //参入失败
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                        // msgmessage here is the message AutoHost reported, so the failed order
                        // keeps the reason given by the price check or the server.
                        Yi.EditOrder(orderid, msgmessage,"no");
                    }
                
            }
            else if (shopclass.ToLower().Trim() == "domain")
            {
                // Domain details: 0 name, 1 suffix, 2 password (hashed with ftpmd5 before use), 3
                // to 11 contact fields, 12 and 13 the two city fields, 14 postcode, 15 telephone,
                // 16 fax.
                string[] orderarr1=myinfo.Split('|');
                orderid2 =orderarr1[0];
                orderid3 =orderarr1[1];
                orderid4 = ftpmd5(orderarr1[2]);

                orderid5 = orderarr1[3];
                orderid6 = orderarr1[4];
                orderid7 = orderarr1[5];
                orderid8 = orderarr1[6];
                orderid9 = orderarr1[7];
                orderid10 = orderarr1[8];
                orderid11 = orderarr1[9];
                orderid12 = orderarr1[10];
                orderid13 = orderarr1[11];
                string city = orderarr1[12];
                string ecity = orderarr1[13];
                string postzip = orderarr1[14];
                string tel = orderarr1[15];
                string fax = orderarr1[16];

                // The value returned for the suffix selects the registration call: 2, 3, 4 and 5
                // each pick one. Any other value runs none of them, so the order keeps the state
                // AddOrder gave it and the item adds nothing to the report.
                int GetDomainAPI = YiDomain.GetRanDomainAPI(orderid3);
                if (GetDomainAPI == 2)
                {
                    // All four registration calls take the same arguments in the same order,
                    // ending with the hashed password and the order id; on success the
                    // cart-derived truepay is debited and reported.
                    if (YiDomain.enomreg(username, orderid2, orderid3, orderid7, orderid8, yearnum.ToString(), orderid9, tel, fax, postzip, orderid10, orderid11, orderid12, orderid13, city, ecity, orderid5, orderid6, orderid4, orderid))
                    {
                        Yi.EditOrder(orderid, msgmessage, "yes");
                        Yi.EditUserPay(username, -truepay);
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",yes,已付款" + truepay + "元|";
                    }
                    else
                    {
                        Yi.EditOrder(orderid, msgmessage, "no");
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                    }
                }
                else if (GetDomainAPI == 3)
                {
                    if (YiDomain.dnsreg(username, orderid2, orderid3, orderid7, orderid8, yearnum.ToString(), orderid9, tel, fax, postzip, orderid10, orderid11, orderid12, orderid13, city, ecity, orderid5, orderid6, orderid4, orderid))
                    {
                        Yi.EditOrder(orderid, msgmessage, "yes");
                        Yi.EditUserPay(username, -truepay);
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",yes,已付款" + truepay + "元|";
                    }
                    else
                    {
                        Yi.EditOrder(orderid, msgmessage, "no");
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                    }
                }
                else if(GetDomainAPI==4 )
                {
                    if (YiDomain.netreg(username, orderid2, orderid3, orderid7, orderid8, yearnum.ToString(), orderid9, tel, fax, postzip, orderid10, orderid11, orderid12, orderid13, city, ecity, orderid5, orderid6, orderid4, orderid))
                    {
                        Yi.EditOrder(orderid, msgmessage, "yes");
                        Yi.EditUserPay(username, -truepay);
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",yes,已付款" + truepay + "元|";
                    }
                    else
                    {
                        Yi.EditOrder(orderid, msgmessage, "no");
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                    }
                }
                else if (GetDomainAPI == 5)
                {
                    if (YiDomain.xinreg(username, orderid2, orderid3, orderid7, orderid8, yearnum.ToString(), orderid9, tel, fax, postzip, orderid10, orderid11, orderid12, orderid13, city, ecity, orderid5, orderid6, orderid4, orderid))
                    {
                        Yi.EditOrder(orderid, msgmessage, "yes");
                        Yi.EditUserPay(username, -truepay);
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",yes,已付款" + truepay + "元|";
                    }
                    else
                    {
                        Yi.EditOrder(orderid, msgmessage, "no");
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                    }
                }

            }

            else if (shopclass.ToLower().Trim() == "mssql")
            {
                // Database details: 0 name, 1 password, 2 size. The size has to pass Yi.chknum as
                // a positive number, or the order is failed without contacting any server.
                orderarr=myinfo.Split('|');
                orderid1 = orderarr[0];
                orderid2 = orderarr[1];
                orderid3 = orderarr[2];

                // On the API path GetSqlRanServerId returns 0; AutoMssql does not send the server
                // id to the API there.
                serverID=GetSqlRanServerId("mssql");
         
                    ban = 0;

                    if (Yi.chknum(orderid3) > 0)
                    {
                        if (AutoMssql(shopid, serverID,username,orderid1, orderid2,orderid, out ban, out msgmessage, out getmessage))
                        {
                            //参入完成
                            Yi.EditOrder(orderid, "", "yes");
                            // The debit is AutoMssql's out value ban, which it computes from the
                            // shop price and the user's rate, and the same amount appears in the
                            // report.
                            Yi.EditUserPay(username, -ban);
                            neworderinfo = neworderinfo + shopname + "," + orderid + ",yes,已付款" + ban + "元|";
                        }
                        else
                        {
                            //参入失败
                            neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                            Yi.EditOrder(orderid, msgmessage, "no");
                        }
                    }
                    else
                    {
                        Yi.EditOrder(orderid, "数据库大小参数出错", "no");
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                    }
               
            }
            else if (shopclass.ToLower().Trim() == "mysql")
            {
                orderarr=myinfo.Split('|');
                orderid1 = orderarr[0];
                orderid2 = orderarr[1];
                orderid3 = orderarr[2];


                serverID = GetSqlRanServerId("mysql");
          
                    ban = 0;
                    // Same size rule as the MSSQL branch; a size that is not positive fails the
                    // order with its own message.
                    if (Yi.chknum(orderid3) > 0)
                    {
                        if (AutoMysql(shopid, serverID,username,orderid1, orderid2,orderid, out ban, out msgmessage, out getmessage))
                        {
                            //参入完成
                            Yi.EditOrder(orderid, "", "yes");
                            Yi.EditUserPay(username, -ban);
                            neworderinfo = neworderinfo + shopname + "," + orderid + ",yes,已付款" + ban + "元|";
                        }
                        else
                        {
                            //参入失败
                            neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                            Yi.EditOrder(orderid, msgmessage, "no");
                        }
                    }
                    else
                    {
                        Yi.EditOrder(orderid, "Mysql数据库大小参数出错", "no");
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                    }
                
            }
            else if (shopclass.ToLower().Trim() == "mail")
            {
                // Mail details: 0 account, 1 password, 2 mail domain, 3 size. AutoMail receives
                // them in the order domain, account, password, and the size must be positive.
                orderarr=myinfo.Split('|');
                orderid1 = orderarr[0];
                orderid2 = orderarr[1];
                orderid3 = orderarr[2];
                orderid4 = orderarr[3];

               serverID=Yi.GetMailRanServerId();
         
                    ban = 0;


                    if (Yi.chknum(orderid4) > 0)
                    {
                        if (AutoMail(shopid, serverID,username,orderid3, orderid1, orderid2,orderid, out ban, out msgmessage, out getmessage))
                        {
                            //参入完成
                            Yi.EditOrder(orderid, "", "yes");
                            Yi.EditUserPay(username, -ban);
                            neworderinfo = neworderinfo + shopname + "," + orderid + ",yes,已付款" + ban + "元|";
                        }
                        else
                        {
                            //参入失败
                            neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                            Yi.EditOrder(orderid, msgmessage, "no");
                        }

                    }
                    else
                    {
                        Yi.EditOrder(orderid, "企业邮局大小参数出错", "no");
                        neworderinfo = neworderinfo + shopname + "," + orderid + ",no,|";
                    }
                


            }
        }
        // Null when no cart rows matched, because the report starts as null and nothing is
        // appended to it.
        return neworderinfo;

        }

     /// <summary>
    /// 获取指定标识符
    /// </summary>
    /// <param name="itemlist">以;分隔的列表 (路径和时间含有:)</param>
    /// <param name="num">序号</param>
    /// <returns></returns>
    public string getitem(string itemlist, int num)
    {
        try
        {
            // Zero-based section of a ';'-separated list: getitem("1000;a|b;0;", 1) gives "a|b".
            // An index past the end, a negative index or a null list all give "".
            string[] list = itemlist.Split(';');
            return list[num];
        }
        catch
        {
            return "";
        }
    }

    /// <summary>
    /// 获取指定标识符
    /// </summary>
    /// <param name="itemlist">以|分隔的列表</param>
    /// <param name="num">序号</param>
    /// <returns></returns>
    public string getitemname(string itemlist, int num)
    {
        try
        {
            // Same lookup on '|': getitemname("a|b|c", 1) gives "b", and out-of-range or null
            // input gives "".
            string[] list = itemlist.Split('|');
            return list[num];
        }
        catch
        {
            return "";
        }
    }



    /// <summary>
    /// 自动添加主机
    /// </summary>
    public bool AutoHost(int shopid,int serverid,string username,string account, string password, string websize, string domainname, string domainpoint, string maxdomain, string maxsite, string maxiis, string maxcpu, string host, string mssql, string mysql, string mailsize, string maxmail,int yearnum,string orderid,out int truepay,out string message,out string hostinfo)
    {
        // Checks price and balance through ChkHostItem, creates the host either directly
        // (Yi.Sales() true) or through the API field, then records host, site, pool and any
        // databases and mailbox with the Yi.Add* calls. truepay comes from ChkHostItem; message
        // may later be overwritten by the provisioning calls.
        string serverip, serverpoint, pass, webroot, poolname, endtime, serverinfo, msg, iteminfo;
        int siteid;
        string siteinfo;

        // Package ids above 1 ignore the caller's specification and term. The ten values come from
        // the stored item string in the order host type, space, domains, sites, IIS, CPU, MSSQL,
        // MySQL, mail size, mail count, and the term from Yi.GetShopYear. Ids of 1 or less keep
        // the caller's values.
        if (shopid > 1)
        {
            string[] setvalue = Yi.GetShopItem(shopid).Split('|');
            host= setvalue[0];
            websize = setvalue[1];
            maxdomain = setvalue[2];
            maxsite = setvalue[3];
            maxiis = setvalue[4];
            maxcpu = setvalue[5];
            mssql= setvalue[6];
            mysql=setvalue[7];
            mailsize =setvalue[8];
            maxmail = setvalue[9];
            yearnum = Yi.GetShopYear(shopid);
            
        }
        if (Yi.Sales())//判断是否开启自动发货
        {
            // Address, port, password and web root come from the server record, the pool name is
            // derived from the server IP, and endtime follows GetEndtime's sign rule for the term.
            serverip = Yi.GetServerip(serverid);
            serverpoint = Yi.GetServerPort(serverip);
            pass = Yi.GetServerPass(serverip);
            webroot = Yi.GetServerPath(serverid);
            poolname = Yi.SetPoolname(serverip);
            endtime = GetEndtime(yearnum);
            

            if (ChkHostItem(shopid, username, host, websize, maxdomain, maxsite, maxiis, maxcpu, mssql, mysql, mailsize, maxmail, yearnum, out truepay, out message))
            {
                serverinfo = null;
                msg = null;
                    string addhostinfo = "";
                    // The host receives and stores the ftpmd5 form of the password, while the
                    // database and mail steps below receive the password as passed in.
                    if (AddHost(serverip, serverpoint, pass, account,ftpmd5(password), webroot, websize, domainname, "80", poolname, maxiis, maxcpu, host, endtime,out message, out msg,out serverinfo))
                    {
                        // Field 12 of the '|'-separated reply is the site id that Yi.AddWebSite
                        // records for the bound domain.
                        siteid = Yi.chknum(getitemname(serverinfo, 12));
                        //写入数据库
                        Yi.AddWebHost(username, account, ftpmd5(password), webroot, Yi.chknum(websize), serverip, Yi.chknum(maxdomain), Yi.chknum(maxsite), Yi.chknum(maxiis), Yi.chknum(maxcpu), poolname, host, orderid, endtime);
                        Yi.AddWebSite(username, account, domainname, siteid);
                        Yi.AddSitePool(poolname, Yi.chknum(maxcpu), serverip);
                        // hostinfo is built as ';'-separated pairs of code and details for host,
                        // MSSQL, MySQL and mail, each code being 1000 for created, 2000 for failed
                        // or 0 for not ordered. With no databases and one mailbox it reads
                        // "1000;H;0;;0;;1000;M", so getitem indexes 0 to 7 always map to the same
                        // parts; the API branch below reads the same layout.
                        addhostinfo = "1000;" + serverinfo;


                        // A failed database or mailbox only changes its own code to 2000; the host
                        // already exists at that point and the method still returns true.
                        if (Yi.chknum(mssql) > 0)
                        {
                            siteinfo = null;
                            if (AddMssql(serverip, serverpoint, pass, account, password, mssql, endtime, out message, out msg, out siteinfo))
                            {
                                Yi.AddMssql(username, account, password, serverip, Yi.chknum(mssql), orderid, endtime);

                                addhostinfo = addhostinfo + ";1000;" + siteinfo;
                            }
                            else
                            {
                                addhostinfo = addhostinfo + ";2000;" + siteinfo;
                            }
                        }
                        else
                        {
                            addhostinfo = addhostinfo + ";0;";
                        }

                        if (Yi.chknum(mysql) > 0)
                        {
                            siteinfo = null;
                            if (AddMysql(serverip, serverpoint, pass, account, password, mysql, endtime, out message, out msg, out siteinfo))
                            {
                                Yi.AddMysql(username, account, password, serverip, Yi.chknum(mysql), orderid, endtime);

                                addhostinfo = addhostinfo + ";1000;" + siteinfo;
                            }
                            else
                            {
                                addhostinfo = addhostinfo + ";2000;" + siteinfo;
                            }
                        }
                        else
                        {
                            addhostinfo = addhostinfo + ";0;";
                        }

                        if (Yi.chknum(mailsize) > 0)
                        {
                            if (Yi.AddMail(username, account, password, serverip, domainname, Yi.chknum(mailsize), Yi.chknum(maxmail), orderid, endtime))
                            {
                                // Mail details are written as
                                // ip|account|password|domain|size|count|endtime, the field order
                                // the API branch reads back from section 7.
                                siteinfo = serverip + '|' + account + '|' + password + '|' + domainname + '|' + mailsize + '|' + maxmail + '|' + endtime;
                                addhostinfo = addhostinfo + ";1000;" + siteinfo;
                            }
                            else
                            {
                                addhostinfo = addhostinfo + ";2000;";
                            }
                        }
                        else
                        {
                            addhostinfo = addhostinfo + ";0;";
                        }

                    hostinfo = addhostinfo;
                    return true;
                }
                else
                {
                    // AddHost failed: nothing is recorded locally, truepay keeps ChkHostItem's
                    // value, and message holds the server's reply.
                    hostinfo = null;
                    return false;
                }
                }
            else
            {
                // The price or balance check failed, so no server is contacted and message holds
                // ChkHostItem's reason.
                hostinfo = null;
                return false;
            }

           
        }
        else
        {
            // API path: the same price and balance check runs locally first, then the whole order
            // goes out in one request and the reply's info string is parsed with the section
            // layout described above.
            if (ChkHostItem(shopid, username, host, websize, maxdomain, maxsite, maxiis, maxcpu, mssql, mysql, mailsize, maxmail, yearnum, out truepay, out message))
            {
                string hostinfostr = null;
                hostinfostr = API.SendAutoHost(serverid.ToString(), shopid.ToString(), account, password, domainname, host, websize, yearnum.ToString(), maxdomain, maxsite, maxiis, maxcpu, mssql, mysql, mailsize, maxmail);
                message = API.GetMessage(hostinfostr);
                serverinfo = API.GetInfo(hostinfostr);
                if (getitem(serverinfo, 0) == "1000")
                {
                    // Section 1 fields: 0 server IP, 1 account, 2 password, 3 web root, 4 space, 5
                    // domain, 7 pool, 8 IIS limit, 9 CPU limit, 10 host type, 11 end time, 12 site
                    // id; field 6 is not read. The reply's values replace the local ones before
                    // anything is recorded.
                    iteminfo = getitem(serverinfo, 1);
                    serverip = getitemname(iteminfo, 0);
                    account = getitemname(iteminfo, 1);
                    pass = getitemname(iteminfo, 2);
                    webroot = getitemname(iteminfo, 3);
                    websize = getitemname(iteminfo, 4);
                    domainname = getitemname(iteminfo, 5);
                    poolname = getitemname(iteminfo, 7);
                    maxiis = getitemname(iteminfo, 8);
                    maxcpu = getitemname(iteminfo, 9);
                    host = getitemname(iteminfo, 10);
                    endtime = getitemname(iteminfo, 11);
                    siteid = Yi.chknum(getitemname(iteminfo, 12));

                    //写入数据库
                    Yi.AddWebHost(username, account, pass, webroot, Yi.chknum(websize), serverip, Yi.chknum(maxdomain), Yi.chknum(maxsite), Yi.chknum(maxiis), Yi.chknum(maxcpu), poolname, host, orderid, endtime);
                    Yi.AddWebSite(username, account, domainname, siteid);
                    Yi.AddSitePool(poolname, Yi.chknum(maxcpu), serverip);
                    // Sections 3 and 5 give the database account, password and size in fields 1 to
                    // 3, and the record reuses the host's IP and end time.
                    if (getitem(serverinfo, 2) == "1000")
                    {
                        siteinfo = getitem(serverinfo, 3);
                        account = getitemname(siteinfo, 1);
                        password = getitemname(siteinfo, 2);
                        mssql = getitemname(siteinfo, 3);
                        Yi.AddMssql(username, account, password, serverip, Yi.chknum(mssql), orderid, endtime);
                    }
                    if (getitem(serverinfo, 4) == "1000")
                    {
                        siteinfo = getitem(serverinfo, 5);
                        account = getitemname(siteinfo, 1);
                        password = getitemname(siteinfo, 2);
                        mysql = getitemname(siteinfo, 3);
                        Yi.AddMysql(username, account, password, serverip, Yi.chknum(mysql), orderid, endtime);
                    }
                    // Section 7 carries all seven mail fields, including its own IP and end time,
                    // in the same order the direct path writes them.
                    if (getitem(serverinfo, 6) == "1000")
                    {
                        siteinfo = getitem(serverinfo, 7);
                        serverip = getitemname(siteinfo, 0);
                        account = getitemname(siteinfo, 1);
                        password = getitemname(siteinfo, 2);
                        domainname = getitemname(siteinfo, 3);
                        mailsize = getitemname(siteinfo, 4);
                        maxmail = getitemname(siteinfo, 5);
                        endtime = getitemname(siteinfo, 6);
                       Yi.AddMail(username, account, password, serverip, domainname, Yi.chknum(mailsize), Yi.chknum(maxmail), orderid, endtime);
                    }
                    // On this path hostinfo is null even when the host was created.
                    hostinfo = null;
                    return true;
                }
                else
                {
                    hostinfo = null;
                    return false;
                }
                }
                else
                {
                    hostinfo = null;
                    return false;
                }
        }

        
    }

    /// <summary>
    /// 自动数据库
    /// </summary>
    /// <param name="shopid"></param>
    /// <param name="serverid"></param>
    /// <param name="username"></param>
    /// <param name="dataname"></param>
    /// <param name="datapass"></param>
    /// <param name="orderid"></param>
    /// <param name="truepay"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool AutoMssql(int shopid, int serverid, string username, string dataname, string datapass, string orderid, out int truepay, out string message, out string receiveinfo)
    {
        string serverip;
        string serverpoint;
        string pass;
        string account;
        string webroot;
        string endtime;
        string shopitem;
        string password;
        int mssql;
        serverip = Yi.GetServerip(serverid);
        serverpoint = Yi.GetServerPort(serverip);
        pass = Yi.GetServerPass(serverip);
        webroot = Yi.GetServerPath(serverid);
        // The term and size come from the shop product, not from the caller: the whole stored item
        // string is used as the database size.
        endtime = GetEndtime(Yi.GetShopYear(shopid));
        shopitem = Yi.GetShopItem(shopid);
        // Proceeds only when the balance covers price × Yi.GetResellerPrice() / 100 and the user's
        // own rate is above -1. The charge is price × that user rate / 100, so a price of 50 at a
        // rate of 90 gives 45.
        if(Yi.GetUserPay(username)>=Yi.GetShopPrice(shopid)*Yi.GetResellerPrice()/100 && Yi.GetResellerPrice(username)>-1)
        {
        truepay = Yi.GetShopPrice(shopid) * Yi.GetResellerPrice(username) / 100;
        if(Yi.Sales())
        {
        string siteinfo=null;
        //写入主机服务器
                    if (AddMssql(serverip, serverpoint, pass, dataname, datapass, shopitem, endtime,out message, out receiveinfo, out siteinfo))
                    {
                        Yi.AddMssql(username, dataname, datapass, serverip, Yi.chknum(shopitem), orderid, endtime);
                    
                    //参入完成
                    return true;
                }
                    else
                    {
                        //参入失败
                        return false;
                    }
        }
        else
        {
        // API path: the reply's code must be "1000"; info fields 0 to 3 give IP, account, password
        // and size, which are recorded instead of the request's values.
        receiveinfo = API.SendAutoMssql(shopid.ToString(), dataname, datapass, shopitem);
                message = API.GetMessage(receiveinfo);
                string r_info = API.GetInfo(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    serverip = getitemname(r_info, 0);
                    account = getitemname(r_info, 1);
                    password = getitemname(r_info, 2);
                    mssql = Yi.chknum(getitemname(r_info, 3));

                    //写入数据库
                    Yi.AddMssql(username, account, password, serverip, mssql, orderid, endtime);
                    
                    return true;
                }
                else
                {
                    return false;
                }
        }
        }
        else
        {
        // -1 marks no charge; ShopBag debits only after a true result, so these messages end up on
        // the failed order.
        truepay =-1;
        message="数据库价格验证出错或者您的账户余额不足本次支付";
        receiveinfo="数据库价格验证出错或者您的账户余额不足本次支付";
         return false;
        }
    }

    /// <summary>
    /// 自动数据库
    /// </summary>
    /// <param name="shopid"></param>
    /// <param name="serverid"></param>
    /// <param name="username"></param>
    /// <param name="dataname"></param>
    /// <param name="datapass"></param>
    /// <param name="orderid"></param>
    /// <param name="truepay"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool AutoMysql(int shopid, int serverid, string username, string dataname, string datapass, string orderid, out int truepay, out string message, out string receiveinfo)
    {
        string serverip;
        string serverpoint;
        string pass;
        string account;
        string webroot;
        string endtime;
        string shopitem;
        string password;
        int mysql;
        serverip = Yi.GetServerip(serverid);
        serverpoint = Yi.GetServerPort(serverip);
        pass = Yi.GetServerPass(serverip);
        webroot = Yi.GetServerPath(serverid);
        endtime = GetEndtime(Yi.GetShopYear(shopid));
        shopitem = Yi.GetShopItem(shopid);
        // Same balance gate and charge formula as AutoMssql, with the product item string used as
        // the MySQL size.
        if(Yi.GetUserPay(username)>=Yi.GetShopPrice(shopid)*Yi.GetResellerPrice()/100 && Yi.GetResellerPrice(username)>-1)
        {
        truepay = Yi.GetShopPrice(shopid) * Yi.GetResellerPrice(username) / 100;
        if (Yi.Sales())
        {
        string siteinfo=null;
        //写入主机服务器
                    if (AddMysql(serverip, serverpoint, pass, dataname, datapass, shopitem, endtime,out message, out receiveinfo, out siteinfo))
                    {
                        Yi.AddMysql(username, dataname, datapass, serverip, Yi.chknum(shopitem), orderid, endtime);
                    
                    //参入完成
                    return true;
                }
                    else
                    {
                        //参入失败
                        return false;
                    }
        }
        else
        {
         // API path: as with MSSQL, only code "1000" counts, and info fields 0 to 3 supply IP,
         // account, password and size for the record.
         receiveinfo = API.SendAutoMysql(shopid.ToString(), dataname, datapass, shopitem);
                message = API.GetMessage(receiveinfo);
                string r_info = API.GetInfo(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    serverip = getitemname(r_info, 0);
                    account = getitemname(r_info, 1);
                    password = getitemname(r_info, 2);
                    mysql = Yi.chknum(getitemname(r_info, 3));

                    //写入数据库
                    Yi.AddMysql(username, account, password, serverip, mysql, orderid, endtime);
                    
                    return true;
                }
                else
                {
                    return false;
                }
        }
        }
        else
        {
        // Failure without contacting a server; truepay is -1 and both messages carry the same
        // text.
        truepay=-1;
        message="数据库价格验证出错或者您的账户余额不足本次支付";
        receiveinfo="数据库价格验证出错或者您的账户余额不足本次支付";
         return false;
        }
    }

    /// <summary>
    /// 自动添加邮局
    /// </summary>
    /// <param name="shopid"></param>
    /// <param name="serverid"></param>
    /// <param name="username"></param>
    /// <param name="maildomain"></param>
    /// <param name="account"></param>
    /// <param name="password"></param>
    /// <param name="orderid"></param>
    /// <param name="truepay"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool AutoMail(int shopid,int serverid,string username,string maildomain,string account,string password,string orderid,out int truepay,out string message,out string receiveinfo)
    {
        string serverip;
        string endtime = GetEndtime(Yi.GetShopYear(shopid));
        string shopitem = Yi.GetShopItem(shopid);
        // The product's item string is read as count|size. It is split before the balance check,
        // so a product with fewer than two fields throws here rather than returning false.
        string[] items = shopitem.Split('|');
        string maxmail=items[0];
        string mailsize=items[1];
        serverip = Yi.GetServerip(serverid);
        // Same balance gate and charge formula as the database methods.
        if(Yi.GetUserPay(username)>=Yi.GetShopPrice(shopid)*Yi.GetResellerPrice()/100 && Yi.GetResellerPrice(username)>-1)
        {
        truepay = Yi.GetShopPrice(shopid) * Yi.GetResellerPrice(username) / 100;
        if(Yi.Sales())
        {
        // Direct path: no remote command is sent; success is whatever Yi.AddMail returns, and
        // receiveinfo is built locally with the count before the size.
        receiveinfo = serverip + '|' + account + '|' + password + '|' + maildomain + '|' + maxmail + '|' + mailsize + '|' + endtime;
        message=null;
        if (Yi.AddMail(username, account, password, serverip, maildomain, Yi.chknum(maxmail), Yi.chknum(mailsize), orderid, endtime))
                    {

                        //写入数据库
                        return true;

                    }
                    else
                    {
                        return false;
                    }
        }
        else
        {
         // API reply fields: 0 IP, 1 account, 2 password, 3 domain, 4 count, 5 size, 6 end time;
         // they replace the request's values in the record.
         receiveinfo = API.SendAutoMail(shopid.ToString(), account, password, maildomain);
                message = API.GetMessage(receiveinfo);
                string r_info = API.GetInfo(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    serverip = getitemname(r_info, 0);
                    account = getitemname(r_info, 1);
                    password = getitemname(r_info, 2);
                    maildomain = getitemname(r_info, 3);
                    maxmail = getitemname(r_info, 4);
                    mailsize = getitemname(r_info, 5);
                    endtime = getitemname(r_info, 6);

                    //写入数据库
                    Yi.AddMail(username, account, password, serverip, maildomain, Yi.chknum(maxmail), Yi.chknum(mailsize), orderid, endtime);
                    
                    return true;
                }
                else
                {
                    return false;
                }
        }
        }
        else
        {
        // Failure without contacting a server; -1 tells ShopBag there is nothing to charge.
        truepay =-1;
        message="企业邮局价格验证出错或者您的账户余额不足本次支付";
        receiveinfo="企业邮局价格验证出错或者您的账户余额不足本次支付";
         return false;
        }
    }

    /// <summary>
    /// 获取自定义方案文件
    /// </summary>
    /// <returns></returns>
    public string GetDiyHost()
    {
        // The "../" path is resolved against the requesting page's folder, so the file found
        // depends on which page calls: from a page one folder below the root it is the root's xml
        // folder.
        return System.Web.HttpContext.Current.Server.MapPath("../xml/diyhost.xml");
    }

    /// <summary>
    /// 根据单项内容获取价格
    /// </summary>
    /// <param name="itemname"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public int GetItemPrice(string itemname,string value)
    {
        try
        {
        // -1 means not priced. The file is reloaded on every call and the children of
        // renvazo/diy/<itemname> are compared by trimmed, lowercased text with value; value itself
        // is not lowered, so it must already be lowercase. The last matching child's price
        // attribute wins: children "100" priced 10 and "200" priced 18 give 18 for "200" and -1
        // for "300".
        int chkint = -1;
                    XmlDocument wantxt = new XmlDocument();
                    wantxt.Load(GetDiyHost());
                    foreach (XmlNode xs in wantxt.SelectSingleNode("renvazo/diy/" + itemname.ToLower() + "").ChildNodes)
                    {
                        if (xs.InnerText.ToLower().Trim()==value)
                        {
                            chkint = int.Parse(xs.Attributes["price"].Value);
                        }

                    }
                    return chkint;
        }
        catch
        {
        // A missing file, a missing item node (SelectSingleNode returns null) or a price that is
        // not an integer all give -1.
        return -1;
        }
    }

    /// <summary>
    /// 验证确认主机
    /// </summary>
    /// <param name="shopid"></param>
    /// <param name="username"></param>
    /// <param name="truepay"></param>
    /// <param name="message"></param>
    /// <returns></returns>
    public bool ChkHostItem(int shopid,string username, string host, string websize, string maxdomain, string maxsite, string maxiis, string maxcpu, string mssql, string mysql, string mailsize, string maxmail,int yearnum,out int truepay,out string message)
        {
        // Shop id 1 is priced item by item from the XML file; any other id must match its stored
        // package exactly.
        if (shopid == 1)
        {
                // A price of 0 is accepted; only -1 (unknown value or missing file) rejects the
                // order. Every GetItemPrice call reloads the file, so a passing check reads it
                // twenty times.
                if (GetItemPrice("host", host) > -1 && GetItemPrice("websize", websize) > -1
                    && GetItemPrice("domain", maxdomain) > -1 && GetItemPrice("site", maxsite) > -1
                    && GetItemPrice("iis", maxiis) > -1 && GetItemPrice("cpu", maxcpu) > -1 
                    && GetItemPrice("mssql", mssql) >-1 && GetItemPrice("mysql", mysql) > -1 && GetItemPrice("mailsize", mailsize) > -1 
                    && GetItemPrice("mail", maxmail) > -1)
                {
                    // Monthly sum times the term: items adding up to 30 over 12 months cost 360,
                    // and at a user rate of 80 truepay is 360 * 80 / 100 = 288.
                    int needcost = (GetItemPrice("host", host) + GetItemPrice("websize", websize) + GetItemPrice("domain", maxdomain) + GetItemPrice("site", maxsite) + GetItemPrice("iis", maxiis) + GetItemPrice("cpu", maxcpu) + GetItemPrice("mssql", mssql) + GetItemPrice("mysql", mysql) + GetItemPrice("mailsize", mailsize) + GetItemPrice("mail", maxmail)) * yearnum;
                        // The balance test uses Yi.GetResellerPrice() without a user, while the
                        // charge uses the user's rate; a user rate of -1 always fails.
                        if (Yi.GetUserPay(username) >= needcost*Yi.GetResellerPrice()/100 && Yi.GetResellerPrice(username)>-1 )
                    {
                        truepay = needcost * Yi.GetResellerPrice(username) / 100;
                        message = null;
                        return true;
                    }
                    else
                    {
                        truepay = -1;
                        message = "自定义主机价格验证出错或者您的账户余额不足本次支付";
                        return false;
                    }
                }
                else
                {
                   truepay = -1; 
                   message = "自定义主机参数出错或配置文件不存在";
                    return false;
                }
            

        }
        else
        {
            string shopitem=Yi.GetShopItem(shopid);
             
            // The caller's values are joined in package order with the host type lowercased and
            // compared as one string, so any difference in value, order or case of the other
            // fields fails the check.
            if (shopitem == host.ToLower() + "|" + websize + "|" + maxdomain + "|" + maxsite + "|" + maxiis + "|" + maxcpu + "|" + mssql + "|" + mysql + "|" + mailsize + "|" + maxmail + "")
            {
                //1.验证是否赞在此主机商品
                //获取此商品金额
                //与username的Pay比较
                if (Yi.GetUserPay(username) >= Yi.GetShopPrice(shopid)*Yi.GetResellerPrice()/100 && Yi.GetResellerPrice(username)>-1)
                {
                    // The package price is scaled by the user's rate, so a price of 100 at a rate
                    // of 90 gives truepay 90.
                    truepay = Yi.GetShopPrice(shopid) * Yi.GetResellerPrice(username) / 100;
                    message = null;
                    return true;
                }
                else
                {
                    truepay = -1;
                    message = "主机套餐价格验证出错或者您的账户余额不足本次支付";
                    return false;
                }

            }
            else
            {
                truepay = -1;
                message = "主机套餐参数出错或者商品ID不存在";
                return false;

            }
        }
    }

    /// <summary>
    /// 自动购买主机系统
    /// </summary>
    /// <param name="shopid"></param>
    /// <param name="username"></param>
    /// <param name="websize"></param>
    /// <param name="domainname"></param>
    /// <param name="maxdomain"></param>
    /// <param name="maxsite"></param>
    /// <param name="maxiis"></param>
    /// <param name="maxcpu"></param>
    /// <param name="host"></param>
    /// <returns></returns>
        public bool ResellerHost(int shopid, int serverid,string username, string account, string password, string websize, string domainname, string domainpoint, string maxdomain, string maxsite, string maxiis, string maxcpu, string host, string mssql,string mysql,string mailsize,string maxmail,int yearnum,out string message,out string hostinfo)
    {

        // Places and fulfils one host order outside the cart: price check, order record,
        // provisioning, then marking the order and debiting the balance.
        string orderid = GetNum();
        int truepay = 0;
        if (ChkHostItem(shopid,username, host, websize, maxdomain, maxsite, maxiis, maxcpu, mssql, mysql, mailsize, maxmail,yearnum,out truepay, out message))
        {

            if (shopid == 1)
            {
             // The order details start with server id, account, password and domain, followed by
             // the ten item prices appended one after another as text without separators.
             string iteminfo = "" + serverid + "|" + account + "|" + password + "|" + domainname + "|" + GetItemPrice("host", host) + GetItemPrice("websize", websize) +
                    GetItemPrice("domain", maxdomain) + GetItemPrice("site", maxsite) + GetItemPrice("iis", maxiis) +  
                    GetItemPrice("cpu", maxcpu) + GetItemPrice("mssql", mssql) + GetItemPrice("mysql", mysql) + 
                    GetItemPrice("mailsize", mailsize) + GetItemPrice("mail", maxmail) + "";

                   Yi.AddOrder(orderid, username, "host", "自定义主机", shopid, truepay, yearnum, truepay, iteminfo);
					
            }
            else
            {
                // Packages take their name, term and details from the shop record, not from the
                // arguments.
                Yi.AddOrder(orderid, username, "host", Yi.GetShopName(shopid), shopid, truepay, Yi.GetShopYear(shopid), truepay, Yi.GetShopItem(shopid));


            }
            //生成账单
            if (AutoHost(shopid, serverid,username, account, password, websize, domainname, "80", maxdomain, maxsite, maxiis, maxcpu, host, mssql, mysql,mailsize,maxmail,yearnum,orderid,out truepay, out message,out hostinfo))
            {
                //修改账单状态
                Yi.EditOrder(orderid, message, "yes");
                //扣取余额
                Yi.EditUserPay(username, -truepay);
                return true;

            }
            else
            {
                // On failure the order stays as AddOrder wrote it, without EditOrder, and no
                // balance is taken.
                return false;
            }
        }
        else
        {
            // The check failed before any order was written; message holds ChkHostItem's reason.
            hostinfo = "";
            return false;
        }
    }

    /// <summary>
    /// 获取主机负载最痛的服务器ID
    /// </summary>
    /// <param name="shopid"></param>
    /// <returns></returns>
    public int GetServerID(int shopid)
    {
        // Both paths return a server id; on the API path the reply text is converted with
        // Yi.chknum.
        if (Yi.Sales())
        {
        return Yi.GetRanServerId(Yi.GetHost(shopid));
        }
        else
        {
        return Yi.chknum(API.SendServerRanIP(shopid.ToString()));
        }
    }

    /// <summary>
    /// 获取sql数据库最痛的服务器ID
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public int GetSqlRanServerId(string data)
    {
        if (Yi.Sales())
        {
        return Yi.GetSqlRanServerId(Yi.chktxt(data));
        }
        else
        {
        // Always 0 on the API path; AutoMssql and AutoMysql do not send a server id to the API.
        return 0;
        }
    }


    /// <summary>
    /// 获取Site对应端口(手动购买时计算此端口)
    /// </summary>
    /// <param name="account"></param>
    /// <returns></returns>
    public string GetSitePort(string account)
    {
        // The account goes through Yi.chktxt on both paths before the lookup.
        if (Yi.Sales())
        {
        return Yi.GetSitePort(Yi.chktxt(account));
        }
        else
        {
        return API.SendSitePort(Yi.chktxt(account));
        }
    }

    /// <summary>
    /// 获取服务器名称
    /// </summary>
    /// <param name="serverid"></param>
    /// <returns></returns>
    public string GetServerName(int serverid)
    {
        // Direct path reads the local server record; the API path asks for the name by id as text.
        if (Yi.Sales())
        {
        return Yi.GetServerName(serverid);
        }
        else
        {
        return API.SendServerName(serverid.ToString());
        }
    }

    /// <summary>
    /// 获取服务器域名
    /// </summary>
    /// <param name="serverid"></param>
    /// <returns></returns>
    public string GetServerDomain(int serverid)
    {
        // Same split as GetServerName, for the server's domain.
        if (Yi.Sales())
        {
        return Yi.GetServerDomain(serverid);
        }
        else
        {
        return API.SendServerDomain(serverid.ToString());
        }
    }

    /// <summary>
    /// 检测账户是否存在
    /// </summary>
    /// <param name="account"></param>
    /// <returns></returns>
    public bool ChkAccount(string account,out string receiveinfo)
        {
        // Both paths are reduced to "1000" with true or "2000" with false, so callers see the same
        // result whichever source answered.
        if (Yi.Sales())
        {
            if (Yi.ChkNewAccount(account))
            {
                receiveinfo = "1000";
                return true;
            }
            else
            {
                receiveinfo = "2000";
                return false;
            }
        }
        else
        {
            if (API.SendChkAccount(account) == "1000")
            {
                receiveinfo = "1000";
                return true;
            }
            else
            {
                receiveinfo = "2000";
                return false;
            }
        }
     }

    /// <summary>
    /// 检测服务器
    /// </summary>
    /// <param name="serverip"></param>
    /// <returns></returns>
    public string TestServer(string serverip,string serverpoint,string pass)
    {
        // Always contacts the server directly, whatever Yi.Sales() returns: command "test" with no
        // arguments, returning Send.Info.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("test");
        Send.Send();
        return Send.Info;
    }

    /// <summary>
    /// 检测域名是否绑定到服务器
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="password"></param>
    /// <param name="domain"></param>
    /// <param name="domainport"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool ChkHostDomain(string serverip, string serverpoint, string password, string domain, string domainport, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // Direct path sends domain then port, and message is the server's text.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(password);
        Send.CMD("chkdomain");
        Send.Add(domain);
        Send.Add(domainport);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
             // The API path sets message to "1000" or "2000" and receiveinfo to "", unlike the
             // direct path, so callers should judge by the return value.
             if (API.GetCode(API.SendChkHostDomain(serverip, domain, domainport)) == "1000")
            {
                receiveinfo = "";
                message = "1000";
                return true;
            }
            else
            {
                receiveinfo = "";
                message = "2000";
                return false;
            }

        }


    }


    /// <summary>
    /// 获取站点目录大小
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="siteid"></param>
    /// <returns></returns>
    public string GetDirSize(string serverip, string serverpoint, string pass, string account, string siteid)
    {
        // The direct command needs only the site id; the API call also needs the account.
        if (Yi.Sales())
        {
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("dirsize");
        Send.Add(siteid);
        Send.Send();
        return Send.Info;
        }
        else
        {
        return API.SendDirSize(account,siteid);
        }

    }


    /// <summary>
    /// 添加主机
    /// </summary>
    /// <param name="serverip">服务器ip</param>
    /// <param name="serverpoint">服务器端口</param>
    /// <param name="pass">服务器密码</param>
    /// <param name="account">主机用户</param>
    /// <param name="password">主机密码</param>
    /// <param name="webroot">web目录</param>
    /// <param name="websize">站点大小</param>
    /// <param name="domainname">绑定域名</param>
    /// <param name="domainpoint">绑定域名端口</param>
    /// <param name="poolname">应用程序池名称</param>
    /// <param name="maxiis">iis6最大连接数</param>
    /// <param name="maxcpu">最大cpu使用率</param>
    /// <param name="host">主机类型</param>
    /// <param name="endtime">结束时间</param>
    /// <param name="message">返回的执行时间</param>
    /// <param name="receiveinfo">返回的状态信息</param>
    /// <param name="iteminfo">返回的项目信息</param>
    /// <returns></returns>
    public bool AddHost(string serverip, string serverpoint, string pass, string account, string password, string webroot, string websize, string domainname, string domainpoint, string poolname, string maxiis, string maxcpu, string host, string endtime,out string message,out string receiveinfo,out string iteminfo)
    {
        // Always direct. The eleven arguments go out in this order and the receiver reads them by
        // position, so reordering these calls changes their meaning; the outs are read only after
        // Send().
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("addhost");
        Send.Add(account);
        Send.Add(password);
        Send.Add(webroot);
        Send.Add(websize);
        Send.Add(domainname);
        Send.Add(domainpoint);
        Send.Add(poolname);
        Send.Add(maxiis);
        Send.Add(maxcpu);
        Send.Add(host);
        Send.Add(endtime);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        iteminfo = Send.Info;

            // Only code 1000 counts as success; AutoHost then reads the site id from field 12 of
            // iteminfo.
            if (Send.Code == 1000)
            {
                return true;
            }
            else
            {
                return false;
            }
    }

    
    /// <summary>
    /// 获取域名信息
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="siteid"></param>
    /// <returns></returns>
    public string GetDomain(string serverip, string serverpoint, string pass, string account, string siteid)
    {
        if (Yi.Sales())
        {
        // Returns the raw info text on both paths for the caller to parse.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("getdomain");
        Send.Add(siteid);
        Send.Send();
        return Send.Info;
        }
        else
        {
        return API.SendGetDomain(account, siteid);
        }

    }



    /// <summary>
    /// 绑定域名
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="domainname">域名地址</param>
    /// <param name="siteport">服务端口</param>
    /// <param name="siteid">站点ID</param>
    /// <param name="method">增加:+域名，目录 删除:-域名，目录</param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool Binding(string serverip, string serverpoint, string pass, string domainname, string siteport, string siteid, string method,string account,out string message,out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // Direct path first validates the port for that server with Yi.ChkSitePort; a refused port
        // returns false without contacting the server and puts the same text in both outs.
        if (Yi.ChkSitePort(serverip, siteport))
        {
            Send.IP(serverip);
            Send.Point(serverpoint);
            Send.PassWord(pass);
            Send.CMD("binding");
            // Sent in order domain, port, site id, method.
            Send.Add(domainname);
            Send.Add(siteport);
            Send.Add(siteid);
            Send.Add(method);
            Send.Send();
            receiveinfo = Send.ReceiveInfo;
            message = Send.Message;
            if (Send.Code == 1000)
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
            receiveinfo = "绑定端口验证出错";
            message = "绑定端口验证出错";
            return false;
        }
        }
        else
        {
        // API path passes account first and the site id last, in a different order from the direct
        // command.
        receiveinfo = API.SendBinding(account, domainname, siteport, method, siteid);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }


    /// <summary>
    /// 修改站点路径
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="sitepath">绑定路径</param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool EditSitePath(string serverip, string serverpoint, string pass, string sitepath, string siteid,string account, out string message, out string receiveinfo,out string siteinfo)
    {
        if (Yi.Sales())
        {
        // siteinfo is Send.Info on the direct path and API.GetInfo of the reply otherwise.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editdir");
        Send.Add(sitepath);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        siteinfo = Send.Info;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendSitePath(account, sitepath, siteid);
        message = API.GetMessage(receiveinfo);
        siteinfo = API.GetInfo(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }


    /// <summary>
    /// 修改ftp密码
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="account"></param>
    /// <param name="password"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool EditFtppassword(string serverip, string serverpoint, string pass, string account, string password, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // The password is sent exactly as given; AddHost received the ftpmd5 form when the host
        // was created.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editftppassword");
        Send.Add(account);
        Send.Add(password);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendEditFTPPassword(account, password);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }


    /// <summary>
    /// 修改ftp空间大小
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="account"></param>
    /// <param name="websize"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool EditFtpsize(string serverip, string serverpoint, string pass, string account, string websize, out string message, out string receiveinfo)
    {
        // Always direct; there is no API branch for changing the space.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editftpsize");
        Send.Add(account);
        Send.Add(websize);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }

    }


/// <summary>
/// 获取文件类型
/// </summary>
/// <param name="serverip"></param>
/// <param name="siteid"></param>
/// <returns></returns>
    public string GetMime(string serverip, string serverpoint, string pass, string account, string siteid)
    {
        if (Yi.Sales())
        {
        // Returns the raw info text of either path for the caller to parse.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("getmimemap");
        Send.Add(siteid);
        Send.Send();
        return Send.Info;
        }
        else
        {
        return API.SendGetMime(account, siteid);
        }
    }

    /// <summary>
    /// 增加文件类型
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="newExtension"></param>
    /// <param name="newMimeType"></param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool AddMime(string serverip, string serverpoint, string pass, string newExtension, string newMimeType, string siteid,string account, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
       // Sent in order extension, MIME type, site id.
       Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("addmimemap");
        Send.Add(newExtension);
        Send.Add(newMimeType);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendAddMime(account, newExtension, newMimeType, siteid);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }


    /// <summary>
    /// 删除文件类型
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="newExtension"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool DelMime(string serverip, string serverpoint, string pass, string newExtension, string siteid,string account, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // Sent in order extension, site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("delmimemap");
        Send.Add(newExtension);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendDelMime(account, newExtension, siteid);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }
    /// <summary>
    /// 获取IP限制请求
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="siteid"></param>
    /// <returns></returns>
    public string GetIpDen(string serverip, string serverpoint, string pass, string siteid,string account)
    {
        if (Yi.Sales())
        {
        // Unlike GetMime, this signature takes account after siteid.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("showipden");
        Send.Add(siteid);
        Send.Send();
        return Send.Info;
        }
        else
        {
        return API.SendGetIPden(account, siteid);
        }
    }

    /// <summary>
    /// 增加IP限制请求
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="ipden">IP地址</param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool AddIpDen(string serverip, string serverpoint, string pass, string ipden, string siteid,string account, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // Sent in order IP address, site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("addipden");
        Send.Add(ipden);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendAddIPden(account, ipden, siteid);
        message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }


    /// <summary>
    /// 获取对应站点的脚本
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="siteid"></param>
    /// <returns></returns>
    public string GetScript(string serverip, string serverpoint, string pass, string siteid,string account)
    {
        if (Yi.Sales())
        {
        // Returns the raw info text of either path.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("getscript");
        Send.Add(siteid);
        Send.Send();
        return Send.Info;
        }
        else
        {
        return API.SendGetScript(account, siteid);
        }
    }


    /// <summary>
    /// 添加脚本信息
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="extension"></param>
    /// <param name="scriptprocessor"></param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool AddScript(string serverip, string serverpoint, string pass, string extension, string scriptprocessor, string siteid,string account, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // Sent in order extension, script processor, site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("addscript");
        Send.Add(extension);
        Send.Add(scriptprocessor);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendAddScript(account, extension, scriptprocessor, siteid);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }

        }
    }


    /// <summary>
    /// 删除脚本
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="extension"></param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool DelScript(string serverip, string serverpoint, string pass, string extension, string siteid,string account, out string message, out string receiveinfo)
    {
         if (Yi.Sales())
        {
        // Sent in order extension, site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("delscript");
        Send.Add(extension);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendDelScript(account, extension, siteid);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;

                }

        }
    }

    /// <summary>
    /// 设置起始页
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="indexpage"></param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool SetIndexPage(string serverip, string serverpoint, string pass, string indexpage, string siteid, string account,out string message, out string receiveinfo,out string pageinfo)
    {
        if (Yi.Sales())
        {
        // pageinfo is Send.Info or API.GetInfo of the reply, whichever path ran.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("indexpage");
        Send.Add(indexpage);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        pageinfo = Send.Info;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendIndexPage(account, indexpage, siteid);
        message = API.GetMessage(receiveinfo);
        pageinfo = API.GetInfo(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }

    /// <summary>
    /// 设置错误信息
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="page404"></param>
    /// <param name="page500"></param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool SetErrPage(string serverip, string serverpoint, string pass, string page404, string page500, string siteid, string account,out string message, out string receiveinfo,out string errpage)
    {
        if (Yi.Sales())
        {
        // Sent in order 404 page, 500 page, site id; errpage comes back from the info text.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("errpage");
        Send.Add(page404);
        Send.Add(page500);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        errpage = Send.Info;
        if (Send.Code == 1000)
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
         receiveinfo = API.SendErrPage(account, page404, page500, siteid);
        message = API.GetMessage(receiveinfo);
        errpage = API.GetInfo(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }

        }
    }

    /// <summary>
    /// 设置连接数
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="maxiis"></param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool SetMaxiis(string serverip, string serverpoint, string pass, string maxiis, string siteid, out string message, out string receiveinfo)
    {
        // Always direct: connection limit then site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editiis");
        Send.Add(maxiis);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 设置cpu限制
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="poolname"></param>
    /// <param name="maxcpu"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool SetMaxcpu(string serverip, string serverpoint, string pass, string poolname, string maxcpu, out string message, out string receiveinfo)
    {
        // Always direct and addressed by pool name rather than site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editcpu");
        Send.Add(poolname);
        Send.Add(maxcpu);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;

        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 设置带宽限制
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="maxbandwidth"></param>
    /// <param name="siteid"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool SetBandwidth(string serverip, string serverpoint, string pass, string maxbandwidth, string siteid, out string message, out string receiveinfo)
    {
        // Always direct: bandwidth limit then site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editbandwidth");
        Send.Add(maxbandwidth);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 设置站点log
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="method"></param>
    /// <param name="siteid"></param> 
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns> 
    public bool Setsitelog(string serverip, string serverpoint, string pass, string method, string siteid, string account,out string message, out string receiveinfo,out string loginfo)
    {
        if (Yi.Sales())
        {
        // method is sent before the site id; loginfo is the info text of whichever path ran.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("sitelog");
        Send.Add(method);
        Send.Add(siteid);
        Send.Send();

        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        loginfo = Send.Info;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendSiteLog(account, method, siteid);
        message = API.GetMessage(receiveinfo);
        loginfo = API.GetInfo(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }

        }


    }

    /// <summary>
    /// 设置站点开启关闭
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="method"></param>
    /// <param name="siteid"></param>
    /// <param name="account"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool Editsite(string serverip, string serverpoint, string pass, string method, string siteid, string account, out string message, out string receiveinfo)
    {
       if (Yi.Sales())
        {
        // method is sent before the site id on both paths.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editsite");
        Send.Add(method);
        Send.Add(siteid);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendEditSite(account, method, siteid);
        message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }

        }
    }

        /// <summary>
    /// 删除WEB站点
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="siteid"></param>
    /// <param name="account"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool DelSite(string serverip, string serverpoint, string pass, string siteid, string account, out string message, out string receiveinfo)
    {
       if (Yi.Sales())
        {
        // A literal "user" is sent as the second argument, after the site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("delsite");
        Send.Add(siteid);
        Send.Add("user");
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendDelSite(account, siteid);
        message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }

    /// <summary>
    /// 增加web站点
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="account"></param>
    /// <param name="domainname"></param>
    /// <param name="path"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool AddSite(string serverip, string serverpoint, string pass, string account, string domainname, string path, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // Sent in order account, domain, path.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("addsite");
        Send.Add(account);
        Send.Add(domainname);
        Send.Add(path);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = "";
        message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }

    /// <summary>
    /// 绑定目录权限
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="account"></param>
    /// <param name="path"></param>
    /// <param name="iis"></param>
    /// <param name="users"></param>
    /// <param name="method"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool SetDir(string serverip, string serverpoint, string pass, string account, string path, string iis, string users, string method, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // Sent in order account, path, IIS setting, users, method.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("setuserdir");
        Send.Add(account);
        Send.Add(path);
        Send.Add(iis);
        Send.Add(users);
        Send.Add(method);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo="";
        message="";
         return false;

        }
    }

    /// <summary>
    /// 删除站点下文件或者目录
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="path"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool DelDir(string serverip, string serverpoint, string pass, string account, string path, string siteid, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // The direct command sends only the path, while the API call also sends the account and
        // the site id.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("delpath");
        Send.Add(path);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendDelDir(account, path, siteid);
        message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }

    /// <summary>
    /// 获取网站对应目录信息
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="account"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public string GetUserDir(string serverip, string serverpoint, string pass, string account, string path)
    {
        if(Yi.Sales())
        {
        // Sent in order account, path; returns the raw info text.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("getdir");
        Send.Add(account);
        Send.Add(path);
        Send.Send();
        return Send.Info;
        }
        else
        {
        return API.SendGetDir(account, path);
        }
    }

    /// <summary>
    /// 获取网站对应文件信息
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="account"></param>
    /// <param name="path"></param>
    /// <returns></returns>
    public string GetUserFile(string serverip, string serverpoint, string pass, string account, string path)
    {
        if (Yi.Sales())
        {
        // Same arguments as GetUserDir but with the "getfile" command.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("getfile");
        Send.Add(account);
        Send.Add(path);
        Send.Send();
        return Send.Info;
        }
        else
        {
        return API.SendGetFile(account, path);
        }
    }

    /// <summary>
    /// 压缩文件或者目录
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="path"></param>
    /// <param name="method"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool Rar(string serverip, string serverpoint, string pass,string account, string path, string method, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // Direct order is path, account, method, while the API call takes the account first.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("rar");
        Send.Add(path);
        Send.Add(account);
        Send.Add(method);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendRAR(account, path, method);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }

        }
    }


    /// <summary>
    /// 设置web站点的过滤器
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="passden"></param>
    /// <param name="url"></param>
    /// <param name="img"></param>
    /// <param name="down"></param>
    /// <param name="name"></param>
    /// <param name="time"></param>
    /// <param name="method"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool SetIISden(string serverip, string serverpoint, string pass, string passden, string url, string img, string down, string name, string time, string method, string siteid, string account, out string message, out string receiveinfo,out string iisden)
    {
        // Always direct: eight arguments with the site id second to last and method last; iisden
        // returns the info text.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("iisden");
        Send.Add(passden);
        Send.Add(url);
        Send.Add(img);
        Send.Add(down);
        Send.Add(name);
        Send.Add(time);
        Send.Add(siteid);
        Send.Add(method);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        iisden = Send.Info;
        if (Send.Code == 1000)
        {

            return true;
        }
        else
        {
            return false;
        }

    }


    /// <summary>
    /// 获取服务器配置信息
    /// </summary>
    /// <param name="serverip"></param>
    /// <returns></returns>
    public string GetCpuInfo(string serverip, string serverpoint, string pass)
    {
        // Always direct, with no arguments; returns the info text.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("getcpuinfo");
        Send.Send();
        return Send.Info;
    }

    /// <summary>
    /// 删除主机
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="account"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool DelHost(string serverip, string serverpoint, string pass, string account, out string message, out string receiveinfo)
    {
        // Always direct; the host is addressed by account alone.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("delhost");
        Send.Add(account);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 获取账户下的站点
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="account"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public string GetUserSite(string serverip, string serverpoint, string pass, string account, out string message, out string receiveinfo)
    {
        // Returns Send.Info whatever Send.Code is, so callers must check receiveinfo or message to
        // tell a failure from an empty list.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("getusersite");
        Send.Add(account);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        return Send.Info;
    }

    /// <summary>
    /// 重置应用程序池
    /// </summary>
    /// <param name="serverip">服务器ip</param>
    /// <param name="serverpoint">服务器端口</param>
    /// <param name="account"></param>
    /// <param name="poolname"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool ResetPool(string serverip, string serverpoint, string pass, string account, string poolname, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
        // The fixed action "Recycle" follows the pool name; the account is used only on the API
        // path.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("setapppool");
        Send.Add(poolname);
        Send.Add("Recycle");
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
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
        receiveinfo = API.SendResetPool(account, poolname);
        message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }


    }

    /// <summary>
    /// 添加mssql数据库
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="dataname"></param>
    /// <param name="password"></param>
    /// <param name="datasize"></param>
    /// <param name="endtime"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <param name="mssqlinfo"></param>
    /// <returns></returns>
    public bool AddMssql(string serverip, string serverpoint, string pass, string dataname, string password, string datasize, string endtime,out string message,out string receiveinfo,out string mssqlinfo)
    {
        // Sends name, password and size as given; AutoMssql passes the product's item string as
        // the size.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("addmssql");
        Send.Add(dataname);
        Send.Add(password);
        Send.Add(datasize);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        mssqlinfo = Send.Info;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }

    }


    /// <summary>
    /// 修改mssql数据库密码
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="dataname"></param>
    /// <param name="password"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool EditMssqlPass(string serverip, string serverpoint, string pass, string dataname, string password, out string message, out string receiveinfo)
    {
        // Always direct: database name then new password.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editmssqlpass");
        Send.Add(dataname);
        Send.Add(password);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }


    }

    /// <summary>
    /// 删除mssql数据库
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="dataname"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool DelMssql(string serverip, string serverpoint, string pass, string dataname, out string message, out string receiveinfo)
    {
        // Always direct; the database is addressed by name alone.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("delmssql");
        Send.Add(dataname);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// 添加Mysql数据库
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="dataname"></param>
    /// <param name="password"></param>
    /// <param name="datasize"></param>
    /// <param name="endtime"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <param name="mysqlinfo"></param>
    /// <returns></returns>
    public bool AddMysql(string serverip, string serverpoint, string pass, string dataname, string password, string datasize, string endtime, out string message, out string receiveinfo, out string mysqlinfo)
    {
        // Same argument order as AddMssql with the "addmysql" command.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("addmysql");
        Send.Add(dataname);
        Send.Add(password);
        Send.Add(datasize);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        mysqlinfo = Send.Info;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 删除Mysql数据库
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="dataname"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool DelMysql(string serverip, string serverpoint, string pass, string dataname, out string message, out string receiveinfo)
    {
        // Always direct; the database is addressed by name alone.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("delmysql");
        Send.Add(dataname);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }

    }

    /// <summary>
    /// 修改Mysql数据库密码
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="dataname"></param>
    /// <param name="password"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns> 
    public bool EditMysqlPass(string serverip, string serverpoint, string pass, string dataname, string password, out string message, out string receiveinfo)
    {
        // Always direct: database name then new password.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("editmysqlpass");
        Send.Add(dataname);
        Send.Add(password);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }


    }


    /// <summary>
    /// 增加邮箱用户
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="username"></param>
    /// <param name="account"></param>
    /// <param name="mailuser"></param>
    /// <param name="mailpass"></param>
    /// <param name="mailsize"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool AddMailUser(string serverip, string serverpoint, string pass, string username, string account, string mailuser, string mailpass, string mailsize, out string message, out string receiveinfo)
    {
    // Direct path runs four checks in order, each with its own message: the account belongs to the
    // user, the mailbox name is new, the size fits the account, and the account has room for
    // another mailbox. Only when all pass is the command sent.
    if(Yi.Sales())
        {

            if (Yi.ChkMail(username, account))
            {
                if (Yi.IsNewMailUser(username, account, mailuser))
                {
                    if (Yi.IsMailSize(account, Yi.chknum(mailsize)))
                    {
                        if (Yi.IsMailNum(account))
                        {
                            Send.IP(serverip);
                            Send.Point(serverpoint);
                            Send.PassWord(pass);
                            Send.CMD("addmailuser");
                            Send.Add(mailuser);
                            Send.Add(mailpass);
                            // The server receives the account's stored domain and end date, not
                            // values from the caller.
                            Send.Add(Yi.GetMailDomain(account));
                            Send.Add(mailsize);
                            Send.Add(Yi.GetMailEndDate(account));
                            Send.Send();
                            receiveinfo = Send.ReceiveInfo;
                            message = Send.Message;

                            if (Send.Code == 1000)
                            {
                                // The local record is written only after the server reports 1000,
                                // so a refused mailbox leaves no record.
                                Yi.AddMailUser(username, account, mailuser, mailpass, mailsize);

                                //写入数据库
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }
                        else
                        {
                            receiveinfo = "邮箱数量已满";
                            message = "邮箱数量已满";
                            return false;
                        }

                    }
                    else
                    {
                        receiveinfo = "邮箱空间错误";
                        message = "邮箱空间错误";
                        return false;
                    }
                }
                else
                {
                    receiveinfo = "邮箱账户已存在";
                    message = "邮箱账户已存在";
                    return false;
                }
            }
            else
            {
                receiveinfo = "登录用户验证错误";
                message = "登录用户验证错误";
                return false;
            }

        }
        else
        {
                // API path sends the server IP and account with the mailbox data; the local checks
                // above are not run on this path.
                receiveinfo =API.SendAddMailUser(serverip,account, mailuser, mailpass, mailsize);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }


    /// <summary>
    /// 修改邮箱账户
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="username"></param>
    /// <param name="account"></param>
    /// <param name="mailuser"></param>
    /// <param name="mailpass"></param>
    /// <param name="mailsize"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool EditMailUser(string serverip, string serverpoint, string pass, string username, string account, string mailuser, string mailpass, string mailsize, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {

            if (Yi.ChkMail(username, account))
            {
                // The reverse of AddMailUser's check: the mailbox must already exist. There is no
                // count check because no mailbox is added.
                if (!Yi.IsNewMailUser(username, account, mailuser))
                {
                    if (Yi.IsMailSize(account, Yi.chknum(mailsize)))
                    {
                        {
                            Send.IP(serverip);
                            Send.Point(serverpoint);
                            Send.PassWord(pass);
                            Send.CMD("editmailuser");
                            Send.Add(mailuser);
                            Send.Add(mailpass);
                            Send.Add(Yi.GetMailDomain(account));
                            Send.Add(mailsize);
                            Send.Add(Yi.GetMailEndDate(account));
                            Send.Send();
                            receiveinfo = Send.ReceiveInfo;
                            message = Send.Message;

                            if (Send.Code == 1000)
                            {
                                // As with adding, the record is updated only after the server
                                // accepts the change.
                                Yi.EditMailUser(username, account, mailuser, mailpass, mailsize);

                                //写入数据库
                                return true;
                            }
                            else
                            {
                                return false;
                            }

                        }

                    }
                    else
                    {
                        receiveinfo = "邮箱空间错误";
                        message = "邮箱空间错误";
                        return false;
                    }
                }
                else
                {
                    receiveinfo = "邮箱账户不存在";
                    message = "邮箱账户不存在";
                    return false;
                }
            }
            else
            {
                receiveinfo = "登录用户验证错误";
                message = "登录用户验证错误";
                return false;
            }

        }
        else
        {
        receiveinfo = API.SendEditMailUser(serverip, account, mailuser, mailpass, mailsize);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }


    /// <summary>
    /// 修改邮局域名
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="username"></param>
    /// <param name="account"></param>
    /// <param name="mailuser"></param>
    /// <param name="maildomain"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool EditMailDomain(string serverip, string serverpoint, string pass, string username, string account, string mailuser, string maildomain, out string message, out string receiveinfo)
    {
        if (Yi.Sales())
        {
            if (Yi.ChkMail(username, account) == true)
            {
                Send.IP(serverip);
                Send.Point(serverpoint);
                Send.PassWord(pass);
                Send.CMD("editmaildomain");
                Send.Add(account);
                // Both the account's current stored domain and the new one are sent; the new value
                // passes through Yi.chktxt before it is sent and recorded.
                Send.Add(Yi.GetMailDomain(account));
                Send.Add(Yi.chktxt(maildomain));
                Send.Send();
                receiveinfo = Send.ReceiveInfo;
                message = Send.Message;

                if (Send.Code == 1000)
                {
                    Yi.EditMailDomain(username, account, Yi.chktxt(maildomain));

                    //写入数据库
                    return true;
                }
                else
                {
                    return false;
                }

            }
            else
            {
                receiveinfo = "登录用户验证错误";
                message = "登录用户验证错误";
                return false;
            }

        }
        else
        {
        receiveinfo = API.SendEditMailDomain(serverip, account, mailuser, maildomain);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }

    }
    /// <summary>
    /// 删除用户邮箱
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="username"></param>
    /// <param name="account"></param>
    /// <param name="mailuser"></param>
    /// <param name="maildomain"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool DelMailUser(string serverip, string serverpoint, string pass, string username, string account,string mailuser,string maildomain,out string message,out string receiveinfo)
    {
        if (Yi.Sales())
        {
            if (Yi.ChkMail(username, account) == true)
            {
                // The mailbox must exist. maildomain comes from the caller, unlike add and edit,
                // which read the domain from the account.
                if (!Yi.IsNewMailUser(username, account, mailuser))
                {
                    Send.IP(serverip);
                    Send.Point(serverpoint);
                    Send.PassWord(pass);
                    Send.CMD("delmailuser");
                    Send.Add(mailuser);
                    Send.Add(maildomain);
                    Send.Send();
                    receiveinfo = Send.ReceiveInfo;
                    message = Send.Message;

                    if (Send.Code == 1000)
                    {
                        // The local record is removed only after the server confirms the deletion.
                        Yi.DelMailUser(username, account, mailuser);

                        //写入数据库
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    receiveinfo = "邮箱账户不存在";
                    message = "邮箱账户不存在";
                    return false;
                }

            }
            else
            {
                receiveinfo = "登录用户验证错误";
                message = "登录用户验证错误";
                return false;
            }

        }
        else
        {
        receiveinfo = API.SendDelMailUser(serverip, account, mailuser);
                message = API.GetMessage(receiveinfo);
                if (API.GetCode(receiveinfo) == "1000")
                {
                    return true;
                }
                else
                {
                    return false;
                }
        }
    }
    /// <summary>
    /// 返回账户邮箱信息
    /// </summary>
    /// <param name="username"></param> 
    /// <param name="account"></param>
    public string GetMailUserInfo(string username,string account)
    {
        if (Yi.Sales())
        {
        try
        {
            string newmail = null;
            // Each row becomes "user,password,size|"; with no rows the result is null, and a query
            // error gives "". The query overwrites the shared dt.
            Getdata.AddParameter("@username", username, System.Data.DbType.String, 50, ParameterDirection.Input);
Getdata.AddParameter("@account", account, System.Data.DbType.String, 50, ParameterDirection.Input);
            dt=Getdata.gettable("select mailuser,mailpass,mailsize from [soldenex_maillist] where username = @username and account = @account");
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                newmail = newmail + Yi.chktxt(dt.Rows[i].ItemArray.GetValue(0).ToString()) + ",";
                newmail = newmail + Yi.chktxt(dt.Rows[i].ItemArray.GetValue(1).ToString()) + ",";
                newmail = newmail + Yi.chktxt(dt.Rows[i].ItemArray.GetValue(2).ToString()) + "|";
            }
            return newmail;
            
        }
        catch
        {
            return "";
        }
        }
        else
        {
        // API path returns only the info part of the reply.
        return API.GetInfo(API.SendGetMailInfo(account));
        }
    }

    /// <summary>
    /// 重起IIS服务
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="method"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool IISReset(string serverip, string serverpoint, string pass, string method, out string message, out string receiveinfo)
    {
        // Always direct; method is the only argument.
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        Send.CMD("iisreset");
        Send.Add(method);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 重启服务
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="servername"></param>
    /// <param name="method"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool ResetService(string serverip, string serverpoint, string pass, string servername, string method, out string message, out string receiveinfo)
    {
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        // The lowercased service name is itself the command word, with method as its only
        // argument.
        Send.CMD(servername.ToLower());
        Send.Add(method);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 更改结束日期
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="endtime"></param>
    /// <param name="account"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool EditEndtime(string serverip, string serverpoint, string pass, string endtime, string account, out string message, out string receiveinfo)
    {
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        // Sent in order end time, account.
        Send.CMD("editendtime");
        Send.Add(endtime);
        Send.Add(account);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 更改主机类型
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="hosttype"></param>
    /// <param name="account"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool EditHost(string serverip, string serverpoint, string pass, string hosttype, string account, out string message, out string receiveinfo)
    {
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        // Sent in order host type, account.
        Send.CMD("edithosttype");
        Send.Add(hosttype);
        Send.Add(account);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }


    }

    /// <summary>
    /// 备份站点
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="account"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool BackupSite(string serverip, string serverpoint, string pass, string account, out string message, out string receiveinfo)
    {
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        // Always direct; the site is addressed by account.
        Send.CMD("backupsite");
        Send.Add(account);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// 备份数据库
    /// </summary>
    /// <param name="serverip"></param>
    /// <param name="serverpoint"></param>
    /// <param name="pass"></param>
    /// <param name="method"></param>
    /// <param name="message"></param>
    /// <param name="receiveinfo"></param>
    /// <returns></returns>
    public bool BackupDatabase(string serverip, string serverpoint, string pass, string method, out string message, out string receiveinfo)
    {
        Send.IP(serverip);
        Send.Point(serverpoint);
        Send.PassWord(pass);
        // Always direct; method is the only argument.
        Send.CMD("backupdatabase");
        Send.Add(method);
        Send.Send();
        receiveinfo = Send.ReceiveInfo;
        message = Send.Message;
        if (Send.Code == 1000)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    
    /// <summary>
    /// 会话测试
    /// </summary>
    /// <returns></returns>
    public string abc()
    {
          // Writes a fixed value into the session and reads it back; when the request has no
          // session state, Session is null and this line throws.
          System.Web.HttpContext.Current.Session["sessiontest"] = "abc11212";
          return System.Web.HttpContext.Current.Session["sessiontest"].ToString();
    }

}
}
