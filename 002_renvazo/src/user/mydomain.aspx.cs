/*
 * Domain page of the user area. Access needs at least one of four session keys, or the visitor is
 * sent to login.aspx. A session that has none of these keys except yirandomain missing gets an
 * inline notice and the response ends there, so the page fields are filled only for sessions that
 * hold yirandomain.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;
using Ajax;

namespace renvazo.user
{
    public class mydomain : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["yiranacc"] == null && Session["yirandomain"] == null && Session["yiransql"] == null && Session["yiranmail"] == null)
            {
                Response.Redirect("login.aspx");
                Response.End();
            }
            if (Session["yirandomain"] == null)
            {
                // The notice is written straight into the response, and Response.End stops the
                // request here, so the title and menu fields are not set on this path.
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理域名的权限!</div>");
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
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new HostApi();
        protected HtmlForm form1;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
    }
}
