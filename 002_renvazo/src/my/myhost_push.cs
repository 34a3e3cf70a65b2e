/*
 * Customer page that looks up one of the user's own hosting accounts. The id from the query string
 * and the session user name together select a row of soldenex_webhost, and its account value goes
 * into the public account field.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;
namespace renvazo.my
{
    public class myhost_push : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();
        protected HtmlForm form1;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string account;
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
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
            int id=Yi.chknum(Request["id"]);
            // The user name is bound as @username on Getdata before the query runs, so only rows
            // owned by the logged-in user can match. The id, after Yi.chknum, is joined into the
            // query text.
            Getdata.AddParameter("@username", Session["soldenex"].ToString(), System.Data.DbType.String, 50, System.Data.ParameterDirection.Input);
            account = Getdata.getname("select [account] from [soldenex_webhost] where username = @username and id = " + id + "");
        }
    }
}
