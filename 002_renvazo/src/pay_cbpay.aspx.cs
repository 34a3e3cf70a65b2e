/*
 * Handles a payment return request. Page_Load turns off caching and reads the v_ and remark1
 * fields. It then builds an MD5 of the order id, status, amount and money type plus the value from
 * Yi.GetPayPass(2), and compares the uppercased result with v_md5str. Only a matching hash with
 * status 20 reaches Yi.ChkPay, and every other outcome redirects to payerr.aspx.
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
    public class pay_cbpay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // These headers and the expiry set in the past keep browsers and proxies from caching
            // the result page.
            Response.AddHeader("Pragma", "No-Cache");
            Response.Buffer = true;
            Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            string ls_oid = Request["v_oid"];
            string ls_pstatus = Request["v_pstatus"];
            string ls_pstring = Request["v_pstring"];
            string ls_pmode = Request["v_pmode"];
            string ls_md5str = Request["v_md5str"];
            string ls_amount = Request["v_amount"];
            string ls_moneytype = Request["v_moneytype"];
            string remark1 = Request["remark1"];
            string ls_getmd5str;
            // The fields are joined in this order with no separator, so changing the order or
            // adding a field changes the hash compared below.
            ls_getmd5str = ls_oid + ls_pstatus + ls_amount + ls_moneytype + Yi.GetPayPass(2);
            // The local hash is uppercased and compared with ==, so v_md5str must arrive in
            // uppercase to match.
            if (Api.md5(ls_getmd5str).ToUpper() == ls_md5str)
            {
                if (ls_pstatus.Equals("20"))
                {
                    // Session["soldenex"] holds remark1 while ChkPay runs, and both outcomes clear
                    // it before redirecting.
                    Session["soldenex"] = remark1;
                    // Only the digits before the first dot are used: v_amount "150.00" gives
                    // "150", which Yi.chknum turns into a fee of 150.
                    int fee = Yi.chknum(ls_amount.Substring(0, ls_amount.IndexOf(".")));
                    if (Yi.ChkPay(remark1, fee, ls_oid, "--"))
                    {
                        Session["soldenex"] = null;
                        Response.Redirect("payok.aspx");
                        Response.End();
                    }
                    else
                    {
                        Session["soldenex"] = null;
                        Response.Redirect("payerr.aspx");
                        Response.End();
                    }
                }
                else
                {
                    Response.Redirect("payerr.aspx");
                    Response.End();
                }
            }
            else
            {
                Response.Redirect("payerr.aspx");
                Response.End();
            }
        }
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new HostApi();
    }
}
