/*
 * Admin page that shows stored domain API credentials for editing. After the admin session check
 * and the site fields, the first GET fills each provider's user and password boxes from DomainAPI.
 * Each provider is read by a fixed index from 1 to 6, and index 4 also fills an email box.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Ajax;
using soldenex.com;

namespace renvazo
{
    public partial class manage_domainapi : System.Web.UI.Page
    {


        Soldenex Yi = new Soldenex();
        HostApi Api = new HostApi();       
        SoldenexData Getdata = new SoldenexData();
        /// <summary>
        /// DomainAPI supplies the stored values that Page_Load reads by index.
        /// </summary>
        DomainAPI domainAPI = new DomainAPI();


        public String sitetitle;
        public String sitekeyword;
        public String sitedescription;
        public String sitemenu;
        public String copyright;
        public String skin;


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
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));

            // Filling only when not a postback keeps text the admin has typed from being replaced
            // by stored values when the form posts back.
            if (!Page.IsPostBack)
            {
                Yiranuser.Text = domainAPI.GetDomainApiUser(1);
                Yiranpass.Text = domainAPI.GetDomainApiPass(1);

                Enomuser.Text = domainAPI.GetDomainApiUser(2);
                Enompass.Text = domainAPI.GetDomainApiPass(2);

                Dnsuser.Text = domainAPI.GetDomainApiUser(3);
                Dnspass.Text = domainAPI.GetDomainApiPass(3);

                Netuser.Text = domainAPI.GetDomainApiUser(4);
                Netpass.Text = domainAPI.GetDomainApiPass(4);
                // Only index 4 has an email box; the other indexes supply just a user and a
                // password.
                Netemail.Text = domainAPI.GetDomainApiemail(4);

                Xinuser.Text = domainAPI.GetDomainApiUser(5);
                Xinpass.Text = domainAPI.GetDomainApiPass(5);

                Chuser.Text = domainAPI.GetDomainApiUser(6);
                Chpass.Text = domainAPI.GetDomainApiPass(6);
            }
        }
    }
}
