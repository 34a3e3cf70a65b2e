namespace renvazo
{
	public partial class my_reseller_manage
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.Repeater Resellerlist;
		protected global::System.Web.UI.WebControls.TextBox Username;
		protected global::System.Web.UI.WebControls.TextBox Password;
		protected global::System.Web.UI.WebControls.Button AddReseller;
	}
}
