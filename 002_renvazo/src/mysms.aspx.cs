/*
 * Shows the signed-in member's short messages ten to a page, newest first, and deletes one on
 * request. Messages addressed to the member and all messages sent by "system" are counted and
 * listed with the same WHERE clause. showreadimg renders each row's read or unread icon during
 * binding.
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
namespace renvazo
{
    public partial class my_mysms : System.Web.UI.Page
    {
        soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
        soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
        soldenex.com.HostApi Api=new soldenex.com.HostApi();
        mypage page=new mypage();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public int pagesize=10;
        public int pagenow;
        public int pagecount;
        public string pagelist;
        public string total;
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
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            // pagenow comes from chknum and is checked against the page count further down.
            pagenow = Yi.chknum(Request["page"]);
            if (Request["del"] == "yes")
            {
                // After the delete, the redirect returns to the same page number, and the new
                // request rebuilds the list without the del parameter.
                Yi.DelSms(Yi.chknum(Request["sid"]));
                Response.Redirect("mysms.aspx?page=" + pagenow + "");
                Response.End();
            }
            // Only touser is bound; rows whose sender is "system" match whatever their recipient.
            Getdata.AddParameter("@touser", Session["soldenex"].ToString(), DbType.String, 0, ParameterDirection.Input);
            string sqlstr = "select * from [soldenex_sms] where touser=@touser or username = 'system' order by id desc";
            string sqlcount = "select count(*) from [soldenex_sms] where touser=@touser or username = 'system'";
            int i_count = Api.GetPageCount(Getdata.getnum(sqlcount), pagesize);
            total = Getdata.getnum(sqlcount).ToString();
            // A page below 1 or past the last page resets to 1; for example, page=6 resets when
            // i_count is 4.
            if (pagenow < 1 || pagenow > i_count)
            {
                pagenow = 1;
            }
            // The link prefix is just "?", since this list has no filters to carry.
            pagelist = page.getpage(10, pagenow, i_count, "?");
            smslist.DataSource = Getdata.gettable(sqlstr, (pagenow - 1) * pagesize, pagesize).DefaultView;
            smslist.DataBind();
        }
        /// <summary>
        /// Reads the skin field, which Page_Load sets before DataBind. Only an isnew of "yes" gets
        /// the new-mail icon with a readsms click handler for that id. Any other value, null
        /// included, gets the read icon with no handler.
        /// </summary>
        public string showreadimg(string isnew, string id)
        {
            if (isnew == "yes")
            {
                return "<a href=\"#\" class=\"sinfo\"><img src=\"../skins/" + skin + "/images/imgnewmail.gif\" alt=\":::新短信:::\" border=\"0\" onclick=\"readsms(this,'" + id + "');\"/></a>"; 
            }
            return "<a href=\"#\" class=\"sinfo\"><img src=\"../skins/" + skin + "/images/imgmail.gif\" alt=\":::已读短信:::\" border=\"0\" /></a>"; 
        }
    }
}
