namespace renvazo
{
	public partial class shopbag
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.Repeater shopbaglist;
	}
}
