/*
 * Backs the admin sign-in page: on load it fills the shared site text fields used by the markup,
 * and on submit it checks a verification code and then the credentials. A correct code and
 * credentials set Session["myyiran"], which the admin pages check before they run. A wrong code
 * sends the browser back to this page.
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
    public class manage_admin_login : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox Username;
        protected TextBox Password;
        protected TextBox Codenum;
        protected Button adminlogin;
        protected Label Ver;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        public string sitetitle, sitekeyword, sitedescription, sitemenu, copyright, skin, errinfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            // Shows the file version of the compiled site assembly; if the file is missing or
            // unreadable, the label keeps its markup text.
            try { Ver.Text = System.Diagnostics.FileVersionInfo.GetVersionInfo(Server.MapPath("../bin/renvazo.dll")).FileVersion; }
            catch { }
        }

        protected void adminlogin_Click(object sender, EventArgs e)
        {
            // An admin already signed in is sent to the index page before any code or password
            // check.
            if (Session["myyiran"] != null) { Response.Redirect("index.aspx"); Response.End(); }
            string checktext;
            try
            {
                // If no code was stored, Session["code"] is null and ToString throws, so the catch
                // falls back to Api.GetNum().
                checktext = Session["code"].ToString();
            }
            catch
            {
                checktext = Api.GetNum();
            }
            // Clearing the stored code means each issued code can be compared only once.
            Session["code"] = null;
            if (Yi.chktxt(Codenum.Text).ToLower() == checktext.ToLower())
            {
                if (Yi.ChkAdminLogin(Username.Text, Password.Text))
                {
                    // This session value is the admin marker checked by the admin pages.
                    Session["myyiran"] = Yi.chktxt(Username.Text);
                    Response.Redirect("index.aspx");
                    Response.End();
                }
                else
                {
                    errinfo = "<script type=\"text/javascript\">window.onload=function(){yerrmes('loginmes','用户名或密码错误,请重新输入');}</script>";
                }
            }
            else
            {
                // A code mismatch reloads the login page rather than showing an error message.
                Response.Redirect("admin_login.aspx");
            }
        }
    }
}
