/*
 * Switches a logged-in account into a hosted service's user area. It reads username, password and
 * logtype through Yi.chktxt, with defaults, and clears the user-area session keys. It calls
 * Yi.ChkHostLogin only when Yi.IsUserAccount accepts the name and type, and it always ends by
 * redirecting to ../user/index.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace renvazo.my
{
    public class userloghost : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        protected HtmlForm form1;
        private string username;
        private string password;
        private string logtype;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["soldenex"] == null)
            {
                Response.Redirect("../login.aspx");
                Response.End();
            }
            else
            {
                // A missing field makes Request return null, so ToString throws and the catch
                // supplies the default ("soldenex", "" or "host").
                try
                {
                    username = Yi.chktxt(Request["username"].ToString());
                }
                catch
                {
                    username = "soldenex";
                }
                try
                {
                    password = Yi.chktxt(Request["password"].ToString());
                }
                catch
                {
                    password = "";
                }
                try
                {
                    logtype = Yi.chktxt(Request["logtype"].ToString());
                }
                catch
                {
                    logtype = "host";
                }
                // The keys are cleared first, so a rejected account leaves no earlier host
                // identity behind.
                Session["yiranuser"] = null;
                Session["yiranacc"] = null;
                Session["yirandomain"] = null;
                Session["yiransql"] = null;
                Session["yiranmail"] = null;
                if (Yi.IsUserAccount(username, logtype))
                {
                    Yi.ChkHostLogin(username, password, logtype);
                }
                // The redirect happens whether or not the login check passed; the user area
                // decides from the session keys what to show.
                Response.Redirect("../user/index.aspx");
                Response.End();
            }
        }
    }
}
