using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using soldenex.com;

namespace renvazo
{
    public class manage_pay_search : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
		HostApi Api = new HostApi();
		
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["myyiran"] == null)
            {
                // Requests without an admin session go to the admin login, and the page data below
                // is not loaded.
                Response.Redirect("admin_login.aspx");
                Response.End();
            }



            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            // Registers yiranajax for script calls made from the rendered page.
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
        }
    }
}
