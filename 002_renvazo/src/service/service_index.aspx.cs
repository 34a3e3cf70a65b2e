/*
 * Public list of questions posted under the username system, newest first, eight per page. A count
 * query sets the page count, and the requested page is clamped. The matching slice is then bound
 * to Serviceslist.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo.service
{
	public class index : System.Web.UI.Page
	{
		Soldenex Yi = new Soldenex();
		SoldenexData Getdata = new SoldenexData();
		HostApi Api = new HostApi();
		mypage page = new mypage();
		public string sitetitle;
		public string sitekeyword;
		public string sitedescription;
		public string sitemenu;
		public string copyright;
		public string skin;
		public string userinfo;
		public int pagesize = 8;
		public int pagenow;
		public int pagecount;
		public string pagelist;
		public string total;
		protected HtmlForm form1;
		protected Repeater Serviceslist;
		protected void Page_Load(object sender, EventArgs e)
		{
			sitetitle = Yi.GetTitle();
			sitekeyword = Yi.GetKeyword();
			sitedescription = Yi.GetDescription();
			sitemenu = Api.SetMenu();
			copyright = Api.SetCopyright();
			skin = Yi.GetSkin();
			userinfo = Api.GetLogin();
			Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
			// chknum yields an int, and any value outside 1 to pagecount is reset to 1 below, so
			// page=0 shows page 1.
			pagenow = Yi.chknum(Request["page"]);
			string sql = "select * from [soldenex_question] where username='system' order by id desc";
			string csql = "select count(*) from [soldenex_question] where username='system'";
			int pagecount = Api.GetPageCount(Getdata.getnum(csql), pagesize);
			total = Getdata.getnum(csql).ToString();
			if(pagenow < 1||pagenow > pagecount)
			{
				pagenow = 1;
			}
			// There are no filters to carry, so the base link passed to the pager is just "?".
			pagelist = page.getpage(10, pagenow, pagecount, "?");
			// Page 3 skips 16 rows and takes the next 8.
			Serviceslist.DataSource = Getdata.gettable(sql, (pagenow - 1) * pagesize, pagesize).DefaultView;
			Serviceslist.DataBind();
		}
	}
}
