namespace renvazo
{
	public partial class manage_shop_price
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox Salesprice;
		protected global::System.Web.UI.WebControls.TextBox Vipprice;
		protected global::System.Web.UI.WebControls.TextBox Advprice;
	}
}
