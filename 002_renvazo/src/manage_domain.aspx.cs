/*
 * Admin domain list with filters on keyword (matched against sld or username), sld, tld, domain
 * api, a registration date range, and a chosen sort column and direction. Each filter comes from
 * the query string with an empty fallback. Defaults are then applied and the sort inputs narrowed
 * before any SQL is built. Dates and the sld pattern are bound as parameters on Getdata, the other
 * filters are written in with quotes doubled, and the same where clause feeds both the count and
 * the paged select. The page links repeat every filter, so moving between pages keeps the search.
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
    public class manage_domain_manage : System.Web.UI.Page
    {
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        Soldenex Yi = new Soldenex();
        mypage page = new mypage();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();

        string keyword;
        string sld;
        string tld;
        string domainapi;
        string sdate;
        string edate;
        string sort;
        string orderby;

        public int pagesize = 10;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totaldomain;

        protected HtmlForm form1;
        protected Repeater Domainlist;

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
                // '%...%' patterns treat as match-all.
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
            // With no dates given, the range runs from ten years ago to ten years ahead, so any
            // registration time in that window passes.
            if (sdate == "") { sdate = System.DateTime.Now.AddYears(-10).ToString(); }
            if (edate == "") { edate = System.DateTime.Now.AddYears(10).ToString(); }
            if (sort == "") { sort = "id"; }
            if (orderby == "") { orderby = "desc"; }
            // sort is spliced into order by as a column name, so only letters, digits and
            // underscores pass; "regtime desc" contains a space and becomes id.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sort ?? "", "^[A-Za-z0-9_]+$")) { sort = "id"; }
            // Only these four exact spellings are kept, so "Asc" falls back to desc.
            if (orderby != "asc" && orderby != "desc" && orderby != "ASC" && orderby != "DESC") { orderby = "desc"; }
            // The dates are bound as DateTime parameters rather than written into the SQL text;
            // they are added before the count and the select, both of which reference @sdate and
            // @edate.
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            // The wildcards go around the value here because the SQL itself only says sld like
            // @sld.
            Getdata.AddParameter("@sld", "%" + sld + "%", DbType.String, 0, ParameterDirection.Input);
            string skeyword = (keyword ?? "").Replace("'", "''");
            string stld = (tld ?? "").Replace("'", "''");
            string sdomainapi = (domainapi ?? "").Replace("'", "''");
            string sql = "select * from [soldenex_domain] where (sld like '%" + skeyword + "%' or username like '%" + skeyword + "%') and sld like @sld and tld like '%" + stld + "%' and domainapi like '%" + sdomainapi + "%' and regtime >=@sdate and regtime <= @edate order by " + sort + " " + orderby;
            string csql = "select count(*) from [soldenex_domain] where (sld like '%" + skeyword + "%' or username like '%" + skeyword + "%') and sld like @sld and tld like '%" + stld + "%' and domainapi like '%" + sdomainapi + "%' and regtime >=@sdate and regtime <= @edate";
            // This local pagecount is the one the range check and the page links use.
            int pagecount = Api.GetPageCount(Getdata.getnum(csql), pagesize);
            totaldomain = Getdata.getnum(csql).ToString();
            if (pagenow < 1 || pagenow > pagecount)
            {
                pagenow = 1;
            }
            // Every filter is URL-encoded so values with spaces or & come back intact through
            // Request on the next page.
            pagelist = page.getpage(10, pagenow, pagecount, "?keyword=" + Server.UrlEncode(keyword) + "&sld=" + Server.UrlEncode(sld) + "&tld=" + Server.UrlEncode(tld) + "&domainapi=" + Server.UrlEncode(domainapi) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
            // Page 4 with pagesize 10 skips 30 rows and takes the next 10.
            Domainlist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Domainlist.DataBind();
        }
    }
}
