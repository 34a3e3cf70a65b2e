/*
 * An admin list of submitted questions with search, category, date and sort filters and paging,
 * plus a category drop-down filled from an XML file. Filters are read with defaults and bound once
 * as parameters. A count query then sizes the pager, and a page query fills the repeater. Sort and
 * direction go into the SQL text, so they are narrowed first. getstatus maps an answer to one of
 * two icon names.
 */
using System;
using System.Xml;
using System.Data;
using soldenex.com;

namespace renvazo
{
  public class manage_question_manage : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        mypage page = new mypage();
        public HostApi Api = new HostApi();
        private SoldenexData Getdata = new SoldenexData();
        //设置每页信息数量
        public int pagesize = 10;

        protected System.Web.UI.WebControls.Repeater Questionlist;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox Question;
        protected System.Web.UI.WebControls.DropDownList Classname;
        protected System.Web.UI.WebControls.TextBox Answer;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        private string keyword;
        private string qtype;
        private string sdate;
        private string edate;
        private string sort;
        private string orderby;
        public int pagenow;
        public int pagecount;
        public string pagelist;
	    public string totalquestion;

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
         //读取现在页数
         try
         {
             // A missing or non-numeric page becomes 1. The range is checked after counting.
             pagenow = int.Parse(Request["page"]);
         }
         catch
         {
             pagenow = 1;
         }
         //读取变量
         try
         {
             // An absent parameter throws on ToString, so each read falls back to an empty string.
             keyword = Api.chktxt(Server.UrlDecode(Request["keyword"].ToString()));
         }
         catch
         {
             keyword = "";
         }
         try
         {
             qtype = Api.chktxt(Server.UrlDecode(Request["qtype"].ToString()));
         }
         catch
         {
             qtype = "";
         }
         try
         {
             sdate = Api.chktxt(Server.UrlDecode(Request["sdate"].ToString()));
         }
         catch
         {
             sdate = "";
         }
         try
         {
             edate = Api.chktxt(Server.UrlDecode(Request["edate"].ToString()));
         }
         catch
         {
             edate = "";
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
         // Empty dates become ten years before and ten years after now.
         if (sdate == "")
         {
             sdate = System.DateTime.Now.AddYears(-10).ToString();
         }
         if (edate == "")
         {
             edate = System.DateTime.Now.AddYears(10).ToString();
         }
         // Only a plain identifier may be the sort column, because it is written straight into the
         // query; anything else becomes id.
         if (sort == "" || !IsSortName(sort))
         {
             sort = "id";
         }
         // "asc" in any casing is kept; everything else becomes desc.
         if (orderby == null || orderby.ToLower() != "asc")
         {
             orderby = "desc";
         }
         
         // The same %keyword% pattern is bound three times, once for each column tested: question,
         // username and answer. An empty keyword gives "%%", which matches any non-null value.
         Getdata.AddParameter("@keyword1", "%" + keyword + "%", System.Data.DbType.String, 255, System.Data.ParameterDirection.Input);
         Getdata.AddParameter("@keyword2", "%" + keyword + "%", System.Data.DbType.String, 255, System.Data.ParameterDirection.Input);
         Getdata.AddParameter("@keyword3", "%" + keyword + "%", System.Data.DbType.String, 255, System.Data.ParameterDirection.Input);
         // qtype is also a substring match, so a short value can match several category names that
         // contain it.
         Getdata.AddParameter("@qtype", "%" + qtype + "%", System.Data.DbType.String, 255, System.Data.ParameterDirection.Input);
         Getdata.AddParameter("@sdate",sdate,System.Data.DbType.DateTime,0,System.Data.ParameterDirection.Input);
         Getdata.AddParameter("@edate",edate,System.Data.DbType.DateTime,0,System.Data.ParameterDirection.Input);
         //读问题分类
         if (this.Page.IsPostBack == false)
         {
             // Filled only on the first load, so postbacks keep the chosen item and the list does
             // not gain repeated entries. A missing file, malformed XML or a missing yiranset root
             // ends in the empty catch below, and the drop-down keeps whatever items it had.
             try
             {
                 XmlDocument xmls = new XmlDocument();
                 // With no resolver, external DTDs and entities in the file are not fetched.
                 xmls.XmlResolver = null;
                 xmls.Load(Server.MapPath("../xml/questionclass.xml"));
                 // Each child of the yiranset root adds one item, whose text and value are both
                 // the child's inner text.
                 XmlNode xn = xmls.SelectSingleNode("yiranset");
                 foreach (XmlNode xn1 in xn.ChildNodes)
                 {
                     Classname.Items.Add(xn1.InnerText);
                 }
             }
             catch
             { 
             }
         }
         //读取问题
         string listquery = "select * from [soldenex_question] where (question like @keyword1 or username like @keyword2 or answer like @keyword3) and classname like @qtype and addtime >=@sdate and addtime <= @edate order by " + sort + " " + orderby;
         // Shares the WHERE clause of the listing above, so the count always matches the rows
         // listed.
         string totalquery = "select count(*) from [soldenex_question] where (question like @keyword1 or username like @keyword2 or answer like @keyword3) and classname like @qtype and addtime >=@sdate and addtime <= @edate";
         //计算页数
         pagecount = Api.GetPageCount(Getdata.getnum(totalquery), pagesize);
         // The count query ran just above to set the page count field, which the page can read,
         // unlike a local variable.
         totalquestion = Getdata.getnum(totalquery).ToString();
         // page=0 or a page past the last one shows page 1.
         if (pagenow < 1 || pagenow > pagecount)
         {
             pagenow = 1;
         }
         //产生导航
         pagelist = page.getpage(10, pagenow, pagecount, "?keyword=" + Server.UrlEncode(keyword) +"&qtype=" + Server.UrlEncode(qtype) + "&sdate=" + Server.UrlEncode(sdate) + "&edate=" + Server.UrlEncode(edate) + "&sort=" + Server.UrlEncode(sort) + "&orderby=" + Server.UrlEncode(orderby) + "&");
         //显示数据
         Questionlist.DataSource = Getdata.gettable(listquery, (pagenow - 1) * pagesize, pagesize).DefaultView;
         // The bound rows start at (pagenow - 1) * pagesize, so page 4 at 10 per page skips 30
         // rows. The pager link above repeats each filter URL-encoded and ends with "&" so one
         // more pair can follow.
         Questionlist.DataBind();
      }

	   /// <summary>
	   /// A null or empty answer gives chkask.gif; any other text, even a single space, gives
	   /// chkyes.gif.
	   /// </summary>
	   public string getstatus(string answer)
       {
            if (answer == null || answer == "")
            {
                return "chkask.gif";
            }
            else
            {
                return "chkyes.gif";
            }
       }

       /// <summary>
       /// Allows letters, digits and underscores only. Null and empty fail.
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
