namespace renvazo
{
    public partial class manage_domainapi
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.TextBox Yiranuser;
        protected global::System.Web.UI.WebControls.TextBox Yiranpass;
        protected global::System.Web.UI.WebControls.TextBox Yirantld;
        protected global::System.Web.UI.WebControls.TextBox Enomuser;
        protected global::System.Web.UI.WebControls.TextBox Enompass;
        protected global::System.Web.UI.WebControls.TextBox Enomtld;
        protected global::System.Web.UI.WebControls.TextBox Dnsuser;
        protected global::System.Web.UI.WebControls.TextBox Dnspass;
        protected global::System.Web.UI.WebControls.TextBox Dnstld;
        protected global::System.Web.UI.WebControls.TextBox Netuser;
        protected global::System.Web.UI.WebControls.TextBox Netpass;
        protected global::System.Web.UI.WebControls.TextBox Netemail;
        protected global::System.Web.UI.WebControls.TextBox Nettld;
        protected global::System.Web.UI.WebControls.TextBox Xinuser;
        protected global::System.Web.UI.WebControls.TextBox Xinpass;
        protected global::System.Web.UI.WebControls.TextBox Xintld;
        protected global::System.Web.UI.WebControls.TextBox Chuser;
        protected global::System.Web.UI.WebControls.TextBox Chpass;
        protected global::System.Web.UI.WebControls.TextBox Chtld;
    }
}
