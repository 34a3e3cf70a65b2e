/*
 * Handles sign-in across two requests. The page load fills the shared page strings, pre-fills the
 * account box from the remembered cookie and stores a checked return address in session. The Ajax
 * method mylogin later checks the image code and the credentials, sets the cookie and the user
 * session value, and hands the stored address back. The session is what carries that address from
 * the page request to the Ajax call.
 */
using System;
using System.Web;
using System.Net.Mail;
using System.Security.Cryptography;
using soldenex.com;

namespace renvazo
{
    public class login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Yusername;
        protected System.Web.UI.WebControls.TextBox Ypassword;
        protected System.Web.UI.WebControls.TextBox Ycodenum;
        protected System.Web.UI.WebControls.CheckBox Remember;
       

	 Soldenex Yi = new Soldenex();
  
     public HostApi Api = new HostApi();
     public string sitetitle;
     public string sitekeyword;
     public string sitedescription;
     public string sitemenu;
     public string copyright;
     public string skin;
     public string errinfo;
     /// <summary>
     /// Backed by session rather than a field because mylogin runs in a later Ajax request on a new
     /// page instance, where values set during Page_Load are gone.
     /// </summary>
     public string gotourl { get { return (string)Session["gotourl"]; } set { Session["gotourl"] = value; } }

     protected void Page_Load(object sender, System.EventArgs e)
       {
         sitetitle = Yi.GetTitle();
         sitekeyword = Yi.GetKeyword();
         sitedescription = Yi.GetDescription();
         sitemenu = Api.SetMenu("home");
         copyright = Api.SetCopyright("home");
         skin = Yi.GetSkin(); 
         Ajax.Utility.RegisterTypeForAjax(typeof (login));
         //显示登陆账号
         if(this.Page.IsPostBack==false)
         {
            Yusername.Text = Yi.GetUserCookie();
         }
         //设置跳转地址 (只跳转到本站的相对地址)
         string myurl = Server.UrlDecode(Request["myurl"] ?? "");
         if (myurl == "" || !char.IsLetterOrDigit(myurl[0]) || myurl.Contains(":"))
         {
             gotourl = "my/index.aspx";
         }
         else
         {
             gotourl = myurl;
         }
       }

      //Ajax用户登陆
       [Ajax.AjaxMethodAttribute(Ajax.HttpSessionStateRequirement.Read)]             
		  public string  mylogin(string username,string password,string remember,string codenum)
		  {
              //检查验证码
              string chk;
              try
              {
                  chk = Session["code"].ToString().ToLower();
              }
              catch
              {
                  chk = Api.GetNum();
              }
              // The code is cleared before the comparison, so each code is good for one attempt; a
              // retry with the same code is compared against the fallback from Api.GetNum instead.
              // The comparison ignores case, so "aB3" matches "ab3".
              Session["code"] = null;
              if (codenum.ToLower() == chk)
              {
                  if (Yi.ChkAccountLogin(username, password))//获得主机用户账户信息
                  {
                      // Only the exact string "yes" remembers the name; anything else overwrites
                      // the cookie with an empty name.
                      if (remember == "yes")
                      {
                          Yi.SetUserCookie(username);
                      }
                      else
                      {
                          Yi.SetUserCookie("");
                      }
                      Session["soldenex"] = Yi.chktxt(username);
                      // Success is marked by the "1000" prefix ahead of the stored address, for
                      // example "1000my/index.aspx". The failure messages below carry no such
                      // prefix.
                      return "1000" + gotourl;
                  }
                  else
                  {
                      return "温馨提示:用户名或密码错误……";
                  }
              }
              else
              {
                  return "温馨提示:验证码错误,请重新输入……";
              }
          }
	  }
}
