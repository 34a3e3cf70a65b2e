/*
 * Admin page that lists sent messages with search, date range, sorting and paging, plus a form to
 * send new ones. Page_Load requires the "myyiran" session key and reads the filters from the
 * request, with empty defaults. It matches the keyword against username, touser and smstitle in
 * soldenex_sms and binds one page of rows to Smslist, with the pager markup in pagelist.
 * Sendsms_Click splits the Smsto list on commas and sends either one message to "system" or one
 * per listed user, then reloads the page.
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
using System.Threading;

namespace renvazo
{
    public class manage_sms_manage : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public int pagesize = 10;
        private string keyword;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string totalsms;
        private mypage page = new mypage();
        protected HtmlForm form1;
        protected Repeater Smslist;
        protected TextBox Smsto;
        protected TextBox Smstitle;
        protected TextBox Smsinfo;
        protected Button Sendsms;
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
                // A missing or non-numeric page becomes 1 here. A number past the last page is
                // reset after the rows are counted.
                pagenow = int.Parse(Request["page"]);
            }
            catch
            {
                pagenow = 1;
            }
            try
            {
                // Request[...] is null for an absent parameter, so ToString throws and the catch
                // leaves an empty filter.
                keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
            }
            catch
            {
                keyword = "";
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
                // Empty dates widen the range to ten years on either side of now, so with no
                // filters every row whose addtime falls in that span is listed.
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
            // sort goes directly into ORDER BY, so only a name made of letters, digits and
            // underscores is kept; anything else is replaced by id.
            if (!System.Text.RegularExpressions.Regex.IsMatch(sort, "^[A-Za-z0-9_]+$"))
            {
                sort = "id";
            }
            if (orderby.ToLower() != "asc")
            {
                orderby = "desc";
            }
            string safekeyword = keyword.Replace("'", "''");
            Getdata.AddParameter("@sdate", sdate, DbType.DateTime, 0, ParameterDirection.Input);
            Getdata.AddParameter("@edate", edate, DbType.DateTime, 0, ParameterDirection.Input);
            listquery = "select * from [soldenex_sms] where (username like '%" + safekeyword + "%' or touser like '%" + safekeyword + "%' or smstitle like '%" + safekeyword + "%') and addtime >= @sdate and addtime <= @edate order by " + sort + " " + orderby;
            totalquery = "select count(*) from [soldenex_sms] where (username like '%" + safekeyword + "%' or touser like '%" + safekeyword + "%' or smstitle like '%" + safekeyword + "%') and addtime >= @sdate and addtime <= @edate";
            pageCount = Api.GetPageCount(Getdata.getnum(totalquery), pagesize);
            // The count query runs a second time here, after GetPageCount used it on the line
            // above.
            totalsms = Getdata.getnum(totalquery).ToString();
            if (pagenow < 1 || pagenow > pageCount)
            {
                pagenow = 1;
            }
            pagelist = page.getpage(10, pagenow, pageCount, "?keyword=" + Server.UrlEncode(keyword) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
            // Page 2 with pagesize 10 passes 10 and 10, the offset of that page's first row and
            // the number of rows.
            Smslist.DataSource = Getdata.gettable(listquery, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Smslist.DataBind();
        }
        protected void Sendsms_Click(object sender, EventArgs e)
        {
            string smsto = Yi.chktxt(Smsto.Text);
            bool ifsystem = false;
            if (smsto != "")
            {
                // A trailing comma is added when missing, so the split always ends with one empty
                // entry, which the loop below skips by stopping at Length - 1. For example, "a,b"
                // becomes "a,b," and splits into a, b and an empty string.
                if (smsto.Substring(smsto.Length - 1, 1) != ",")
                {
                    smsto+= ",";
                }
                string[] userlist = smsto.Split(',');
                foreach (string userone in userlist)
                {

                    // The match is exact apart from letter case, so " system" with a leading space
                    // does not count. If any entry is system, only the single system message is
                    // sent and the named users get nothing.
                    if (userone.ToLower() == "system")
                    {
                        ifsystem = true;
                    }

                }
                if (ifsystem == true)
                {
                    Yi.SendSms("system", "system", Smstitle.Text, Smsinfo.Text);
                }
                else
                {
                    for (int i = 0; i < userlist.Length-1; i++)
                    {
                        // Each recipient waits 20 ms before the check and send, so 50 users add
                        // about one second to the request.
                        Thread.Sleep(20);
                        // A message goes only to names for which ChkNewUser returns false.
                        if (Yi.ChkNewUser(userlist[i]) == false)
                        {
                            Yi.SendSms("system", userlist[i], Smstitle.Text, Smsinfo.Text);
                        }
                    }
                }
            }
            Response.Redirect("sms_manage.aspx");
            Response.End();
        }
    }
}
