/*
 * A borderless setup form gathers folder paths, passwords and other settings, and fills them on
 * load from getters on Yi and from the host's DNS address list. The install, update and uninstall
 * buttons each disable themselves and start a worker thread. That thread reads the controls
 * through Ui, removes single quotes, trims each value, then calls Yi methods in a fixed order with
 * short pauses. It posts progress to Info and re-enables its button at the end. WndProc answers
 * every hit test on the form's surface as caption, so the window can be dragged from any point.
 */
using System;
using System.Windows.Forms;
using System.Net;
using System.Threading;

namespace miledor
{
    public partial class soldenex : Form
    {
        //修改系统消息:
        // 父类方法WndProc(ref Message m)作用:处理系统发送的与系统操作相关的消息,此方法每接收一次消息都会执行一次
        //其中第1个参数m:代表的是当前消息的生成过程形参,通过分析我们可以看出系统会多次向窗体发出WM_NCHITTEST消息,
        //然后由m.Msg属性判断当前发出的消息是不是WM_NCHITTEST,是的话,便将窗体的鼠标热键区域设置为整个窗体区域：
        //消息转换常量
        private const int WM_NCHITTEST = 0x84;      //消息：鼠标位置命中测试
        /// <summary>
        /// Returning this for WM_NCHITTEST makes Windows treat the point as title bar, so a drag
        /// moves the borderless form.
        /// </summary>
        private const int HTCAPTION  = 0x2;         //鼠标在标题栏

        //添加用户根据按钮选择目录
        private PictureBox Openftp;
        private PictureBox Openback;
        private PictureBox Openrar;
        private PictureBox Openmssql;
        private PictureBox Openmysql;

        //选择路径信息,由打开目录按钮调用控制
        private TextBox Ftppath;
        private TextBox Backpath;
        private TextBox Rarpath;
        private TextBox Mssqlpath;
        private TextBox Mysqlpath;
        private TextBox Mysqlpass;
        private TextBox Mailapi;
        private TextBox Ypoint;
        private TextBox Ypass;
        private TextBox Ylic;

        //配置信息
        private ComboBox Iplist;
        private Label Info;

        //安装,更新,卸载按钮
        private PictureBox Yins;
        private PictureBox Yres;
        private PictureBox Yuns;

        //服务信息
        private TextBox Servercode;

