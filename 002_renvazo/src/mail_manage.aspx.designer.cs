namespace renvazo
{
    public partial class manage_mail_manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Repeater Maillist;
    }
}
