/*
 * Takes an account name and password for the product given by shopid. Visitors without a
 * "soldenex" session entry go to the login page with a return URL that keeps the shopid, and a
 * shopid of 0 goes to the home page. buydata_Click puts the entry into the user's bag and moves to
 * shopbag.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo.webhost
{
	public partial class set_dataaccount : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
		soldenex.com.HostApi Api=new soldenex.com.HostApi();
		public string sitetitle,sitekeyword,sitedescription,sitemenu,copyright,skin,userinfo;
		public int serverid;
		public string name;
		int shopid;

		protected void Page_Load(object sender, EventArgs e)
		{
      sitetitle=Yi.GetTitle();
			sitekeyword=Yi.GetKeyword();
			sitedescription=Yi.GetDescription();
			sitemenu=Api.SetMenu();
			copyright=Api.SetCopyright();
			skin=Yi.GetSkin();
			userinfo=Api.GetLogin();
			Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));


			// An Expires of -1 marks the page as already expired, so browsers fetch it again
			// instead of reusing a cached copy.
			Response.Expires=-1;
			if (Session["soldenex"]==null)
			{
				Response.Redirect("../login.aspx?myurl="+Server.UrlEncode("webhost/set_dataaccount.aspx?shopid="+Yi.chknum(Request["shopid"])));
				Response.End();
			}
			// On a postback, Page_Load runs before buydata_Click, so shopid is set and the session
			// entry is present when the handler uses them.
			shopid=Yi.chknum(Request["shopid"]);
			if (shopid==0)
			{
				Response.Redirect("../index.aspx");
			}
			name=Yi.GetShopName(shopid);
		}

		protected void buydata_Click(object sender, EventArgs e)
		{
			string dataaccount=Yi.chktxt(Dataaccount.Text);
			string password=Yi.chktxt(Password.Text);
			int shopyear=Yi.GetShopYear(shopid);
			int price=Yi.GetShopPrice(shopid);
			// The stored item joins account, password and the product's own item text with '|'.
			string item=dataaccount+"|"+password+"|"+Yi.GetShopItem(shopid);
			string name=Yi.GetShopName(shopid);
			string shopclass=Yi.GetShopClass(shopid);
			if(item!="")
			{
				Yi.AddShopBag(Session["soldenex"].ToString(),name,shopid.ToString(),shopclass,price.ToString(),shopyear.ToString(),price.ToString(),item);
			}
			Response.Redirect("../shopbag.aspx");
			Response.End();
		}
	}
}
