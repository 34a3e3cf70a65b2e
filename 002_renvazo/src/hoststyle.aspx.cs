using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace renvazo
{
    public class webhost_hoststyle : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        protected HtmlForm form1;
        protected Repeater stylelist;

        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            userinfo = Api.GetLogin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            stylelist.DataSource = Getdata.gettable("select * from [soldenex_shop] where shopclass='host' and lock='no' order by id").DefaultView;
            stylelist.DataBind();
        }
        public string getinfo(string shopinfo)
        {
            // Only CRLF pairs are replaced, so a lone "\n" stays as it is, and a null argument
            // throws.
            return shopinfo.Replace("\r\n", "<br />");
        }

    }
}
