/*
 * Lists the logged-in customer's domains with filtering, sorting and paging. Query-string values
 * for keyword, sld, tld, registrar API, date range, sort column and direction are read with
 * fallbacks and normalized. They are bound as parameters shared by a row query and a count query,
 * both limited to the session user. The count sets page clamping and the pager links, which carry
 * the filters forward, and the current page of rows is bound to the mydomainlist repeater.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using soldenex.com;

namespace renvazo
{
    public class my_mydomain : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        SoldenexData Getdata = new SoldenexData();
        public HostApi Api = new HostApi();

        mypage page = new mypage();
        /// <summary>
        /// Rows per page, used for the page count and the row offset.
        /// </summary>
        public int pagesize = 10;

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;


        private string keyword;
        private string sld;
        private string tld;
        private string domainapi;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;

        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totaldomain;

        protected HtmlForm form1;
        protected Repeater mydomainlist;
        

        protected void Page_Load(object sender, EventArgs e)
        {


            // Without the soldenex customer session the request goes to the login page, and
            // nothing below runs.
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



            //param init
            try
            {
                // A missing or non-numeric page value makes int.Parse throw, and the catch falls
                // back to page 1.
                pagenow = int.Parse(Request["page"]);
            }
            catch
            {
                pagenow = 1;
            }


            try
            {
                // When a query value is absent, Request returns null and ToString throws, so the
                // catch stores an empty string. Each filter below follows the same pattern.
                keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
            }
            catch
            {
                keyword = "";
            }


            try
            {
                sld = Api.chktxt(Server.UrlDecode(Request["sld"].ToString()));
            }
            catch
            {
                sld = "";
            }


            try
            {
                tld = Api.chktxt(Server.UrlDecode(Request["tld"].ToString()));
            }
            catch
            {
                tld = "";
            }


            try
            {
                domainapi = Api.chktxt(Server.UrlDecode(Request["domainapi"].ToString()));
            }
            catch
            {
                domainapi = "";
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

            if (sdate == "")
            {
                // An empty start date becomes ten years ago and an empty end date ten years ahead,
                // so no date filter effectively covers all registrations.
                sdate = DateTime.Now.AddYears(-10).ToString();
            }


            if (edate == "")
            {
                edate = DateTime.Now.AddYears(10).ToString();
            }


            // The sort value is placed straight into ORDER BY, so only letters, digits and
            // underscores are accepted. Anything else sorts by id.
            if (sort == "" || !System.Text.RegularExpressions.Regex.IsMatch(sort, "^[A-Za-z0-9_]+$"))
            {
                sort = "id";
            }


            // Any direction other than asc, in any case, becomes desc.
            if (orderby.ToLower() != "asc")
            {
                orderby = "desc";
            }

            // end


            Getdata.AddParameter("@keyword", "%" + keyword + "%", DbType.String, 100, ParameterDirection.Input);
            Getdata.AddParameter("@tld", "%" + tld + "%", DbType.String, 100, ParameterDirection.Input);
            // Username is an exact match on the session user, which limits both queries to the
            // logged-in customer's own domains.
            Getdata.AddParameter("@username", Session["soldenex"].ToString(), DbType.String, 50, ParameterDirection.Input);
            Getdata.AddParameter("@domainapi", "%" + domainapi + "%", DbType.String, 100, ParameterDirection.Input);
            // The date strings are bound as DateTime parameters and compared with regtime.
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            // Both statements use the same WHERE clause and run on this Getdata with no further
            // AddParameter calls, so the count matches the rows being paged.
            string sql = "select * from [soldenex_domain] where sld like @keyword and tld like @tld and username = @username"
                + " and domainapi like @domainapi and regtime >= @sdate and regtime <= @edate order by " + sort + " " + orderby;
            string sqlcount = "select count(*) from [soldenex_domain] where sld like @keyword and tld like @tld and username = @username"
                + " and domainapi like @domainapi and regtime >= @sdate and regtime <= @edate";


            //分页参数


            int count = Api.GetPageCount(Getdata.getnum(sqlcount), pagesize);

            // totaldomain is the number of matching domains shown on the page.
            totaldomain = Getdata.getnum(sqlcount).ToString();
            // Out-of-range pages fall back to 1. For example, page 9 when only 2 pages exist shows
            // page 1, and with no matches page 1 is kept because 1 > 0.
            if (pagenow < 1 || pagenow > count)
            {
                pagenow = 1;
            }


            // The pager base link repeats every filter URL-encoded, ending in "&" so further
            // parameters can be appended.
            pagelist = page.getpage(10, pagenow, count, "?keyword=" + Server.UrlEncode(keyword) + "&sld=" + Server.UrlEncode(sld) + "&tld=" + Server.UrlEncode(tld) + "&domainapi=" + Server.UrlEncode(domainapi) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");






            // The offset is (pagenow - 1) * pagesize. For example, page 4 skips 30 rows and takes
            // 10.
            mydomainlist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            //end

            mydomainlist.DataBind();


        }
    }
}
