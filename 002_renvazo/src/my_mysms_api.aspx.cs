/*
 * Customer page code-behind that does nothing beyond the login gate, the six site fields and Ajax
 * registration. It checks the customer key, not the admin key Session["myyiran"].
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

namespace renvazo
{
    public partial class my_mysms_api : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
       
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;


        /// <summary>
        /// Customer page. Without a customer in Session["soldenex"] it goes to the site login one
        /// folder up.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["soldenex"] == null)
            {
                // Redirect ends the response, so the field assignments below run only for a
                // logged-in customer.
                Response.Redirect("../login.aspx");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            // Registering yiranajax gives this page's script access to that type's Ajax methods.
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
        }
    }
}
