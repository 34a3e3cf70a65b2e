namespace renvazo.manage
{
    public partial class host_push
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.DropDownList pushuser;
    }
}
