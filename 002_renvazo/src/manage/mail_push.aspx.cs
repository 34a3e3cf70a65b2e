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

namespace renvazo.manage
{
    public class mail_push : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();

        protected HtmlForm form1;
        protected DropDownList pushuser;

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;

        public string account;

        protected void Page_Load(object sender, EventArgs e)
        {

            if (Session["myyiran"] == null)
            {
                // Without the myyiran admin session the visitor is sent to the admin login, and
                // Page_Load goes no further, so nothing below runs for an anonymous request.
                Response.Redirect("admin_login.aspx");
                Response.End();
            }

            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            // Registers yiranajax with the Ajax library so script in the rendered page can call
            // its methods.
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));


            //当前管理MAIL
            int id = Yi.chknum(Request["id"]);
            // chknum turns the raw id query value into an int before it is joined into the SQL
            // text. The same id selects the owner on the next statement, so account and owner come
            // from one row.
            account = Getdata.getname("select [account] from [soldenex_mail] where id = " + id + "");
            // Session["soldenex"], the key the customer pages check, is set to the owner of this
            // mailbox record.
            Session["soldenex"] = Getdata.getname("select [username] from [soldenex_mail] where id = " + id + "");

            // Any error while loading users is swallowed. The list keeps whatever names were added
            // before the failure, possibly none, and the page still renders.
            try
            {
                DataTable dtsite = Getdata.gettable("select username from [soldenex_user] order by username asc");
                for (int i = 0; i < dtsite.Rows.Count; i++)
                {

                    // Only the first column (username) of each row is used, and it serves as both
                    // the item text and its value.
                    pushuser.Items.Add(dtsite.Rows[i].ItemArray.GetValue(0).ToString());

                }
            }
            catch
            {
            }
        }
    }
}
