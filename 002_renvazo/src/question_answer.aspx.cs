/*
 * Admin page that fills the class drop-down from the child nodes of yiranset in questionclass.xml.
 * It then loads the soldenex_question row chosen by the id request value into boxes for user name,
 * question, class and answer.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;

namespace renvazo
{
	public partial class manage_question_answer : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
		soldenex.com.HostApi Api = new soldenex.com.HostApi();
		soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
		public string sitetitle,sitekeyword,sitedescription,sitemenu,copyright,skin,errinfo;
		public int id;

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
			id=Yi.chknum(Request["id"]);
			// Filling only on the first request keeps a postback's edited values from being
			// replaced.
			if(!this.Page.IsPostBack)
			{
				try
				{
					XmlDocument xml=new XmlDocument();
					// A null resolver stops the loader from fetching external DTDs or entities
					// that the file refers to.
					xml.XmlResolver=null;
					// If the file is missing or malformed, the empty catch leaves the class list
					// empty and the page still loads.
					xml.Load(Server.MapPath("../xml/questionclass.xml"));
					foreach(XmlNode xn in xml.SelectSingleNode("yiranset").ChildNodes)
					{
						Classname.Items.Add(xn.InnerText);
					}					
				}
				catch {}
			}
			// This block must run after the list is filled, because setting SelectedValue to a
			// value that is not among the items throws.
			if(!this.Page.IsPostBack)
			{
				DataTable qq=Getdata.gettable("select top 1 username,question,classname,answer from [soldenex_question] where id ="+id);
				if(qq.Rows.Count>0)
				{
					Username.Text=qq.Rows[0].ItemArray.GetValue(0).ToString();
					Question.Text=qq.Rows[0].ItemArray.GetValue(1).ToString();
					Classname.SelectedValue=qq.Rows[0].ItemArray.GetValue(2).ToString();
					Answer.Text=qq.Rows[0].ItemArray.GetValue(3).ToString().Trim();
				}
			}
		}
	}
}
