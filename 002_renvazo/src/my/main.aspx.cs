/*
 * Builds the customer dashboard. It requires the soldenex session, fills the shared site text, and
 * then gathers the account summary shown by the markup: user name, login IP, reseller value, pay
 * amount, shopping bag count, and counts of domains, hosts, MSSQL and MySQL databases, and
 * mailboxes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using soldenex.com;

namespace renvazo.my
{
    public class main : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
		public HostApi Api = new HostApi();

        protected HtmlForm form1;

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        public string username;
        public string loginip;
        public string reseller;
        public string pay;
        public string shop;
        public string domain;
        public string host;
        public string mssql;
		public string mysql;
        public string mail;

        protected void Page_Load(object sender, EventArgs e)
        {

            // Customers without a soldenex session are redirected to the site login one folder up,
            // and no account data is read.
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



            // The session value is the user name; it is both shown on the page and passed to each
            // per-user count below.
            username = Session["soldenex"].ToString();
            loginip = Yi.GetLoginIP();
            // Pay, reseller, bag count and login IP are fetched without passing the user name. The
            // per-user counts that follow take it explicitly.
            pay = Yi.GetUserPay().ToString();
            reseller = Yi.GetUserReseller();
            shop = Yi.GetShopBagNum().ToString();
            domain = Yi.GetUserDomain(username).ToString();
            host = Yi.GetUserHost(username).ToString();
            mssql = Yi.GetUserMssql(username).ToString();
            mysql = Yi.GetUserMysql(username).ToString();
            mail = Yi.GetUserMail(username).ToString();
        }
    }
}
