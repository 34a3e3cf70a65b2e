namespace renvazo
{
    public partial class manage_index
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    }
}
