/*
 * Admin page that sends visitors without the "myyiran" session entry to the login page. It shows
 * the salesprice, vipsalesprice and advsalesprice columns of the first soldenex_system row in
 * three text boxes.
 */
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
	public partial class manage_shop_price : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
		soldenex.com.HostApi Api = new soldenex.com.HostApi();
		soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
		public string sitetitle,sitekeyword,sitedescription,sitemenu,copyright,skin;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (Session["myyiran"]==null)
			{
				Response.Redirect("admin_login.aspx");
				Response.End();
			}
			sitetitle=Yi.GetTitle();
			sitekeyword=Yi.GetKeyword();
			sitedescription=Yi.GetDescription();
			sitemenu=Api.SetMenu();
			copyright=Api.SetCopyright();
			skin=Yi.GetSkin();
			Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
			
			// Filling only on the first request means a postback keeps what the user typed instead
			// of the stored prices.
			if(!this.Page.IsPostBack)
			{
				// The boxes are filled by column position, so the SELECT order must match indexes
				// 0 to 2; if no row exists, they stay empty.
				DataTable getyiran=Getdata.gettable("select top 1 salesprice,vipsalesprice,advsalesprice from [soldenex_system]");
				if (getyiran.Rows.Count>0)
				{
					Salesprice.Text=getyiran.Rows[0].ItemArray.GetValue(0).ToString();
					Vipprice.Text=getyiran.Rows[0].ItemArray.GetValue(1).ToString();
					Advprice.Text=getyiran.Rows[0].ItemArray.GetValue(2).ToString();
				}
			}
		}
	}
}
