/*
 * Member page for posting a question. A visitor without the soldenex session key is sent to the
 * login page. Otherwise the shared strings are filled and, on first load only, the Qtype list is
 * filled from questionclass.xml.
 */
using System;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo
{
	public class my_question_add : System.Web.UI.Page
	{
		Soldenex Yi = new Soldenex();
		public HostApi Api = new HostApi();
		mypage page = new mypage();
		public string sitetitle;
		public string sitekeyword;
		public string sitedescription;
		public string sitemenu;
		public string copyright;
		public string skin;
		public string userinfo;

		protected HtmlForm form1;
		protected DropDownList Qtype;
		protected TextBox Question;
		protected TextBox Questinfo;

		protected void Page_Load(object sender, EventArgs e)
		{
			if (Session["soldenex"] == null)
			{
				Response.Redirect("../login.aspx");Response.End();
			}
			sitetitle = Yi.GetTitle();
			sitekeyword = Yi.GetKeyword();
			sitedescription = Yi.GetDescription();
			sitemenu = Api.SetMenu();
			copyright = Api.SetCopyright();
			skin = Yi.GetSkin();
			Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
			if(!this.Page.IsPostBack)
			{
				try
				{
					XmlDocument MyXmlDoc = new XmlDocument();
					MyXmlDoc.Load(Server.MapPath("../xml/questionclass.xml"));
					// Each child of the yiranset root becomes one item, with its inner text as
					// both text and value. A missing file or root element leaves the list empty,
					// because the error is swallowed.
					foreach(XmlNode MyNode in MyXmlDoc.SelectSingleNode("yiranset").ChildNodes)
					{
						Qtype.Items.Add(MyNode.InnerText);
					}
				}
				catch
				{}
			}
			
		}
	}
}
