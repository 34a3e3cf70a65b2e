/*
 * Admin list of news items with search, date range, sorting and paging. Page_Load requires the
 * "myyiran" session key and reads page, keyword, newstype, sdate, edate, sort and orderby from the
 * request. It fills in defaults, builds matching list and count queries over soldenex_news, and
 * binds one page of rows to Newslist. pagelist holds the pager markup from getpage, with every
 * filter carried in the link query string so that paging keeps the search. GetInfo shortens long
 * text for the repeater.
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

namespace renvazo
{
    public class manage_news_manage : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private mypage page = new mypage();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public int pagesize = 10;
        private string keyword;
        private string newstype;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string total;
        protected HtmlForm form1;
        protected Repeater Newslist;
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
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            try
            {
                // A missing or non-numeric page value throws here and falls back to 1. Numbers out
                // of range are corrected later, once the page count is known.
                pagenow = int.Parse(Request["page"]);
            }
            catch
            {
                pagenow = 1;
            }
            try
            {
                // An absent parameter makes Request[...] null, so ToString throws and the catch
                // sets an empty string. The same pattern repeats for each filter below.
                keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
            }
            catch
            {
                keyword = "";
            }
            try
            {
                newstype = Api.chktxt(Server.UrlDecode(Request["newstype"].ToString()));
            }
            catch
            {
                newstype = "";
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
            string listquery;
            string totalquery;
            int pageCount;
            if (sdate == "")
            {
                // An empty range becomes ten years before now to ten years after now, written in
                // the server culture's date format. These strings are then added as DateTime
                // parameters.
                sdate=System.DateTime.Now.AddYears(-10).ToString();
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
            // sort is placed directly in the ORDER BY text, so only letters, digits and
            // underscores are allowed. Anything else, such as "id desc", falls back to id.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sort, "^[A-Za-z0-9_]+$"))
            {
                sort = "id";
            }
            // Any value other than asc, in any letter case, becomes desc, so the direction is
            // always one of those two words.
            if (orderby.ToLower() != "asc")
            {
                orderby = "desc";
            }
            // Doubling the quotes keeps the text inside the quoted LIKE literal. An empty keyword
            // gives '%%', which matches any non-null text.
            string safekeyword = keyword.Replace("'", "''");
            string safenewstype = newstype.Replace("'", "''");
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            listquery = "select * from [soldenex_news] where (title like '%" + safekeyword + "%' or info like '%" + safekeyword + "%') and newstype like '%" + safenewstype + "%' and addtime >= @sdate and addtime <= @edate order by " + sort + " " + orderby;
            totalquery = "select count(*) from [soldenex_news] where (title like '%" + safekeyword + "%' or info like '%" + safekeyword + "%') and newstype like '%" + safenewstype + "%' and addtime >= @sdate and addtime <= @edate";
            // The count query runs twice: here for GetPageCount and on the next line for total.
            pageCount = Api.GetPageCount(Getdata.getnum(totalquery), pagesize);
            total = Getdata.getnum(totalquery).ToString();
            // Page 0 or a page past the last resets to 1. When the page count is 0, every page
            // number fails this check and becomes 1.
            if (pagenow < 1 || pagenow > pageCount)
            {
                pagenow = 1;
            }
            pagelist = page.getpage(10, pagenow, pageCount, "?keyword=" + Server.UrlEncode(keyword) + "&newstype=" + Server.UrlEncode(newstype) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
            // Page 3 with pagesize 10 passes 20 and 10, the offset of that page's first row and
            // the number of rows.
            Newslist.DataSource = Getdata.gettable(listquery, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Newslist.DataBind();
        }
        public string GetInfo(string info)
        {
            // Text longer than 100 characters is cut to its first 100 and "……" is appended, so 150
            // characters become 100 plus the marker. Text of 100 or fewer characters is returned
            // unchanged, and a null argument throws.
            if (info.Length > 100)
            {
                return info.Substring(0, 100) + "……";
            }
            else
            {
                return info;
            }
        }
    }
}
