/*
 * Renders the page for one domain record of the signed-in user. Page_Load does the same login
 * redirect and site field setup as the other pages and registers the yiranajax type for Ajax
 * calls. It then reads the record id from the request and runs two lookups on soldenex_domain,
 * filtered by user name and id, keeping tld and sld in public fields for the markup.
 */
namespace renvazo {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class my_mydomain_push : Page {
        soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        mypage page = new mypage();
        
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string tld;
        public string sld;
        
        protected HtmlForm form1;

        protected void Page_Load(object sender, System.EventArgs e) {
            // Without a login the request ends at the redirect; the lookups below call ToString on
            // Session["soldenex"], which would throw on a null session.
            if ((HttpContext.Current.Session["soldenex"] == null)) {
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

            // chknum returns an int, so only a number reaches the id part of both queries.
            int id = Yi.chknum(Request["id"]);
            // Doubling single quotes keeps the user name inside its SQL literal, so O'Neil becomes
            // O''Neil. Matching on username as well as id limits the lookup to the caller's own
            // records.
            this.tld = this.Getdata.getname("select [tld] from [soldenex_domain] where username = '" + this.Session["soldenex"].ToString().Replace("'", "''") + "' and id = " + id + "");
            this.sld = this.Getdata.getname("select [sld] from [soldenex_domain] where username = '" + this.Session["soldenex"].ToString().Replace("'", "''") + "' and id = " + id + "");
        }
    }
}
