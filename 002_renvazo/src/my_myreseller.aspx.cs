/*
 * Lets a logged-in reseller view and change their API settings. Page_Load checks the "soldenex"
 * session key, then IsReseller; for non-resellers it writes a notice and ends the response. It
 * then fills the layout strings, the reseller value and apiurl. On the first load it copies the
 * user's api, apiip and apicode columns into the radio buttons and text boxes. SetApi_Click writes
 * the values back through SetUserApi and redirects.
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
namespace renvazo
{
    public class my_myreseller : System.Web.UI.Page
    {
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string reseller;
        public string apiurl;
        protected HtmlForm form1;
        protected TextBox Apiip;
        protected TextBox Apicode;
        protected RadioButton Apistart;
        protected RadioButton Apistop;
        protected Button SetApi;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the "soldenex" session key there is no logged-in user. The redirect ends the
            // request, so nothing below runs for visitors.
            if (Session["soldenex"] == null)
            {
                Response.Redirect("../login.aspx");
                Response.End();
            }
            String level = null;
            // A false result writes the notice, and Response.End stops the page before any layout
            // value is set.
            if (Yi.IsReseller(ref level) == false)
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示：您还不是代理用户,代理设置仅提供给代理级别用户使用!</div>");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            reseller = Yi.GetUserReseller();
            // The scheme is always http and no port is added, whatever the incoming request used.
            apiurl = "http://" + Request.ServerVariables["SERVER_NAME"] + "/yiranapi.aspx";
            if (!Page.IsPostBack)
            {
                // Single quotes in the session user name are doubled so the name stays inside the
                // quoted literal. With no matching row, the controls keep their markup defaults.
                System.Data.DataTable testDT = Getdata.gettable("select top 1 api,apiip,apicode from [soldenex_user] where username ='" + Session["soldenex"].ToString().Replace("'", "''") + "'");
                if (testDT.Rows.Count > 0)
                {
                    // Only the exact string "yes" checks Apistart. Any other value, including
                    // "Yes" or an empty column, checks Apistop.
                    if (testDT.Rows[0].ItemArray.GetValue(0).ToString() == "yes")
                    {
                        Apistart.Checked = true;
                    }
                    else
                    {
                        Apistop.Checked = true;
                    }
                    Apiip.Text = testDT.Rows[0].ItemArray.GetValue(1).ToString();
                    Apicode.Text = testDT.Rows[0].ItemArray.GetValue(2).ToString();
                }
            }
        }
        protected void SetApi_Click(object sender, EventArgs e)
        {
            // Apistart alone decides the flag, so if neither radio button is checked the setting
            // is saved as "no".
            if (Apistart.Checked == true)
            {
                Yi.SetUserApi(Apiip.Text, Apicode.Text, "yes");
            }
            else
            {
                Yi.SetUserApi(Apiip.Text, Apicode.Text, "no");
            }
            Response.Redirect("myreseller.aspx");
            Response.End();
        }


    }
}