        //关闭窗体
        private PictureBox Yclose;
        
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Created with the form and used both by the load handler on the UI thread and by the
        /// three worker threads.
        /// </summary>
        private myyiran Yi = new myyiran();
        public soldenex()
        {
            // Must run first: it creates every control and wires the Click and Load handlers that
            // the rest of the class relies on.
            InitializeComponent();
        }
        //选择路径
        private void Openftp_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves the text unchanged. Only an exception replaces it with
            // the fixed fallback path below; the next four handlers follow the same pattern.
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    Ftppath.Text = fbd.SelectedPath;
                }
            }
            catch (Exception)
            {
                Ftppath.Text = "C:\\Program Files\\Serv-U";
            }
        }
        private void Openback_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    Backpath.Text = fbd.SelectedPath;
                }
            }
            catch (Exception)
            {
                Backpath.Text = "D:\\backup";
            }
        }
        private void Openrar_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    Rarpath.Text = fbd.SelectedPath;
                }
            }
            catch (Exception)
            {
                Rarpath.Text = "C:\\Program Files\\WinRAR";
            }
        }
        private void Openmssql_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    Mssqlpath.Text = fbd.SelectedPath;
                }
            }
            catch (Exception)
            {
                Mssqlpath.Text = "D:\\mssql";
            }
        }
        private void Openmysql_Click(object sender, EventArgs e)
        {
            try
            {
                FolderBrowserDialog fbd = new FolderBrowserDialog();
                if (fbd.ShowDialog() == DialogResult.OK)
                {
                    Mysqlpath.Text = fbd.SelectedPath;
                }
            }
            catch (Exception)
            {
                Mysqlpath.Text = "D:\\mysql";
            }
        }
        //开始运行
        private void soldenex_Load(object sender, EventArgs e)
        {
            //加载IP列表.加载路径信息.加载依然服务安全信息
            getiplist();
            // Ypoint comes back as a number and is shown as text; the install and update workers
            // parse it back to an int.
            Ftppath.Text = Yi.getftppath();
            Backpath.Text = Yi.getbackpath();
            Rarpath.Text = Yi.getrarpath();
            Mssqlpath.Text = Yi.getmssqlpath();
            Mysqlpath.Text = Yi.getmysqlpath();
            Mysqlpass.Text = Yi.getmysqlpassword();
            Mailapi.Text = Yi.getmailapi();
            Ypoint.Text = Yi.getpoint().ToString();
            Ypass.Text = Yi.getyiranpass();
            Ylic.Text = Yi.getlic();
            Servercode.Text = Yi.getservercode();
        }


        //获取服务器ip生成选择列表
        private bool getiplist()
        {
            // The address list is queried again on every iteration. The index getipnum returns
            // only lines up with these Items if DNS returns the same order each time.
            for (int i = 0; i < Dns.GetHostAddresses(Dns.GetHostName()).Length; i++)
            {
                Iplist.Items.Add(Dns.GetHostAddresses(Dns.GetHostName())[i]);
            }
            // Preselects the address matching Yi.getip(), or the first entry when none matches.
            Iplist.SelectedIndex = getipnum(Yi.getip());
            return true;
        }
        //获取IP地址坐标以预选Iplist值
        private int getipnum(string ip)
        {
            try
            {
                int ipnum = 0;
                for (int i = 0; i < Dns.GetHostAddresses(Dns.GetHostName()).Length; i++)
                {
                    if (Dns.GetHostAddresses(Dns.GetHostName())[i].ToString().ToLower() == ip.ToLower())
                    {
                        ipnum = i;
                    }
                }
                return ipnum;
            }
            catch
            {
                return 0;
            }

        }
        //安装依然
        private void Yinstall()
        {
            // Runs on a worker thread, so every control read or write below is marshalled through
            // Ui.
            Ui(() => Yins.Enabled = false);

            // The selected IPAddress is turned into its text form; like every field here it loses
            // all single quotes and surrounding whitespace.
            string ftpip = Ui(() => Iplist.SelectedItem.ToString()).Replace("'", "").Trim();
            string ftppath = Ui(() => Ftppath.Text).Replace("'", "").Trim();
            string backpath = Ui(() => Backpath.Text).Replace("'", "").Trim();
            string rarpath = Ui(() => Rarpath.Text).Replace("'", "").Trim();
            string mssqlpath = Ui(() => Mssqlpath.Text).Replace("'", "").Trim();
            string mysqlpath = Ui(() => Mysqlpath.Text).Replace("'", "").Trim();
            string mysqlpassword = Ui(() => Mysqlpass.Text).Replace("'", "").Trim();
            string mailapi = Ui(() => Mailapi.Text).Replace("'", "").Trim();
            int point;
            try
            {
                // Text that is empty, non-numeric or out of int range falls back to 1000; for
                // example " 500 " gives 500 and "abc" gives 1000.
                point = int.Parse(Ui(() => Ypoint.Text).Replace("'", "").Trim());
            }
            catch
            {
                point = 1000;
            }
            string yiranpass = Ui(() => Ypass.Text).Replace("'", "").Trim();
            string lic = Ui(() => Ylic.Text).Replace("'", "").Trim();

            Ui(() => Info.Text = "正在保存 Soldenex.Lic 文件,请稍等……");
            // Receives all eleven gathered values before install, then resetyiran and the server
            // code read-back follow in that order.
            Yi.lic(ftpip, ftppath, backpath, rarpath, mssqlpath, mysqlpath, mysqlpassword, mailapi, point, yiranpass, lic);

            Ui(() => Info.Text = "正在安装依然服务,请稍等……");
            Thread.Sleep(500);
            Yi.install();


            Ui(() => Info.Text = "正在启动依然服务,请稍等……");
            Thread.Sleep(100);
            Yi.resetyiran();
           
            Ui(() => Info.Text = "正在读取您的机器码,请稍等……");
            // After a two-second pause, getservercode is called inside the UI delegate, so it runs
            // on the UI thread.
            Thread.Sleep(2000);
            Ui(() => Servercode.Text = Yi.getservercode());

            Ui(() => Info.Text = "依然服务端已成功安装");
            Ui(() => Yins.Enabled = true);
            // Runs after the button is enabled again, so a new click can overlap this last call.
            Yi.dellog();
        }
        //卸载依然
        private void Yuninstall()
        {
            // Unlike install and update, no field values are read; only Yi.uninstall and Yi.dellog
            // are called.
            Ui(() => Yuns.Enabled = false);
            Ui(() => Info.Text = "正在卸载依然服务端,请稍等……");
            Yi.uninstall();
            Ui(() => Info.Text = "依然服务端已成功卸载,感谢您使用依然主机管理系统");
            Ui(() => Yuns.Enabled = true);
            Yi.dellog();
        }
        //更新配置
        private void Yreset()
        {
            Ui(() => Yres.Enabled = false);

            // Gathers the same values as Yinstall and calls Yi.lic, but skips Yi.install and goes
            // straight to resetyiran.
            string ftpip = Ui(() => Iplist.SelectedItem.ToString()).Replace("'", "").Trim();
            string ftppath = Ui(() => Ftppath.Text).Replace("'", "").Trim();
            string backpath = Ui(() => Backpath.Text).Replace("'", "").Trim();
            string rarpath = Ui(() => Rarpath.Text).Replace("'", "").Trim();
            string mssqlpath = Ui(() => Mssqlpath.Text).Replace("'", "").Trim();
            string mysqlpath = Ui(() => Mysqlpath.Text).Replace("'", "").Trim();
            string mysqlpassword = Ui(() => Mysqlpass.Text).Replace("'", "").Trim();
            string mailapi = Ui(() => Mailapi.Text).Replace("'", "").Trim();
            int point;
            try
            {
                point = int.Parse(Ui(() => Ypoint.Text).Replace("'", "").Trim());
            }
            catch
            {
                point = 1000;
            }
            string yiranpass = Ui(() => Ypass.Text).Replace("'", "").Trim();
            string lic = Ui(() => Ylic.Text).Replace("'", "").Trim();

            Ui(() => Info.Text = "正在保存 Soldenex.Lic 文件,请稍等……");
            Yi.lic(ftpip, ftppath, backpath, rarpath, mssqlpath, mysqlpath, mysqlpassword, mailapi, point, yiranpass, lic);

            Ui(() => Info.Text = "正在重新启动依然服务端,请稍等……");
            Thread.Sleep(300);
            Yi.resetyiran();

            Ui(() => Info.Text = "依然服务端已重启启动");
            Ui(() => Yres.Enabled = true);
            Yi.dellog();
        }

        //在界面线程上读写控件 (安装,卸载,更新在另一线程运行)
        private T Ui<T>(Func<T> get)
        {
            // Invoke blocks the worker until the delegate has run on the UI thread, then returns
            // its result as object, which is cast back to T. An assignment such as Info.Text = "…"
            // is an expression, so it fits Func<T> and yields the assigned value.
            return (T)Invoke(get);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            Info.Text = Iplist.SelectedItem.ToString();
        }

        /// <summary>
        /// Each click starts a new thread, so the message loop keeps painting while the steps run;
        /// the button is disabled first, so a second click cannot start another.
        /// </summary>
        private void Yins_Click(object sender, EventArgs e)
        {
            Yins.Enabled = false;
            Thread th = new Thread(Yinstall);
            th.Start();
        }

        private void Yuns_Click(object sender, EventArgs e)
        {
            // Same pattern as Yins_Click; the worker re-enables the button when it finishes.
            Yuns.Enabled = false;
            Thread th = new Thread(Yuninstall);
            th.Start();
        }

        private void Yres_Click(object sender, EventArgs e)
        {
            Yres.Enabled = false;
            Thread th = new Thread(Yreset);
            th.Start();
        }

        private void Yclose_Click(object sender, EventArgs e)
        {
            // This is the form passed to Application.Run, so closing it ends the message loop and
            // Main returns.
            this.Close();
            this.Dispose();
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case WM_NCHITTEST:
                    // Setting Result and returning skips base.WndProc for this message. Every
                    // other message goes to the default handling below.
                    m.Result = new IntPtr(HTCAPTION);
                    return;
            }
            base.WndProc(ref m);
        }
    }
}
