// Stand-in for the Yiran service agent that the panel commands on each hosting server.
// Run: mono Yiran.exe <folder holding Soldenex.Lic>. Reads Soldenex.Lic, listens on its point,
// answers one XML command per connection (<Yiran><PassWord/><CMD/><Add/>…</Yiran> in, <Renvazo><Code/><Info/><Message/></Renvazo> out), keeps its state in Yiran.State.xml,
// writes its machine code to Soldenex.Code and a line per command to Soldenex.Log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Yiran
{
    // 命令失败时抛出, 回答 Code 2000
    class Fail : Exception { public Fail(string m) : base(m) { } }

    partial class Program
    {
        static string dir;
        static Dictionary<string, string> lic = new Dictionary<string, string>();
        static string machinecode;

        static string Lic(string name) { string v; return lic.TryGetValue(name, out v) ? v : ""; }

        static int Main(string[] args)
        {
            dir = Path.GetFullPath(args.Length > 0 ? args[0] : ".");
            XElement root = XElement.Load(Path.Combine(dir, "Soldenex.Lic"));
            foreach (XElement e in root.Elements()) lic[e.Name.LocalName] = e.Value.Trim();
            int point;
            if (!int.TryParse(Lic("point"), out point)) point = 1000;
            using (MD5 md5 = MD5.Create())
                machinecode = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(Dns.GetHostName() + "|" + Lic("ftpip")))).Replace("-", "");
            File.WriteAllText(Path.Combine(dir, "Soldenex.Code"), machinecode);
            LoadState();
            TcpListener listener = new TcpListener(IPAddress.Any, point);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Log("start", "point " + point, 1000);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    try { Serve(client); }
                    catch (Exception ex) { Log("error", ex.Message, 0); }
                }
            }
        }

        static void Serve(TcpClient client)
        {
            client.ReceiveTimeout = 10000;
            NetworkStream stream = client.GetStream();
            MemoryStream request = new MemoryStream();
            stream.CopyTo(request);
            if (request.Length == 0) return; // 只探测端口
            XElement req = XElement.Parse(Encoding.UTF8.GetString(request.ToArray()));
            string cmd = (string)req.Element("CMD") ?? "";
            string[] add = req.Elements("Add").Select(e => e.Value).ToArray();
            int code = 1000; string info = "", message;
            if ((string)req.Element("PassWord") != Lic("yiranpass")) { code = 3000; message = "密码错误"; }
            else if (!Commands.ContainsKey(cmd)) { code = 2000; message = "未知命令: " + cmd; }
            else
            {
                try { info = Commands[cmd](add) ?? ""; message = cmd + " 执行成功"; SaveState(); }
                catch (Exception ex) { code = 2000; message = ex is Fail ? ex.Message : cmd + " 执行失败: " + ex.Message; LoadState(); }
            }
            string answer = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + new XElement("Renvazo",
                new XElement("Code", code), new XElement("Info", info), new XElement("Message", message)).ToString(SaveOptions.DisableFormatting);
            byte[] bytes = Encoding.UTF8.GetBytes(answer);
            stream.Write(bytes, 0, bytes.Length);
            Log(cmd, ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString(), code);
        }

        static void Log(string cmd, string text, int code)
        {
            File.AppendAllText(Path.Combine(dir, "Soldenex.Log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + cmd + " " + code + " " + text + Environment.NewLine);
        }
    }
}
