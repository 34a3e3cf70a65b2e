/*
 * Admin form for one server record. After the admin and sales-mode checks it reads the id from the
 * query string. On the first request only, it loads that row of soldenex_server into the text
 * boxes and the public host field. If no row has that id, the boxes stay empty and host stays
 * null.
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

namespace renvazo
{
    public class manage_server_edit : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();
        protected HtmlForm form1;
        protected TextBox Servername;
        protected TextBox Serverip;
        protected TextBox Serverport;
        protected TextBox Serverpass;
        protected TextBox Serverpath;
        protected TextBox Sitepool;
        protected TextBox Domain;
        protected TextBox Siteport;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string host;
        public int id;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null)
            {
                Response.Redirect("admin_login.aspx");
                Response.End();
            }
            // As on the other server pages, agent mode gets only the notice, and the response ends
            // before any site text is set.
            if (!Yi.Sales())
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示：您使用的是代理模式,服务器相关操作仅提供给销售模式使用!</div>");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
            // The id parameter goes through Yi.chknum into an int before it is joined into the
            // query text below.
            id=Yi.chknum(Request["id"]);
            // The boxes are filled only on the first request, so values the admin typed before a
            // postback are not replaced by the stored ones.
            if(!Page.IsPostBack)
            {
                // The column order here fixes the GetValue indexes below, from 0 for servername
                // through 8 for host.
                DataTable mytable = Getdata.gettable("select top 1 servername,serverip,serverport,serverpath,serverpass,domainname,siteport,sitepool,host from [soldenex_server] where id =" + id + "");
                if (mytable.Rows.Count > 0)
                {
                        Servername.Text = mytable.Rows[0].ItemArray.GetValue(0).ToString();
                        Serverip.Text = mytable.Rows[0].ItemArray.GetValue(1).ToString();
                        Serverport.Text = mytable.Rows[0].ItemArray.GetValue(2).ToString();
                        // From serverpath on, the values are trimmed so stored padding does not
                        // reach the boxes; the first three values are shown exactly as stored.
                        Serverpath.Text = mytable.Rows[0].ItemArray.GetValue(3).ToString().Trim();
                        Serverpass.Text = mytable.Rows[0].ItemArray.GetValue(4).ToString().Trim();
                        Domain.Text = mytable.Rows[0].ItemArray.GetValue(5).ToString().Trim();
                        Siteport.Text = mytable.Rows[0].ItemArray.GetValue(6).ToString().Trim();
                        Sitepool.Text = mytable.Rows[0].ItemArray.GetValue(7).ToString().Trim();
                        host = mytable.Rows[0].ItemArray.GetValue(8).ToString().Trim();
                }
            }
        }
    }
}
