/*
 * Shows details of one web hosting account for a user-area login. Access needs any of the four
 * yiran sessions and then specifically yiranacc, whose value is the account name. The
 * soldenex_webhost row for that account fills the size, server name, pool, start and end times,
 * and host fields read by the markup.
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
using soldenex.com;
using System.Data.SqlClient;

namespace renvazo
{
    public class user_myhost : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        public string account;
        public string websize;
        public string servername;
        public string poolname;
        public string starttime;
        public string endtime;
        public string host;

        protected HtmlForm form1;
        protected Repeater mysitelist;

        protected void Page_Load(object sender, EventArgs e)
        {


            // A visitor with none of the four sessions is redirected to the login page.
            if (Session["yiranacc"] == null && Session["yirandomain"] == null && Session["yiransql"] == null && Session["yiranmail"] == null)
            {
                Response.Redirect("login.aspx");
                Response.End();
            }


            // A session without yiranacc gets an inline notice that it may not manage hosting
            // space, and the response ends.
            if (Session["yiranacc"] == null)
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理主机空间的权限!</div>");
                Response.End(); 
            }



            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));


            // The account name comes straight from session and is both displayed and used as the
            // query parameter.
            account = Session["yiranacc"].ToString();

            Getdata.AddParameter("@account", Session["yiranacc"].ToString(), DbType.String, 50, ParameterDirection.Input);
            // The account is matched exactly, and the values below are read by position in the
            // SELECT order: websize, webroot, serverip, poolname, starttime, endtime, host.
            DataTable dt = Getdata.gettable("select websize,webroot,serverip,poolname,starttime,endtime,host from [soldenex_webhost] where account = @account");
            // When no row matches, the detail fields stay null and the page renders without them.
            if (dt.Rows.Count > 0)
            {
                websize = dt.Rows[0].ItemArray.GetValue(0).ToString();
                servername = dt.Rows[0].ItemArray.GetValue(1).ToString();
                poolname = dt.Rows[0].ItemArray.GetValue(3).ToString();
                // The displayed server name is the result of GetServerName given serverip (column
                // 2) and webroot (column 1), replacing the value assigned two lines above.
                servername = Yi.GetServerName(dt.Rows[0].ItemArray.GetValue(2).ToString(), dt.Rows[0].ItemArray.GetValue(1).ToString());
                starttime = dt.Rows[0].ItemArray.GetValue(4).ToString();
                // End time and host are trimmed before display.
                endtime = dt.Rows[0].ItemArray.GetValue(5).ToString().Trim();
                host = dt.Rows[0].ItemArray.GetValue(6).ToString().Trim();
            }


        }

       

        


    }
}
