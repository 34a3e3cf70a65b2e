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
    public partial class manage_index : System.Web.UI.Page
    {


        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        public String sitetitle;
        public String sitekeyword;
        public String sitedescription;
        public String sitemenu;
        public String copyright;
        public String skin;
        public String admin;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null)
            {
                Response.Redirect("admin_login.aspx");
                Response.End();
            }

            // The redirect above ends the response when the key is missing, so the session value
            // here is non-null and ToString cannot throw.
            admin = Session["myyiran"].ToString();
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
