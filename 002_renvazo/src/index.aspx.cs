/*
 * On each load, copies site settings and login text from two helper objects into public strings,
 * then registers a type so its methods can be called from the page's script.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo
{
	public partial class index : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
		public soldenex.com.HostApi Api = new soldenex.com.HostApi();
		public string sitetitle,sitekeyword,sitedescription,sitemenu,copyright,skin,userinfo;
		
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
		}
	}
}
