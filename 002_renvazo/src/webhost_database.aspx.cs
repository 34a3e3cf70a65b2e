/*
 * Lists the database products for any visitor, with no session check. Page_Load fills the
 * page-text fields and userinfo from Yi and Api. It then binds the stylelist repeater to
 * soldenex_shop rows whose shopclass is mssql or mysql and whose lock is no, ordered by id.
 * getinfo formats a product's text for the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ajax;
using soldenex.com;


namespace renvazo
{
    public class webhost_database : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new HostApi();
        private soldenex.com.SoldenexData Getdata = new SoldenexData();
        protected HtmlForm form1;
        protected Repeater stylelist;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string userinfo;
        protected void Page_Load(object sender, EventArgs e)
        {
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            userinfo = Api.GetLogin();
            Utility.RegisterTypeForAjax(typeof(yiranajax));
            // Bound on every request, postbacks included, so the repeater always shows the current
            // unlocked products.
            stylelist.DataSource = Getdata.gettable("select * from [soldenex_shop] where (shopclass='mssql' or shopclass='mysql') and lock='no' order by id").DefaultView;
            stylelist.DataBind();
            if (!IsPostBack)
            {
                try
                {
                    DataTable styletable = Getdata.gettable("select shopname,shopid from [soldenex_shop]  where (shopclass='mssql' or shopclass='mysql')  and lock='no' order by id");
                    for (int i = 0; i < styletable.Rows.Count; i++)
                    {
                        ListItem li = new ListItem();
                        li.Text = Yi.chktxt(styletable.Rows[i].ItemArray.GetValue(0).ToString());
                        li.Value = Yi.chktxt(styletable.Rows[i].ItemArray.GetValue(1).ToString());
                    }
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Replaces each CRLF pair with a &lt;br /&gt; tag, so "1G\r\n2G" becomes "1G&lt;br
        /// /&gt;2G"; a bare \n is left as it is, and a null shopinfo makes the call throw.
        /// </summary>
        public string getinfo(string shopinfo)
        {
            return shopinfo.Replace("\r\n", "<br />");
        }
    }
}
