/*
 * Gates the host-directory page. Page_Load sends visitors holding none of the four account session
 * entries to login, and stops with a notice when the signed-in account has no yiranacc entry. Only
 * then does it fill the site strings and register yiranajax for Ajax.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Web.Security;
using soldenex.com;

namespace renvazo.user
{
	public class sethostdir : System.Web.UI.Page
	{
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

		protected void Page_Load(object sender, System.EventArgs e)
		{
            // Any one of the four entries counts as signed in; the account type is checked next.
            if ((Session["yiranacc"] == null) && (Session["yirandomain"] == null) && (Session["yiransql"] == null) && (Session["yiranmail"] == null))
            {
                Response.Redirect("login.aspx");
                Response.End();
            }

            //账户类型不符合时直接提示后结束
            if (Session["yiranacc"] == null)
            {
                // Response.End stops the request after the notice, so the site strings are never
                // filled for other account types.
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理主机空间的权限!</div>");
                Response.End();
            }

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();

            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax)); //注册ajax
		}
	}
}
