using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using soldenex.com;
using System.Diagnostics;
namespace renvazo.manage
{
    /// <summary>
    /// Admin dashboard showing the database name, the assembly version, the value from
    /// GetSoldenexVer and the current sales or agent mode.
    /// </summary>
    public class main : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        public HostApi Api = new HostApi();
        protected HtmlForm form1;
        public string sitetitle;
        public string sitekeyword;
        public string sitedescription;
        public string sitemenu;
        public string copyright;
        public string skin;
        public string dataname;
        public string ver;
        public string yiranver;
        public string sales;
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
            dataname = Yi.GetDataName();
            
            try
            {
                // The version comes from renvazo.dll in the bin folder one level up. If that file
                // cannot be read, ver stays null and the page still renders.
                ver = FileVersionInfo.GetVersionInfo(Server.MapPath("../bin/renvazo.dll")).FileVersion;
            }
            catch
            {
            }
            yiranver = Yi.GetSoldenexVer();
            // Sales() sets the label: 销售模式 (sales mode) when true, 代理模式 (agent mode) otherwise.
            if (Yi.Sales())
            {
                sales = "销售模式";
            }
            else
            {
                sales = "代理模式";
            }
        }
    }
}
