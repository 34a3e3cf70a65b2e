/*
 * Builds a custom hosting order form. On each load the page-text fields are filled, then
 * ../xml/diyhost.xml is read. Every child of ten sections under renvazo/diy becomes an item in the
 * matching drop-down list, carrying an amount and a price. When the buy button is clicked,
 * buyhost_Click joins the selected values of all eleven lists into Session["buyhost"] and
 * redirects to set_hostaccount.aspx with shopid 1. The next page reads the choices from that
 * session string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Xml;
using Ajax;
using soldenex.com;

namespace renvazo
{
    public class webhost_index : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        protected HtmlForm form1;
        protected DropDownList Yearnum;
        protected DropDownList Websize;
        protected DropDownList Host;
        protected DropDownList Maxdomain;
        protected DropDownList Maxsite;
        protected DropDownList Maxiis;
        protected DropDownList Maxcpu;
        protected DropDownList Mssql;
        protected DropDownList Mysql;
        protected DropDownList Mailsize;
        protected DropDownList Maxmail;
        protected Button buyhost;

        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            userinfo = Api.GetLogin();
            Utility.RegisterTypeForAjax(typeof(yiranajax));
            // All loading sits in one try. A missing file, a missing section (SelectSingleNode
            // returns null) or a node without a price attribute throws, and the empty catch
            // swallows it. Lists filled before the failure keep their items, and later ones stay
            // empty.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(Server.MapPath("../xml/diyhost.xml"));
                // Each child's inner text is the amount and its price attribute the cost: a node
                // with text 2 and price 10 becomes Text "2 个 -- 10元/月" and Value "2|10".
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/iis").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " 个 -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Maxiis.Items.Add(li);
                }
                // Uses the same mapping for the websize section, with " M" after the amount in the
                // label.
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/websize").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " M -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Websize.Items.Add(li);
                }
                // Host labels carry no unit, only the amount text and the price.
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/host").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Host.Items.Add(li);
                }
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/domain").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " 个 -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Maxdomain.Items.Add(li);
                }
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/site").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " 个 -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Maxsite.Items.Add(li);
                }
                // cpu items show a percent sign after the amount.
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/cpu").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " % -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Maxcpu.Items.Add(li);
                }
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/mssql").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " M -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Mssql.Items.Add(li);
                }
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/mysql").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " M -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Mysql.Items.Add(li);
                }
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/mailsize").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " M -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Mailsize.Items.Add(li);
                }
                foreach (XmlNode xmlnode in xmldoc.SelectSingleNode("renvazo/diy/mail").ChildNodes)
                {
                    ListItem li = new ListItem();
                    li.Text = xmlnode.InnerText + " 个 -- " + xmlnode.Attributes["price"].Value + "元/月";
                    li.Value = xmlnode.InnerText + "|" + xmlnode.Attributes["price"].Value;
                    Maxmail.Items.Add(li);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The eleven selected values are joined with |. Each value built from the XML already
        /// holds amount|price, so if Yearnum's value has no pipe, the string splits into 21 parts:
        /// the year value, then ten amount/price pairs in the order Host, Websize, Maxdomain,
        /// Maxsite, Maxiis, Maxcpu, Mssql, Mysql, Mailsize, Maxmail.
        /// </summary>
        protected void buyhost_Click(object sender, EventArgs e)
        {
            Session["buyhost"] = Yearnum.SelectedValue + "|" + Host.SelectedValue + "|" + Websize.SelectedValue + "|" + Maxdomain.SelectedValue + "|" + Maxsite.SelectedValue + "|" + Maxiis.SelectedValue + "|" + Maxcpu.SelectedValue + "|" + Mssql.SelectedValue + "|" + Mysql.SelectedValue + "|" + Mailsize.SelectedValue + "|" + Maxmail.SelectedValue;
            // The redirect fixes shopid at 1 and ends the request, so the chosen options reach the
            // next page only through the session value.
            Response.Redirect("set_hostaccount.aspx?shopid=1");
            Response.End();
        }
    }
}
