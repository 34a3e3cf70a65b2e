/*
 * Lists the signed-in user's records from the soldenex_mysql table, with paging, filters for
 * keyword, first letter, server and date, and a sortable column. It reads the query string with
 * defaults, binds the filters as parameters, counts matching rows to size the pager, then fetches
 * one page. The username parameter comes from the session, so a user only sees rows stored under
 * their own name.
 */
using System;
using System.Web.Security;
using System.Data;
using soldenex.com;

namespace renvazo
{
  public class my_mydatamysql : System.Web.UI.Page
  {
     //设置每页信息数量
     public int pagesize =10;
     Soldenex Yi = new Soldenex();
     mypage page = new mypage();
     public HostApi Api = new HostApi();
     private SoldenexData Getdata = new SoldenexData();
     public string sitetitle;
     public string sitekeyword;
     public string sitedescription;
     public string sitemenu;
     public string copyright;
     public string skin;
     private string keyword;
     private string sletter;
     private string serverip;
     private string sdate;
     private string edate;
     private string sort;
     private string orderby;
     public int pagenow;
     public int pagecount;
     public string pagelist;
     public string totalmysql;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Repeater Mysqllist;

	  protected void Page_Load(object sender, System.EventArgs e)
      {
        //检测是否非法访问
         if (Session["soldenex"] == null)
         {
           // Everything below reads Session["soldenex"], so without it the user goes to the login
           // page before any query runs.
           Response.Redirect("../login.aspx");
           Response.End();
         }
         sitetitle = Yi.GetTitle();
         sitekeyword = Yi.GetKeyword();
         sitedescription = Yi.GetDescription();
         sitemenu = Api.SetMenu();
         copyright = Api.SetCopyright();
         skin = Yi.GetSkin(); 
         Ajax.Utility.RegisterTypeForAjax(typeof (yiranajax));
         //读取现在页数
         try
         {
             // An absent or non-numeric page becomes 1 here. Out-of-range numbers are handled
             // after the rows are counted.
             pagenow = int.Parse(Request["page"]);
         }
         catch
         {
             pagenow = 1;
         }
         //读取变量
         try
         {
             keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
         }
         catch
         {
             keyword = "";
         }
         try
         {
             // sletter and serverip are prefix filters, unlike keyword, which matches anywhere in
             // the name.
             sletter = Api.chktxt(Server.UrlDecode(Request["sletter"].ToString()));
         }
         catch
         {
             sletter = "";
         }
         try
         {
             serverip = Api.chktxt(Server.UrlDecode(Request["serverip"].ToString()));
         }
         catch
         {
             serverip = "";
         }
         try
         {
             sdate = Api.chktxt(Server.UrlDecode(Request["sdate"].ToString()));
         }
         catch
         {
             sdate ="";
         }
         try
         {
             edate = Api.chktxt(Server.UrlDecode(Request["edate"].ToString()));
         }
         catch
         {
             edate ="";
         }
         try
         {
             sort = Api.chktxt(Server.UrlDecode(Request["sort"].ToString()));
         }
         catch
         {
             sort = "";
         }
         try
         {
             orderby = Api.chktxt(Server.UrlDecode(Request["orderby"].ToString()));
         }
         catch
         {
             orderby = "";
         }
         // Missing dates open a window from ten years ago to ten years ahead.
         if (sdate == "")
         {
             sdate = System.DateTime.Now.AddYears(-10).ToString();
         }
         if (edate == "")
         {
             edate = System.DateTime.Now.AddYears(10).ToString();
         }
         // sort and orderby are pasted into the SQL. So sort must be a plain identifier, or it
         // becomes id, and any orderby other than "asc" in some casing becomes desc.
         if (sort == "" || !IsSortName(sort))
         {
             sort = "id";
         }
         if (orderby == null || orderby.ToLower() != "asc")
         {
             orderby = "desc";
         }

         // Taken from the session rather than the request, which limits the list to the signed-in
         // name.
         Getdata.AddParameter("@username", Session["soldenex"].ToString(), System.Data.DbType.String, 50, System.Data.ParameterDirection.Input);
         Getdata.AddParameter("@keyword", "%" + keyword + "%", System.Data.DbType.String, 255, System.Data.ParameterDirection.Input);
         // Only a trailing % is added: sletter "a" gives "a%", which matches names starting with
         // a. Both LIKE tests on dataname must hold at once.
         Getdata.AddParameter("@sletter", sletter + "%", System.Data.DbType.String, 255, System.Data.ParameterDirection.Input);
         // An empty serverip becomes "%", which leaves the server filter open.
         Getdata.AddParameter("@serverip", serverip + "%", System.Data.DbType.String, 255, System.Data.ParameterDirection.Input);
         Getdata.AddParameter("@sdate", sdate, System.Data.DbType.DateTime, 0, System.Data.ParameterDirection.Input);
         Getdata.AddParameter("@edate", edate, System.Data.DbType.DateTime, 0, System.Data.ParameterDirection.Input);

         string list = "select * from [soldenex_mysql] where username = @username and dataname like @keyword and dataname like @sletter and serverip like @serverip and addtime >= @sdate and addtime <= @edate order by " + sort + " " + orderby +"";
         string num = "select count(*) from [soldenex_mysql] where username = @username and dataname like @keyword and dataname like @sletter and serverip like @serverip and addtime >= @sdate and addtime <= @edate";
         //计算页数
         int pagecount = Api.GetPageCount(Getdata.getnum(num), pagesize);
         // The count is kept for display; the same query just sized the pager.
         totalmysql = Getdata.getnum(num).ToString();
         // Checked after counting, since the last valid page is only known now. page=0 or a page
         // past the end shows page 1.
         if (pagenow < 1 || pagenow > pagecount)
         {
             pagenow =1;
         }
         //产生导航
         pagelist = page.getpage(10, pagenow, pagecount, "?keyword=" + Server.UrlEncode(keyword) +"&sletter=" + Server.UrlEncode(sletter) +"&serverip=" + Server.UrlEncode(serverip) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
         //显示数据
         Mysqllist.DataSource = Getdata.gettable(list, (pagenow - 1) * pagesize, pagesize).DefaultView;
         // The bound rows start at (pagenow - 1) * pagesize, so page 2 at 10 per page skips 10
         // rows. The pager links built above repeat every filter, so paging keeps the current
         // search.
         Mysqllist.DataBind();
     }

     /// <summary>
     /// Allows letters, digits and underscores only. A null or empty name fails, and the caller
     /// then falls back to id.
     /// </summary>
     private static bool IsSortName(string name)
     {
         if (name == null || name == "")
         {
             return false;
         }
         foreach (char ch in name)
         {
             if (!char.IsLetterOrDigit(ch) && ch != '_')
             {
                 return false;
             }
         }
         return true;
     }
        
   }
}
