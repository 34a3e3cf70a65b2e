/*
 * Fills the shared page strings and the login block from Api.GetLogin, and registers yiranajax for
 * the page's Ajax calls.
 */
using System;
using soldenex.com;

namespace renvazo
{
  public class user_login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Account;
        protected System.Web.UI.WebControls.TextBox Password;
        protected System.Web.UI.WebControls.TextBox Codenum;
        protected System.Web.UI.WebControls.RadioButton Host;
        protected System.Web.UI.WebControls.RadioButton Domain;
        protected System.Web.UI.WebControls.RadioButton Email;
        protected System.Web.UI.WebControls.RadioButton Data;
        protected System.Web.UI.WebControls.Button Login;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        Soldenex Yi = new Soldenex();

        public HostApi Api = new HostApi();

     
        /// <summary>
        /// There is no session check, so this page opens for anyone.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            // Public, like the other strings, so the page can render the login block.
            userinfo = Api.GetLogin();
            // Registering the type lets the page's script call the Ajax methods of yiranajax.
            Ajax.Utility.RegisterTypeForAjax(typeof (yiranajax));
        }
  }
}
