/*
 * Shows a user's shopping bag. With a "soldenex" session entry, it handles requests to delete one
 * item or all items. It then computes the bag total and the amount after Yi.GetResellerPrice is
 * applied as a percentage, and binds that user's soldenex_shopbag rows. Without the entry it only
 * sets an empty-bag message.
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
	public partial class shopbag : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
		soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
		public soldenex.com.HostApi Api=new soldenex.com.HostApi();
		public string sitetitle,sitekeyword,sitedescription,sitemenu,copyright,skin,userinfo,totalpay,userpay;
	 public string showinfo=null;

		protected void Page_Load(object sender, EventArgs e)
		{
			sitetitle=Yi.GetTitle();
			sitekeyword=Yi.GetKeyword();
			sitedescription=Yi.GetDescription();
			sitemenu=Api.SetMenu("home");
			copyright=Api.SetCopyright("home");
			skin=Yi.GetSkin();
			userinfo=Api.GetLogin();
			Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));

			if (Session["soldenex"]!=null)
			{
				// Deletions run before the totals and list are built, and each redirects so the
				// page reloads without the del parameter.
				if(Request["del"]=="yes")
				{
					Yi.DelShopBag(Request["id"],1);
					Response.Redirect("shopbag.aspx");
					Response.End();
				}
				if(Request["del"]=="all")
				{
					Yi.DelShopBag("",0);
					Response.Redirect("shopbag.aspx");
					Response.End();
				}
				totalpay=Yi.GetShopBagPay().ToString();
        // The rate is a percentage: a total of 200 with a rate of 80 gives 200*80/100 = 160.
        userpay=(Yi.GetShopBagPay()*Yi.GetResellerPrice()/100).ToString();  
				Getdata.AddParameter("@username",Session["soldenex"].ToString(),DbType.String,50,ParameterDirection.Input);
				shopbaglist.DataSource=Getdata.gettable("select * from [soldenex_shopbag] where username = @username order by id").DefaultView;
				shopbaglist.DataBind();
			}
			else
			{
				showinfo="<div class=\"ymes\">您的购物篮中还没有商品!</div>";
			}
		}
	}
}
