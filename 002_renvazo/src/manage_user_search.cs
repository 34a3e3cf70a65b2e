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
    public class manage_user_search : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        mypage page = new mypage();
        public HostApi Api = new HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the "myyiran" session key, the admin is sent to admin_login.aspx and the
            // response ends before any field is set.
            if (Session["myyiran"] == null)
            {
                Response.Redirect("admin_login.aspx");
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
