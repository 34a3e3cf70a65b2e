/*
 * Sends one command over TCP. The setters store host, port, password and command, and Add queues
 * arguments. Send wraps them in a Yiran XML document, writes it as UTF-8, half-closes the socket
 * and reads until the server closes. Code, Info and Message are parsed into the public fields, and
 * any failure sets code 4000 and a made-up reply instead of throwing. Host, port, password and
 * command stay set for later calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Xml;

namespace soldenex.com
{
    /// <summary>
    /// 依然服务客户端: 向主机服务器的依然服务发送命令并读取返回信息
    /// </summary>
    public class send
    {
        string ip = "", point = "", password = "", cmd = "";
        List<string> args = new List<string>();

        /// <summary>返回代码, 1000 为成功</summary>
        public int Code;
        /// <summary>返回的消息</summary>
        public string Message = "";
        /// <summary>返回的项目信息</summary>
        public string Info = "";
        /// <summary>返回的全部信息</summary>
        public string ReceiveInfo = "";

        public void IP(string ip) { this.ip = ip; }
        public void Point(string point) { this.point = point; }
        public void PassWord(string password) { this.password = password; }
        public void CMD(string cmd) { this.cmd = cmd; }
        public void Add(string arg) { args.Add(arg); }

        /// <summary>
        /// 发送命令, 读取返回信息, 然后清除参数
        /// </summary>
        public void Send()
        {
            try
            {
                // Every value is XML-escaped, so characters such as < and & stay text inside their
                // elements.
                StringBuilder t = new StringBuilder("<Yiran><PassWord>" + Escape(password) + "</PassWord><CMD>" + Escape(cmd) + "</CMD>");
                foreach (string a in args) t.Append("<Add>" + Escape(a) + "</Add>");
                t.Append("</Yiran>");
                using (TcpClient client = new TcpClient())
                {
                    // A non-numeric port throws FormatException here. A connection that takes more
                    // than 3 seconds throws on the next line. Both end in the catch as code 4000.
                    IAsyncResult r = client.BeginConnect(ip, int.Parse(point), null, null);
                    if (!r.AsyncWaitHandle.WaitOne(3000)) throw new IOException("连接超时");
                    client.EndConnect(r);
                    client.ReceiveTimeout = client.SendTimeout = 60000;
                    NetworkStream stream = client.GetStream();
                    byte[] bytes = Encoding.UTF8.GetBytes(t.ToString());
                    stream.Write(bytes, 0, bytes.Length);
                    // Closing the send side marks the end of the request. CopyTo then reads until
                    // the server closes its side, each read limited by the 60-second timeout.
                    client.Client.Shutdown(SocketShutdown.Send);
                    MemoryStream answer = new MemoryStream();
                    stream.CopyTo(answer);
                    ReceiveInfo = Encoding.UTF8.GetString(answer.ToArray());
                }
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(ReceiveInfo);
                XmlElement root = doc.DocumentElement;
                // A reply with no Code element, or with a non-numeric one, throws. The catch then
                // reports 4000 and overwrites the reply that was received.
                Code = int.Parse(root["Code"].InnerText);
                Info = root["Info"] == null ? "" : root["Info"].InnerText;
                Message = root["Message"] == null ? "" : root["Message"].InnerText;
            }
            catch (Exception ex)
            {
                Code = 4000;
                Info = "";
                Message = "无法连接服务器 " + ip + ":" + point + " (" + ex.Message + ")";
                ReceiveInfo = "<?xml version=\"1.0\" encoding=\"utf-8\" ?><Renvazo><Code>4000</Code><Info></Info><Message>" + Escape(Message) + "</Message></Renvazo>";
            }
            args.Clear();
        }

        static string Escape(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }
    }
}
