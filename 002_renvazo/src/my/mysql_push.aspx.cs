/*
 * Loads the database name for one record owned by the signed-in user. A visitor without
 * Session["soldenex"] is sent to the login page first. The record is chosen by the numeric id from
 * the request, and the owner filter is bound as a parameter.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo.my
{
    public class mysql_push : System.Web.UI.Page
    {
        protected HtmlForm form1;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        public string sitetitle, sitekeyword, sitedescription, sitemenu, copyright, skin, dataname;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["soldenex"] == null) { Response.Redirect("../login.aspx"); Response.End(); }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            // chknum turns the request value into an int, so only a number is joined into the
            // query text.
            int id = Yi.chknum(Request["id"]);
            this.Getdata.AddParameter("@username", Session["soldenex"].ToString(), DbType.String, 50, ParameterDirection.Input);
            // The username filter keeps one user from reading another user's record even when the
            // id is valid.
            dataname = Getdata.getname("select [dataname] from [soldenex_mysql] where username = @username and id = " + id + "");
        }
    }
}
