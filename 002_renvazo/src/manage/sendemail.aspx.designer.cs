namespace renvazo.manage
{
    public partial class sendemail
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
