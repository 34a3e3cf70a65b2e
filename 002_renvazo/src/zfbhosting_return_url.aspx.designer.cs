namespace renvazo
{
	public partial class pay_alipay
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
	}
}
