/*
 * Server list page for a signed-in admin in sales mode. Page_Load checks the admin session and
 * Yi.Sales(), fills the shared page fields, fills Editserverip on the first load, handles a delete
 * link, and binds every server row to Serverlist. showpool turns a pool value into display text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

namespace renvazo
{
    public partial class manage_server_add : System.Web.UI.Page
    {
        soldenex.com.Soldenex Yi=new soldenex.com.Soldenex();
        public soldenex.com.HostApi Api=new soldenex.com.HostApi();
        soldenex.com.SoldenexData Getdata=new soldenex.com.SoldenexData();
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
            // When Sales() is false, the page writes a notice that server operations are only for
            // sales mode, not agent mode, and ends the response.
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
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            // Filling only on the first load keeps postbacks from appending a second copy of each
            // server.
            if (!this.Page.IsPostBack)
            {
                try
                {
                    DataTable servernamelist = Getdata.gettable("select servername,serverip from [soldenex_server] order by id asc");
                    for (int i = 0; i < servernamelist.Rows.Count; i++)
                    {
                        ListItem newItem = new ListItem();
                        // Each item shows the server name and submits the server IP, both passed
                        // through chktxt. A failed query leaves the items added so far.
                        newItem.Text = Yi.chktxt(servernamelist.Rows[i].ItemArray.GetValue(0).ToString());
                        newItem.Value = Yi.chktxt(servernamelist.Rows[i].ItemArray.GetValue(1).ToString());
                        Editserverip.Items.Add(newItem);
                    }
                }
                catch
                {

                }
            }
            // Deletion needs del=yes plus a key equal to the MD5 of the session ID, which ties the
            // link to the current session.
            if (Request["del"] == "yes" && Request["key"] == Api.md5(Session.SessionID))
            {
                Yi.DelServer(Yi.chknum(Request["id"]));
                Response.Redirect("server_add.aspx");
                Response.End();
            }
            Serverlist.DataSource = Getdata.gettable("select * from [soldenex_server] order by id").DefaultView;
            Serverlist.DataBind();
        }
        /// <summary>
        /// Returns text for a site-pool value. "0" gives "site uses an independent process pool";
        /// any other value, such as "5", gives "5 sites share one process pool".
        /// </summary>
        public string showpool(string pool)
        {
            if (pool == "0")
            {
                return "站点使用独立进程池";
            }
            else
            {
                return pool + "个站点共享同一进程池";
            }
        }
    }
}
