/*
 * Lists the logged-in customer's web hosting accounts from soldenex_webhost, ten per page,
 * filtered by query-string values. Each filter is URL-decoded, passed through Api.chktxt and bound
 * as a LIKE or date parameter. The sort column and direction are checked before being joined into
 * the ORDER BY text. The pager links carry the same filters, so moving between pages keeps them.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;

namespace renvazo
{
    public class my_myhost : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        mypage page = new mypage();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();
        protected HtmlForm form1;
        protected Repeater myhostlist;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        /// <summary>
        /// Rows per page, used both for the page count and for the row offset.
        /// </summary>
        public int pagesize = 10;

        private string keyword;
        private string sletter;
        private string serverip;
        private string host;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totalhost;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["soldenex"] == null)
            {
                Response.Redirect("../login.aspx");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
            try
            {
                // A missing or non-numeric page parameter makes int.Parse throw, and the page
                // falls back to 1.
                pagenow = int.Parse(Request["page"]);
            }
            catch
            {
                pagenow = 1;
            }
            try
            {
                // When a parameter is absent, Request returns null and ToString throws, so each
                // filter falls back to an empty string, which the % wildcards then make match
                // anything.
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
                serverip = Api.chktxt(Server.UrlDecode(Request["serverip"].ToString()));
            }
            catch
            {
                serverip = "";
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
            if (sdate == "" )
            {
                // Without dates, the range runs from ten years before now to ten years after, so
                // only start times within that window pass.
                sdate = DateTime.Now.AddYears(-10).ToString();
            }
            if (edate == "")
            {
                edate = DateTime.Now.AddYears(10).ToString();
            }
            // sort is joined into the SQL text rather than bound, so any value with characters
            // other than letters, digits and underscores, such as "id desc", is replaced by "id".
            if (string.IsNullOrEmpty(sort) || !Regex.IsMatch(sort, "^[A-Za-z0-9_]+$"))
            {
                sort="id";
            }
            // Only "asc" or "ASC" is kept; any other value, including an empty one, becomes
            // "desc".
            if (orderby != "asc" && orderby != "ASC")
            {
                orderby = "desc";
            }
            // The keyword is bound twice under two names, one for account and one for orderid, and
            // each copy is wrapped in %: "web" becomes "%web%".
            Getdata.AddParameter("@keyword1", "%" + keyword + "%", DbType.String, 0, ParameterDirection.Input);
            Getdata.AddParameter("@keyword2", "%" + keyword + "%", DbType.String, 0, ParameterDirection.Input);
            Getdata.AddParameter("@username", Session["soldenex"].ToString(), DbType.String, 0, ParameterDirection.Input);
            // sletter matches only at the start of the account name: "a" becomes "a%".
            Getdata.AddParameter("@sletter", sletter + "%", DbType.String, 0, ParameterDirection.Input);
            Getdata.AddParameter("@host", "%" + host + "%", DbType.String, 0, ParameterDirection.Input);
            Getdata.AddParameter("@serverip", "%" + serverip + "%", DbType.String, 0, ParameterDirection.Input);
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            string sql, countsql;
            int pagecount;
            sql="select * from [soldenex_webhost] where (account like @keyword1 or orderid like @keyword2) and username = @username and account like @sletter and host like @host and serverip like @serverip and starttime >= @sdate and starttime <= @edate order by "+sort+" "+orderby+"";
            countsql="select count(*) from [soldenex_webhost] where (account like @keyword1 or orderid like @keyword2) and username = @username and account like @sletter and host like @host and serverip like @serverip and starttime >= @sdate and starttime <= @edate";
            // The count query uses the same parameters as the list query, so the page count and
            // the total follow the same filters.
            pagecount = Api.GetPageCount(Getdata.getnum(countsql), pagesize);
            totalhost = Getdata.getnum(countsql).ToString();
            // A page outside 1 to pagecount shows the first page; for example, asking for page 7
            // when there are three pages gives page 1.
            if (pagenow < 1 || pagenow > pagecount)
            {
                pagenow = 1;
            }
            // The pager link repeats every filter, URL-encoded, and ends with "&" so that a
            // further parameter can follow.
            pagelist = page.getpage(10, pagenow, pagecount, "?keyword=" + Server.UrlEncode(keyword) + "&sletter=" + Server.UrlEncode(sletter) + "&serverip=" + Server.UrlEncode(serverip) + "&host=" + Server.UrlEncode(host) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
            // Only one page of rows is fetched: page 3 starts at (3 - 1) * 10 = 20 and takes 10
            // rows.
            myhostlist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            myhostlist.DataBind();
        }
        /// <summary>
        /// Passes a row's server ip and path to Yi.GetServerName and returns the name it gives.
        /// </summary>
        public string getservername(string serverip, string serverpath)
        {
            return Yi.GetServerName(serverip, serverpath);
        }
    }
}
