namespace renvazo
{
    public partial class user_mymail_add
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
