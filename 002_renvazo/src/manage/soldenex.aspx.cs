using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace renvazo.manage
{
    /// <summary>
    /// Admin start page. It checks the admin session key "myyiran", not the user key "soldenex",
    /// and sends visitors without it to admin_login.aspx.
    /// </summary>
    public class soldenex : System.Web.UI.Page
    {
        /// <summary>
        /// global:: is required because this class is named soldenex inside renvazo.manage. A bare
        /// soldenex.com would resolve against this class instead of the namespace.
        /// </summary>
        private global::soldenex.com.Soldenex Yi = new global::soldenex.com.Soldenex();
        public global::soldenex.com.HostApi Api = new global::soldenex.com.HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        protected HtmlForm form1;
        protected void Page_Load(object sender, EventArgs e)
        {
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
            Ajax.Utility.RegisterTypeForAjax(typeof(global::soldenex.com.yiranajax));
        }
    }
}
