/*
 * Admin page that loads one news record into an edit form. The type list comes from newstype.xml,
 * and title, type and body come from the row named by the id query value. Postbacks skip the load
 * so edits stay in the controls, and saving goes through the editnews Ajax method.
 */
using System;
using System.Data;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo.manage
{
public class news_edit : System.Web.UI.Page
{
	Soldenex Yi = new Soldenex();
	public HostApi Api = new HostApi();
	SoldenexData Getdata = new SoldenexData();

	public string sitetitle;
	public string sitekeyword;
	public string sitedescription;
	public string sitemenu;
	public string copyright;
	public string skin;
	public int id;

	protected HtmlForm form1;
	protected TextBox Newstitle;
	protected DropDownList Newstype;
	protected TextBox Newsinfo;

	protected void Page_Load(object sender, EventArgs e)
	{
        // Without the admin session key the request is sent to the admin login and ended before
        // any data is read.
        if (Session["myyiran"] == null)
        {
            Response.Redirect("admin_login.aspx");
            Response.End();
        }
        sitetitle = Yi.GetTitle();
        sitekeyword = Yi.GetKeyword();
        sitedescription = Yi.GetDescription();
        sitemenu = Api.SetMenu();
        copyright = Api.SetCopyright();
        skin = Yi.GetSkin();
		Utility.RegisterTypeForAjax(typeof(news_edit));
		id = Yi.chknum(Request["id"]);
		if (!this.Page.IsPostBack)
		{
			try
			{
				XmlDocument MyXmlDoc = new XmlDocument();
				MyXmlDoc.Load(Server.MapPath("../xml/newstype.xml"));
				// Each child of the yiranset root becomes one list item by its inner text. A
				// missing file or root leaves the list empty, because the exception is swallowed.
				foreach (XmlNode MyNode in MyXmlDoc.SelectSingleNode("yiranset").ChildNodes)
				{
					Newstype.Items.Add(MyNode.InnerText);
				}
			}
			catch
			{}
			DataTable news = Getdata.gettable("select top 1 title,newstype,info from [soldenex_news] where id =" + id);
			if (news.Rows.Count > 0)
			{
				Newstitle.Text = news.Rows[0].ItemArray.GetValue(0).ToString();
				// A stored type missing from the XML list is appended first, since setting
				// SelectedValue to a value not in the list throws.
				if (Newstype.Items.FindByValue(news.Rows[0].ItemArray.GetValue(1).ToString()) == null)
					Newstype.Items.Add(news.Rows[0].ItemArray.GetValue(1).ToString());
				Newstype.SelectedValue = news.Rows[0].ItemArray.GetValue(1).ToString();
				Newsinfo.Text = news.Rows[0].ItemArray.GetValue(2).ToString();
			}
		}
	}
	[AjaxMethod]
	public bool editnews(string newstitle, string newstype, string newsinfo, string id)
	{
		return Yi.EditNews(newstitle, newstype, newsinfo, Yi.chknum(id));
	}
}
}
