namespace renvazo
{
	public partial class manage_shop_domain
	{
		protected global::System.Web.UI.HtmlControls.HtmlForm form1;
		protected global::System.Web.UI.WebControls.TextBox Shopname;
		protected global::System.Web.UI.WebControls.DropDownList Domaintype;
		protected global::System.Web.UI.WebControls.TextBox Domaininfo;
		protected global::System.Web.UI.WebControls.TextBox Domainprice;
		protected global::System.Web.UI.WebControls.Button Saveshop;
		protected global::System.Web.UI.WebControls.Repeater Domlist;
	}
}
