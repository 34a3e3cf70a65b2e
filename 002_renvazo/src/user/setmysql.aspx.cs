/*
 * Shows details of one MySQL database for a user-area login. Access needs any of the four yiran
 * sessions, and then specifically yiransql, whose value is a database name that must also pass
 * Yi.ChkMysql. The soldenex_mysql row with that name supplies the name, server IP, size, and start
 * and end times that the markup displays.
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

namespace renvazo.user
{
    public class setmysql : System.Web.UI.Page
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

        public string dataname;
        public string serverip;
        public string datasize;
        public string starttime;
        public string endtime;

        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {

            // A visitor holding none of the four sessions is sent to the login page, and nothing
            // below runs.
            if (Session["yiranacc"] == null && Session["yirandomain"] == null && Session["yiransql"] == null && Session["yiranmail"] == null)
            {
                Response.Redirect("login.aspx");
                Response.End();
            }


            // A session without yiransql gets an inline no-permission notice for MySQL management
            // and the response ends.
            if (Session["yiransql"] == null)
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理MYSQL数据库的权限!</div>");
                Response.End();
            }

            

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));


            // Even with yiransql set, the name must pass ChkMysql; otherwise the same notice is
            // written and processing stops.
            if (!Yi.ChkMysql(Session["yiransql"].ToString()))
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理MYSQL数据库的权限!</div>");
                Response.End();
            }

            // A query error is swallowed, leaving the detail fields null so the page renders
            // without values.
            try
            {
                // The database name from session is bound as a parameter and matched exactly.
                Getdata.AddParameter("@dataname", Session["yiransql"].ToString(), DbType.String, 50, ParameterDirection.Input);
                DataTable dt = Getdata.gettable("select dataname,serverip,datasize,starttime,endtime from [soldenex_mysql] where dataname = @dataname");
                // With no matching row the fields stay unset. With a match, values are read by
                // position in the SELECT order.
                if (dt.Rows.Count > 0)
                {
                    dataname = dt.Rows[0].ItemArray.GetValue(0).ToString();
                    serverip = dt.Rows[0].ItemArray.GetValue(1).ToString();
                    datasize = dt.Rows[0].ItemArray.GetValue(2).ToString();

                    starttime = dt.Rows[0].ItemArray.GetValue(3).ToString();
                    endtime = dt.Rows[0].ItemArray.GetValue(4).ToString();
                }
            }
            catch
            {
            }
        }
    }
}
