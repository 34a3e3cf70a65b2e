/*
 * An admin page for hosting plans kept in the shop table under the class "host". Each load checks
 * the admin session, handles a delete link and lists the host items. The add button joins ten
 * resource values into one pipe-separated string, refuses an exact duplicate and saves the string
 * with a name, description, price and years. showitem turns such a string back into readable text,
 * so the field order in shophost_Click and showitem must stay the same.
 */
using System;
using System.Data;
using soldenex.com;

namespace renvazo
{
  public class manage_shop_host : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();

        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Shopname;
        protected System.Web.UI.WebControls.TextBox Shopinfo;
        protected System.Web.UI.WebControls.TextBox Shopprice;
        protected System.Web.UI.WebControls.TextBox Shopyear;
        protected System.Web.UI.WebControls.TextBox Websize;
        protected System.Web.UI.WebControls.TextBox Maxdomain;
        protected System.Web.UI.WebControls.TextBox Maxsite;
        protected System.Web.UI.WebControls.TextBox Maxiis;
        protected System.Web.UI.WebControls.TextBox Maxcpu;
        protected System.Web.UI.WebControls.TextBox Mssql;
        protected System.Web.UI.WebControls.TextBox Mysql;
        protected System.Web.UI.WebControls.TextBox Mailsize;
        protected System.Web.UI.WebControls.TextBox Maxmail;
        protected System.Web.UI.WebControls.Button shophost;
        protected System.Web.UI.WebControls.Repeater Hostlist;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string errinfo;
        
	  protected void Page_Load(object sender, System.EventArgs e)
      {
         //检测是否非法访问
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
         Ajax.Utility.RegisterTypeForAjax(typeof (yiranajax));
         // Runs the client-side check first. If chkhostshop returns false, the form is not
         // submitted and shophost_Click does not run.
         shophost.Attributes.Add("onclick","return chkhostshop();");
        //删除
         if (Request["del"] == "yes" && Request["key"] == Api.md5(Session.SessionID))
         {
             // The delete runs only with del=yes and a key equal to Api.md5 of this session's ID,
             // so a delete link works only in the session it was made for.
             Response.Write(Yi.DelShop(Yi.chknum(Request["id"])));   
             // Redirecting to the bare page drops the query string, so a refresh does not repeat
             // the delete.
             Response.Redirect("shop_host.aspx");
             Response.End();
         }
         //读取商品信息
         Getdata.AddParameter("@shopclass", "host", System.Data.DbType.String, 50, System.Data.ParameterDirection.Input);
         // Page_Load runs before the click handler, so this list is bound before any add. The
         // redirect after a successful add reloads the page with the new item.
         Hostlist.DataSource = Getdata.gettable("select * from [soldenex_shop] where shopclass=@shopclass order by id desc").DefaultView;
         Hostlist.DataBind();
      }
       //添加主机商品
       protected void shophost_Click(System.Object sender, System.EventArgs e)
       {
           //检验资源信息
           int maxcpu = Yi.chknum(Maxcpu.Text);
           // A CPU limit of 100 or more is stored as 0. For example, 150 becomes 0, while 80 is
           // kept.
           if(maxcpu >= 100 )
           {
               maxcpu = 0;
           }
           string hostscript;
           try
           {
               // A missing hostscript field throws on ToString and becomes empty, and then "htm"
               // below.
               hostscript = Yi.chktxt(Request["hostscript"].ToString());
           }
           catch
           {
               hostscript = "";
           }
           //主机支持脚本
           if (hostscript == null || hostscript == "")
           {
               hostscript = "htm";
           }

           // Drops one trailing comma, so "asp,php," becomes "asp,php". Only the last character is
           // checked.
           if(hostscript.Substring(hostscript.Length-1,1) == "," )
           {
               hostscript = hostscript.Substring(0,hostscript.Length-1);
           }
           //检查合格后组合配置信息
           string shopitem = hostscript + "|" + Yi.chknum(Websize.Text) + "|" + Yi.chknum(Maxdomain.Text) + "|" + Yi.chknum(Maxsite.Text) + "|" + Yi.chknum(Maxiis.Text) + "|" + maxcpu + "|" + Yi.chknum(Mssql.Text) + "|" + Yi.chknum(Mysql.Text) + "|" + Yi.chknum(Mailsize.Text) + "|" + Yi.chknum(Maxmail.Text);
           //检查是否存在
           if (!Yi.IsShopItem("host",shopitem))
           {
               // The duplicate check passes only the class and the item string, so an identical
               // set of resources is refused even under a different name.
               if (Yi.AddShop("host", shopitem, Shopname.Text, Shopinfo.Text, Yi.chknum(Shopprice.Text), Yi.chknum(Shopyear.Text)))
               {
                   Response.Redirect("shop_host.aspx");
                   Response.End();
               }
               else
               {
                   // errinfo holds a script that shows the message once the page has loaded.
                   errinfo = "<script>window.onload=function(){sel('tit',1,'menu','menusel');$('addshop').innerHTML='温馨提示:写入数据库出错,请检查数据库设置……';$('addshop').className = 'yerrmes';}</script>";
               }
           }
           else
           {
               errinfo = "<script>window.onload=function(){sel('tit',1,'menu','menusel');$('addshop').innerHTML='温馨提示:该主机套餐已存在,请重新选择……';$('addshop').className = 'yerrmes';}</script>";
           }
       }
       //显示商品资源信息
       public string showitem(string shopitem)
       {
           try
           {
               // Positions follow the order built in shophost_Click: scripts, web space, domains,
               // subdirectories, IIS connections, CPU, MSSQL, MySQL, mail size and mailbox count,
               // as in "htm|100|1|1|50|0|0|0|0|0". A null string or fewer than ten parts throws
               // and gives "".
               string[] s = shopitem.Split('|');
               string info = "主机脚本支持:" + s[0] + " ";
               info = info + "空间大小:" + s[1] + "M ";
               info = info + "域名绑定数:" + s[2] + "个 ";
               info = info + "子目录绑定数:" + s[3] + "个 ";
               info = info + "IIS连接数:" + s[4] + "个 ";
               info = info + "CPU使用率:" + s[5] + "% ";
               info = info + "MSSQL数据库:" + s[6] + "M ";
               info = info + "MYSQL数据库:" + s[7] + "M ";
               info = info + "邮箱大小:" + s[8] + "M ";
               info = info + "邮箱数量:" + s[9] + "个 ";
               return info;
           }
           catch
           {
               return "";
           }
       }
    }
}
