/*
 * Hosting-account page. Page_Load accepts any of four session keys as a login but requires
 * "yiranacc" to go on. It fills the layout strings and the siteport list with the account's
 * allowed ports. It also exposes the account name, the numeric siteid and the GetMaxdomain result
 * to the markup. getsiteport splits the port string from GetSitePort on commas and falls back to
 * port 80 on any exception.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace renvazo
{
    public class user_sethost : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string account;
        public string siteid;
        public string maxdomain;
        protected HtmlForm form1;
        protected DropDownList siteport;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Only a visitor with none of the four keys is sent to login. A session holding only a
            // domain, SQL or mail key passes this check and is stopped by the next one.
            if (Session["yiranacc"] == null && Session["yirandomain"] == null && Session["yiransql"] == null && Session["yiranmail"] == null)
            {
                Response.Redirect("login.aspx");
                Response.End();
            }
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
            //获取用户可用端口
            getsiteport();
            account = Session["yiranacc"].ToString();
            // siteid is the text of the number chknum returns, so the markup gets a number rather
            // than the raw request value.
            siteid = Yi.chknum(Request["siteid"]).ToString();
            maxdomain = Yi.GetMaxdomain(Session["yiranacc"].ToString()).ToString();
        }
        //获取用户可用端口
        public bool getsiteport()
        {
            try
            {
                string sport = Api.GetSitePort(Session["yiranacc"].ToString());
                // A value such as "80, 8080" becomes the items "80" and "8080" after trimming. A
                // single value without a comma is added untrimmed.
                if (sport.IndexOf(",") > -1)
                {
                    string[] ports = sport.Split(',');
                    foreach (string port in ports)
                    {
                        siteport.Items.Add(port.Trim());
                    }
                    return true;
                }
                else
                {
                    siteport.Items.Add(sport);
                    return true;
                }
            }
            catch
            {
                // Any failure, such as a missing "yiranacc" key or a null port string, adds a
                // single "80" item and returns false.
                siteport.Items.Add("80");
                return false;
            }
        }
    }
}
