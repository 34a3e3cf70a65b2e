namespace renvazo.webhost
{
	public partial class set_dataaccount
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox Dataaccount;
		protected global::System.Web.UI.WebControls.TextBox Password;
		protected global::System.Web.UI.WebControls.TextBox Repassword;
		protected global::System.Web.UI.WebControls.Button buydata;
	}
}
