/*
 * Admin page that prefills the payment settings form. On first load each provider's user name and
 * password are fetched from Yi by slot number 1 to 6 and placed in the matching pair of text
 * boxes. Postbacks skip the fill so edited values stay. The admin session check runs first and
 * ends the request for anyone without the key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo
{
	public class manage_payapi : System.Web.UI.Page
	{
		Soldenex Yi = new Soldenex();
		HostApi Api = new HostApi();
		SoldenexData Getdata = new SoldenexData();

		public string sitetitle;
		public string sitekeyword;
		public string sitedescription;
		public string sitemenu;
		public string copyright;
		public string skin;

		protected HtmlForm form1;
		protected TextBox Cncarduser;
		protected TextBox Cncardpass;
		protected TextBox Cbuser;
		protected TextBox Cbpass;
		protected TextBox Ipsuser;
		protected TextBox Ipspass;
		protected TextBox Billuser;
		protected TextBox Billpass;
		protected TextBox Aliuser;
		protected TextBox Alipass;
		protected TextBox Paiuser;
		protected TextBox Paipass;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (Session["myyiran"] == null)
			{
				Response.Redirect("admin_login.aspx");
				Response.End();
			}

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();

            Utility.RegisterTypeForAjax(typeof(yiranajax));

			if (!this.Page.IsPostBack)
			{
				// Slot numbers pair boxes with stored settings: 1 Cncard, 2 Cb, 3 Ips, 4 Bill, 5
				// Ali, 6 Pai; changing a number changes which setting a box shows.
				Cncarduser.Text = Yi.GetPayUser(1);
				Cncardpass.Text = Yi.GetPayPass(1);
				Cbuser.Text = Yi.GetPayUser(2);
				Cbpass.Text = Yi.GetPayPass(2);
				Ipsuser.Text = Yi.GetPayUser(3);
				Ipspass.Text = Yi.GetPayPass(3);
				Billuser.Text = Yi.GetPayUser(4);
				Billpass.Text = Yi.GetPayPass(4);
				Aliuser.Text = Yi.GetPayUser(5);
				Alipass.Text = Yi.GetPayPass(5);
				Paiuser.Text = Yi.GetPayUser(6);
				Paipass.Text = Yi.GetPayPass(6);
			}
		}
	}
}
