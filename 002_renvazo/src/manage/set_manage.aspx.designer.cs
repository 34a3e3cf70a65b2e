namespace renvazo.manage
{
    public partial class set_manage
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
