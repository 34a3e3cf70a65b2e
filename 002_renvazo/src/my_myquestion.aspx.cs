/*
 * Lists the signed-in user's questions ten per page and also handles deleting one. A request with
 * del=yes deletes question qid only when a count query finds that id under the session user's
 * name. It then redirects back to myquestion.aspx on the same page, so no list is built on that
 * request. getstatus turns a row's answer into one of two status images.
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
    public class my_myquestion : System.Web.UI.Page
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
            pagenow = Yi.chknum(Request["page"]);
            string username = Session["soldenex"].ToString().Replace("'", "''");
            // Deletion is triggered by the query string alone; the ownership count below is what
            // limits it to the user's own rows.
            if (Request["del"] == "yes")
            {
                int qid = Yi.chknum(Request["qid"]);
                // qid is written in as the integer from Yi.chknum, and the row must also match
                // username. A question id that belongs to another user therefore counts 0, and
                // nothing is deleted.
                if (Getdata.getnum(@"select count(*) from [soldenex_question] where id=" + qid + " and username='" + username + "'") > 0)
                {
                    Yi.DelQuestion(qid);
                }
                // The redirect keeps the current page number in the URL and ends this request, so
                // the list is rebuilt on the next request.
                Response.Redirect("myquestion.aspx?page=" + pagenow);
                Response.End();
            }
            string sqlstr = @"select * from [soldenex_question] where username='" + username + "' order by id desc";
            string sqlstrnum = @"select count(*) from [soldenex_question] where username='" + username + "'";
            int count = Api.GetPageCount(Getdata.getnum(sqlstrnum), pagesize);
            total = Getdata.getnum(sqlstrnum).ToString();
            if (pagenow < 1 || pagenow > count)
            {
                pagenow = 1;
            }
            // The pager gets "?" as its prefix because this page carries no filters.
            pagelist = page.getpage(10, pagenow, count, "?");
            // The offset is (pagenow - 1) * 10, so page 2 shows rows 10 to 19.
            Myquestionlist.DataSource = Getdata.gettable(sqlstr, (pagenow - 1) * pagesize, pagesize).DefaultView;
            Myquestionlist.DataBind();

        }
        /// <summary>
        /// A null or empty answer returns the chkask.gif image, and any other text returns
        /// chkyes.gif; both paths point into skins/1 whatever the skin field holds.
        /// </summary>
        public string getstatus(string answer)
        {
            if (answer == null || answer == "")
            {
                return "<img src=\"../skins/1/images/chkask.gif\" alt=\":::未处理:::\" />";
            }
            else
            {
                return "<img src=\"../skins/1/images/chkyes.gif\" alt=\":::已处理:::\" />";
            }
        }
        protected HtmlForm form1;
        protected Repeater Myquestionlist;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.SoldenexData Getdata = new SoldenexData();
        private soldenex.com.HostApi Api = new HostApi();
        private mypage page = new mypage();
        public int pagesize = 10;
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

    }
}
