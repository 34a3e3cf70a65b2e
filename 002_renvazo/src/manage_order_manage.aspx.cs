/*
 * Lists orders for administrators with filtering, sorting, totals and paging. Query-string values
 * for keyword, status, date range, sort column and direction are read with fallbacks and
 * normalized. They are then bound as parameters shared by three queries: the page of rows, the row
 * count, and the sum of shoppay. The count drives page clamping and the pager links, which carry
 * every filter forward so moving between pages keeps the same search. The current page of rows is
 * bound to the Orderlist repeater.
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
    public class manage_order_manage : System.Web.UI.Page
    {
        /// <summary>
        /// Rows per page. It sets both the page count and the row offset, so page 3 starts after 20
        /// rows.
        /// </summary>
        public int pagesize = 10;

        Soldenex Yi = new Soldenex();
        mypage page = new mypage();
        public HostApi Api = new HostApi();

        SoldenexData Getdata = new SoldenexData();

        protected HtmlForm form1;
        protected Repeater Orderlist;

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        private string keyword;
        private string status;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;

        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totalorder;
        public string total;
        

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
                // When the query value is absent, Request returns null and ToString throws, so the
                // catch stores an empty string. The same pattern applies to every filter below.
                keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
            }
            catch
            {
                keyword = "";
            }


            try
            {
                status = Api.chktxt(Server.UrlDecode(Request["status"].ToString()));
            }
            catch
            {
                status = "";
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
                // An empty start date becomes ten years before now, and an empty end date ten
                // years after. The range therefore covers every order in practice when no dates
                // are given.
                sdate = DateTime.Now.AddYears(-10).ToString();
            }


            if (edate == "")
            {
                edate = DateTime.Now.AddYears(10).ToString();
            }


            // The sort column is joined directly into ORDER BY, so only letters, digits and
            // underscores are accepted. Anything else, or nothing, sorts by id.
            if (sort == "" || !System.Text.RegularExpressions.Regex.IsMatch(sort, "^[A-Za-z0-9_]+$"))
            {
                sort = "id";
            }


            // Any direction other than asc, in any letter case, becomes desc. For example, "ASC"
            // stays ascending, while "up" or "" gives descending.
            if (orderby.ToLower() != "asc")
            {
                orderby = "desc";
            }

            // end


            Getdata.AddParameter("@keyword1", "%" + keyword + "%", DbType.String, 100, ParameterDirection.Input);
            // The keyword is bound three times under separate names because the WHERE clause tests
            // ordernum, username and shopname, each with its own placeholder. The surrounding %
            // signs make an empty keyword match every row.
            Getdata.AddParameter("@keyword2", "%" + keyword + "%", DbType.String, 100, ParameterDirection.Input);
            Getdata.AddParameter("@keyword3", "%" + keyword + "%", DbType.String, 100, ParameterDirection.Input);
            // Status is also wrapped in %, so an empty status matches all statuses and a value
            // matches any status containing it.
            Getdata.AddParameter("@status", "%" + status + "%", DbType.String, 100, ParameterDirection.Input);
            // The date strings are passed with DbType.DateTime, so they must be in a form that
            // converts to a date, such as DateTime.ToString output.
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            // All three statements share one WHERE clause and run on this Getdata with no further
            // AddParameter calls, so the count, sum and rows describe the same set of orders.
            string sql = "select * from [soldenex_order] where (ordernum like @keyword1 or username like @keyword2 or shopname like @keyword3) and status like @status and addtime >= @sdate and addtime <= @edate order by " + sort + " " + orderby;
            string sqlcount = "select count(*) from [soldenex_order] where (ordernum like @keyword1 or username like @keyword2 or shopname like @keyword3) and status like @status and addtime >= @sdate and addtime <= @edate";
            string sqlsum = "select sum(shoppay) from [soldenex_order] where (ordernum like @keyword1 or username like @keyword2 or shopname like @keyword3) and status like @status and addtime >= @sdate and addtime <= @edate";


            //分页参数


            int count = Api.GetPageCount(Getdata.getnum(sqlcount), pagesize);

            // totalorder and total are the number of matching orders and the sum of their shoppay,
            // shown alongside the list.
            totalorder = Getdata.getnum(sqlcount).ToString();
            total = Getdata.getnum(sqlsum).ToString();
            // Out-of-range pages reset to 1. For example, page 7 when the count gives 3 pages
            // shows page 1. When no rows match and count is 0, page 1 is also kept, because 1 > 0.
            if (pagenow < 1 || pagenow > count)
            {
                pagenow = 1;
            }


            // The base link repeats every filter URL-encoded and ends with "&" so further
            // parameters can be appended after the filters.
            pagelist = page.getpage(10, pagenow, count, "?keyword=" + Server.UrlEncode(keyword) + "&status=" + Server.UrlEncode(status) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");






            // The row offset is (pagenow - 1) * pagesize. For example, page 2 skips 10 rows and
            // takes the next 10.
            Orderlist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            //end

            Orderlist.DataBind();


        }
    }
}
