/*
 * Lists the signed-in user's own rows from soldenex_mssql, ten per page. The user name comes from
 * the soldenex session key and is written into both the row query and the count query, so a user
 * sees only rows whose username equals it. The filters, sort column, direction and page number
 * come from the query string and are reset to defaults when missing, and the date bounds go in as
 * parameters. The count query sizes the pager and clamps the page, and the chosen slice of rows is
 * bound to the Mssqllist repeater.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;
using Ajax;

namespace renvazo
{
    public class my_mydatamssql : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Requests without the soldenex session value go to ../login.aspx, which also means
            // the Session["soldenex"].ToString() call further down never sees null.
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
            Utility.RegisterTypeForAjax(typeof(yiranajax));
            // A missing page parameter makes int.Parse throw ArgumentNullException, and a value
            // such as "2a" throws FormatException; both end as page 1.
            try
            {
                pagenow = int.Parse(Request["page"]);
            }
            catch
            {
                pagenow = 1;
            }
            // Each text filter is URL-decoded, then passed through Api.chktxt. When its parameter
            // is missing, ToString on null throws and the catch sets the filter to an empty
            // string.
            try
            {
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
            // Missing date bounds default to ten years before and after now, so without a date
            // filter the range spans twenty years around the request time.
            if (sdate == "")
            {
                sdate = System.DateTime.Now.AddYears(-10).ToString(); 
            }
            if (edate == "")
            {
                edate = System.DateTime.Now.AddYears(10).ToString();
            }
            if (sort == "")
            {
                sort = "id";
            }
            if (orderby == "")
            {
                orderby = "desc";
            }
            // The sort name goes straight into ORDER BY, so it must contain only word characters:
            // "addtime" passes, while "addtime;x" falls back to id.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sort, "^\\w+$"))
            {
                sort = "id";
            }
            // The direction is compared without regard to case, and anything other than asc or
            // desc becomes desc.
            if (orderby.ToLower() != "asc" && orderby.ToLower() != "desc")
            {
                orderby = "desc";
            }
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            // Doubling single quotes keeps the session user name inside its quoted literal in the
            // WHERE clause.
            string username = Session["soldenex"].ToString().Replace("'", "''");
            string safekeyword = keyword.Replace("'", "''");
            string safesletter = sletter.Replace("'", "''");
            string safeserverip = serverip.Replace("'", "''");
            // Here keyword is matched anywhere in dataname only, and rows are limited to the
            // current user; sletter and serverip are matched at the start of their columns.
            string sqlstr = @"select * from [soldenex_mssql] where username = '" + username + "' and dataname like '%" + safekeyword + "%' and dataname like '" + safesletter + "%' and serverip like '" + safeserverip + "%' and addtime >= @sdate and addtime <= @edate order by " + sort + " " + orderby + "";
            // Repeats the row query's WHERE clause so that the total and the pages agree.
            string sqlstrnum = @"select count(*) from [soldenex_mssql] where username = '" + username + "' and dataname like '%" + safekeyword + "%' and dataname like '" + safesletter + "%' and serverip like '" + safeserverip + "%' and addtime >= @sdate and addtime <= @edate";
            // The page total comes from Api.GetPageCount with the row count and pagesize, and
            // totalmssql keeps the row count as text.
            int count = Api.GetPageCount(Getdata.getnum(sqlstrnum), pagesize);
            totalmssql = Getdata.getnum(sqlstrnum).ToString();
            // Pages outside 1 to count reset to 1, for example page=0, or page=99 on a two-page
            // result.
            if (pagenow < 1 || pagenow > count)
            {
                pagenow = 1;
            }
            // The pager links repeat all seven filters URL-encoded, so moving between pages keeps
            // the same search.
            pagelist = page.getpage(10, pagenow, count, "?keyword=" + Server.UrlEncode(keyword) + "&sletter=" + Server.UrlEncode(sletter) + "&serverip=" + Server.UrlEncode(serverip) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
            // Rows start at (pagenow - 1) * pagesize, so page 2 skips 10 rows and takes the next
            // 10.
            Mssqllist.DataSource = Getdata.gettable(sqlstr, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Mssqllist.DataBind();
        }

        protected HtmlForm form1;
        protected Repeater Mssqllist;
        public int pagesize = 10;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private mypage page = new mypage();
        public soldenex.com.HostApi Api = new HostApi();
        private soldenex.com.SoldenexData Getdata = new SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        private string keyword;
        private string sletter;
        private string serverip;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;

        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totalmssql;

    }
}
