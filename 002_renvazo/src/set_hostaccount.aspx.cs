/*
 * The second step of buying hosting. Page_Load requires a non-zero shopid and a logged-in account,
 * shows the server name, prefills Domain on the first load and picks the product name.
 * saveaccount_Click joins serverid, account, password, domain and the product items into a
 * pipe-separated shopinfo, adds it to the basket with Yi.AddShopBag and redirects to
 * ../shopbag.aspx. Shop id 1 is a custom host whose items, prices and years come from
 * Session["buyhost"]; any other id takes them from Yi.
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
    public class webhost_set_hostaccount : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        public int serverid;
        public string name;
        private int shopid;
        protected HtmlForm form1;
        protected Label Servername;
        protected TextBox Account;
        protected TextBox Password;
        protected TextBox Repassword;
        protected TextBox Domain;
        protected Button saveaccount;
        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            userinfo = Api.GetLogin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            Response.Expires = -1;
            // A shopid that chknum turns into 0 sends the visitor back to the home page.
            shopid = Yi.chknum(Request["shopid"]);
            if (shopid == 0)
            {
                Response.Redirect("../index.aspx");
            }
            else
            {
                if (Session["soldenex"] == null)
                {
                    // The return path is URL-encoded into myurl so that the login can bring the
                    // visitor back to this product.
                    Response.Redirect("../login.aspx?myurl=" + Server.UrlEncode("webhost/set_hostaccount.aspx?shopid=" + shopid));
                    Response.End();
                }
                else
                {
                    serverid = Api.GetServerID(shopid);
                    Servername.Text = Api.GetServerName(serverid);
                    // The prefill happens only on the first load, so a domain the visitor has
                    // edited survives postbacks.
                    if (!this.Page.IsPostBack)
                    {
                        string serverdomain = Api.GetServerDomain(serverid);
                        if (serverdomain != "")
                        {
                            // An account "abc" on a server whose domain is d gets the suggestion
                            // "abc.d".
                            Domain.Text = Session["soldenex"].ToString() + "." + Api.GetServerDomain(serverid);
                        }
                    }
                    if (shopid == 1)
                    {
                        name = "自定义主机";
                    }
                    else
                    {
                        name = Yi.GetShopName(shopid);
                    }
                }
            }
        }
        protected void saveaccount_Click(object sender, EventArgs e)
        {
            try
            {
                string shopinfo = null;
                string account = Yi.chktxt(Account.Text);
                string password = Password.Text;
                string domain = Yi.chktxt(Domain.Text);
                // Page_Load has already run on this postback, so shopid is set; serverid, however,
                // is taken from the posted serverid field.
                serverid = Yi.chknum(Request["serverid"]);
                int shopyear;
                int shopprice;
                if (shopid == 1)
                {
                    // In Session["buyhost"], index 0 is the year, the odd positions 1 to 19 are
                    // kept as raw text, and the even positions 2 to 20 are numeric values. If the
                    // key is absent, ToString throws and the catch redirects without adding
                    // anything.
                    string buyvalue = Session["buyhost"].ToString().Trim();
                    string[] buyarr = buyvalue.Split('|');
                    shopyear = Yi.chknum(buyarr[0]);
                    string myitem = Yi.chknum(buyarr[2]) + "|" + Yi.chknum(buyarr[4]) + "|" + Yi.chknum(buyarr[6]) + "|" + Yi.chknum(buyarr[8]) + "|" + Yi.chknum(buyarr[10]) + "|" + Yi.chknum(buyarr[12]) + "|" + Yi.chknum(buyarr[14]) + "|" + Yi.chknum(buyarr[16]) + "|" + Yi.chknum(buyarr[18]) + "|" + Yi.chknum(buyarr[20]);
                    // The ten even-position values are summed and multiplied by the year: a sum of
                    // 150 over 2 years gives 300.
                    shopprice = (Yi.chknum(buyarr[2]) + Yi.chknum(buyarr[4]) + Yi.chknum(buyarr[6]) + Yi.chknum(buyarr[8]) + Yi.chknum(buyarr[10]) + Yi.chknum(buyarr[12]) + Yi.chknum(buyarr[14]) + Yi.chknum(buyarr[16]) + Yi.chknum(buyarr[18]) + Yi.chknum(buyarr[20])) * shopyear;
                    shopinfo = serverid + "|" + account + "|" + password + "|" + domain + "|" + buyarr[1] + "|" + buyarr[3] + "|" + buyarr[5] + "|" + buyarr[7] + "|" + buyarr[9] + "|" + buyarr[11] + "|" + buyarr[13] + "|" + buyarr[15] + "|" + buyarr[17] + "|" + buyarr[19] + "|" + myitem;
                    // The same total is passed as both price arguments.
                    Yi.AddShopBag(Session["soldenex"].ToString(), "自定义主机", shopid.ToString(), "host", shopprice.ToString(), shopyear.ToString(), shopprice.ToString(), shopinfo);
                }
                else
                {
                    shopyear = Yi.GetShopYear(shopid);
                    shopprice = Yi.GetShopPrice(shopid);
                    shopinfo = serverid + "|" + account + "|" + password + "|" + domain + "|" + Yi.GetShopItem(shopid);
                    string shopname = Yi.GetShopName(shopid);
                    // A product whose item string is empty is not added, but the visitor is still
                    // sent to the basket.
                    if (Yi.GetShopItem(shopid) != "")
                    {
                        Yi.AddShopBag(Session["soldenex"].ToString(), shopname, shopid.ToString(), "host", shopprice.ToString(), shopyear.ToString(), shopprice.ToString(), shopinfo);
                    }
                }
                Response.Redirect("../shopbag.aspx");
            }
            catch
            {
                // Any failure while building the entry skips AddShopBag and still lands on the
                // basket page.
                Response.Redirect("../shopbag.aspx");
            }
        }
    }
}
