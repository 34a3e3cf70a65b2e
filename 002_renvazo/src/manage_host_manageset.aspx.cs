/*
 * Admin page that shows one web-hosting account for editing. On first load it reads the row named
 * by the id query value and copies its fields into public strings for the markup and into text
 * boxes. Postbacks skip the read, so values typed into the boxes stay. Nothing is saved here.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;
namespace renvazo
{
    public class manage_host_manageset : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        mypage page = new mypage();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();

        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string username;
        public string account;
        public string starttime;
        public string host;

        protected HtmlForm form1;
        protected TextBox Websize;
        protected TextBox Newpass;
        protected TextBox Endtime;
        protected TextBox Dnsuser;
        protected TextBox Dnspass;
        protected TextBox Dnstld;
        protected TextBox Maxdomain;
        protected TextBox Maxsite;
        protected TextBox Maxiis;
        protected TextBox Maxwidth;
        protected TextBox Maxcpu;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without the admin session key the request is sent to the admin login and ended.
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
            Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));

            // chknum returns an int, so the query text below receives a number.
            int id = Yi.chknum(Request["id"]);

            try
            {
                if (!this.Page.IsPostBack)
                {
                    // Columns are read by position, so this select list must keep its order to
                    // match the GetValue indexes: 0 username, 1 account, 2 websize, 3 to 6 the
                    // limits, 8 starttime, 9 endtime, 10 host.
                    DataTable Hosts = Getdata.gettable("select top 1 username,account,websize,maxdomain,maxsite,maxiis,maxcpu,poolname,starttime,endtime,host from [soldenex_webhost] where id =" + id);
                    // When no row matches, every field and box keeps its default.
                    if (Hosts.Rows.Count > 0)
                    {
                        username = Hosts.Rows[0].ItemArray.GetValue(0).ToString();
                        account = Hosts.Rows[0].ItemArray.GetValue(1).ToString();
                        Websize.Text = Hosts.Rows[0].ItemArray.GetValue(2).ToString();
                        Maxdomain.Text = Hosts.Rows[0].ItemArray.GetValue(3).ToString().Trim();
                        Maxsite.Text = Hosts.Rows[0].ItemArray.GetValue(4).ToString().Trim();
                        Maxiis.Text = Hosts.Rows[0].ItemArray.GetValue(5).ToString().Trim();
                        Maxcpu.Text = Hosts.Rows[0].ItemArray.GetValue(6).ToString().Trim();
                        starttime = Hosts.Rows[0].ItemArray.GetValue(8).ToString().Trim();
                        Endtime.Text = Hosts.Rows[0].ItemArray.GetValue(9).ToString().Trim();
                        host = Hosts.Rows[0].ItemArray.GetValue(10).ToString().Trim();
                    }
                }
            }
            catch
            { }

        }
    }
}
