/*
 * Looks up the name of one of the signed-in member's MS SQL databases for a transfer form. The id
 * parameter goes through chknum. The query also requires the row's username to equal the session
 * user, so another member's id finds no row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace renvazo.my
{
    public partial class mssql_push : System.Web.UI.Page
    {
        soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api=new soldenex.com.HostApi();
        soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string dataname;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so the lookup below always has a session user.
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
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            int dtid = Yi.chknum(Request["id"]);
            // Single quotes in the session name are doubled so the name stays inside the SQL
            // string literal.
            dataname = Getdata.getname("select [dataname] from [soldenex_mssql] where username = '" + Session["soldenex"].ToString().Replace("'", "''") + "' and id = " + dtid + "");
        }
    }
}
