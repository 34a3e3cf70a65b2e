/*
 * Serves the logged-in member's online top-up page and, through two Ajax methods, prepares a
 * payment request for one of five gateways chosen by number. Page_Load sends visitors without
 * Session["soldenex"] to the login page, fills the site strings the page markup prints, registers
 * the page type for Ajax calls and stores the request's host name in the static myurl. The browser
 * script then calls PayApi to see whether a gateway has a merchant account, and GetPayinfo to get
 * the request itself. GetPayinfo records a pending order through Yi.AddPay and returns a
 * pipe-separated answer that holds the gateway address and either hidden form inputs or a complete
 * URL. Every return URL it builds starts from myurl, so Page_Load must have run before it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace renvazo
{
    public class pay_index : System.Web.UI.Page
    {
        protected HtmlForm form1;
        /// <summary>
        /// Yi supplies the site texts, the merchant user and key for each gateway number, and order
        /// recording. Api builds the menu, order numbers and md5 digests. ali builds the request
        /// URL for gateway 5 only.
        /// </summary>
        soldenex.com.alipay ali = new soldenex.com.alipay();
        private soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
        private soldenex.com.HostApi Api = new soldenex.com.HostApi();
        private soldenex.com.SoldenexData Getdata = new soldenex.com.SoldenexData();
        /// <summary>
        /// Public so the page markup can print them; Page_Load fills all of them except errinfo.
        /// </summary>
        public string sitetitle, sitekeyword, sitedescription, sitemenu, copyright, skin, errinfo;
        /// <summary>
        /// Static, so the value set by Page_Load stays available to GetPayinfo, which reads it and
        /// never sets it itself.
        /// </summary>
        public static string myurl;

        protected void Page_Load(object sender, EventArgs e)
        {
            // No member name in the session means no login, so the page is left for the login page
            // before anything else runs.
            if (Session["soldenex"] == null) { Response.Redirect("../login.aspx"); Response.End(); }
            sitetitle = Yi.GetTitle();
            sitekeyword = Yi.GetKeyword();
            sitedescription = Yi.GetDescription();
            sitemenu = Api.SetMenu(Yi.GetMenu());
            copyright = Yi.GetCopyright();
            skin = Yi.GetSkin();
            // Lets client script call the methods below that carry the AjaxMethod attribute.
            Ajax.Utility.RegisterTypeForAjax(typeof(pay_index));
            myurl = Request.ServerVariables["SERVER_NAME"];
        }

        /// <summary>
        /// True exactly when Yi.GetPayUser has a non-empty merchant user for the given gateway
        /// number.
        /// </summary>
        [Ajax.AjaxMethod()]
        public bool PayApi(string apiid)
        {
            if (Yi.GetPayUser(Yi.chknum(apiid)) !=""){ return true; }else { return false; }
        }

        /// <summary>
        /// The session access is needed because the member name is read from Session["soldenex"].
        /// The answer has the form "id|gateway|member|order number|yyyyMMdd|amount|inputs". For
        /// example, choosing gateway 2 with 50 gives "2|&lt;gateway
        /// address&gt;|&lt;member&gt;|&lt;order&gt;|&lt;date&gt;|50.00|&lt;hidden inputs&gt;".
        /// </summary>
        [Ajax.AjaxMethod(Ajax.HttpSessionStateRequirement.Read)]
        public string GetPayinfo(string pay, string payid)
        {
            string[] payPost = new string[100];
            int paynum = Yi.chknum(pay);
            // Any result of Yi.chknum at or below zero becomes 1, so an order is never made for
            // zero or a negative amount.
            if (paynum <= 0) { paynum = 1; }
            // The amount is sent to every gateway as text with two decimals, so 50 becomes
            // "50.00"; AddPay receives the integer paynum instead.
            Session["paynum"] = paynum + ".00";
            // Only numbers 1 to 5 are handled; any other value falls through to the final else.
            int apiid=Yi.chknum(payid);
            if (apiid == 1)
            {
                //##############cncard在线支付#######################
                string NAME = Session["soldenex"].ToString().Trim();//显示客户名称
                string ACCOUNT = Yi.GetPayUser(1);//商家号
                string AMOUNT = Session["paynum"].ToString().Trim();//充值金额
                string CURRENCY = "0";//币种（0人民币）
                string RETFLAG = "1";//返回路径
                string RETURL = @"http://" + myurl + @"/pay/cncardpay.aspx";//返回平台
                string MEMO1 = Session["soldenex"].ToString().Trim();//备注
                string w2 = "1"; //接口版本号
                string LANGUAGE = "0";//界面参数
                // The order number is fetched once because the same value has to appear in the
                // digest, in the AddPay record, in the hidden input and in the answer.
                string BILLNUMBER = Api.GetNum();
                DateTime dt = DateTime.Now;
                String i_date = dt.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);//日期                 
                string sha;
                // The merchant key is appended last and enters only the digest; it is never sent
                // as a field itself. The fields and their order have to match what the receiving
                // side hashes, so a field that changes here has to change in the inputs below as
                // well.
                sha = ACCOUNT + BILLNUMBER + AMOUNT + i_date + CURRENCY + RETFLAG + RETURL + MEMO1 + w2 + LANGUAGE + Yi.GetPayPass(1);
                string SIGNSTR = Api.md5(sha);
                // The order is recorded under BILLNUMBER before the form is handed back, so a
                // record exists before the browser can reach the gateway.
                Yi.AddPay(Session["soldenex"].ToString(), 1, paynum, BILLNUMBER, "");
                // The hidden inputs are gathered into one HTML string in payPost[0], which becomes
                // the last field of the answer.
                payPost[0] = "<input name=\"c_mid\" type=\"hidden\" id=\"c_mid\" value=\"" + ACCOUNT + "\">";
                payPost[0] += "<input name=\"c_order\" type=\"hidden\" id=\"c_order\" value=\"" + BILLNUMBER + "\">";
                payPost[0] += "<input name=\"c_name\" type=\"hidden\" id=\"c_name\" value=\"" + NAME + "\">";
                payPost[0] += "<input name=\"c_orderamount\" type=\"hidden\" id=\"c_orderamount\" value=\"" + AMOUNT + "\">";
                payPost[0] += "<input name=\"c_ymd\" type=\"hidden\" id=\"c_ymd\" value=\"" + i_date + "\">";
                payPost[0] += "<input name=\"c_moneytype\" type=\"hidden\" id=\"c_moneytype\" value=\"" + CURRENCY + "\">";
                payPost[0] += "<input name=\"c_retflag\" type=\"hidden\" id=\"c_retflag\" value=\"" + RETFLAG + "\">";
                payPost[0] += "<input name=\"c_returl\" type=\"hidden\" id=\"c_returl\" value=\"" + RETURL + "\">";
                payPost[0] += "<input name=\"c_memo1\" type=\"hidden\" id=\"c_memo1\" value=\"" + MEMO1 + "\">";
                payPost[0] += "<input name=\"c_signstr\" type=\"hidden\" id=\"c_signstr\" value=\"" + SIGNSTR + "\">";
                payPost[0] += "<input name=\"notifytype\" type=\"hidden\" id=\"notifytype\" value=\"" + w2 + "\">";
                payPost[0] += "<input name=\"c_language\" type=\"hidden\" id=\"c_language\" value=\"" + LANGUAGE + "\">";
                // The member name and the amount are read again from the session and trimmed, so
                // the answer shows the same values that went into the form.
                return "1|https://www.cncard.net/purchase/getorder.asp|" + Session["soldenex"].ToString().Trim() + "|" + BILLNUMBER + "|" + i_date + "|" + Session["paynum"].ToString().Trim() + "|" + payPost[0];
            }
            else if (apiid == 2)
            {
                //###############网银支付###############
                string v_mid = Yi.GetPayUser(2);//商家号
                DateTime dt = DateTime.Now;
                string v_date = dt.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);//日期
                string v_oid = Api.GetNum();
                string v_url = @"http://" + myurl + @"/pay/cbpay.aspx";//返回地址
                string v_amount = Session["paynum"].ToString();//充值金额
                string v_moneytype = "0";//币种
                // Unlike branch 1, this digest covers amount, currency, order, merchant and return
                // URL and is uppercased before it is sent.
                string v_md5info = Api.md5(v_amount + v_moneytype + v_oid + v_mid + v_url + Yi.GetPayPass(2)).ToUpper();  //md5     
                string remark1 = Session["soldenex"].ToString().Trim();//充值用户名
                Yi.AddPay(Session["soldenex"].ToString(), 2, paynum, v_oid, "");
                payPost[0] = "<input name=\"v_mid\" type=\"hidden\" id=\"v_mid\" value=\"" + v_mid + "\">";
                payPost[0] += "<input name=\"remark1\" type=\"hidden\" id=\"remark1\" value=\"" + remark1 + "\">";
                payPost[0] += "<input name=\"v_oid\" type=\"hidden\" id=\"v_oid\" value=\"" + v_oid + "\">";
                payPost[0] += "<input name=\"v_amount\" type=\"hidden\" id=\"v_amount\" value=\"" + v_amount + "\">";
                payPost[0] += "<input name=\"v_moneytype\" type=\"hidden\" id=\"v_moneytype\" value=\"" + v_moneytype + "\">";
                payPost[0] += "<input name=\"v_md5info\" type=\"hidden\" id=\"v_md5info\" value=\"" + v_md5info + "\">";
                payPost[0] += "<input name=\"v_url\" type=\"hidden\" id=\"v_url\" value=\"" + v_url + "\">";
                return "2|https://pay3.chinabank.com.cn/PayGate|" + Session["soldenex"].ToString().Trim() + "|" + v_oid + "|" + v_date + "|" + Session["paynum"].ToString().Trim() + "|" + payPost[0];
            }
            else if (apiid == 3)
            {
                // The date goes into the answer only; it is not part of this branch's signature.
                string strdate = DateTime.Now.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                //##################付通######################
                string Merchant = Yi.GetPayUser(3);//付通提供的商户ID
                string BillNo = Api.GetNum();//订单号
                string Amount = Session["paynum"].ToString();//充值实际金额             
                string Remark = Session["soldenex"].ToString().Trim();//备注会员名
                string BackUrl = @"http://" + myurl + @"/pay/ipspay.aspx";//返回URL地址
                // Signed over merchant, order, amount and member name followed by the key, with
                // the md5 output left as Api.md5 returns it.
                string Sign = Api.md5(Merchant + BillNo + Amount + Remark + Yi.GetPayPass(3));//数字签名
                Yi.AddPay(Session["soldenex"].ToString(), 3, paynum, BillNo, "");
                payPost[0] = "<input name=\"Merchant\" type=\"hidden\" id=\"Merchant\" value=\"" + Merchant + "\">";
                payPost[0] += "<input name=\"BillNo\" type=\"hidden\" id=\"BillNo\" value=\"" + BillNo + "\">";
                payPost[0] += "<input name=\"Amount\" type=\"hidden\" id=\"Amount\" value=\"" + Amount + "\">";
                payPost[0] += "<input name=\"Remark\" type=\"hidden\" id=\"Remark\" value=\"" + Remark + "\">";
                payPost[0] += "<input name=\"BackUrl\" type=\"hidden\" id=\"BackUrl\" value=\"" + BackUrl + "\">";
                payPost[0] += "<input name=\"Sign\" type=\"hidden\" id=\"Sign\" value=\"" + Sign + "\">";
                return "3|http://express.ips.com.cn/pay/payment.asp|" + Session["soldenex"].ToString().Trim() + "|" + BillNo + "|" + strdate + "|" + Session["paynum"].ToString().Trim() + "|" + payPost[0];
            }
            else if (apiid == 4)
            {
                //#################快钱########################               
                string mid = Yi.GetPayUser(4);//快钱商户号
                string orderid = Api.GetNum();//订单号
                string orderDate = DateTime.Now.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);//日期                 
                string amount = Session["paynum"].ToString();//充值实际金额
                // Currency code "1" belongs to this gateway's own scheme; branches 1 and 2 send
                // "0" for the same currency.
                string currency = "1";//币种（1.RMB 2.USD 3.HKD 4.TAI 5.JPY 9.NONE
                string supdes = "2";//是否支持Des加密，2 支持
                string url = @"http://" + myurl + @"/pay/99billpay.aspx";//返回URL地址
                string desaccount = Session["soldenex"].ToString().Trim();
                string param = Session["soldenex"].ToString().Trim();//备注信息--会员名
                // The digest input is written as key=value pairs joined by "&", with merchant_key
                // last, and the result is uppercased; the key itself is not one of the inputs.
                string sha = Api.md5("merchant_id=" + mid + "&orderid=" + orderid + "&amount=" + amount + "&merchant_url=" + url + "&merchant_key=" + Yi.GetPayPass(4)).ToUpper(); //MD5加密 
                Yi.AddPay(Session["soldenex"].ToString(), 4, paynum, orderid, "");
                payPost[0] = "<input name=\"merchant_id\" type=\"hidden\" id=\"merchant_id\" value=\"" + mid + "\">";
                payPost[0] += "<input name=\"orderid\" type=\"hidden\" id=\"orderid\" value=\"" + orderid + "\">";
                payPost[0] += "<input name=\"amount\" type=\"hidden\" id=\"amount\" value=\"" + amount + "\">";
                payPost[0] += "<input name=\"currency\" type=\"hidden\" id=\"currency\" value=\"" + currency + "\">";
                payPost[0] += "<input name=\"isSupportDES\" type=\"hidden\" id=\"isSupportDES\" value=\"" + supdes + "\">";
                payPost[0] += "<input name=\"merchant_url\" type=\"hidden\" id=\"merchant_url\" value=\"" + url + "\">";
                payPost[0] += "<input name=\"pname\" type=\"hidden\" id=\"pname\" value=\"" + desaccount + "\">";
                payPost[0] += "<input name=\"merchant_param\" type=\"hidden\" id=\"merchant_param\" value=\"" + param + "\">";
                payPost[0] += "<input name=\"mac\" type=\"hidden\" id=\"mac\" value=\"" + sha + "\">";
                return "4|https://www.99bill.com/webapp/receiveMerchantInfoAction.do|" + Session["soldenex"].ToString().Trim() + "|" + orderid + "|" + orderDate + "|" + Session["paynum"].ToString().Trim() + "|" + payPost[0];
            }
            else if (apiid == 5)
            {
                //#################支付宝交易################### 
                string strdate = DateTime.Now.ToString("yyyyMMdd", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                string trade_no = Api.GetNum();//订单号
                string Alipay_GateWay = "https://www.alipay.com/cooperate/gateway.do?";
                string Alipay_Service = "create_digital_goods_trade_p";
                string Alipay_Account = Yi.GetPayUser(5);
                string Alipay_Input_CharSet = "MD5";
                string Alipay_Trade_Name = "在线充值";
                string Alipay_Note = Session["soldenex"].ToString().Trim();
                string Alipay_Quantity = "1";
                string Alipay_Price = Session["paynum"].ToString().Trim();
                string Alipay_ShowUrl = "http://" + myurl;
                string Alipay_Partner = Yi.GetPayUser(5);
                string Alipay_Key = Yi.GetPayPass(5);
                string Alipay_file_input_charset = "utf-8";
                string Alipay_BackUrl = "http://" + myurl + "/pay/alipay.aspx";
                string Alipay_NotifyUrl = "http://" + myurl + "/pay/alipay2.aspx";
                Yi.AddPay(Session["soldenex"].ToString(), 5, paynum, trade_no, "");
                // Gateway 5 receives a complete signed URL from ali.CreatUrl instead of form
                // inputs, with GetPayUser(5) passed both as account and as partner. The answer
                // therefore carries that URL in its second field and an empty last field.
                string url = ali.CreatUrl(Alipay_GateWay, Alipay_Service, Alipay_Account, Alipay_Input_CharSet, trade_no, Alipay_Trade_Name, Alipay_Note, Alipay_Quantity, Alipay_Price,Alipay_Partner, Alipay_Key, Alipay_BackUrl, Alipay_file_input_charset, Alipay_NotifyUrl);
                return "5|" + url + "|" + Session["soldenex"].ToString().Trim() + "|" + trade_no + "|" + strdate + "|" + Session["paynum"].ToString().Trim() + "|";
            }
            else 
            {
                // An unknown gateway number returns an empty string, and no order is recorded.
                return ""; 
            }
        }
    }
}
