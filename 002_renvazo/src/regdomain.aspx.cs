/*
 * Takes a chosen domain name and list of extensions from a posted form and keeps them in the
 * session. Signed-in users see each full name listed, and on submit they add one shopping-bag item
 * per extension. Each item carries the registrant details joined with "|". The session keys "tld"
 * and "sld" pass the choice from the first request to the reg_Click postback.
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
    public class domain_regdomain : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected DropDownList Yearnum;
        protected TextBox Password;
        protected TextBox Email;
        protected TextBox Name;
        protected TextBox Ename;
        protected TextBox Company;
        protected TextBox Ecompany;
        protected TextBox Address;
        protected TextBox Eaddress;
        protected DropDownList Province;
        protected TextBox Eprovince;
        protected TextBox City;
        protected TextBox Ecity;
        protected TextBox Postzip;
        protected TextBox Tel;
        protected TextBox Fax;
        protected Button reg;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        public string sitetitle, sitekeyword, sitedescription, sitemenu, copyright, skin, domain, userinfo;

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
            if (Request.Form["seltld"]!=null) 
            { 
                // With several fields of the same name, Request.Form joins the values with commas.
                // The extra trailing comma makes the list end in an empty entry, which reg_Click
                // relies on.
                Session["tld"] = Yi.chktxt(Request.Form["seltld"] + ",");
                Session["sld"] = Yi.chktxt(Request.Form["sld"]);
            }
            if(Session["soldenex"]==null)
            {
                // The myurl value tells the login page where to return after sign-in.
                Response.Redirect("../login.aspx?myurl=" + Server.UrlEncode("domain/regdomain.aspx")); Response.End();
            }
            else
            {
                // Example: Session["tld"] "com,net," splits into "com", "net" and "", which gives
                // "x.com<br />x.net<br />" for sld "x". Empty entries are skipped.
                string[] tlds = (Session["tld"] ?? "").ToString().Split(new char[] { ',' });
                for (int i = 0; i < tlds.Length; i++)
                {
                    if (tlds[i] != "") 
                        domain += Session["sld"].ToString() + "." + tlds[i] + "<br />";
                }
            }
        }

        protected void reg_Click(object sender, EventArgs e)
        {
            // Fields are joined in a fixed order, from password through fax, and the password is
            // the only field not passed through chktxt.
            string reginfo = this.Password.Text + "|" + Yi.chktxt(this.Email.Text) + "|" + Yi.chktxt(this.Name.Text) + "|" + Yi.chktxt(this.Ename.Text) + "|" +
                         Yi.chktxt(this.Company.Text) + "|" + Yi.chktxt(this.Ecompany.Text) + "|" + Yi.chktxt(this.Address.Text) + "|" + Yi.chktxt(this.Eaddress.Text) + "|" +
                         Yi.chktxt(this.Province.SelectedValue) + "|" + Yi.chktxt(this.Eprovince.Text) + "|" + Yi.chktxt(this.City.Text) + "|" + Yi.chktxt(this.Ecity.Text) + "|" + 
                         Yi.chktxt(this.Postzip.Text) + "|" + Yi.chktxt(this.Tel.Text) + "|" + Yi.chktxt(this.Fax.Text);
            // With no stored list the split yields one empty entry, so the loop below runs zero
            // times.
            string[] tlds = (Session["tld"] ?? "").ToString().Trim().Split(new char[] { ',' });
            int regperiod=Yi.chknum(this.Yearnum.SelectedValue);
            // Stopping at Length-1 skips the empty entry after the trailing comma; "com,net,"
            // gives three entries and two items.
            for (int i = 0; i < tlds.Length-1; i++)
            {
                int shopid = Yi.GetShopID(tlds[i]);
                int shopmoney = Yi.GetShopPrice(shopid);
                string domain = Session["sld"].ToString() + "|" + tlds[i] + "|" + reginfo;
                string shopname = Yi.GetShopName(shopid);
                // The stored price is per year: for example, a price of 50 for 2 years gives 100,
                // recorded as both the amount and the total.
                int sum = shopmoney * regperiod;
                // The last argument holds sld|tld|reginfo, so each item has the full registration
                // data for one domain.
                Yi.AddShopBag(Session["soldenex"].ToString(), shopname, shopid.ToString(), "domain", sum.ToString(), regperiod.ToString(), sum.ToString(), domain);
            }
            Response.Redirect("../shopbag.aspx");
        }
    }
}
