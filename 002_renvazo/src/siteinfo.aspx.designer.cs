namespace renvazo
{
	public partial class manage_siteinfo
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox Sitename;
		protected global::System.Web.UI.WebControls.TextBox Sitekeyword;
		protected global::System.Web.UI.WebControls.TextBox Sitedescription;
		protected global::System.Web.UI.WebControls.TextBox Sitemenu;
		protected global::System.Web.UI.WebControls.TextBox Sitecopyright;
		protected global::System.Web.UI.WebControls.TextBox Smtpserver;
		protected global::System.Web.UI.WebControls.TextBox Smtpuser;
		protected global::System.Web.UI.WebControls.TextBox Mailname;
		protected global::System.Web.UI.WebControls.TextBox Smtppass;
		protected global::System.Web.UI.WebControls.TextBox Sitedmenu;
		protected global::System.Web.UI.WebControls.TextBox Sitecopdyright;
		protected global::System.Web.UI.WebControls.TextBox Resellerurl;
		protected global::System.Web.UI.WebControls.TextBox Resellercode;
		protected global::System.Web.UI.WebControls.TextBox Reselleruser;
		protected global::System.Web.UI.WebControls.TextBox Resellerpass;
		protected global::System.Web.UI.WebControls.TextBox Smsuser;
		protected global::System.Web.UI.WebControls.TextBox Smspass;
	}
}
