namespace renvazo
{
    public partial class webmail_index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater Maillist;
        protected global::System.Web.UI.WebControls.DropDownList Shoplist;
        protected global::System.Web.UI.WebControls.TextBox Mailaccount;
        protected global::System.Web.UI.WebControls.TextBox Password;
        protected global::System.Web.UI.WebControls.TextBox Repassword;
        protected global::System.Web.UI.WebControls.Button addwebmail;
        protected global::System.Web.UI.WebControls.TextBox Maildomain;
    }
}
