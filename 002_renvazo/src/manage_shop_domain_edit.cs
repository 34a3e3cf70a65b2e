/*
 * Admin form for a domain product. The id from the query string picks the soldenex_shop row, which
 * fills the form on the first request. The Save button writes the form back through Yi.EditShop.
 * On success the page closes its frame through a script in the top window; on failure errinfo
 * holds a script that shows the error in the form.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;

namespace renvazo
{
    /// <summary>
    /// Edits one domain product in soldenex_shop, chosen by the id query parameter.
    /// </summary>
    public class manage_shop_domain_edit : System.Web.UI.Page
    {
        
        Soldenex Yi = new Soldenex();
        HostApi Api = new HostApi();
        SoldenexData Getdata = new SoldenexData();
        protected HtmlForm form1;
        protected TextBox ShopID;
        protected TextBox Shopname;
        protected DropDownList Domaintype;
        protected TextBox Shopinfo;
        protected TextBox Shopprice;
        protected Button SaveShop;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string errinfo;
        private int id;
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
            id = Yi.chknum(Request["id"]);
            // This is a client-side check: the button submits only when the page's chkdomainshop
            // function returns true, because a false return from onclick cancels the click.
            SaveShop.Attributes.Add("onclick", "return chkdomainshop();");
            if(!Page.IsPostBack)
            {
                // For domain products, shopitem holds the domain type, and it selects the matching
                // entry in Domaintype.
                DataTable mytable = Getdata.gettable("select top 1 shopid,shopname,shopitem,shopinfo,price from [soldenex_shop] where id ="+id);
                if (mytable.Rows.Count > 0)
                {
                        ShopID.Text = mytable.Rows[0].ItemArray.GetValue(0).ToString();
                        Shopname.Text = mytable.Rows[0].ItemArray.GetValue(1).ToString();
                        Domaintype.SelectedValue = mytable.Rows[0].ItemArray.GetValue(2).ToString();
                        Shopinfo.Text = mytable.Rows[0].ItemArray.GetValue(3).ToString().Trim();
                        Shopprice.Text = mytable.Rows[0].ItemArray.GetValue(4).ToString().Trim();
                }
            }
        }
        protected void SaveShop_Click(object sender, EventArgs e)
        {
            // EditShop gets the row id last. That id comes from the query string on this request,
            // not from the form; ShopID and the price go through Yi.chknum.
            if (Yi.EditShop(Shopname.Text, Shopinfo.Text, Domaintype.SelectedValue, Yi.chknum(ShopID.Text), Yi.chknum(Shopprice.Text), 1, id))
            {
                // Response.End stops the request here, so only the closing script is sent and the
                // form page is not rendered.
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
