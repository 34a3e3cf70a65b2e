/*
 * Admin page that sends requests without the "myyiran" session entry to the login page and stops
 * with a notice unless Yi.Sales returns true. Otherwise it fills the layout strings the markup
 * reads and lists every stored server IP in the Serverip drop-down.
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
	public partial class manage_database_back : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
		mypage page=new mypage();
		public soldenex.com.HostApi Api=new soldenex.com.HostApi();
		soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
		public string sitetitle,sitekeyword,sitedescription,sitemenu,copyright,skin;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (Session["myyiran"]==null)
			{
				// Redirect with one argument already ends the response, so nothing below runs for
				// a visitor without the session entry.
				Response.Redirect("admin_login.aspx");
				Response.End();
			}
			if(!Yi.Sales())
			{
				Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示：您使用的是代理模式,数据库备份仅提供给销售模式使用!</div>");
				Response.End();
			}
			sitetitle=Yi.GetTitle();
			sitekeyword=Yi.GetKeyword();
			sitedescription=Yi.GetDescription();
			sitemenu=Api.SetMenu();
			copyright=Api.SetCopyright();
			skin=Yi.GetSkin();
			Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
			// Rows come back ordered by id, and the drop-down keeps that order; each IP passes
			// through Yi.chktxt before it becomes an item.
			DataTable getyiran=Getdata.gettable("select serverip from [soldenex_server] order by id");
			for(int i=0;i<getyiran.Rows.Count;i++)
			{
				Serverip.Items.Add(Yi.chktxt(getyiran.Rows[i].ItemArray.GetValue(0).ToString()));
				}
		}
	}
}
