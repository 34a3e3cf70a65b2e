/*
 * Handles the payment-gateway notification. It reads the c_* fields, builds an MD5 over their
 * concatenation plus Yi.GetPayPass(1), and proceeds only for the listed client addresses, a
 * matching signature and a c_mid equal to Yi.GetPayUser(1). A success mark "Y" hands the order to
 * Yi.ChkPay under the account in c_memo1. The gateway is then answered with a result/reURL
 * fragment pointing at payok.aspx or payerr.aspx. Other mismatches redirect to payerr.aspx, and a
 * caller outside the address list gets no output from this code.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
namespace renvazo
{
    public class pay_cncardpay : System.Web.UI.Page
    {
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        protected void Page_Load(object sender, EventArgs e)
        {
            // These headers switch off caching so that every notification is processed fresh.
            Response.AddHeader("Pragma", "No-Cache");
            Response.Buffer = true;
            Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            string clientip;
            string c_mid = Request["c_mid"];
            string c_order = Request["c_order"];
            string c_orderamount = Request["c_orderamount"];
            string c_ymd = Request["c_ymd"];
            string c_transnum = Request["c_transnum"];
            string c_succmark = Request["c_succmark"];
            string c_moneytype = Request["c_moneytype"];
            string c_cause = Request["c_cause"];
            string c_memo1 = Request["c_memo1"];
            string c_memo2 = Request["c_memo2"];
            string c_signstr = Request["c_signstr"];
            //--------------------------------------------------服务器设置
            string myservername = Request.ServerVariables["SERVER_NAME"];
            string retrunurl = "http://" + myservername + "/pay/payok.aspx";
            string retruneerurl = "http://" + myservername + "/pay/payerr.aspx";
            // The order here must match the sender's signing order exactly; c_cause and c_signstr
            // are left out, and the key is appended last.
            string mykey = c_mid + c_order + c_orderamount + c_ymd + c_transnum + c_succmark + c_moneytype + c_memo1 + c_memo2 + Yi.GetPayPass(1);
            // When HTTP_VIA shows a proxy, the forwarded address is used, falling back to
            // REMOTE_ADDR if X-Forwarded-For is absent.
            if (Request.ServerVariables["HTTP_VIA"] != null)
            {
                clientip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"] ?? Request.ServerVariables["REMOTE_ADDR"];
            }
            else
            {
                clientip = Request.ServerVariables["REMOTE_ADDR"];
            }
            // Only these exact addresses go on; any other caller falls through the whole method
            // with neither a write nor a redirect.
            if (clientip == "211.147.7.185" || clientip == "211.147.7.186" || clientip == "211.147.7.187" || clientip == "211.147.7.188" || clientip == "211.147.7.179" || clientip == "211.147.7.180")
            {
                // The string comparison is exact and case-sensitive, so the MD5 text must have the
                // same letter case as c_signstr.
                if (Api.md5(mykey) == c_signstr)
                {
                    if (c_mid.ToLower() == Yi.GetPayUser(1).ToLower())
                    {
                        // Any mark other than "Y" or "N" is treated as malformed and redirected.
                        if (c_succmark == "Y" || c_succmark == "N")
                        {
                            if (c_succmark == "Y")
                            {
                                // The account from c_memo1 sits in Session["soldenex"] only while
                                // Yi.ChkPay runs, and it is removed on both outcomes.
                                Session["soldenex"] = c_memo1;
                                // Only the whole part of the amount is kept: "100.00" becomes
                                // Substring(0, 3) = "100", which chknum turns into 100.
                                int price = Yi.chknum(c_orderamount.Substring(0, c_orderamount.IndexOf(".")));
                                if (Yi.ChkPay(c_memo1, price, c_order, c_transnum))
                                {
                                    Session["soldenex"] = null;
                                    // Both outcomes answer with result 1; only the reURL tells the
                                    // gateway which page to show.
                                    Response.Write("<result>1</result><reURL>" + retrunurl + "</reURL>");
                                    Response.End();
                                }
                                else
                                {
                                    Session["soldenex"] = null;
                                    Response.Write("<result>1</result><reURL>" + retruneerurl + "</reURL>");
                                    Response.End();
                                }
                            }
                            else
                            {
                                // A failure mark "N" never calls ChkPay and points the gateway at
                                // the error page.
                                Response.Write("<result>1</result><reURL>" + retruneerurl + "</reURL>");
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
                else
                {
                    Response.Redirect("payerr.aspx");
                    Response.End();
                }
            }
        }
    }
}
