/*
 * Admin editor for the custom host configuration file ../xml/diyhost.xml. The file is read as
 * gb2312 text into a text box on the first load, and the box's content is written back over the
 * file on save. A save that fails shows a message in the page's "diyhost" element instead of
 * redirecting.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

namespace renvazo
{
    public class manage_shop_diyhost : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected TextBox Diyinfo;
        protected Button Savediyhost;
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        public string sitetitle, sitekeyword, sitedescription, sitemenu, copyright, skin, errinfo;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["myyiran"] == null) { Response.Redirect("admin_login.aspx"); Response.End(); }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu();
            copyright = Api.SetCopyright();
            skin = Yi.GetSkin();
            Ajax.Utility.RegisterTypeForAjax(typeof(soldenex.com.yiranajax));
            // Page_Load runs before the click handler, so reading the file on postbacks would
            // replace the edited text before Savediyhost_Click saves it.
            if (!this.Page.IsPostBack)
            {
                try
                {
                    StreamReader MyReader = new StreamReader(Server.MapPath("../xml/diyhost.xml"),System.Text.Encoding.GetEncoding("gb2312"));
                    Diyinfo.Text = MyReader.ReadToEnd();
                    MyReader.Close();
                    MyReader.Dispose();
                }
                catch { }
            }
        }

        protected void Savediyhost_Click(object sender, EventArgs e)
        {
            
            try
            {
                // The false argument overwrites the whole file instead of appending.
                StreamWriter MyWriter = new StreamWriter(Server.MapPath("../xml/diyhost.xml"), false, System.Text.Encoding.GetEncoding("gb2312"));
                MyWriter.Write(Diyinfo.Text);
                MyWriter.Close();
                MyWriter.Dispose();
                // Redirecting to this page makes a fresh GET, so the box is reloaded from the
                // saved file.
                Response.Redirect("shop_diyhost.aspx");
                Response.End();
            }
            catch
            {
                errinfo = "<script>window.onload=function(){$('diyhost').innerHTML='温馨提示:保存自定义主机配置文件出错,请检查您的目录是否有写入权限……';$('diyhost').className = 'yerrmes';}</script>";
            }
        }
    }
}
