/*
 * Hosting-account page whose code only gates access and prepares the layout. Page_Load sends
 * visitors holding none of the yiranacc, yirandomain, yiransql or yiranmail session keys to
 * login.aspx. If yiranacc alone is missing, it writes an inline notice and ends the response.
 * Otherwise it sets the layout strings and registers soldenex.com.yiranajax for page script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace renvazo.user
{
    public class myhost_diy : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["yiranacc"] == null && Session["yirandomain"] == null && Session["yiransql"] == null && Session["yiranmail"] == null)
            {
                Response.Redirect("login.aspx");
                Response.End();
            }
            // A session with only a domain, SQL or mail key reaches this branch, so the layout
            // values are never set for it.
            if (Session["yiranacc"] == null)
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理主机空间的权限!</div>");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
        }
    }
}
