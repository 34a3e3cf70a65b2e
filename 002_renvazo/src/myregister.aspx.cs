/*
 * Handles customer registration. Page_Load fills the shared site text and registers yiranajax.
 * reg_Click compares the submitted verification code with the one kept in session, then passes the
 * form fields to Yi.RegAccount and redirects to the login page when that returns true.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using soldenex.com;

namespace renvazo
{
    public class my_register : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
		HostApi Api = new HostApi();

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        protected HtmlForm form1;
        protected TextBox Username;
        protected TextBox Password;
        protected TextBox Repassword;
        protected TextBox Useremail;
        protected DropDownList Question;
        protected TextBox Answer;
        protected DropDownList Province;
        protected TextBox Address;
        protected TextBox Tel;
        protected TextBox QQ;
        protected TextBox Codenum;
        protected Button reg;

        
        protected void Page_Load(object sender, EventArgs e)
        {

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
        }

        protected void reg_Click(object sender, EventArgs e)
        {
            string Codenums = null;
            try
            {
                // The expected code is read from session. If it is missing, ToString throws and
                // the catch uses a fresh value from Api.GetNum instead.
                Codenums = Session["code"].ToString();
            }
            catch
            {
                Codenums = Api.GetNum();
            }
            // The stored code is cleared before comparing, so each code serves one submission, and
            // a retry needs the code regenerated in session.
            Session["code"] = null;

            // The comparison ignores letter case. For example, typing "ab12" matches a stored
            // "AB12".
            if (Yi.chktxt(Codenum.Text).ToLower() == Codenums.ToLower())
            {
                // A wrong code or a false result from RegAccount leaves the visitor on the same
                // page with no message set here.
                if (Yi.RegAccount(Username.Text, Password.Text, Useremail.Text, Question.SelectedValue, Answer.Text, Province.SelectedValue, Tel.Text, QQ.Text, Address.Text))
                {
                    Response.Redirect("../login.aspx");
                    Response.End();
                }
            }
            
        }
    }
}
