/*
 * Admin page that prepares handing a MySQL database record to another customer. After the admin
 * session check, it loads the record named by the id query value and keeps its dataname. It then
 * fills the pushuser list with every username from soldenex_user in ascending order.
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

namespace renvazo.manage
{
    public partial class mysql_push : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();       
        private SoldenexData Getdata = new SoldenexData();
      
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string dataname;


        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null)
            {
                Response.Redirect("admin_login.aspx");
                Response.End();
            }

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));

            // The raw id goes through Yi.chknum, and the resulting int is concatenated into both
            // lookups on soldenex_mysql.
            int mysqlid = Yi.chknum(Request["id"]);
            dataname = Getdata.getname("select [dataname] from [soldenex_mysql] where id = " + mysqlid + "");
            // The database's current owner goes into Session["soldenex"], the same key the
            // customer pages check for a logged-in customer.
            Session["soldenex"] = Getdata.getname("select [username] from [soldenex_mysql] where id = " + mysqlid + "");

            try
            {
                // A failure while reading users is swallowed, so the list keeps whatever was added
                // before it; there is no IsPostBack check, so the list is filled on every request.
                DataTable dtyiran = Getdata.gettable("select username from [soldenex_user] order by username asc");
                for (int i = 0; i < dtyiran.Rows.Count; i++)
                {
                    // Column 0 of each row is the username the query selects.
                    pushuser.Items.Add(dtyiran.Rows[i].ItemArray.GetValue(0).ToString());
                }
            }
            catch
            {
            }
        }
    }
}
