/*
 * Produces a payment redirect URL. The fixed payment_type 1 is added to the caller's values and
 * the pairs are sorted. One loop then builds both the plain string that is signed and the
 * URL-encoded query appended to gateway.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace soldenex.com
{
    /// <summary>
    /// 支付宝接口: builds the gateway link, signed as pay/alipay.aspx checks it
    /// (non-empty parameters sorted by name, joined name=value&amp;..., key appended, MD5 in lower-case hex).
    /// </summary>
    public class alipay
    {
        public alipay()
        {
        }

        /// <summary>
        /// 生成支付链接
        /// </summary>
        public string CreatUrl(string gateway, string service, string seller_email, string sign_type, string out_trade_no, string subject, string body, string quantity, string price, string partner, string key, string return_url, string _input_charset, string notify_url)
        {
            string[] names = { "service", "partner", "seller_email", "out_trade_no", "subject", "body", "quantity", "price", "payment_type", "return_url", "notify_url", "_input_charset" };
            string[] values = { service, partner, seller_email, out_trade_no, subject, body, quantity, price, "1", return_url, notify_url, _input_charset };
            // Values move with their names, so each pair stays together. _input_charset sorts
            // before body because an underscore precedes lower-case letters in ordinal order.
            Array.Sort(names, values, StringComparer.Ordinal);
            // The charset chooses both the URL encoding and the bytes that are hashed. An unknown
            // name throws ArgumentException.
            Encoding charset = Encoding.GetEncoding(_input_charset);
            StringBuilder sign = new StringBuilder();
            StringBuilder url = new StringBuilder(gateway);
            for (int i = 0; i < names.Length; i++)
            {
                if (string.IsNullOrEmpty(values[i]))
                {
                    continue;
                }
                sign.Append(sign.Length == 0 ? "" : "&").Append(names[i]).Append('=').Append(values[i]);
                // gateway is used as given, so it must end with ? or & for the first pair to join
                // the query.
                url.Append(names[i]).Append('=').Append(HttpUtility.UrlEncode(values[i], charset)).Append('&');
            }
            byte[] md5 = MD5.Create().ComputeHash(charset.GetBytes(sign.ToString() + key));
            StringBuilder hex = new StringBuilder(32);
            foreach (byte b in md5)
            {
                hex.Append(b.ToString("x2"));
            }
            // sign_type is appended without being signed or encoded, and MD5 is computed whatever
            // it says.
            return url.Append("sign=").Append(hex).Append("&sign_type=").Append(sign_type).ToString();
        }
    }
}
