/*
 * Admin-only test page: it puts a fixed account name into Session["yiranacc"] and writes the
 * result of Yi.SetPoolname for a fixed address into the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo
{
    public class test : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected GridView g1;
        soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        soldenex.com.HostApi API = new soldenex.com.HostApi();
        soldenex.com.yiranajax Y = new soldenex.com.yiranajax();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null)
            {
                Response.Redirect("manage/admin_login.aspx");
                Response.End();
            }
            // This satisfies the Session["yiranacc"] check on the host-space pages for the rest of
            // the session.
            Session["yiranacc"] = "demouser";
            Response.Write(Yi.SetPoolname("192.168.1.105"));
        }
    }
}
