/*
 * Admin login page. A request that already holds the admin session key is redirected to index.aspx
 * and ended. Otherwise the shared page strings are filled and yiranajax is registered so client
 * script can call it.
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
	public class manage_manage_login : System.Web.UI.Page
	{
		Soldenex Yi = new Soldenex();
		public HostApi Api = new HostApi();

		public string sitetitle;
		public string sitekeyword;
		public string sitedescription;
		public string sitemenu;
		public string copyright;
		public string skin;

		protected HtmlForm form1;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (Session["myyiran"] != null)
			{
				Response.Redirect("index.aspx");
				Response.End();
			}
			sitetitle = Yi.GetTitle();
			sitekeyword = Yi.GetKeyword();
			sitedescription = Yi.GetDescription();
			sitemenu = Api.SetMenu();
			copyright = Api.SetCopyright();
			skin = Yi.GetSkin();
			Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
		}
	}

}
