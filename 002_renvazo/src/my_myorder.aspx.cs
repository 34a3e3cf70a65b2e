/*
 * Shows the signed-in user's orders whose status is yes, eight per page, optionally narrowed by a
 * keyword matched anywhere in ordernum. Three queries share one WHERE clause built from the
 * session user name and the keyword. One lists the rows, one counts them for the pager and the
 * total, and one sums shoppay into totalpay.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;
using Ajax;

namespace renvazo
{
    public class my_myorder : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["soldenex"] == null)
            {
                Response.Redirect("../login.aspx");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Utility.RegisterTypeForAjax(typeof(yiranajax));
            // The page number comes from Yi.chknum rather than int.Parse; it is checked against
            // the page total further down.
            pagenow = Yi.chknum(Request["page"]);
            try
            {
                keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
            }
            catch
            {
                keyword = "";
            }
            // Single quotes in the session name and the keyword are doubled so each stays inside
            // its quoted literal.
            string username = Session["soldenex"].ToString().Replace("'", "''");
            string safekeyword = keyword.Replace("'", "''");
            string sqlstr = @"select * from [soldenex_order] where status='yes' and username='" + username + "' and ordernum like '%" + safekeyword + "%' order by id desc";
            string sqlstrnum = @"select count(*) from [soldenex_order] where status = 'yes' and username='" + username + "' and ordernum like '%" + safekeyword + "%'";
            // Sums shoppay over the same filter as the list and count; totalpay holds the getnum
            // result of this sum as text.
            string paynumstr = @"select sum(shoppay) from [soldenex_order] where status = 'yes' and username='" + username + "' and ordernum like '%" + safekeyword + "%'";
            int count = Api.GetPageCount(Getdata.getnum(sqlstrnum), pagesize);
            totalpay = Getdata.getnum(paynumstr).ToString();
            total = Getdata.getnum(sqlstrnum).ToString();
            // Page values below 1 or beyond the page total fall back to 1.
            if (pagenow < 1 || pagenow > count)
            {
                pagenow = 1;
            }
            // Only the keyword is carried in the pager links, since it is the only filter this
            // page reads.
            pagelist = page.getpage(10, pagenow, count, "?keyword=" + Server.UrlEncode(keyword) + "&");
            // The offset is (pagenow - 1) * 8, so page 3 starts at row 16 and shows up to 8
            // orders.
            myorderlist.DataSource = Getdata.gettable(sqlstr, (pagenow - 1) * pagesize, pagesize).DefaultView;
            myorderlist.DataBind();
        }

        protected HtmlForm form1;
        protected Repeater myorderlist;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.SoldenexData Getdata = new SoldenexData();
        public soldenex.com.HostApi Api = new HostApi();
        private mypage page = new mypage();
        public int pagesize = 8;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public int pagenow;
        public int pagecount;
        public string keyword;
        public string pagelist;
        public string totalpay;
        public string total;
    }
}
