/*
 * Keeps the program's settings in Soldenex.Lic, an XML file in the application folder, and manages
 * a Windows service named Yiran with the sc command. lic writes all eleven values at once and
 * replaces the file. Each getter reloads the file and reads one element by name, falling back to a
 * default when the file or the element is missing. install, resetyiran and uninstall each run two
 * sc commands in order, each waiting for the previous one to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;

namespace miledor
{
    /// <summary>
    /// 依然服务: 程序目录下的 Soldenex.Lic 配置文件,以及用 sc 命令安装、重启、卸载服务
    /// </summary>
    public class myyiran
    {
        private const string service = "Yiran";
        private static readonly string dir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string licfile = Path.Combine(dir, "Soldenex.Lic");

        //保存配置,元素顺序固定
        public void lic(string ftpip, string ftppath, string backpath, string rarpath, string mssqlpath, string mysqlpath, string mysqlpassword, string mailapi, int point, string yiranpass, string lic)
        {
            // Each row pairs an element name with its value, and the row order becomes the element
            // order in the file.
            string[,] values = { { "ftpip", ftpip }, { "ftppath", ftppath }, { "backpath", backpath }, { "rarpath", rarpath },
                { "mssqlpath", mssqlpath }, { "mysqlpath", mysqlpath }, { "mysqlpassword", mysqlpassword }, { "mailapi", mailapi },
                { "point", point.ToString() }, { "yiranpass", yiranpass }, { "lic", lic } };
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            XmlElement root = doc.CreateElement("Soldenex");
            doc.AppendChild(root);
            for (int i = 0; i < values.GetLength(0); i++)
            {
                // AppendChild returns the new element, so InnerText sets that element's text, with
                // markup characters escaped.
                root.AppendChild(doc.CreateElement(values[i, 0])).InnerText = values[i, 1];
            }
            // Save rewrites the whole file, which is why every setting is passed on each call.
            doc.Save(licfile);
        }

        //读取配置,没有文件时用默认值
        private string get(string name, string fallback)
        {
            // Nothing is cached: every getter reads the file again, so a save made through another
            // instance is seen at once.
            if (!File.Exists(licfile)) return fallback;
            XmlDocument doc = new XmlDocument();
            doc.Load(licfile);
            // The name is evaluated as an XPath relative to the root, so it selects the first
            // child element with that name.
            XmlNode node = doc.DocumentElement.SelectSingleNode(name);
            return node == null ? fallback : node.InnerText;
        }

        public string getip() { return get("ftpip", ""); }
        public string getftppath() { return get("ftppath", "C:\\Program Files\\Serv-U"); }
        public string getbackpath() { return get("backpath", "D:\\backup"); }
        public string getrarpath() { return get("rarpath", "C:\\Program Files\\WinRAR"); }
        public string getmssqlpath() { return get("mssqlpath", "D:\\mssql"); }
        public string getmysqlpath() { return get("mysqlpath", "D:\\mysql"); }
        public string getmysqlpassword() { return get("mysqlpassword", ""); }
        public string getmailapi() { return get("mailapi", ""); }
        /// <summary>
        /// int.Parse throws if the saved point is not a whole number in int range, for example
        /// "12a".
        /// </summary>
        public int getpoint() { return int.Parse(get("point", "1000")); }
        public string getyiranpass() { return get("yiranpass", ""); }
        public string getlic() { return get("lic", ""); }

        //运行中的服务写下的机器码
        public string getservercode()
        {
            string file = Path.Combine(dir, "Soldenex.Code");
            // The text is trimmed, so a trailing newline written by the service is dropped; when
            // the file is missing the result is "".
            return File.Exists(file) ? File.ReadAllText(file).Trim() : "";
        }

        public void dellog()
        {
            File.Delete(Path.Combine(dir, "Soldenex.Log"));
        }

        //安装并启动服务,服务程序在本程序目录下
        public void install()
        {
            // sc expects a space after "binPath=", and the quotes keep a folder containing spaces
            // as one argument.
            sc("create " + service + " binPath= \"" + Path.Combine(dir, "yiran.exe") + "\"");
            sc("start " + service);
        }

        //重启服务,使其读取新的配置
        public void resetyiran()
        {
            sc("stop " + service);
            sc("start " + service);
        }

        public void uninstall()
        {
            sc("stop " + service);
            sc("delete " + service);
        }

        private static void sc(string args)
        {
            // The exit code is never read. In uninstall, for example, a stop that fails because
            // the service is not running still lets the delete go ahead.
            ProcessStartInfo psi = new ProcessStartInfo("sc", args);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            using (Process p = Process.Start(psi))
            {
                // Waiting makes the steps strictly ordered, so start runs only after create or
                // stop has finished.
                p.WaitForExit();
            }
        }
    }
}
