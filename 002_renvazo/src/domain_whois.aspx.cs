using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace renvazo
{
    public partial class domain_whois : System.Web.UI.Page
    {
        soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
        soldenex.com.HostApi Api=new soldenex.com.HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            userinfo = Api.GetLogin();
            // Registration runs after every field is set, on each load.
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
        }
    }
}
