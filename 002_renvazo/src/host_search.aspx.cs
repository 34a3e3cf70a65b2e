using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ajax;
using soldenex.com;

namespace renvazo
{
    public partial class manage_host_search : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        public String sitetitle;
        public String sitekeyword;
        public String sitedescription;
        public String sitemenu;
        public String copyright;
        public String skin;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null)
            {
                // Redirect with one argument ends the response itself, so Page_Load stops here for
                // a visitor without the admin key.
                Response.Redirect("admin_login.aspx");
                Response.End();
            }

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
        }
    }
}
