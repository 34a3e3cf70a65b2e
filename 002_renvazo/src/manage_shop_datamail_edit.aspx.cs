/*
 * Edits one product of class mssql, mysql, mail or server. On the first load it fills the form
 * from the soldenex_shop row chosen by the id query value. On postback, SaveShop_Click sends the
 * edited fields and that same id to Yi.EditShop. On success it closes the enclosing frame; on
 * failure it sets errinfo to a script that shows an error in the editshop element.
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
using soldenex.com;

namespace renvazo
{
    public class manage_shop_datamail_edit : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();

        protected HtmlForm form1;
        protected TextBox ShopID;
        protected TextBox Shopname;
        protected DropDownList Shoptype;
        protected TextBox Shopinfo;
        protected TextBox Shopprice;
        protected TextBox Shopyear;
        protected TextBox Shopitem;
        protected Button SaveShop;


        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string errinfo;

        /// <summary>
        /// Row id set in every Page_Load, so the save handler, which runs after Page_Load on
        /// postback, edits the row that was loaded.
        /// </summary>
        int id;

        protected void Page_Load(object sender, EventArgs e)
        {



            if (Session["myyiran"] == null)
            {
                // Without the myyiran admin session the visitor is sent to the admin login, and
                // nothing below runs.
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

            //当前编辑
            id = Yi.chknum(Request["id"]);



            // Filling only on the first request keeps the values the admin typed. Otherwise a
            // postback would reload the row and overwrite the edits before SaveShop_Click reads
            // them.
            if (!this.Page.IsPostBack)
            {
                // The id goes through chknum before concatenation, and the shopclass test limits
                // editing to the four listed product classes. An id of another class returns no
                // row.
                DataTable shop = Getdata.gettable("select top 1 shopid,shopname,shopitem,shopinfo,price,shopyear from [soldenex_shop] where (shopclass='mssql' or shopclass='mysql' or shopclass='mail' or shopclass='server') and id =" + id);
                // When no row matches, the text boxes stay empty and the page still renders.
                if (shop.Rows.Count > 0)
                {
                    // Values are read by position and must match the SELECT column order: shopid,
                    // shopname, shopitem, shopinfo, price, shopyear.
                    ShopID.Text = shop.Rows[0].ItemArray.GetValue(0).ToString();
                    Shopname.Text = shop.Rows[0].ItemArray.GetValue(1).ToString();
                    Shopitem.Text = shop.Rows[0].ItemArray.GetValue(2).ToString();
                    Shopinfo.Text = shop.Rows[0].ItemArray.GetValue(3).ToString().Trim();
                    Shopprice.Text = shop.Rows[0].ItemArray.GetValue(4).ToString().Trim();
                    Shopyear.Text = shop.Rows[0].ItemArray.GetValue(5).ToString().Trim();
                }
            }
        }



        protected void SaveShop_Click(object sender, EventArgs e)
        {
            string Shopitems = null;
            // For mssql and mysql the item is stored as a number via chknum. For other types it is
            // kept as text via chktxt.
            if (Shoptype.Text == "mssql" || Shoptype.Text == "mysql")
            {
                Shopitems = Yi.chknum(Shopitem.Text).ToString();
            }
            else
            {
                Shopitems = Yi.chktxt(Shopitem.Text);
            }

            // Shopinfo is passed as typed, while the name is filtered with chktxt and the ID,
            // price and year are converted with chknum before going to EditShop together with the
            // row id.
            if (Yi.EditShop(Yi.chktxt(Shopname.Text), Shopinfo.Text, Shopitems, Yi.chknum(ShopID.Text), Yi.chknum(Shopprice.Text), Yi.chknum(Shopyear.Text), id))
            {
                // On success a script closes the yiframe in the top window, and the response ends
                // so no page markup follows.
                Response.Write("<script>window.top.yclose('yiframe',100);</script>");
                Response.End();
            }
            else
            {
                // On failure errinfo holds a script that, once the page loads, writes a
                // database-error notice into the editshop element and gives it the yerrmes style.
                errinfo = "<script>window.onload=function(){$('editshop').innerHTML='温馨提示:写入数据库出错,请检查数据库设置……';$('editshop').className = 'yerrmes';}</script>";
            }
        }

    }
}
