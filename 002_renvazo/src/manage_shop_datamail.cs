/*
 * Admin page for the database, mail and server products in soldenex_shop. Each load checks the
 * admin session, handles a delete request, then binds the product list. The Save button adds a
 * product only if its type and item are not already listed. showitem turns a row's item string
 * into a size text, and errinfo carries a script that shows a save error.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;
namespace renvazo
{
    public class manage_shop_datamail : System.Web.UI.Page
    {
        
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();
        protected HtmlForm form1;
        protected TextBox Shopname;
        protected DropDownList Shoptype;
        protected TextBox Shopinfo;
        protected TextBox Shopprice;
        protected TextBox Shopyear;
        protected TextBox Shopitem;
        protected Button SaveShop;
        protected Repeater Datamaillist;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string errinfo;
        protected void Page_Load(object sender, EventArgs e)
        {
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
            Ajax.Utility.RegisterTypeForAjax(typeof(yiranajax));
            // A delete runs only when del=yes and key equals Api.md5 of the current session id, so
            // a key made under another session does not match.
            if (Request["del"] == "yes" && Request["key"] == Api.md5(Session.SessionID))
            {
                Response.Write(Yi.DelShop(Yi.chknum(Request["id"])));
                // After the delete, the browser goes back to the plain list address, which drops
                // the del, key and id parameters.
                Response.Redirect("shop_datamail.aspx");
                Response.End();
            }
            // The list is bound on every request, postbacks included. It shows only the classes
            // mssql, mysql, mail and server, with the newest id first.
            Datamaillist.DataSource = Getdata.gettable("select * from [soldenex_shop] where shopclass='mssql' or shopclass='mysql' or shopclass='mail' or shopclass='server' order by id desc").DefaultView;
            Datamaillist.DataBind();
        }
        protected void SaveShop_Click(object sender, EventArgs e)
        {
            // The duplicate check comes first, so a type and item pair already on sale is never
            // added twice. That case and a failed AddShop each leave their own error script in
            // errinfo.
            if (!Yi.IsShopItem(Shoptype.Text,Shopitem.Text))
            {
                if (Yi.AddShop(Shoptype.Text, Shopitem.Text, Shopname.Text, Shopinfo.Text, Yi.chknum(Shopprice.Text), Yi.chknum(Shopyear.Text)))
                {
                    Response.Redirect("shop_datamail.aspx");
                    Response.End();
                }
                else
                {
                     errinfo = "<script>window.onload=function(){sel('tit',1,'menu','menusel');$('addshop').innerHTML='温馨提示:写入数据库出错,请检查数据库设置……';$('addshop').className = 'yerrmes';}</script>";
                }
            }
            else
            {
                 errinfo = "<script>window.onload=function(){sel('tit',1,'menu','menusel');$('addshop').innerHTML='温馨提示:该商品类型已存在,请重新选择……';$('addshop').className = 'yerrmes';}</script>";
            }
        }
        /// <summary>
        /// An item with a bar holds mailbox size and count: "500|20" gives "邮局大小:500 M 邮箱数量:20 个 ",
        /// and the split always yields a second part. Without a bar, "100" gives "数据库大小:100 M ", or
        /// an empty string for the server class. A null item also returns an empty string through
        /// the catch.
        /// </summary>
        public string showitem(string shopitem, string shopclass)
        {
            try
            {
                if (shopitem.IndexOf("|") > -1)
                {
                    string[] item = shopitem.Split('|');
                    string s = "邮局大小:" + item[0] + " M ";
                    s = s + "邮箱数量:" + item[1] + " 个 ";
                    return s;
                }
                else
                {
                    if (shopclass != "server")
                    {

                        return "数据库大小:" + shopitem + " M ";
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            catch
            {
                return "";
            }
        }
    }
}
