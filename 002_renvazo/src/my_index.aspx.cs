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
    public class my_index : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        protected HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
            // This check runs first, so the field setup below runs only for sessions that hold a
            // soldenex value.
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
        }
    }
}
