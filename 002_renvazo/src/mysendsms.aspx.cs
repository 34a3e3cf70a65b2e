/*
 * Shows the logged-in customer's sent SMS records, ten per page, newest first. The same request
 * can delete one record: when del=yes it checks that the sid belongs to the session user, deletes
 * it, and redirects back to the same page number. Otherwise it counts the user's records, clamps
 * the page number, builds the pager, and binds the current page to the smslist repeater.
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
using soldenex.com;


namespace renvazo
{
    public class my_mysendsms : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        SoldenexData Getdata = new SoldenexData();
        HostApi Api = new HostApi();

        mypage page = new mypage();
        public int pagesize = 10;

        protected HtmlForm form1;
        protected Repeater smslist;

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        public int pagenow;
        public int pagecount;
        public string pagelist;

        public string total;
        

        protected void Page_Load(object sender, EventArgs e)
        {


            // Without the soldenex session the request is sent to the login page and nothing below
            // runs.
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
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));

            // chknum converts the page query value to an int. Any value outside the page range is
            // reset below.
            pagenow = Yi.chknum(Request["page"]);

            //删除操作
            if (Request["del"] == "yes")
            {
                int sid = Yi.chknum(Request["sid"]);
                // Deletion only proceeds when a row exists with this id and the session user's
                // name, so one customer cannot remove another's record.
                Getdata.AddParameter("@sid", sid, DbType.Int32, 0, ParameterDirection.Input);
                Getdata.AddParameter("@username", Session["soldenex"].ToString(), DbType.String, 50, ParameterDirection.Input);
                if (Getdata.getnum("select count(*) from [soldenex_sms] where id=@sid and username=@username") > 0)
                {
                    Yi.DelSms(sid);
                }
                // The redirect returns to the list at the same page number, and the delete request
                // ends here without rendering the list.
                Response.Redirect("mysendsms.aspx?page=" + pagenow);
                Response.End();
            }


            // Rows are limited to the session user. The count and list queries both run on this
            // Getdata with no further AddParameter calls.
            Getdata.AddParameter("@username", Session["soldenex"].ToString(), DbType.String, 50, ParameterDirection.Input);
            string sql = "select * from [soldenex_sms] where username=@username order by id desc";
            string sqlcount = "select count(*) from [soldenex_sms] where username=@username";


            // The page count comes from the user's total record count divided into pages of
            // pagesize.
            int count = Api.GetPageCount(Getdata.getnum(sqlcount), pagesize);

            
            total = Getdata.getnum(sqlcount).ToString();
            // A page below 1 or beyond the last resets to 1. For example, page 0 from a missing
            // query value shows page 1.
            if (pagenow < 1 || pagenow > count)
            {
                pagenow = 1;
            }

            // No filters need carrying forward, so the pager base link is just "?".
            pagelist = page.getpage(10, pagenow, count, "?");

            // The offset is (pagenow - 1) * pagesize. For example, page 2 skips 10 rows.
            smslist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
            smslist.DataBind();


        }
    }
}
