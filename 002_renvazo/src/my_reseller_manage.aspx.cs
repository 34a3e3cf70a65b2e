/*
 * Code-behind for the reseller page. It admits only a logged-in customer whose account is at
 * reseller level, fills the page's site texts, and lists the accounts whose topname is the current
 * user, one page at a time. A request with del=yes deletes a listed account, but only when it
 * holds nothing, then redirects back to the same page. The button posts the typed name and
 * password to Yi.AddReseller, and the public helpers give the list's per-user counts as text.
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
	public partial class my_reseller_manage : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
		soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
		public soldenex.com.HostApi Api=new soldenex.com.HostApi();
		mypage page=new mypage();
		public int pagesize=10;
		public string sitetitle,sitekeyword,sitedescription,sitemenu,copyright,skin,pagelist,total;
		public int pagenow,pagecount;
		protected void Page_Load(object sender, EventArgs e)
		{
			// Without a session user, the browser is sent to the login page and the response ends
			// before anything else runs.
			if (Session["soldenex"]==null)
			{
				Response.Redirect("../login.aspx");
				Response.End();
			}
			string level=null;
			if(!Yi.IsReseller(ref level))
			{
				// A non-reseller gets only this notice, and Response.End stops the rest of the
				// page.
				Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示：您还不是代理用户,创建代理账户仅提供给代理级别用户使用!</div>");
				Response.End();
			}
			sitetitle=Yi.GetTitle();
			sitekeyword=Yi.GetKeyword();
			sitedescription=Yi.GetDescription();
			sitemenu=Api.SetMenu();
			copyright=Api.SetCopyright();
			skin=Yi.GetSkin();
			Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
			// The post-back happens only if the client-side chkreseller returns true.
			AddReseller.Attributes.Add("onclick","return chkreseller();");
			
			pagenow=Yi.chknum(Request["page"]);
			string username;
			if(Request["del"]=="yes")
			{
				username=Yi.chktxt(Request["username"]);
				// Deletion needs a zero balance and no domains, hosts, MSSQL, MySQL or mail;
				// otherwise the request just redirects.
				if(Yi.GetUserPay(username)==0 && Yi.GetUserDomain(username)==0 && Yi.GetUserHost(username)==0 && Yi.GetUserMssql(username)==0 && Yi.GetUserMysql(username)==0 && Yi.GetUserMail(username)==0)
				{
					Yi.DelAccount(username);
				}
				Response.Redirect("reseller_manage.aspx?page="+pagenow);
				Response.End();
			}
			
			// The one @topname parameter serves both the count query and the list query.
			Getdata.AddParameter("@topname",Session["soldenex"].ToString(),System.Data.DbType.String,50,System.Data.ParameterDirection.Input);
			string sql =@"select * from [soldenex_user] where topname=@topname order by username asc";
			string totalSql=@"select count(*) from [soldenex_user] where topname=@topname";
			int pagecount=Api.GetPageCount(Getdata.getnum(totalSql),pagesize);
			total=Getdata.getnum(totalSql).ToString();
			// A page number below 1 or past the last page falls back to page 1.
			if(pagenow<1||pagenow>pagecount)
			{
				pagenow=1;
			}
			pagelist= page.getpage(10,pagenow,pagecount,"?");
			// Page 3 with pagesize 10 skips 20 rows and takes 10.
			Resellerlist.DataSource=Getdata.gettable(sql,(pagenow-1)*pagesize,pagesize).DefaultView;
			Resellerlist.DataBind();
		}

		protected void AddReseller_Click(object sender, EventArgs e)
		{
			// The result of AddReseller is not checked; the page reloads either way.
			Yi.AddReseller(Username.Text,Password.Text);
			Response.Redirect("reseller_manage.aspx");
			Response.End();
		}

		public string getuserdomain(string username)
		{
			return Yi.GetUserDomain(username).ToString();
		}

		public string getuserhost(string username)
		{
			return Yi.GetUserHost(username).ToString();
		}

		public string getusermssql(string username)
		{
			return Yi.GetUserMssql(username).ToString();
		}

		public string getusermysql(string username)
		{
			return Yi.GetUserMysql(username).ToString();
		}

		public string getusermail(string username)
		{
			return Yi.GetUserMail(username).ToString();
		}
	}
}
