/*
 * Public page that shows one news item. Page_Load fills the layout strings and the login block,
 * then turns the id query value into a number with chknum. On the first load it reads the title,
 * newstype, info and addtime of that row from soldenex_news into public strings that the markup
 * prints. With no matching row, those four strings stay null.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace renvazo.news
{
    public class view : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            userinfo = Api.GetLogin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            id = Yi.chknum(Request["id"]);
            if (!Page.IsPostBack)
            {
                // id is an int, so the concatenated text can only be digits with an optional minus
                // sign, and top 1 limits the read to a single row.
                System.Data.DataTable testDT = Getdata.gettable("select top 1 title,newstype,info,addtime from [soldenex_news] where id =" + id +"");
                if (testDT.Rows.Count > 0)
                {
                    newstitle = testDT.Rows[0].ItemArray.GetValue(0).ToString();
                    newstype = testDT.Rows[0].ItemArray.GetValue(1).ToString();
                    newsinfo = testDT.Rows[0].ItemArray.GetValue(2).ToString();
                    // Only addtime is trimmed; the other three columns are used as stored.
                    addtime = testDT.Rows[0].ItemArray.GetValue(3).ToString().Trim();
                }
            }
        }
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private mypage page = new mypage();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        public string newstitle;
        public string newstype;
        public string newsinfo;
        public string addtime;
        private int id;
        protected HtmlForm form1;
    }
}
