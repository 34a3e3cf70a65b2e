/*
 * Admin page for domain products. It lists every soldenex_shop row whose shopclass is "domain",
 * newest first, and deletes one when a del request carries the right key. Saveshop_Click adds a
 * new domain type only if Yi.IsShopItem reports that type as absent.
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
	public partial class manage_shop_domain : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
		public soldenex.com.HostApi Api = new soldenex.com.HostApi();
		soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
		public string sitetitle,sitekeyword,sitedescription,sitemenu,copyright,skin,errinfo;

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
			// The button first runs the client function chkdomainshop, and a false result keeps
			// the form from posting.
			Saveshop.Attributes.Add("onclick","return chkdomainshop();");
			// The key must equal the MD5 of the current session ID, so only delete links rendered
			// for this session pass. The redirect then reloads the list without the del
			// parameters.
			if(Request["del"]=="yes"&&Request["key"]==Api.md5(Session.SessionID))
				{
					Response.Write(Yi.DelShop(Yi.chknum(Request["id"])));
					Response.Redirect("shop_domain.aspx");
					Response.End();
				}
			// The parameter must be added before gettable runs the query that refers to
			// @shopclass.
			Getdata.AddParameter("@shopclass","domain",DbType.String,50,ParameterDirection.Input);
			Domlist.DataSource=Getdata.gettable("select * from [soldenex_shop] where shopclass=@shopclass order by id desc").DefaultView;
			Domlist.DataBind();
		}

		protected void Saveshop_Click(object sender, EventArgs e)
		{
			if(!Yi.IsShopItem("domain",Domaintype.SelectedValue))
			{
				if(Yi.AddShop("domain",Domaintype.SelectedValue,Shopname.Text,Domaininfo.Text,Yi.chknum(Domainprice.Text),1))
				{
					Response.Redirect("shop_domain.aspx");
				}
				else
				{
					// errinfo holds a script that the markup emits; on load it selects the menu
					// tab and writes the message into the addshop element.
					errinfo="<script>window.onload=function(){sel('tit',1,'menu','menusel');$('addshop').innerHTML='温馨提示:写入数据库出错,请检查数据库设置……';$('addshop').className = 'yerrmes';}</script>";
				}
			}
			else
			{
				errinfo="<script>window.onload=function(){sel('tit',1,'menu','menusel');$('addshop').innerHTML='温馨提示:该域名类型已存在,请重新选择……';$('addshop').className = 'yerrmes';}</script>";
			}
		}
	}
}
