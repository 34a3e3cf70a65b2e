/*
 * Admin listing of MSSQL databases from soldenex_mssql, driven by query-string filters and paging.
 * Page_Load normalises each filter, defaults blanks, and restricts the sort column and direction.
 * It builds a count and a select sharing the @sdate and @edate parameters, clamps pagenow against
 * the page count, builds pagelist, and binds one page of rows to Mssqlist.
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
using Ajax;
using soldenex.com;

namespace renvazo
{
    public partial class manage_mssql_manage : System.Web.UI.Page
    {
        /// <summary>
        /// Page size used both by Api.GetPageCount and for the row offset passed to gettable.
        /// </summary>
        public int pagesize = 10;
        Soldenex Yi = new Soldenex();

        mypage page = new mypage();
        public HostApi Api = new HostApi();      
        private SoldenexData Getdata = new SoldenexData();
        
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
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));


            // Any parse failure, from a missing, non-numeric or too-large page value, falls back
            // to page 1.
            try
            {
                pagenow = int.Parse(Request["page"]);
            }
            catch
            {
                pagenow = 1;
            }
            
            try
            {
                // Request returns null for an absent key, so ToString throws and the catch stores
                // ""; the same holds for each filter below.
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

            // Empty dates default to now minus and plus ten years, bounding addtime to a
            // twenty-year window.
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
            // sort is concatenated into ORDER BY, so anything other than letters, digits and
            // underscores, such as "addtime desc", reverts to id.
            if (sort == null || !System.Text.RegularExpressions.Regex.IsMatch(sort, "^[A-Za-z0-9_]+$"))
            {
                sort = "id";
            }
            // Case matters: "asc" and "ASC" stay ascending, while "Asc" or any other text becomes
            // desc.
            if (orderby != "asc" && orderby != "ASC")
            {
                orderby = "desc";
            }

            string sql;
            string countsql;
            int count;
            string sqlkeyword = sqltxt(keyword);
            string sqlsletter = sqltxt(sletter);
            string sqlserverip = sqltxt(serverip);

            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);

            sql = "select * from [soldenex_mssql] where (dataname like '%" + sqlkeyword + "%' or username like '%" + sqlkeyword + "%') and dataname like '" + sqlsletter + "%' and serverip like '" + sqlserverip + "%' and addtime >= @sdate and addtime <= @edate order by " + sort + " " + orderby + "";
            countsql = "select count(*) from [soldenex_mssql] where (dataname like '%" + sqlkeyword + "%' or username like '%" + sqlkeyword + "%') and dataname like '" + sqlsletter + "%' and serverip like '" + sqlserverip + "%' and addtime >= @sdate and addtime <= @edate";
            // The count query runs twice through getnum: once for the page count and once for
            // totalmssql.
            count = Api.GetPageCount(Getdata.getnum(countsql), pagesize);
            totalmssql = Getdata.getnum(countsql).ToString();


            // With no rows, a count of 0 sends every pagenow back to 1.
            if (pagenow < 1 || pagenow > count)
            {
                pagenow = 1;
            }

            // Every filter is URL-encoded into the pager's base query, ending in '&' so the pager
            // can append more.
            pagelist = this.page.getpage(10, pagenow, count, "?keyword=" + Server.UrlEncode(keyword) + "&sletter=" + Server.UrlEncode(sletter)+ "&serverip=" + Server.UrlEncode(serverip)+ "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");

            // Offset is (pagenow - 1) * pagesize; page 2 passes offset 10 and size 10.
            Mssqlist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Mssqlist.DataBind();
        }

        private string sqltxt(string txt)
        {
            // null becomes ""; otherwise each ' is doubled so the value cannot end its LIKE
            // literal early.
            return txt == null ? "" : txt.Replace("'", "''");
        }
    }
}
