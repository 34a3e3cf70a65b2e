/*
 * Admin list of site pools filtered by pool name and server IP, ten rows per page. Filters come
 * from the query string with empty fallbacks, and one count query sets the page count. The
 * requested page is clamped before the data query fetches its slice. The page links carry both
 * filters, so paging keeps the search.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo.manage
{
	public class pool_manage : System.Web.UI.Page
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
        string serverip;

		public int pagesize = 10;
		public int pagenow;
		public int pagecount;
        public string pagelist;
        public string totalpool;

		protected HtmlForm form1;
		protected Repeater Poollist;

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
            Utility.RegisterTypeForAjax(typeof(global::soldenex.com.yiranajax));
			try
			{
				// A missing or non-numeric page value throws here and falls back to page 1.
				pagenow = int.Parse(Request["page"]);
			}
			catch
			{
				pagenow = 1;
			}
			try
			{
				// A missing keyword makes ToString throw on null, so it becomes empty, which like
				// '%%' treats as match-all.
				keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
			}
			catch
			{
                keyword = "";
			}
            try
            {
                serverip = Api.chktxt(Server.UrlDecode(Request["serverip"].ToString()));
            }
            catch
            {
                serverip = "";
            }
            // Single quotes are doubled so each value stays inside its SQL string literal.
            string skeyword = (keyword ?? "").Replace("'", "''");
            string sserverip = (serverip ?? "").Replace("'", "''");
            string sql = "select * from [soldenex_sitepool] where poolname like '%" + skeyword + "%' and serverip like '%" + sserverip + "%' order by id asc";
            string csql = "select count(*) from [soldenex_sitepool] where poolname like '%" + skeyword + "%' and serverip like '%" + sserverip + "%'";
            pagecount = Api.GetPageCount(Getdata.getnum(csql), pagesize);
            totalpool = Getdata.getnum(csql).ToString();
            // A page past the end or below 1 resets to 1; for example, page=7 with only 3 pages
            // shows page 1.
            if (pagenow < 1 || pagenow > pagecount)
            {
                pagenow = 1;
            }
            pagelist = page.getpage(10, pagenow, pagecount, "?keyword=" + Server.UrlEncode(keyword) + "&serverip=" + Server.UrlEncode(serverip) + "&");
            // The query skips (pagenow - 1) * pagesize rows, so page 3 starts at row 20 and takes
            // 10.
            Poollist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Poollist.DataBind();
		}
	}
}
