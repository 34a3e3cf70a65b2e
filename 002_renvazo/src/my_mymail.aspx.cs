/*
 * Lists the signed-in user's rows from soldenex_mail, narrowed by query-string filters on account
 * text, starting letter, server IP and start-time range, sorted and shown ten per page in the
 * Maillist repeater. Page_Load checks the session and fills the site strings the markup prints. It
 * then normalizes each filter, binds the filters as parameters on Getdata, counts matches for
 * paging and the total, and binds the requested page. The same filters are URL-encoded into the
 * pager link, so moving between pages keeps the search.
 */
namespace renvazo
{
    using System;
    using System.Data;
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using soldenex.com;

    public class my_mymail : Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater Maillist;
        private Soldenex Yi = new Soldenex();
        private SoldenexData Getdata = new SoldenexData();
        public HostApi Api = new HostApi();
        public string copyright;
        public int pagecount;
        public int pagenow;
        public string pagelist;
        public int pagesize = 10;
        private mypage page = new mypage();
        public string sitedescription;
        public string sitekeyword;
        public string sitemenu;
        public string sitetitle;
        public string skin;
        public string totalmail;
        private string keyword;
        private string sletter;
        private string serverip;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The session value is the username the queries filter on. Without it the request is
            // redirected and ended, so the later ToString on the session value never meets null.
            if (base.Session["soldenex"] == null)
            {
                base.Response.Redirect("../login.aspx");
                base.Response.End();
            }
            this.sitetitle = this.Yi.GetTitle();
            this.sitekeyword = this.Yi.GetKeyword();
            this.sitedescription = this.Yi.GetDescription();
            this.sitemenu = this.Api.SetMenu();
            this.copyright = this.Api.SetCopyright();
            this.skin = this.Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
            try
            {
                // A missing or non-numeric page makes int.Parse throw and gives page 1. Numbers
                // out of range are corrected only after counting.
                this.pagenow = int.Parse(base.Request["page"]);
            }
            catch
            {
                this.pagenow = 1;
            }
            // An absent parameter is null, so ToString throws and the catch yields an empty
            // string; every filter below therefore ends up non-null.
            try
            {
                this.keyword = this.Api.chktxt(base.Server.UrlDecode(base.Request["keyword"].ToString()));
            }
            catch
            {
                this.keyword = "";
            }
            try
            {
                this.sletter = this.Api.chktxt(base.Server.UrlDecode(base.Request["sletter"].ToString()));
            }
            catch
            {
                this.sletter = "";
            }
            try
            {
                this.serverip = this.Api.chktxt(base.Server.UrlDecode(base.Request["serverip"].ToString()));
            }
            catch
            {
                this.serverip = "";
            }
            try
            {
                this.sdate = this.Api.chktxt(base.Server.UrlDecode(base.Request["sdate"].ToString()));
            }
            catch
            {
                this.sdate = "";
            }
            try
            {
                this.edate = this.Api.chktxt(base.Server.UrlDecode(base.Request["edate"].ToString()));
            }
            catch
            {
                this.edate = "";
            }
            try
            {
                this.sort = this.Api.chktxt(base.Server.UrlDecode(base.Request["sort"].ToString()));
            }
            catch
            {
                this.sort = "";
            }
            try
            {
                this.orderby = this.Api.chktxt(base.Server.UrlDecode(base.Request["orderby"].ToString()));
            }
            catch
            {
                this.orderby = "";
            }
            // An empty range becomes ten years either side of the current time, which in practice
            // lifts the date limit.
            if (this.sdate == "")
            {
                this.sdate = DateTime.Now.AddYears(-10).ToString();
            }
            if (this.edate == "")
            {
                this.edate = DateTime.Now.AddYears(10).ToString();
            }
            if (this.sort == "")
            {
                this.sort = "id";
            }
            if (this.orderby == "")
            {
                this.orderby = "desc";
            }
            // Sort and direction are concatenated into ORDER BY rather than bound, so only a name
            // of letters, digits and underscores is kept; "starttime desc" contains a space and
            // falls back to "id".
            if (this.sort == null || !System.Text.RegularExpressions.Regex.IsMatch(this.sort, "^[A-Za-z0-9_]+$"))
            {
                this.sort = "id";
            }
            // Only asc or desc, in any letter case, is kept; anything else becomes desc.
            if (!string.Equals(this.orderby, "asc", StringComparison.OrdinalIgnoreCase) && !string.Equals(this.orderby, "desc", StringComparison.OrdinalIgnoreCase))
            {
                this.orderby = "desc";
            }
            this.Getdata.AddParameter("@username", base.Session["soldenex"].ToString(), DbType.String, 50, ParameterDirection.Input);
            // The keyword gets % on both sides for a substring match, but the letter gets only a
            // trailing one, so sletter "m" becomes "m%" and keeps accounts that begin with m.
            this.Getdata.AddParameter("@keyword", "%" + this.keyword + "%", DbType.String, 255, ParameterDirection.Input);
            this.Getdata.AddParameter("@sletter", this.sletter + "%", DbType.String, 255, ParameterDirection.Input);
            this.Getdata.AddParameter("@serverip", "%" + this.serverip + "%", DbType.String, 255, ParameterDirection.Input);
            this.Getdata.AddParameter("@sdate", this.sdate, DbType.DateTime, 0, ParameterDirection.Input);
            this.Getdata.AddParameter("@edate", this.edate, DbType.DateTime, 0, ParameterDirection.Input);
            string sql = "select * from [soldenex_mail] where username = @username and account like @keyword and account like @sletter and serverip like @serverip and starttime >= @sdate and starttime <= @edate order by " + this.sort + " " + this.orderby;
            string sqlcount = "select count(*) from [soldenex_mail] where username = @username and account like @keyword and account like @sletter and serverip like @serverip and starttime >= @sdate and starttime <= @edate";
            int pagecount = this.Api.GetPageCount(this.Getdata.getnum(sqlcount), this.pagesize);
            this.totalmail = this.Getdata.getnum(sqlcount).ToString();
            // Any page below 1 or past the page count goes back to page 1, not to the nearest
            // valid page.
            if ((this.pagenow < 1) || (this.pagenow > pagecount))
            {
                this.pagenow = 1;
            }
            this.pagelist = this.page.getpage(10, this.pagenow, pagecount, "?keyword=" + base.Server.UrlEncode(this.keyword) + "&sletter=" + base.Server.UrlEncode(this.sletter) + "&serverip=" + base.Server.UrlEncode(this.serverip) + "&sdate=" + base.Server.UrlEncode(this.sdate) + "&edate=" + base.Server.UrlEncode(this.edate) + "&sort=" + base.Server.UrlEncode(this.sort) + "&orderby=" + base.Server.UrlEncode(this.orderby) + "&");
            // The offset is (pagenow - 1) * pagesize, so page 3 asks for 10 rows starting at row
            // 20.
            this.Maillist.DataSource = this.Getdata.gettable(sql, (this.pagenow - 1) * this.pagesize, this.pagesize).DefaultView;
            this.Maillist.DataBind();
        }
    }
}
