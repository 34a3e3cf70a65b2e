/*
 * An HTTP module that screens every .aspx request. At BeginRequest it writes HTML notices when
 * Yi.lic or Yi.Chkconn return false, and it redirects to index.aspx when the query string holds a
 * listed character. It turns the virtual pages code, logout, admin_logout and user_logout into a
 * value in the method field plus a rewrite to index.aspx. AcquireRequestState then reads method
 * and either streams the captcha image or clears session keys and redirects, because Session is
 * only populated from that event onward. A request for yiranapi is answered by
 * soldenex.ResellerOnline and ended at BeginRequest, before any session work.
 */
using System;
using System.Web;
using System.IO;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

public class SOLDENEX : IHttpModule
{
    private soldenex.com.yiranapi soldenex = new soldenex.com.yiranapi();
    private soldenex.com.Yicode mycode = new soldenex.com.Yicode();
    private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
    /// <summary>
    /// BeginRequest sets this field and AcquireRequestState reads it and resets it to null, so it
    /// is the only link between the two handlers.
    /// </summary>
    public string method;

    public void Init(HttpApplication application)
    {
        application.AcquireRequestState += new EventHandler(Application_AcquireRequestState);
        application.BeginRequest += new EventHandler(Application_BeginRequest);
        application.EndRequest += new EventHandler(Application_EndRequest);
    }
    private void Application_BeginRequest(Object source, EventArgs e)
    {
        HttpApplication app = (HttpApplication)source;
        HttpResponse response = app.Context.Response;
        HttpRequest request = app.Context.Request;
        string currentpage;
        // IndexOf rather than equality is used because RawUrl keeps the query string:
        // "/code.aspx?t=5" yields the extension ".aspx?t=5", which still matches.
        if (Path.GetExtension(request.RawUrl).ToLower().IndexOf(".aspx") > -1)
        {
            // Both notices are written into the response without stopping it, so the requested
            // page still renders after them.
            if (Yi.lic() == false)
            {
                response.Write("<div style=\"line-height: 30px;background-color: #FFF9F0;margin: 5px;padding: 5px;color: #FF0000;font-size: 12px;font-weight: bold;width: 100%;border: 1px solid #FF3300;\">温馨提示:您的版本已过期,请到星辰官方下载最新的版本!星辰官方网址:<a href=\"http://www.vendor.example\" target=\"_blank\">http://www.vendor.example</a></div>");
            }

            if (Yi.Chkconn() == false)
            {
                response.Write("<div style=\"line-height: 30px;background-color: #FFF9F0;margin: 5px;padding: 5px;color: #FF0000;font-size: 14px;font-weight: bold;width: 100%;border: 2px solid #FF3300;\">温馨提示:数据库连接失败,请重新设置主目录下web.config文件&lt;appSettings&gt;&lt;/appSettings&gt中数据库连接字符串!</div>");
            }
            // If ChkString finds a listed character anywhere in the raw query string, the request
            // is sent to index.aspx before any page-name handling.
            if (!ChkString(app.Context.Request.QueryString.ToString()))
            {
                response.Redirect("index.aspx");
                response.End();
            }
            // The directory is dropped and the query is treated as part of the extension, so
            // "/my/Logout.aspx?x=1" becomes "logout".
            currentpage = Path.GetFileNameWithoutExtension(request.RawUrl).ToLower();
            // Each virtual page only records its action and rewrites to index.aspx; the real work
            // waits for AcquireRequestState, where Session is available.
            if (currentpage == "code")
            {
                method = "setcode";
                app.Context.RewritePath("index.aspx"); // 同一请求内由 AcquireRequestState 处理
            }
            if (currentpage == "logout")
            {
                method = "setlogout";
                app.Context.RewritePath("index.aspx");
            }
            if (currentpage == "admin_logout")
            {
                method = "setadminlogout";
                app.Context.RewritePath("index.aspx");
            }
            if (currentpage == "user_logout")
            {
                method = "setuserlogout";
                app.Context.RewritePath("index.aspx");
            }
            if (currentpage == "yiranapi")
            {
                // The API call is answered and ended here, so it never reaches the
                // session-dependent stage.
                soldenex.ResellerOnline();
                response.End();
            }
        }
    }
    private void Application_EndRequest(Object source, EventArgs e)
    {
    }
    private void Application_AcquireRequestState(Object source, EventArgs e)
    {
        HttpApplication app = (HttpApplication)source;
        HttpResponse response = app.Context.Response;
        if (method == "setcode")
        {
            // Expires of -1 keeps browsers from caching the captcha image or the logout responses.
            response.Expires = -1;
            mycode.GetCode();
            // method is cleared before Response.End, because End aborts the request thread and no
            // statement after it runs.
            method = null;
            response.End();
        }
        if (method == "setlogout")
        {
            response.Expires = -1;
            // "soldenex" is the key that the member pages check to decide whether a visitor is
            // logged in.
            System.Web.HttpContext.Current.Session["soldenex"] = null;
            method = null;
            response.Redirect("index.aspx");
            response.End();
        }
        if (method == "setadminlogout")
        {
            response.Expires = -1;
            // "myyiran" is the key that admin pages such as shop_host_edit check before serving.
            System.Web.HttpContext.Current.Session["myyiran"] = null;
            method = null;
            response.Redirect("admin_login.aspx");
            response.End();
        }
        if (method == "setuserlogout")
        {
            response.Expires = -1;
            // These are the same five user-area keys that userloghost clears before it performs a
            // host login.
            System.Web.HttpContext.Current.Session["yiranuser"] = null;
            System.Web.HttpContext.Current.Session["yiranacc"] = null;
            System.Web.HttpContext.Current.Session["yirandomain"] = null;
            System.Web.HttpContext.Current.Session["yiransql"] = null;
            System.Web.HttpContext.Current.Session["yiranmail"] = null;
            method = null;
            response.Redirect("login.aspx");
            response.End();
        }
    }
    public void Dispose()
    {
    }
    /// <summary>
    /// Returns false on the first listed character it finds and true otherwise; any exception also
    /// yields true. For example, "id=5" passes, while "id=(5)" fails on "(".
    /// </summary>
    private Boolean ChkString(String str)
    {
        try
        {
            string[] errchar = ("',!,#,$,^,*,(,),<,>").Split(',');
            foreach (string chkstr in errchar)
            {
                if (str.IndexOf(chkstr) > -1)
                {
                    return false;
                }
            }
            return true;
        }
        catch
        {
            return true;
        }
    }
}
