namespace renvazo {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;

    public class my_edit_password : Page {
        protected HtmlForm form1;
        protected TextBox Password;
        protected TextBox Newpassword;
        protected TextBox Renewpassword;
        soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string username;
        protected void Page_Load(object sender, System.EventArgs e) {
            if ((Session["soldenex"] == null)) {
                Response.Redirect("../login.aspx");
                Response.End();
            }
            this.sitetitle = Yi.GetTitle();
            this.sitekeyword = Yi.GetKeyword();
            this.sitedescription = Yi.GetDescription();
            this.sitemenu = Api.SetMenu();
            this.copyright = Api.SetCopyright();
            this.skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));

            // This runs only after the login check, since ToString on a missing session value
            // would throw.
            this.username = Session["soldenex"].ToString();
        }
    }
}
