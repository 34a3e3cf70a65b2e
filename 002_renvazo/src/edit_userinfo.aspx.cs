/*
 * Shows the signed-in user's profile form filled from the database. A request without the user
 * session value is sent to the login page, and the shared page strings are loaded. On the first
 * load only, the user's row is read by name and copied into the text boxes and drop-downs.
 * Postbacks skip that read, so the controls keep what the user typed.
 */
using System;
using System.Web.Security;
using System.Data;
using soldenex.com;

namespace renvazo
{
  public class my_edit_userinfo : System.Web.UI.Page
    {
     Soldenex Yi = new Soldenex();
     public HostApi Api = new HostApi();
     private SoldenexData Getdata = new SoldenexData();
     public string sitetitle;
     public string sitekeyword;
     public string sitedescription;
     public string sitemenu;
     public string copyright;
     public string skin;
      public string username;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.TextBox Useremail;
    protected System.Web.UI.WebControls.DropDownList Question;
    protected System.Web.UI.WebControls.TextBox Answer;
    protected System.Web.UI.WebControls.DropDownList Province;
    protected System.Web.UI.WebControls.TextBox Address;
    protected System.Web.UI.WebControls.TextBox Tel;
    protected System.Web.UI.WebControls.TextBox QQ;
  
    protected void Page_Load(object sender, System.EventArgs e)
      {
        //检测是否非法访问
         if (Session["soldenex"] == null)
         {
           // Session["soldenex"] holds the name stored by the login page's mylogin. Without it,
           // the ToString calls below would fail, so the page leaves here first.
           Response.Redirect("../login.aspx");
           Response.End();
         }
         sitetitle = Yi.GetTitle();
         sitekeyword = Yi.GetKeyword();
         sitedescription = Yi.GetDescription();
         sitemenu = Api.SetMenu();
         copyright = Api.SetCopyright();
         skin = Yi.GetSkin();
         //检查用户资料
         Ajax.Utility.RegisterTypeForAjax(typeof (yiranajax));
         // Public so the page can show the signed-in name.
         username = Session["soldenex"].ToString();
         if (this.Page.IsPostBack==false)
         {
            Getdata.AddParameter("@username",Yi.chktxt(Session["soldenex"].ToString()),System.Data.DbType.String,50,System.Data.ParameterDirection.Input);
            // top 1 keeps only the first match. The column order here fixes the indexes 0 to 6
            // used below, so adding or reordering columns means changing those indexes too.
            System.Data.DataTable userinfo = Getdata.gettable("select top 1 useremail,question,answer,province,tel,qq,address from [soldenex_user] where username =@username");
            // With no matching row, every control keeps its markup default.
            if (userinfo.Rows.Count > 0)
            {
                Useremail.Text =  userinfo.Rows[0].ItemArray.GetValue(0).ToString();
                // SelectedValue has to be one of the list's item values. The question text is used
                // as stored, while province and the later fields are trimmed, so trailing padding
                // in those columns does not stop a match.
                Question.SelectedValue = userinfo.Rows[0].ItemArray.GetValue(1).ToString();
                Answer.Text=userinfo.Rows[0].ItemArray.GetValue(2).ToString();
                Province.SelectedValue= userinfo.Rows[0].ItemArray.GetValue(3).ToString().Trim();
                Tel.Text=userinfo.Rows[0].ItemArray.GetValue(4).ToString().Trim();
                QQ.Text=userinfo.Rows[0].ItemArray.GetValue(5).ToString().Trim();
                Address.Text=userinfo.Rows[0].ItemArray.GetValue(6).ToString().Trim();
            }
         }
      }
   }
}
