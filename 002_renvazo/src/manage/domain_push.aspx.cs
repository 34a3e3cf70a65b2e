/*
 * Prepares a form that moves a domain to another member. Page_Load checks the admin session and
 * reads the domain row named by the id parameter. It then fills the pushuser dropdown with every
 * member name in ascending order.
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
    public partial class domain_push : System.Web.UI.Page
    {
        global::soldenex.com.Soldenex Yi=new global::soldenex.com.Soldenex();
        global::soldenex.com.SoldenexData Getdata=new global::soldenex.com.SoldenexData();
        public global::soldenex.com.HostApi Api=new global::soldenex.com.HostApi();
        mypage page=new mypage();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string tld;
        public string sld;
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
            Ajax.Utility.RegisterTypeForAjax(typeof(global::soldenex.com.yiranajax));
            // dtid is joined into all three lookups below, and each lookup reads one column of the
            // same domain row.
            int dtid = Yi.chknum(Request["id"]);
            tld = Getdata.getname("select [tld] from [soldenex_domain] where id = " + dtid + "");
            sld = Getdata.getname("select [sld] from [soldenex_domain] where id = " + dtid + "");
            // This writes the domain's owner into Session["soldenex"], the same key the member
            // pages check for login. Later member pages in this session therefore act for that
            // owner.
            Session["soldenex"]=Getdata.getname("select [username] from [soldenex_domain] where id = " + dtid + "");
            // A failed query is swallowed. pushuser keeps whatever names were added before the
            // failure, possibly none, and the page still renders.
            try
            {
                DataTable userlist = Getdata.gettable("select username from [soldenex_user] order by username asc");
                for (int i = 0; i < userlist.Rows.Count; i++)
                {
                    pushuser.Items.Add(userlist.Rows[i].ItemArray.GetValue(0).ToString());
                }
            }
            catch
            {

            }
        }
    }
}
