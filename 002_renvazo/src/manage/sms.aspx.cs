/*
 * Sends visitors without the "myyiran" session entry to the login page. Otherwise it fills the
 * layout strings the markup reads and registers soldenex.com.yiranajax for Ajax calls; it does no
 * other server-side work.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo.manage
{
	public partial class sendsms : System.Web.UI.Page
	{
		global::soldenex.com.Soldenex Yi = new global::soldenex.com.Soldenex();
		public global::soldenex.com.HostApi Api = new global::soldenex.com.HostApi();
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
			Ajax.Utility.RegisterTypeForAjax(typeof(global::soldenex.com.yiranajax));
		}
	}
}
