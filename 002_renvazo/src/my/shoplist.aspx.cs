/*
 * Shows every row of soldenex_shop, ordered by id and then shopclass, in the MyShoplist repeater
 * for a logged-in account, after the site fields are filled. The markup calls myprice and getyear
 * for each row to show the reseller price and the period.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace renvazo.my
{
    public class shoplist : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        protected HtmlForm form1;
        protected Repeater MyShoplist;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string username;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["soldenex"] == null)
            {
                Response.Redirect("../login.aspx");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            // Registers yiranajax so that client script on the page can call its methods.
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            MyShoplist.DataSource = Getdata.gettable("select * from [soldenex_shop] order by id,shopclass").DefaultView;
            MyShoplist.DataBind();
        }
        /// <summary>
        /// The multiplication happens before the division, and integer division truncates: a price
        /// of "255" at a reseller rate of 85 gives 21675 / 100 = 216.
        /// </summary>
        public int myprice(string price)
        {
            return Yi.chknum(price) * Yi.GetResellerPrice() / 100;
        }
        /// <summary>
        /// Domain rows show the raw year followed by "年"; all other classes turn the numeric value
        /// into text through Api.GetShopYear.
        /// </summary>
        public string getyear(string shopclass, string year)
        {
            if (shopclass == "domain")
            {
                return year + "年";
            }
            else
            {
                return Api.GetShopYear(Yi.chknum(year));
            }
        }
    }
}
