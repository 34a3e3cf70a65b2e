/*
 * Public news list that needs no login. It reads a page number and a keyword from the query
 * string, matches the keyword against the news type, and shows eight items of soldenex_news per
 * page, newest first. The count query fixes the number of pages, and a page out of range falls
 * back to 1. GetInfo shortens long texts for the list.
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

namespace renvazo.news
{
    public class index : System.Web.UI.Page
    {
        
        Soldenex Yi = new Soldenex();
        SoldenexData Getdata = new SoldenexData();
        public HostApi Api = new HostApi();
        mypage page = new mypage();
        protected HtmlForm form1;
        protected Repeater Newslist;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        public int pagesize = 8;
        public string keyword;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            // There is no session check here; userinfo holds whatever Api.GetLogin returns.
            userinfo = Api.GetLogin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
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
                keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
            }
            catch
            {
                keyword = "";
            }
            // With no keyword the pattern is "%%", which matches every news type that is not null.
            Getdata.AddParameter("@keyword", "%" + keyword + "%", DbType.String, 0, ParameterDirection.Input);
            string sql = "select * from [soldenex_news] where newstype like @keyword order by id desc";
            string countsql = "select count(*) from [soldenex_news] where newstype like @keyword";
            int pagecount = Api.GetPageCount(Getdata.getnum(countsql), pagesize);
            if (pagenow < 1 || pagenow > pagecount)
            {
                pagenow = 1;
            }
            pagelist = page.getpage(10, pagenow, pagecount, "?keyword=" + Server.UrlEncode(keyword) + "&");
            // Rows are fetched one page at a time: page 2 starts at 8 and takes the next 8 rows.
            Newslist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Newslist.DataBind();
        }
        /// <summary>
        /// A text over 200 characters is cut to its first 200 and ends in "……"; a text of exactly
        /// 200 characters is returned whole.
        /// </summary>
        public string GetInfo(string info)
        {
            if (info.Length > 200)
            {
                return info.Substring(0, 200) + "……";
            }
            else
            {
                return info;
            }
        }
    }
}
