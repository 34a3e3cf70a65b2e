/*
 * Receives a payment return request and credits the payment. The returned fields are joined in a
 * fixed order with the merchant key from Yi.GetPayPass(4), hashed with MD5 and compared to the mac
 * sent along. When the hash and the expected merchant id both match and succeed is Y, the account
 * named in merchant_param is credited through Yi.ChkPay and the browser goes to the success page.
 * Every other outcome redirects to the error page.
 */
using System;
using System.Net.Mail;
using System.Web.Security;
using System.Security.Cryptography;
using soldenex.com;


namespace renvazo
{
  public class pay_99billpay : System.Web.UI.Page
    {
        Soldenex Yi = new Soldenex();
        HostApi Api = new HostApi();
        protected void Page_Load(object sender, System.EventArgs e)
        {
            // Keeps browsers and proxies from caching this response.
            Response.AddHeader("Pragma", "No-Cache"); 
            Response.Buffer = true;
            Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
            Response.Expires = 0;
            Response.CacheControl = "no-cache";
            string merchant_id = Request["merchant_id"];
            string orderid = Request["orderid"];
            string amount = Request["amount"];
            string date = Request["date"]; 
            string succeed = Request["succeed"];
            string mac = Request["mac"];
            string merchant_param  = Request["merchant_param"];
            string coupon, couponvalue,BuildMac,myurl;
            int pay;
             try
             {
                 // A missing couponid throws on ToString and becomes "--", which is the value
                 // ChkPay then receives.
                 coupon  = Request["couponid"].ToString();
             }
             catch
             {
                 coupon =  "--";
             }
             try
             {
                 couponvalue  = Request["couponvalue"].ToString();
             }
             catch
             {
                 couponvalue =  "";
             }
             // The field names and order must match what the sender hashed; any difference, even
             // in order, changes the hash, and the check below fails. The local hash is
             // upper-cased before the comparison, so mac only matches in upper case.
             BuildMac = "merchant_id=" + merchant_id + "&orderid=" + orderid + "&amount=" + amount + "&date=" + date + "&succeed=" + succeed + "&merchant_key="+Yi.GetPayPass(4);
             // The server name of this request, used to build absolute links back to this site's
             // pay pages.
             myurl = Request.ServerVariables["SERVER_NAME"];
            if (Api.md5(BuildMac).ToUpper() == mac && merchant_id.ToLower() == Yi.GetPayUser(4).ToLower())
            {
                if (succeed == "Y")//返回支付成功，更新数据库，增加用户金额
                {
                    // merchant_param names the account being paid. It sits in the session only
                    // around the ChkPay call and is cleared on both outcomes.
                    Session["soldenex"] = merchant_param;
                    // Only the whole part is credited: "100.00" becomes "100" before Yi.chknum.
                    pay  = Yi.chknum(amount.Substring(0,amount.IndexOf(".")));
                    if( Yi.ChkPay(merchant_param, pay, orderid, coupon))
                    {
                        Session["soldenex"]=null;
                        Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
                        Response.Write("javascript:location.href='http://"+myurl+"/pay/payok.aspx';");
                        Response.Write("</script>");
                        Response.End();
                    }
                    else
                    {
                       Session["soldenex"]=null;
                       Response.Redirect("http://"+myurl+"/pay/payerr.aspx");
                       Response.End();
                    }
                }
                else
                {
                    Response.Redirect("http://" + myurl + "/pay/payerr.aspx");
                    Response.End();
                } 
            }
            else
            {
                Response.Redirect("http://" + myurl + "/pay/payerr.aspx"); 
                Response.End();
            }
      }
  }
}
