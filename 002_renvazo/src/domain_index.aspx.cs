using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo
{
    public class domain_index : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();

        /// <summary>
        /// Public so the page markup can read these values; they stay null until Page_Load runs.
        /// </summary>
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;

        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            userinfo = Api.GetLogin();
            // Runs on every load, postbacks included.
            Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
        }
    }
}
