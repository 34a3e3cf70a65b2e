/*
 * Admin list of web-hosting accounts. It filters on a keyword matched against account, username,
 * server IP, pool name or order id, plus an account prefix letter, a host substring, a start-time
 * range, and a chosen sort column and direction. Filters come from the query string with empty
 * fallbacks and are then given defaults and narrowed. The dates are bound as parameters and the
 * rest written in with quotes doubled, and one where clause serves both the count and the paged
 * select. The markup resolves each row's server through getservername.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo
{
    public class manage_host_manage : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        mypage page = new mypage();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        string keyword;
        string sletter;
        string host;
        string sdate;
        string edate;
        string sort;
        string orderby;

        public int pagesize = 10;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totalhost;

        protected HtmlForm form1;
        protected Repeater Hostlist;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null)
            {
                Response.Redirect("admin_login.aspx");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            try
            {
                // A missing or non-numeric page value falls back to 1.
                pagenow = int.Parse(Request["page"]);
            }
            catch
            {
                pagenow = 1;
            }
            try
            {
                // Each lookup throws on a missing key and falls back to empty, which the like
                // patterns treat as match-all.
                keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
            }
            catch
            {
                keyword = "";
            }
            try
            {
                sletter = Api.chktxt(Server.UrlDecode(Request["sletter"].ToString()));
            }
            catch
            {
                sletter = "";
            }
            try
            {
                host = Api.chktxt(Server.UrlDecode(Request["host"].ToString()));
            }
            catch
            {
                host = "";
            }
            try
            {
                sdate = Api.chktxt(Server.UrlDecode(Request["sdate"].ToString()));
            }
            catch
            {
                sdate = "";
            }
            try
            {
                edate = Api.chktxt(Server.UrlDecode(Request["edate"].ToString()));
            }
            catch
            {
                edate = "";
            }
            try
            {
                sort = Api.chktxt(Server.UrlDecode(Request["sort"].ToString()));
            }
            catch
            {
                sort = "";
            }
            try
            {
                orderby = Api.chktxt(Server.UrlDecode(Request["orderby"].ToString()));
            }
            catch
            {
                orderby = "";
            }
            // With no dates given, the window runs from ten years back to ten years ahead of now.
            if (sdate == "") { sdate = System.DateTime.Now.AddYears(-10).ToString(); }
            if (edate == "") { edate = System.DateTime.Now.AddYears(10).ToString(); }
            if (sort == "") { sort = "id"; }
            if (orderby == "") { orderby = "desc"; }
            // sort becomes part of order by as a bare column name, so anything other than letters,
            // digits and underscores resets it to id.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sort ?? "", "^[A-Za-z0-9_]+$")) { sort = "id"; }
            // Only the four exact spellings survive; any other value becomes desc.
            if (orderby != "asc" && orderby != "desc" && orderby != "ASC" && orderby != "DESC") { orderby = "desc"; }

            // Both queries reference @sdate and @edate, so these parameters are added before
            // getnum and gettable run.
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            string skeyword = (keyword ?? "").Replace("'", "''");
            string ssletter = (sletter ?? "").Replace("'", "''");
            string shost = (host ?? "").Replace("'", "''");
            // sletter gets only a trailing wildcard, so it matches accounts that start with it:
            // "a" matches "abc" but not "bac", and empty matches all.
            string sql = "select * from [soldenex_webhost] where (account like '%" + skeyword + "%' or username like '%" + skeyword + "%' or serverip like '%" + skeyword + "%' or poolname like '%" + skeyword + "%' or orderid like '%" + skeyword + "%') and account like '" + ssletter + "%' and host like '%" + shost + "%' and starttime >= @sdate and starttime <= @edate order by " + sort + " " + orderby;
            string csql = "select count(*) from [soldenex_webhost] where (account like '%" + skeyword + "%' or username like '%" + skeyword + "%' or serverip like '%" + skeyword + "%' or poolname like '%" + skeyword + "%' or orderid like '%" + skeyword + "%') and account like '" + ssletter + "%' and host like '%" + shost + "%' and starttime >= @sdate and starttime <= @edate";
            // This local pagecount drives the range check and the page links below.
            int pagecount = Api.GetPageCount(Getdata.getnum(csql), pagesize);
            totalhost = Getdata.getnum(csql).ToString();
            if (pagenow < 1 || pagenow > pagecount)
            {
                pagenow = 1;
            }
            // Filters are URL-encoded into the page links so every page keeps the same search.
            pagelist = page.getpage(10, pagenow, pagecount, "?keyword=" + Server.UrlEncode(keyword) + "&sletter=" + Server.UrlEncode(sletter) + "&host=" + Server.UrlEncode(host) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
            // Page 2 skips 10 rows and takes 10.
            Hostlist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Hostlist.DataBind();
        }

        /// <summary>
        /// Called from the markup for each row; it passes the row's server IP and path to
        /// GetServerName and returns its result.
        /// </summary>
        public string getservername(string serverip, string serverpath)
        {
            return Yi.GetServerName(serverip, serverpath);
        }
    }
}
