using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace renvazo
{
    /// <summary>
    /// Host search page for logged-in users. The code-behind only fills the layout fields and
    /// registers the Ajax type; no data is loaded here.
    /// </summary>
    public class my_myhost_search : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The redirect ends the request, so the page is never built without the "soldenex"
            // session key.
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
            // Makes the soldenex.com.yiranajax methods callable from page script through Ajax.NET.
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
        }
    }

}
