/*
 * Admin settings page code-behind with no logic beyond the admin session check, filling the six
 * site fields and registering yiranajax.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;

namespace renvazo.manage
{
    public partial class set_manage : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();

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
                // Redirect ends the response, so nothing below runs without Session["myyiran"].
                Response.Redirect("admin_login.aspx");
                Response.End();
            }

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            // Registration lets client script call yiranajax's Ajax methods, which is where any
            // work for this page would go through.
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));

          
        }
    }
}
