/*
 * Shows a paged, filtered list of hosted websites to a signed-in admin. The keyword and serverip
 * query values are cleaned and bound as LIKE parameters to a count query and a page query. The
 * count sets both the page total and the link bar built by getpage.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace renvazo.manage
{
    public partial class site_manage : System.Web.UI.Page
    {
        global::soldenex.com.Soldenex Yi=new global::soldenex.com.Soldenex();
        mypage page=new mypage();
        public global::soldenex.com.HostApi Api=new global::soldenex.com.HostApi();
        global::soldenex.com.SoldenexData Getdata=new global::soldenex.com.SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public int pagesize=10;
        private string keyword;
        private string serverip;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totalpool;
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
            Ajax.Utility.RegisterTypeForAjax(typeof(global::soldenex.com.yiranajax));
            try
			{
				// A missing or non-numeric page parameter makes int.Parse throw, and the page
				// falls back to 1.
				pagenow=int.Parse(Request["page"]);
			}
			catch
			{
				pagenow=1;
			}
            try
            {
                // Request["keyword"] is null when the parameter is absent, so ToString throws and
                // the catch sets an empty filter; serverip works the same way.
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
            // Both values are wrapped in % on each side for a substring match. An empty filter
            // becomes %% and matches any non-null value.
            Getdata.AddParameter("@keyword", "%" + keyword + "%", DbType.String, 0, ParameterDirection.Input);
            Getdata.AddParameter("@serverip", "%" + serverip + "%", DbType.String, 0, ParameterDirection.Input);
            string sqlstr = "select * from [soldenex_website] where poolname like @keyword and serverip like @serverip order by id asc";
            string sqlcount = "select count(*) from [soldenex_website] where poolname like @keyword and serverip like @serverip";
            int i_count = Api.GetPageCount(Getdata.getnum(sqlcount), pagesize);
            totalpool = Getdata.getnum(sqlcount).ToString();
            // Out-of-range pages fall back to 1; for example, page=9 with 4 pages shows page 1.
            if (pagenow < 1 || pagenow > i_count)
            {
                pagenow = 1;
            }
            // The link prefix carries both filters, URL-encoded, so moving between pages keeps the
            // same search.
            pagelist = page.getpage(10, pagenow, i_count, "?keyword=" + Server.UrlEncode(keyword) + "&serverip=" + Server.UrlEncode(serverip) + "&");
            // Passes a start row of (pagenow - 1) * pagesize and a count of pagesize; page 3 gives
            // 20 and 10.
            Sitelist.DataSource = Getdata.gettable(sqlstr, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Sitelist.DataBind();
        }
    }
}
