/*
 * Shows details of the MSSQL database tied to the signed-in database account. Access needs a
 * session of any account type, then a yiransql entry, then a passing ChkMssql check; each failure
 * writes a notice and ends the response. The database row is then read by name into the public
 * fields the page prints.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Resources;
using System.Web.Security;
using soldenex.com;

namespace renvazo.user
{
    public class setmssql : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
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

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if ((Session["yiranacc"] == null) && (Session["yirandomain"] == null) && (Session["yiransql"] == null) && (Session["yiranmail"] == null))
            {
                Response.Redirect("login.aspx");
                Response.End();
            }

            //账户类型不符合时直接提示后结束
            if (Session["yiransql"] == null)
            {
                // Response.End stops the request here, so nothing below runs for other account
                // types.
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理MSSQL数据库的权限!</div>");
                Response.End();
            }

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();

            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax)); //注册ajax

            //判断用户是否有开通MSSQL数据库的权限
            if (Yi.ChkMssql(Session["yiransql"].ToString()) == false)
            {
                // This is the same notice as above, shown when ChkMssql rejects the database name
                // held in the session.
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理MSSQL数据库的权限!</div>");
                Response.End();
            }

            // Any query error is swallowed, leaving the five fields null, so the page shows empty
            // values instead of failing.
            try
            {
                //读取用户的MSSQL数据标签
                Getdata.AddParameter("@dataname", Session["yiransql"].ToString(), DbType.String, 50, ParameterDirection.Input);
                // Columns are read by position, so the select list must stay in the order
                // dataname, serverip, datasize, starttime, endtime to match indexes 0 to 4.
                DataTable dt = Getdata.gettable("select dataname,serverip,datasize,starttime,endtime from [soldenex_mssql] where dataname = @dataname");
                // Only the first matching row is used.
                if (dt.Rows.Count > 0)
                {
                    dataname = dt.Rows[0].ItemArray.GetValue(0).ToString();
                    serverip = dt.Rows[0].ItemArray.GetValue(1).ToString();
                    datasize = dt.Rows[0].ItemArray.GetValue(2).ToString();
                    starttime = dt.Rows[0].ItemArray.GetValue(3).ToString();
                    endtime = dt.Rows[0].ItemArray.GetValue(4).ToString();
                }
            }
            catch { }
        }
    }
}
