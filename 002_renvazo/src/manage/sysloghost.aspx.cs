/*
 * Signs an admin into a hosting account and forwards to the user area. Only requests carrying the
 * admin session value go on. The account name, password and login type come from the request with
 * defaults, the five per-account session values are cleared, and ChkHostLogin runs before the
 * redirect to ../user/index.aspx.
 */
using System;
using soldenex.com;

namespace renvazo.manage
{
  public class sysloghost : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        private string username;
        private string password;
        private string logtype;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
 
        protected void Page_Load(object sender, System.EventArgs e)
        {
            //检测是否非法访问
            if (Session["myyiran"] == null)
            {
                Response.Redirect("admin_login.aspx");
                Response.End();
            }
            else
            {
                  //读取变量
                    try
                    {
                        // A missing parameter makes Request return null, so ToString throws and
                        // the catch supplies the default. For example, a request with no logtype
                        // gets "host".
                        username = Yi.chktxt(Request["username"].ToString());
                    }
                    catch
                    {
                        username = "soldenex";
                    }
                    try
                    {
                        password = Yi.chktxt(Request["password"].ToString());
                    }
                    catch
                    {
                        password = "";
                    }
                    try
                    {
                        logtype = Yi.chktxt(Request["logtype"].ToString());
                    }
                    catch
                    {
                        logtype = "host";
                    }
                    //清空当前登陆信息
                    System.Web.HttpContext.Current.Session["yiranuser"]=null;
                    // Together with the line above, this empties every account session value
                    // first, so nothing from an earlier account login survives if the new login
                    // does not set it again.
                    System.Web.HttpContext.Current.Session["yiranacc"]=null;
                    System.Web.HttpContext.Current.Session["yirandomain"]=null;
                    System.Web.HttpContext.Current.Session["yiransql"]=null;
                    System.Web.HttpContext.Current.Session["yiranmail"]=null;
                    //进行登陆
                    Yi.ChkHostLogin(username, password, logtype);
                    // The redirect follows whatever ChkHostLogin returned.
                    Response.Redirect("../user/index.aspx");
                    Response.End();
            }
       }
   }
}
