/*
 * Admin page that offers the server list in five drop-downs: Servername, IISname, Mssqlname,
 * Mysqlname and Sername. Page_Load first requires the "myyiran" session key, then stops with an
 * inline notice when Sales() returns false. Only after both checks does it fill the layout
 * strings. On the first load it reads every row of soldenex_server and adds each one to all five
 * lists, with the name as the text and the IP as the value.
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

namespace renvazo.manage
{
    public class reset_services : System.Web.UI.Page
    {
        private global::soldenex.com.Soldenex Yi = new global::soldenex.com.Soldenex();
        private mypage page = new mypage();
        public global::soldenex.com.HostApi Api = new global::soldenex.com.HostApi();
        private global::soldenex.com.SoldenexData Getdata = new global::soldenex.com.SoldenexData();
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        protected HtmlForm form1;
        protected DropDownList Servername;
        protected DropDownList IISname;
        protected DropDownList Mssqlname;
        protected DropDownList Mysqlname;
        protected DropDownList Sername;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null)
            {
                Response.Redirect("admin_login.aspx");
                Response.End();
            }
            // Response.End stops the page here, so for a false result none of the layout values
            // below are set.
            if (Yi.Sales() == false)
            {
                Response.Write("<div style=\"line-height: 50px;width: 600px;text-align: center;background-color: #fefffb;border: 1px solid #86c127;font-size: 12px;margin: 2px;letter-spacing: 2px;color: #ff0000;\">温馨提示：您使用的是代理模式,重启服务器或相关服务仅提供给销售模式使用!</div>");
                Response.End();
            }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(global::soldenex.com.yiranajax));
            if (!Page.IsPostBack)
            {
                try
                {
                    // Any failure while querying or adding items is swallowed by the empty catch,
                    // which leaves the lists partly filled or empty.
                    System.Data.DataTable List = Getdata.gettable("select servername,serverip from [soldenex_server] order by id asc");
                    for (int i = 0; i < List.Rows.Count; i++)
                    {
                        System.Web.UI.WebControls.ListItem li = new System.Web.UI.WebControls.ListItem();
                        // Column 0 is servername and column 1 is serverip, following the column
                        // order of the select, and both go through chktxt.
                        li.Text = Yi.chktxt(List.Rows[i].ItemArray.GetValue(0).ToString());
                        li.Value = Yi.chktxt(List.Rows[i].ItemArray.GetValue(1).ToString());
                        // One ListItem instance is shared by all five lists, so a property changed
                        // on it through one list, such as Selected, also shows in the other four.
                        Servername.Items.Add(li);
                        IISname.Items.Add(li);
                        Mssqlname.Items.Add(li);
                        Mysqlname.Items.Add(li);
                        Sername.Items.Add(li);
                    }
                }
                catch
                {
                }
            }
        }
    }
}
