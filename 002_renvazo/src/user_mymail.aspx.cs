/*
 * Shows the details of one mail account. The visitor must hold one of the four account session
 * keys, and rendering requires Session["yiranmail"]. The row in soldenex_mail is matched on both
 * the session user and the mail account, with both bound as parameters, and its columns fill the
 * public fields used by the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo
{
    public class user_mymail : System.Web.UI.Page
    {
        protected HtmlForm form1;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        public string sitetitle, sitekeyword, sitedescription, sitemenu, copyright, skin;
        public string username, servername,account, maildomain, mailsize, maxmail, starttime, endtime;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["yiranacc"] == null && Session["yirandomain"] == null && Session["yiransql"] == null && Session["yiranmail"] == null)
            { Response.Redirect("login.aspx"); Response.End(); }
            if (Session["yiranmail"] == null)
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示:该账户没有管理企业邮局的权限!</div>");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            // Session["yiranuser"] must be set here, because ToString on a null session value
            // throws.
            this.Getdata.AddParameter("@username", Session["yiranuser"].ToString(), DbType.String, 50, ParameterDirection.Input);
            this.Getdata.AddParameter("@account", Session["yiranmail"].ToString(), DbType.String, 50, ParameterDirection.Input);
            DataTable dt = Getdata.gettable("select username,account,serverip,maildomain,mailsize,maxmail,starttime,endtime from [soldenex_mail] where username = @username and account = @account");
            // With no matching row, every detail field stays null.
            if (dt.Rows.Count > 0)
            {
                // Columns are read by position in the select list, so index 2 (serverip) fills
                // servername; reordering the query would shift every field.
                username = Yi.chktxt(dt.Rows[0].ItemArray.GetValue(0).ToString());
                account = Yi.chktxt(dt.Rows[0].ItemArray.GetValue(1).ToString());
                servername = Yi.chktxt(dt.Rows[0].ItemArray.GetValue(2).ToString());
                maildomain = Yi.chktxt(dt.Rows[0].ItemArray.GetValue(3).ToString());
                mailsize = Yi.chktxt(dt.Rows[0].ItemArray.GetValue(4).ToString());
                maxmail = Yi.chktxt(dt.Rows[0].ItemArray.GetValue(5).ToString());
                starttime = Yi.chktxt(dt.Rows[0].ItemArray.GetValue(6).ToString());
                endtime = Yi.chktxt(dt.Rows[0].ItemArray.GetValue(7).ToString());
            }
        }
    }
}
