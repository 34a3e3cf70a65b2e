/*
 * Public mail-hosting order page. Page_Load fills the site fields and login info and binds every
 * unlocked 'mail' product from soldenex_shop to Maillist on each request. On first load only, it
 * fills Shoplist with the same products' names and ids. addwebmail_Click turns the form into a
 * shopping-bag entry for a logged-in customer, and getinfo converts product text line breaks to
 * HTML.
 */
using System;
using System.Data;
using System.Linq;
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
    public partial class webmail_index : System.Web.UI.Page
    {
  Soldenex Yi = new Soldenex();
        private HostApi Api = new HostApi();       
        private SoldenexData Getdata = new SoldenexData();
        
        public String sitetitle;
        public String sitekeyword;
        public String sitedescription;
        public String sitemenu;
        public String copyright;
        public String skin;
        public String userinfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            userinfo = Api.GetLogin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));

            DataTable dtmail = Getdata.gettable("select * from [soldenex_shop] where shopclass='mail' and lock='no' order by id");
            Maillist.DataSource = dtmail.DefaultView;
            Maillist.DataBind();

            // Shoplist is filled only on the first load, so the posted selection still matches an
            // item when addwebmail_Click reads SelectedValue.
            if (!Page.IsPostBack)
            {
                
                try
                {
                    DataTable dtyiran = Getdata.gettable("select shopname,shopid from [soldenex_shop]  where shopclass='mail' and lock='no' order by id");
                    for (int i = 0; i < dtyiran.Rows.Count; i++)
                    {
                        ListItem litmp = new ListItem();
                        litmp.Text = Yi.chktxt(dtyiran.Rows[i].ItemArray.GetValue(0).ToString());
                        // Text shows the product name and Value holds the shopid that the click
                        // handler parses back.
                        litmp.Value = Yi.chktxt(dtyiran.Rows[i].ItemArray.GetValue(1).ToString());
                        Shoplist.Items.Add(litmp);
                    }
                }
                catch
                {
                }
            }
        }


        protected void addwebmail_Click(object sender, EventArgs e)
        {
            // Without a customer in Session["soldenex"], the visitor is sent to login with myurl
            // carrying this page's path, URL-encoded.
            if (Session["soldenex"] != null)
            {
                string mailaccount = Yi.chktxt(Mailaccount.Text);
                string password = Yi.chktxt(Password.Text);
                string maildomain = Yi.chktxt(Maildomain.Text);
                int shopid = Yi.chknum(Shoplist.SelectedValue);

                int shopyear = Yi.GetShopYear(shopid);
                int shopprice = Yi.GetShopPrice(shopid);
                // The bag item joins account, password, domain and the product's item string with
                // '|', e.g. "info|pw|example.com|" followed by the item text.
                string shopitem = mailaccount + "|" + password + "|" + maildomain + "|" + Yi.GetShopItem(shopid);

                string shopname = Yi.GetShopName(shopid);

                // Nothing is added when the product has no item string, but the redirect to
                // shopbag.aspx below happens either way.
                if (Yi.GetShopItem(shopid) != "")
                {
                    Yi.AddShopBag(Session["soldenex"].ToString(), shopname, shopid.ToString(), "mail", shopprice.ToString(), shopyear.ToString(), shopprice.ToString(), shopitem);
                }

                Response.Redirect("../shopbag.aspx");
                Response.End();
            }
            else
            {
                Response.Redirect("../login.aspx?myurl=" + Server.UrlEncode("webmail/index.aspx"));
                Response.End();
            }
        }

        public string getinfo(string shopinfo)
        {
            // Only CRLF pairs become <br />; a lone \n stays as it is.
            return shopinfo.Replace("\r\n", "<br />");
        }
    }
}
