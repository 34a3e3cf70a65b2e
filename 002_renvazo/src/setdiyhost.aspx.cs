/*
 * Gate for the host-space settings page. Any of the four account session keys lets a visitor past
 * the login redirect, but only Session["yiranacc"] lets the page render. The page then exposes
 * that account and the numeric siteid from the request to the markup.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo
{
    public class user_setdiyhost : System.Web.UI.Page
    {
        protected HtmlForm form1;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        public string sitetitle, sitekeyword, sitedescription, sitemenu, copyright, skin, account, siteid;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["yiranacc"] == null && Session["yirandomain"] == null && Session["yiransql"] == null && Session["yiranmail"] == null)
            { Response.Redirect("login.aspx"); Response.End(); }
            // A user signed in only for a domain, database or mail account gets a permission
            // notice, and the response ends there.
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
            account = Session["yiranacc"].ToString();
            // chknum reduces the request value to an int before it is turned back into text.
            siteid = Yi.chknum(Request["siteid"]).ToString();
        }
    }
}
