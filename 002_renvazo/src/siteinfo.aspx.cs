using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo
{
	public partial class manage_siteinfo : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
		soldenex.com.HostApi Api = new soldenex.com.HostApi();
		soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
		public string skin;
		protected void Page_Load(object sender, EventArgs e)
		{
			if (Session["myyiran"]==null)
			{
				Response.Redirect("admin_login.aspx");
				Response.End();
			}
			skin=Yi.GetSkin();
			Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));

			// On the save postback, Page_Load runs before Savesiteinfo_Click, so refilling here
			// would overwrite the edited text with the stored values.
			if(!this.Page.IsPostBack)
			{
				// Each box is set by column position, so adding or reordering columns in this
				// SELECT means shifting every index below.
				DataTable getyiran=Getdata.gettable("select top 1 sitename,sitekeyword,sitedescription,sitemenu,sitecopyright,reselleruser,resellerpass,resellercode,resellerurl,smsuser,smspass,mailname,smtpserver,smtpuser,smtppass from [soldenex_system]");
				if (getyiran.Rows.Count>0)
				{
					Sitename.Text=getyiran.Rows[0].ItemArray.GetValue(0).ToString();
					Sitekeyword.Text=getyiran.Rows[0].ItemArray.GetValue(1).ToString();
					Sitedescription.Text=getyiran.Rows[0].ItemArray.GetValue(2).ToString();
					// From the menu column on, values are trimmed of surrounding whitespace; the
					// first three are shown as stored.
					Sitemenu.Text=getyiran.Rows[0].ItemArray.GetValue(3).ToString().Trim();
					Sitecopyright.Text=getyiran.Rows[0].ItemArray.GetValue(4).ToString().Trim();
					Reselleruser.Text=getyiran.Rows[0].ItemArray.GetValue(5).ToString().Trim();
					Resellerpass.Text=getyiran.Rows[0].ItemArray.GetValue(6).ToString().Trim();
					Resellercode.Text=getyiran.Rows[0].ItemArray.GetValue(7).ToString().Trim();
					Resellerurl.Text=getyiran.Rows[0].ItemArray.GetValue(8).ToString().Trim();
					Smsuser.Text=getyiran.Rows[0].ItemArray.GetValue(9).ToString().Trim();
					Smspass.Text=getyiran.Rows[0].ItemArray.GetValue(10).ToString().Trim();
					Mailname.Text=getyiran.Rows[0].ItemArray.GetValue(11).ToString().Trim();
					Smtpserver.Text=getyiran.Rows[0].ItemArray.GetValue(12).ToString().Trim();
					Smtpuser.Text=getyiran.Rows[0].ItemArray.GetValue(13).ToString().Trim();
					Smtppass.Text=getyiran.Rows[0].ItemArray.GetValue(14).ToString().Trim();
				}
			}
		}

		protected void Savesiteinfo_Click(object sender, EventArgs e)
		{
			// Only these five boxes are passed, so edits to the reseller, SMS or mail fields are
			// not saved by this button.
			Yi.SaveSiteinfo(Sitename.Text,Sitekeyword.Text,Sitedescription.Text,Sitemenu.Text,Sitecopyright.Text);
			Response.Redirect("siteinfo.aspx");
			Response.End();
		}
	}
}
