/*
 * Fills the shared page strings and registers yiranajax for client calls. It then binds the
 * Serverlist repeater to every soldenex_shop row whose shopclass is server and whose lock is no,
 * ordered by id. The markup calls getinfo on each row's text.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo {
    public class webhost_host : System.Web.UI.Page {
        Soldenex Yi=new Soldenex();
		HostApi Api=new HostApi();
        SoldenexData Getdata=new SoldenexData();
        public string sitetitle;
		public string sitekeyword;
		public string sitedescription;
		public string sitemenu;
		public string copyright;
		public string skin;
		public string userinfo;
		protected HtmlForm form1;
		protected Repeater stylelist;
		protected Repeater Serverlist;
        protected void Page_Load(object sender, EventArgs e) {
			sitetitle=Yi.GetTitle();
            sitekeyword=Yi.GetKeyword();
            sitedescription=Yi.GetDescription();
			sitemenu=Api.SetMenu();
			copyright=Api.SetCopyright();
			skin=Yi.GetSkin();
			userinfo = Api.GetLogin();
			Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
			// Only unlocked server products are listed, and ordering by id keeps the listing order
			// the same from one load to the next.
			Serverlist.DataSource=Getdata.gettable("select * from [soldenex_shop] where shopclass='server' and lock='no' order by id").DefaultView;
			Serverlist.DataBind();
        }
		/// <summary>
		/// Turns Windows line breaks into HTML breaks so multi-line product text shows as separate
		/// lines. A lone \n is left unchanged, and a null argument throws.
		/// </summary>
		public string getinfo(string shopinfo){
			return shopinfo.Replace("\r\n","<br />");
		}
    } 
}
