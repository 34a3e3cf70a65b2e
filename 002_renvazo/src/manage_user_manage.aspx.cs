/*
 * Lists members for a signed-in admin, with filters, sorting and paging. Page_Load reads six query
 * values through chktxt, fills in defaults and adds four SQL parameters once. It then runs a count
 * query and a paged select that share the same WHERE clause. The helper methods below format each
 * row's counts and reseller level during binding.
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
using System.Text.RegularExpressions;

namespace renvazo
{
    public partial class manage_user_manage : System.Web.UI.Page
    {
        soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
        mypage page=new mypage();
        public soldenex.com.HostApi Api=new soldenex.com.HostApi();
        soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public int pagesize=10;
        private string keyword;
        private string sletter;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totaluser;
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
				// A missing or non-numeric page makes int.Parse throw, so the list starts at page
				// 1.
				pagenow=int.Parse(Request["page"]);
			}
			catch
			{
				pagenow=1;
			}
            try
            {
                // Each filter is read the same way: an absent parameter is null, ToString throws,
                // and the catch leaves an empty string.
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
                // Without dates, the range runs from ten years before to ten years after the
                // current time, formatted by ToString in the server's current culture.
                sdate = DateTime.Now.AddYears(-10).ToString();
            }
            if (edate == "")
            {
                edate = DateTime.Now.AddYears(10).ToString();
            }
            // sort is spliced into the ORDER BY text, so it must be one word of letters, digits or
            // underscores. For example, "regtime" passes, while "name desc" or an empty value
            // becomes id.
            if (sort == null || !Regex.IsMatch(sort, "^[A-Za-z0-9_]+$"))
            {
                sort = "id";
            }
            // Only asc or desc, in any letter case, is kept; anything else sorts descending.
            if (orderby == null || (!orderby.Equals("asc", StringComparison.OrdinalIgnoreCase) && !orderby.Equals("desc", StringComparison.OrdinalIgnoreCase)))
            {
                orderby = "desc";
            }
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@keyword", "%" + keyword + "%", DbType.String, 0, ParameterDirection.Input);
            // sletter gets % only at the end, so "a" matches usernames starting with a. keyword is
            // matched anywhere in the username or the email.
            Getdata.AddParameter("@sletter", sletter + "%", DbType.String, 0, ParameterDirection.Input);
            // With the defaults, the select ends in "order by id desc", which lists the highest
            // ids first.
            string sqlstr = "select * from [soldenex_user] where (username like @keyword or useremail like @keyword) and  username like @sletter and regtime >=@sdate and regtime <= @edate order by " + sort + " " + orderby;
            string sqlcount = "select count(*) from [soldenex_user] where (username like @keyword or useremail like @keyword) and  username like @sletter and regtime >=@sdate and regtime <= @edate";
            int i_count = Api.GetPageCount(Getdata.getnum(sqlcount), pagesize);
            // The same count is queried again here for the total shown on the page.
            totaluser = Getdata.getnum(sqlcount).ToString();
            // Pages outside 1 to the page count reset to 1; for example, page=0 or page=12 with 3
            // pages both show page 1.
            if (pagenow < 1 || pagenow > i_count)
            {
                pagenow = 1;
            }
            // Every filter and both sort values are repeated in the link prefix, URL-encoded, so
            // page links keep the same search and order.
            pagelist = page.getpage(10, pagenow, i_count, "?keyword=" + Server.UrlEncode(keyword) + "&sletter=" + Server.UrlEncode(sletter) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
            // Fetches pagesize rows starting at (pagenow - 1) * pagesize; page 2 starts at row 10.
            Userlist.DataSource = Getdata.gettable(sqlstr, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Userlist.DataBind();
        }
        /// <summary>
        /// These wrappers are public so the list's binding expressions can call them with a row's
        /// username. Each returns the matching Yi result as a string.
        /// </summary>
        public string getuserdomain(string username)
        {
            return Yi.GetUserDomain(username).ToString();
        }
        public string getuserhost(string username)
        {
            return Yi.GetUserHost(username).ToString();
        }
        public string getusermssql(string username)
        {
            return Yi.GetUserMssql(username).ToString();
        }
        public string getusermysql(string username)
        {
            return Yi.GetUserMysql(username).ToString();
        }
        public string getusermail(string username)
        {
            return Yi.GetUserMail(username).ToString();
        }
        /// <summary>
        /// Maps a reseller code to a level label: price gives ordinary member, sales gives ordinary
        /// agent, vipsales gives senior agent and advsales gives gold agent. Any other code, null
        /// included, falls back to ordinary member.
        /// </summary>
        public string getreseller(string reseller)
        {
            if(reseller=="price")
            {
                return "普通会员";
            }
            else if(reseller=="sales")
            {
                return "普通代理";
            }
            else if(reseller=="vipsales")
            {
                return "高级代理";
            }
            else if(reseller=="advsales")
            {
                return "金牌代理";
            }
            else
            {
                return "普通会员";
            }
        }
    }
}
