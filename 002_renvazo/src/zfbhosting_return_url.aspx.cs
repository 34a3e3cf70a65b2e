/*
 * Receives a payment gateway's notification. It asks the gateway to confirm the notify_id, then
 * rebuilds an MD5 signature from the posted fields sorted by key plus the merchant key. Only when
 * both checks pass and trade_status is WAIT_SELLER_SEND_GOODS does it credit the payment through
 * Yi.ChkPay and write "success"; any other status writes "fail".
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.Collections.Specialized;//这里使用了list字典需要这个头
using System.IO;
using System.Net;

namespace renvazo
{
	public partial class pay_alipay : System.Web.UI.Page
	{
		private void Page_Load(object sender, EventArgs e)
		{
			string request_url="https://www.alipay.com/cooperate/gateway.do?";  //建立请求,获得支付宝处理完成后返回的文件md5加密字符
			string partner=Yi.GetPayUser(5);
			string key=Yi.GetPayPass(5);
			request_url +="service=notify_verify&partner="+partner+"&notify_id="+Request.Form["notify_id"];   //合成URL用于获取远程服务器ATN结果
			// The reply must be exactly "true"; on any failure Get_Http returns an error message
			// instead, which makes that comparison false.
			string responseTxt=Get_Http(request_url, 120000);  //调用方法获取远程服务器ATN结果
			
			//获得Form里的所有变量集合
			NameValueCollection coll;
			coll=Request.Form;
			//定义数组获取集合里的全部key
			String[] requestarr = coll.AllKeys;
			//数组排序
			requestarr=BubbleSort(requestarr);
			string sign="";
			//拼字符串
			for(int i=0; i<requestarr.Length;i++)
			{   
				//如果参数存在则拼接
				if(Request.Form[requestarr[i]]!="" && requestarr[i]!="sign" && requestarr[i]!="sign_type")
				{
					// Empty values, sign and sign_type are skipped; the '&' is omitted only when
					// the key at the last index is itself appended.
					if(i==requestarr.Length-1)sign+=requestarr[i]+"="+Request.Form[requestarr[i]];
					else sign+=requestarr[i]+"="+Request.Form[requestarr[i]]+"&";
				} 

			}
			sign+=key;
			//生成md5摘要,判断是否与支付宝的sign值相等
			String resultmd5=GetMD5(sign);
			String sysmd5=Request.Form["sign"];
			//如果生成的md5摘要和支付宝返回的sign相等并且支付宝请求确认合法
			if(resultmd5==sysmd5 && responseTxt=="true")
			{
				//判断该条交易是否成功
				if (Request.Form["trade_status"] == "WAIT_SELLER_SEND_GOODS")
				{
					//获得订单号
					string out_trade_no=Request.Form["out_trade_no"];
					//获得总价
					string total_fee = Request.Form["total_fee"];
					//获得订单号
					string order_no = Request.Form["out_trade_no"];
					//获得备注信息，即用户名
					string body = Request.Form["body"];
					Session["soldenex"]=body;
					// Only the integer part is credited, and total_fee must contain a dot: "30.00"
					// is cut to "30" before Yi.chknum.
					int money=Yi.chknum(total_fee.Substring(0,total_fee.IndexOf(".")));
					Yi.ChkPay(body,money,out_trade_no,order_no);
					Response.Write("success");  //请不要修改或删除
				}
				else
				{
					Response.Write("fail");
				}
			}
  }

		/// <summary>
		/// Field initializers run before Page_Load, so Yi is ready even though it is declared below
		/// it.
		/// </summary>
		soldenex.com.Soldenex Yi = new soldenex.com.Soldenex();
		
  //md5加密
		public static string GetMD5(string s)
		{
			MD5 md5 = new MD5CryptoServiceProvider();
			byte[] t = md5.ComputeHash(Encoding.GetEncoding("utf-8").GetBytes(s));
			StringBuilder sb = new StringBuilder(32);
			for (int i = 0; i < t.Length; i++)
			{
				// Each byte becomes two lowercase hex digits, e.g. 10 gives "a" and then "0a", so
				// the 16-byte digest yields 32 characters.
				sb.Append(t[i].ToString("x").PadLeft(2, '0'));
			}
			return sb.ToString();
		}

		//排序
		public static string[] BubbleSort(string[] R)
		{
			int i, j;
			string temp;

			bool exchange;

			// Each pass walks from the end, swapping adjacent keys that are out of ordinal order,
			// which moves the smallest remaining key to index i. A pass with no swap ends early,
			// and the array is sorted in place and returned.
			for (i = 0; i < R.Length; i++)
			{
				exchange = false;

				for (j = R.Length - 2; j >= i; j--)
				{
					if (System.String.CompareOrdinal(R[j + 1], R[j])<0)
					{
						temp = R[j + 1];

						R[j + 1] = R[j];

						R[j] = temp;

						exchange = true;
					}
				}
				if (!exchange)
				{
					break;
				}
			}
			return R;
		}

		//获取远程服务器ATN结果,验证返回URL
		public string Get_Http(string a_strUrl, int timeout)
		{
			string strResult;
			try
			{
				HttpWebRequest myReq = (HttpWebRequest)HttpWebRequest.Create(a_strUrl);
				myReq.Timeout = timeout;
				HttpWebResponse HttpWResp = (HttpWebResponse)myReq.GetResponse();
				Stream myStream = HttpWResp.GetResponseStream();
				StreamReader sr = new StreamReader(myStream, Encoding.Default);
				StringBuilder strBuilder = new StringBuilder();
				// Lines are appended without separators, so a multi-line reply becomes one string.
				while (-1 != sr.Peek())
				{
					strBuilder.Append(sr.ReadLine());
				}

				strResult = strBuilder.ToString();
			}
			catch (Exception exp)
			{
				strResult = "错误：" + exp.Message;
			}

			return strResult;
		}

	}
}
