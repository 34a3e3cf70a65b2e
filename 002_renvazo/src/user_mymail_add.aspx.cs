/*
 * Customer mail page code-behind that reads one soldenex_mail row for the session's user and mail
 * account and exposes its server address in serverip.
 */
using System.Data;
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;

namespace renvazo
{
    public partial class user_mymail_add : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        SoldenexData Getdata = new SoldenexData();

        public string serverip;

        /// <summary>
        /// Looks up the logged-in mail account (Session yiranuser, yiranmail) and keeps its server IP.
        /// This page has no login check.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));

            // Convert.ToString turns a missing session value into an empty string, so the
            // parameterised lookup still runs instead of throwing.
            Getdata.AddParameter("@username", Convert.ToString(Session["yiranuser"]), DbType.String, 50, ParameterDirection.Input);
            Getdata.AddParameter("@account", Convert.ToString(Session["yiranmail"]), DbType.String, 50, ParameterDirection.Input);
            // Six columns are selected, but only column 0, serverip, is read.
            DataTable dtmail = Getdata.gettable("select serverip,maildomain,mailsize,maxmail,starttime,endtime from [soldenex_mail] where username = @username and account = @account");
            // With no matching row, serverip stays null.
            if (dtmail.Rows.Count > 0)
            {
                serverip =  Yi.chktxt(dtmail.Rows[0].ItemArray.GetValue(0).ToString());
            }

        }
    }
}
