/*
 * Admin page for adding a news item. Page_Load turns away anyone without the "myyiran" session key
 * and fills the shared layout strings. On the first load it also fills Newstype from the child
 * nodes of the yiranset element in ../xml/newstype.xml. Savenews_Click passes the title, the
 * chosen type and the body to AddNews, and it moves to news_manage.aspx only when AddNews returns
 * true; otherwise the same page is shown again.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml;

namespace renvazo.manage
{
    public class news_add : System.Web.UI.Page
    {
        private global::soldenex.com.Soldenex Yi = new global::soldenex.com.Soldenex();
        public global::soldenex.com.HostApi Api = new global::soldenex.com.HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        protected HtmlForm form1;
        protected TextBox Newstitle;
        protected DropDownList Newstype;
        protected TextBox Newsinfo;
        protected Button Savenews;
        protected void Page_Load(object sender, EventArgs e)
        {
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
            Ajax.Utility.RegisterTypeForAjax(typeof(global::soldenex.com.yiranajax));
            if (!this.Page.IsPostBack)
            {
                try
                {
                    XmlDocument xDoc = new XmlDocument();
                    // With no resolver, external DTDs or entities that the file refers to are not
                    // fetched while it loads.
                    xDoc.XmlResolver = null;
                    xDoc.Load(Server.MapPath("../xml/newstype.xml"));
                    // If the file is missing or has no yiranset element, the exception falls into
                    // the empty catch and the type list stays empty. Items added on the first load
                    // are kept across postbacks by view state when it is enabled.
                    foreach (XmlNode xNode1 in xDoc.SelectSingleNode("yiranset").ChildNodes)
                    {
                        Newstype.Items.Add(xNode1.InnerText);
                    }
                }
                catch
                {

                }
            }
        }
        protected void Savenews_Click(object sender, EventArgs e)
        {

            if (Yi.AddNews(Newstitle.Text, Newstype.SelectedValue, Newsinfo.Text) == true)
            {
                Response.Redirect("news_manage.aspx");
                Response.End();
            }

        }
    }
}
