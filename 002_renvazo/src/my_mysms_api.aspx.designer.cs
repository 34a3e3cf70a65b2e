namespace renvazo
{
    public partial class my_mysms_api
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
