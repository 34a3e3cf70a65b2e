/*
 * Admin page for editing one host product; it requires Session["myyiran"]. On the first load it
 * fetches the row by id and splits the pipe-separated shopitem into a script list plus nine
 * numeric limits shown in text boxes. SaveShop_Click rebuilds the same ten-field string in the
 * same order and saves it through Yi.EditShop. On success a script closes the frame; on failure
 * errinfo carries an error script for the markup.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace renvazo
{
    public class manage_shop_host_edit : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        protected HtmlForm form1;
        protected TextBox ShopID;
        protected TextBox Shopname;
        protected TextBox Shopinfo;
        protected TextBox Shopprice;
        protected TextBox Shopyear;
        protected TextBox Websize;
        protected TextBox Maxdomain;
        protected TextBox Maxsite;
        protected TextBox Maxiis;
        protected TextBox Maxcpu;
        protected TextBox Mssql;
        protected TextBox Mysql;
        protected TextBox Mailsize;
        protected TextBox Maxmail;
        protected Button SaveShop;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string errinfo;
        public string hostscript;
        private int id;
        protected void Page_Load(object sender, EventArgs e)
        {
            id = Yi.chknum(Request["id"]);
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
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            // The client-side chkhostshop check runs before the postback, and a false result
            // cancels the click.
            SaveShop.Attributes.Add("onclick", "return chkhostshop();");
            // The boxes are filled only on the first load; otherwise a postback would overwrite
            // the admin's edits with the stored values.
            if (!this.Page.IsPostBack)
            {
                // id comes from chknum, so only a number is placed into the query text.
                System.Data.DataTable tb = Getdata.gettable("select top 1 shopid,shopname,shopitem,shopinfo,price,shopyear from [soldenex_shop] where shopclass='host' and id =" + id);
                if (tb.Rows.Count > 0)
                {
                    ShopID.Text = tb.Rows[0].ItemArray.GetValue(0).ToString();
                    Shopname.Text = tb.Rows[0].ItemArray.GetValue(1).ToString();
                    string shopitem = tb.Rows[0].ItemArray.GetValue(2).ToString();
                    Shopinfo.Text = tb.Rows[0].ItemArray.GetValue(3).ToString().Trim();
                    Shopprice.Text = tb.Rows[0].ItemArray.GetValue(4).ToString().Trim();
                    Shopyear.Text = tb.Rows[0].ItemArray.GetValue(5).ToString().Trim();
                    // shopitem layout: 0 scripts, 1 web size, 2 max domains, 3 max sites, 4 IIS, 5
                    // CPU, 6 MSSQL, 7 MySQL, 8 mail size, 9 max mailboxes.
                    string[] shopitemarr = shopitem.Split('|');
                    // The script list goes into a public field rather than a box, so the markup
                    // can mark the matching choices.
                    hostscript = shopitemarr[0];
                    Websize.Text = shopitemarr[1];
                    Maxdomain.Text = shopitemarr[2];
                    Maxsite.Text = shopitemarr[3];
                    Maxiis.Text = shopitemarr[4];
                    Maxcpu.Text = shopitemarr[5];
                    Mssql.Text = shopitemarr[6];
                    Mysql.Text = shopitemarr[7];
                    Mailsize.Text = shopitemarr[8];
                    Maxmail.Text = shopitemarr[9];
                }
            }
        }
        protected void SaveShop_Click(object sender, EventArgs e)
        {
            int maxcpu = Yi.chknum(Maxcpu.Text);
            // A CPU value of 100 or more is stored as 0: 150 becomes 0, while 50 stays 50.
            if (maxcpu >= 100)
            {
                maxcpu = 0;
            }
            string myscript;
            try
            {
                // If no script choice is posted, the catch falls back to "htm".
                myscript = Yi.chktxt(Request["hostscript"].ToString());
            }
            catch
            {
                myscript = "htm";
            }
            // A trailing comma from the joined choices is removed: "asp,php," becomes "asp,php".
            if (myscript.Substring(myscript.Length - 1, 1) == ",")
            {
                myscript = myscript.Substring(0, myscript.Length - 1);
            }
            // The fields follow the same order that Page_Load splits, so the stored string
            // round-trips through this page.
            string myitem = myscript + "|" + Yi.chknum(Websize.Text) + "|" + Yi.chknum(Maxdomain.Text) + "|" + Yi.chknum(Maxsite.Text) + "|" + Yi.chknum(Maxiis.Text) + "|" + maxcpu + "|" + Yi.chknum(Mssql.Text) + "|" + Yi.chknum(Mysql.Text) + "|" + Yi.chknum(Mailsize.Text) + "|" + Yi.chknum(Maxmail.Text);
            if (Yi.EditShop(Shopname.Text, Shopinfo.Text, myitem, Yi.chknum(ShopID.Text), Yi.chknum(Shopprice.Text), Yi.chknum(Shopyear.Text), id))
            {
                // On success, the page's only output is a script that calls yclose on the top
                // window to close the editing frame.
                Response.Write("<script>window.top.yclose('yiframe',100);</script>");
                Response.End();
            }
            else
            {
                errinfo = "<script>window.onload=function(){$('editshop').innerHTML='温馨提示:写入数据库出错,请检查数据库设置……';$('editshop').className = 'yerrmes';}</script>";
            }
        }
    }
}
