/*
 * Customer page with a message form of recipient, title and body boxes; the code here only checks
 * the customer session and sets the shared site texts.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;

namespace renvazo
{
    public class my_sendsms : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        protected HtmlForm form1;
        protected TextBox Touser;
        protected TextBox Smstitle;
        protected TextBox Smsinfo;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Customer pages test the "soldenex" session key, not the per-account keys used by the
            // user landing page.
            if (Session["soldenex"] == null)
            {
                Response.Redirect("../login.aspx");
                // After the redirect, Response.End stops the request, so no site text below is set
                // for a visitor who is not logged in.
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
        }
    }
}
