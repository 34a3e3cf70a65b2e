/*
 * Handles a payment gateway's browser return. It sends the full query string back to the gateway's
 * confirm address and rebuilds an MD5 signature from the returned fields plus the merchant secret.
 * When that signature matches Sign and Success is "Y", it credits the payment through Yi.ChkPay
 * and redirects to payok.aspx or payerr.aspx.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Net;
using System.IO;


namespace renvazo
{
	public class pay_ipspay : System.Web.UI.Page
	{
		soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
		soldenex.com.HostApi Api=new soldenex.com.HostApi();
		protected void Page_Load(object sender, EventArgs e)
		{
			Response.AddHeader("Pragma", "No-Cache");
			Response.Buffer = true;
			Response.ExpiresAbsolute = DateTime.Now.AddSeconds(-1);
			Response.Expires = 0;
			Response.CacheControl = "no-cache";

			// IPS返回的参数：
			string Mercode = Yi.GetPayUser(3);
			string BillNo = Request["BillNo"];
			string Amount = Request["Amount"];
			string Succ = Request["Success"];
			string Remark = Request["Remark"];
			string Sign = Request["Sign"];
			//验签
			string v = Mercode + BillNo + Amount + Remark + Succ + Yi.GetPayPass(3);

			//给IPS发送确认通知 (在下面的跳转结束响应之前)
			Uri url = new Uri("http://express.ips.com.cn/merchant/confirm.asp?" + Request.QueryString);			
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
			request.Method = "GET";
			request.KeepAlive = false;
			request.Timeout = 10000;	
			// GetResponse throws when the request fails or passes the 10-second timeout, which
			// stops the page before the signature is checked.
			HttpWebResponse response = (HttpWebResponse)request.GetResponse();
			StreamReader myReader = new StreamReader(response.GetResponseStream(), Encoding.Default);
			string responseText = myReader.ReadToEnd();
			//释放资源
			myReader.Close();
			myReader.Dispose();
			response.Close();

			// 签名
			if (Api.md5(v)==Sign)
			{
				if(Succ=="Y")
				{
					Session["soldenex"]=Remark;
					// Only the integer part is credited, and Amount must contain a dot: "100.00"
					// is cut to "100" before Yi.chknum.
					int money=Yi.chknum((Amount).Substring(0,Amount.IndexOf(".")));
					if(Yi.ChkPay(Remark,money,BillNo,"--"))
					{
						Session["soldenex"]=null;
						Response.Redirect("payok.aspx");
						Response.End();
					}
					else
					{
						Session["soldenex"]=null;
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
