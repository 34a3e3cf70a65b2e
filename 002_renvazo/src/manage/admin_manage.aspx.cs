/*
 * Lists admin accounts for a signed-in administrator and deletes one on request. Page_Load checks
 * the admin session, fills the shared page fields and handles a delete link. Only then does it
 * bind every row of the admin table to Adminlist, so a delete is finished before the list is read.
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

namespace renvazo.manage
{
    public partial class admin_manage : System.Web.UI.Page
    {
        global::soldenex.com.Soldenex Yi=new global::soldenex.com.Soldenex();
        mypage page=new mypage();
        public global::soldenex.com.HostApi Api=new global::soldenex.com.HostApi();
        global::soldenex.com.SoldenexData Getdata=new global::soldenex.com.SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the request, so nothing below runs without the admin session
            // value.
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
            Ajax.Utility.RegisterTypeForAjax(typeof(global::soldenex.com.yiranajax));
            // A delete needs both del=yes and a key equal to the MD5 of the current session ID,
            // which ties the link to the session that rendered it. The redirect afterwards drops
            // those parameters, so reloading the list does not repeat the delete.
            if (Request["del"] == "yes" && Request["key"] == Api.md5(Session.SessionID))
            {
                Yi.DelAdminUser(Yi.chknum(Request["id"]));
                Response.Redirect("admin_manage.aspx");
                Response.End();
            }
            DataTable yirandt = Getdata.gettable("select * from [soldenex_admin]");
            Adminlist.DataSource = yirandt.DefaultView;
            Adminlist.DataBind();
        }
    }
}
