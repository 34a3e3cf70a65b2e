/*
 * Landing page for the per-service logins. It admits a request only when one of four session keys
 * is set, and it takes the account name and the start page from the first key found.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;

namespace renvazo
{
    public class user_index : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        HostApi Api = new HostApi();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string account;
        public string indexurl;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The four keys match the hosting, domain, database and mail start pages below; with
            // none of them set, the visitor goes to login.aspx.
            if (Session["yiranacc"] == null && Session["yirandomain"] == null && Session["yiransql"] == null && Session["yiranmail"] == null)
            {
                Response.Redirect("login.aspx");
                Response.End();
            }
            // The keys are tested in a fixed order, so when several are set the hosting key wins,
            // then domain, then database, then mail.
            if(Session["yiranacc"]!=null)
            {
                account = Session["yiranacc"].ToString();
                indexurl = "myhost.aspx";
            }
            else if (Session["yirandomain"] != null)
            {
                account = Session["yirandomain"].ToString();
                indexurl = "mydomain.aspx";
            }
            else if (Session["yiransql"] != null)
            {
                account = Session["yiransql"].ToString();
                // For a database login, Yi.ChkMssql on the account name picks setmssql.aspx when
                // it is true and setmysql.aspx otherwise.
                if (Yi.ChkMssql(Session["yiransql"].ToString()))
                {
                    indexurl = "setmssql.aspx";
                }
                else
                {
                    indexurl = "setmysql.aspx";
                }
                
            }
            else if (Session["yiranmail"] != null)
            {
                account = Session["yiranmail"].ToString();
                indexurl = "mymail.aspx";
            }
            else
            {
                Response.Redirect("../index.aspx");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
        }
    }
}
