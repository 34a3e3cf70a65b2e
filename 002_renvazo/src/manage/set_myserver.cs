/*
 * Admin page for opening services by hand. It admits only a logged-in admin in sales mode, sets
 * the shared page texts, and on the first request fills the server and user drop-downs from the
 * database. Servername and Dataserver both list the rows of soldenex_server in id order, showing
 * the server name and using the id as the value. Hostuser and Datauser both list every username
 * from soldenex_user in alphabetical order. Each query sits in its own try block, so a failed
 * query leaves its lists empty or half filled but does not stop the other query or the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;
namespace renvazo.manage
{
    public class set_myserver : System.Web.UI.Page
    {

        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();

        protected HtmlForm form1;
        protected DropDownList Servername;
        protected DropDownList Hostuser;
        protected TextBox Serverdate;
        protected TextBox Account;
        protected TextBox Password;
        protected TextBox Repassword;
        protected TextBox Websize;
        protected TextBox Domainame;
        protected TextBox Maxdomain;
        protected TextBox Maxsite;
        protected TextBox Maxiis;
        protected TextBox Maxcpu;
        protected DropDownList Dataserver;
        protected DropDownList Datauser;
        protected TextBox Datadate;
        protected TextBox Dataname;
        protected TextBox Datapass;
        protected TextBox Redatapass;
        protected TextBox Datasize;
        protected DropDownList Editserverip;
        protected DropDownList Iisserver;

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null)
            {
                Response.Redirect("admin_login.aspx");
                Response.End();
            }
            // In agent mode the page writes only a notice box and ends the response, so none of
            // the fields below are set.
            if (!Yi.Sales())
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示：您使用的是代理模式,手动开通服务仅提供给销售模式使用!</div>");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
            // The queries run only on the first request, so a postback does not add every entry to
            // the lists a second time.
            if (!Page.IsPostBack)
            {
                DataTable mytable;
                int i;
                try
                {
                    mytable = Getdata.gettable("select servername,id from [soldenex_server] order by id asc");
                    for (i = 0; i < mytable.Rows.Count; i++)
                    {
                        ListItem item = new ListItem();
                        item.Text = Yi.chktxt(mytable.Rows[i].ItemArray.GetValue(0).ToString());
                        item.Value = Yi.chktxt(mytable.Rows[i].ItemArray.GetValue(1).ToString());
                        Servername.Items.Add(item);
                        // The same ListItem object goes into both lists, so a change to an item's
                        // properties made through one list also shows in the other.
                        Dataserver.Items.Add(item);
                    }
                }
                catch
                {
                }
                try
                {
                    mytable = Getdata.gettable("select username from [soldenex_user] order by username asc");
                    for (i = 0; i < mytable.Rows.Count; i++)
                    {
                        Hostuser.Items.Add(mytable.Rows[i].ItemArray.GetValue(0).ToString());
                        Datauser.Items.Add(mytable.Rows[i].ItemArray.GetValue(0).ToString());
                    }
                }
                catch
                {
                }
            }
        }
    }
}
