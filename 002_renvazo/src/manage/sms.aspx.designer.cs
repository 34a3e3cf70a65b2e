namespace renvazo.manage
{
	public partial class sendsms
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
