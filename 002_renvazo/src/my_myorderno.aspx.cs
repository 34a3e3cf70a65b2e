/*
 * Shows the signed-in user's orders with status 'no' from soldenex_order, eight per page, together
 * with their count and the sum of shoppay. A request with del=yes first deletes the given orderid
 * and redirects back to the same page, so the listing never runs in that request. The session
 * username is bound once, ahead of the list, count and sum queries.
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

    public class my_myorderno : Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.Repeater myorderlist;
        private Soldenex Yi = new Soldenex();
        private SoldenexData Getdata = new SoldenexData();
        public HostApi Api = new HostApi();
        public string copyright;
        public int pagecount;
        public int pagenow;
        public int pagesize = 8;
        public string pagelist;
        private mypage page = new mypage();
        public string sitedescription;
        public string sitekeyword;
        public string sitemenu;
        public string sitetitle;
        public string skin;
        public string total;
        public string totalpay;

        protected void Page_Load(object sender, EventArgs e)
        {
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
            // chknum turns the page value into an int; invalid pages are reset after counting.
            this.pagenow = this.Yi.chknum(base.Request["page"]);
            if (base.Request["del"] == "yes")
            {
                this.Yi.DelOrder(this.Yi.chktxt(base.Request["orderid"]));
                // Redirecting to a URL without del means a reload of the list does not resend the
                // delete; the current page number is kept.
                base.Response.Redirect("myorderno.aspx?page=" + this.pagenow);
                base.Response.End();
            }
            this.Getdata.AddParameter("@username", base.Session["soldenex"].ToString(), DbType.String, 50, ParameterDirection.Input);
            string sql = "select * from [soldenex_order] where status='no' and username=@username order by id desc";
            string sqlcount = "select count(*) from [soldenex_order] where status = 'no' and username=@username";
            string sqlsum = "select sum(shoppay) from [soldenex_order] where status = 'no' and username=@username";
            int pagecount = this.Api.GetPageCount(this.Getdata.getnum(sqlcount), this.pagesize);
            this.totalpay = this.Getdata.getnum(sqlsum).ToString();
            this.total = this.Getdata.getnum(sqlcount).ToString();
            // Pages outside 1 to pagecount fall back to 1, so deleting the only row of the final
            // page lands on page 1.
            if ((this.pagenow < 1) || (this.pagenow > pagecount))
            {
                this.pagenow = 1;
            }
            this.pagelist = this.page.getpage(10, this.pagenow, pagecount, "?");
            // With eight rows per page, page 2 starts at offset 8.
            this.myorderlist.DataSource = this.Getdata.gettable(sql, (this.pagenow - 1) * this.pagesize, this.pagesize).DefaultView;
            this.myorderlist.DataBind();
        }
    }

 
}
