namespace renvazo
{
	public partial class manage_database_back
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.DropDownList Serverip;
	}
}
