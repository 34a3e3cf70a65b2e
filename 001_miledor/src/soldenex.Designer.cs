namespace miledor {
    partial class soldenex {

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(soldenex));
            this.Openftp = new System.Windows.Forms.PictureBox();
            this.Openback = new System.Windows.Forms.PictureBox();
            this.Openrar = new System.Windows.Forms.PictureBox();
            this.Openmssql = new System.Windows.Forms.PictureBox();
            this.Openmysql = new System.Windows.Forms.PictureBox();
            this.Ftppath = new System.Windows.Forms.TextBox();
            this.Backpath = new System.Windows.Forms.TextBox();
            this.Rarpath = new System.Windows.Forms.TextBox();
            this.Mssqlpath = new System.Windows.Forms.TextBox();
            this.Mysqlpath = new System.Windows.Forms.TextBox();
            this.Mysqlpass = new System.Windows.Forms.TextBox();
            this.Mailapi = new System.Windows.Forms.TextBox();
            this.Ypoint = new System.Windows.Forms.TextBox();
            this.Ypass = new System.Windows.Forms.TextBox();
            this.Ylic = new System.Windows.Forms.TextBox();
            this.Iplist = new System.Windows.Forms.ComboBox();
            this.Info = new System.Windows.Forms.Label();
            this.Yins = new System.Windows.Forms.PictureBox();
            this.Yres = new System.Windows.Forms.PictureBox();
            this.Yuns = new System.Windows.Forms.PictureBox();
            this.Servercode = new System.Windows.Forms.TextBox();
            this.Yclose = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.Openftp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Openback)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Openrar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Openmssql)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Openmysql)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Yins)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Yres)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Yuns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Yclose)).BeginInit();
            this.SuspendLayout();
            // 
            // Openftp
            // 
            this.Openftp.BackColor = System.Drawing.Color.Transparent;
            this.Openftp.BackgroundImage = global::miledor.Properties.Resources.sel;
            this.Openftp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Openftp.Location = new System.Drawing.Point(422, 103);
            this.Openftp.Name = "Openftp";
            this.Openftp.Size = new System.Drawing.Size(56, 34);
            this.Openftp.TabIndex = 0;
            this.Openftp.TabStop = false;
            this.Openftp.Click += new System.EventHandler(this.Openftp_Click);
            // 
            // Openback
            // 
            this.Openback.BackColor = System.Drawing.Color.Transparent;
            this.Openback.BackgroundImage = global::miledor.Properties.Resources.sel;
            this.Openback.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Openback.Location = new System.Drawing.Point(422, 153);
            this.Openback.Name = "Openback";
            this.Openback.Size = new System.Drawing.Size(56, 34);
            this.Openback.TabIndex = 1;
            this.Openback.TabStop = false;
            this.Openback.Click += new System.EventHandler(this.Openback_Click);
            // 
            // Openrar
            // 
            this.Openrar.BackColor = System.Drawing.Color.Transparent;
            this.Openrar.BackgroundImage = global::miledor.Properties.Resources.sel;
            this.Openrar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Openrar.Location = new System.Drawing.Point(422, 204);
            this.Openrar.Name = "Openrar";
            this.Openrar.Size = new System.Drawing.Size(56, 34);
            this.Openrar.TabIndex = 2;
            this.Openrar.TabStop = false;
            this.Openrar.Click += new System.EventHandler(this.Openrar_Click);
            // 
            // Openmssql
            // 
            this.Openmssql.BackColor = System.Drawing.Color.Transparent;
            this.Openmssql.BackgroundImage = global::miledor.Properties.Resources.sel;
            this.Openmssql.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Openmssql.Location = new System.Drawing.Point(422, 253);
            this.Openmssql.Name = "Openmssql";
            this.Openmssql.Size = new System.Drawing.Size(56, 34);
            this.Openmssql.TabIndex = 3;
            this.Openmssql.TabStop = false;
            this.Openmssql.Click += new System.EventHandler(this.Openmssql_Click);
            // 
            // Openmysql
            // 
            this.Openmysql.BackColor = System.Drawing.Color.Transparent;
            this.Openmysql.BackgroundImage = global::miledor.Properties.Resources.sel;
            this.Openmysql.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Openmysql.Location = new System.Drawing.Point(422, 303);
            this.Openmysql.Name = "Openmysql";
            this.Openmysql.Size = new System.Drawing.Size(56, 34);
            this.Openmysql.TabIndex = 4;
            this.Openmysql.TabStop = false;
            this.Openmysql.Click += new System.EventHandler(this.Openmysql_Click);
            // 
            // Ftppath
            // 
            this.Ftppath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Ftppath.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Ftppath.Location = new System.Drawing.Point(134, 110);
            this.Ftppath.Name = "Ftppath";
            this.Ftppath.Size = new System.Drawing.Size(274, 19);
            this.Ftppath.TabIndex = 6;
            // 
            // Backpath
            // 
            this.Backpath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Backpath.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Backpath.Location = new System.Drawing.Point(134, 161);
            this.Backpath.Name = "Backpath";
            this.Backpath.Size = new System.Drawing.Size(274, 19);
            this.Backpath.TabIndex = 7;
            // 
            // Rarpath
            // 
            this.Rarpath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Rarpath.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Rarpath.Location = new System.Drawing.Point(134, 210);
            this.Rarpath.Name = "Rarpath";
            this.Rarpath.Size = new System.Drawing.Size(274, 19);
            this.Rarpath.TabIndex = 8;
            // 
            // Mssqlpath
            // 
            this.Mssqlpath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Mssqlpath.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Mssqlpath.Location = new System.Drawing.Point(134, 260);
            this.Mssqlpath.Name = "Mssqlpath";
            this.Mssqlpath.Size = new System.Drawing.Size(274, 19);
            this.Mssqlpath.TabIndex = 9;
            // 
            // Mysqlpath
            // 
            this.Mysqlpath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Mysqlpath.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Mysqlpath.Location = new System.Drawing.Point(134, 310);
            this.Mysqlpath.Name = "Mysqlpath";
            this.Mysqlpath.Size = new System.Drawing.Size(274, 19);
            this.Mysqlpath.TabIndex = 10;
            // 
            // Mysqlpass
            // 
            this.Mysqlpass.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Mysqlpass.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Mysqlpass.Location = new System.Drawing.Point(134, 360);
            this.Mysqlpass.Name = "Mysqlpass";
            this.Mysqlpass.Size = new System.Drawing.Size(274, 19);
            this.Mysqlpass.TabIndex = 11;
            // 
            // Mailapi
            // 
            this.Mailapi.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Mailapi.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Mailapi.Location = new System.Drawing.Point(134, 410);
            this.Mailapi.Name = "Mailapi";
            this.Mailapi.Size = new System.Drawing.Size(274, 19);
            this.Mailapi.TabIndex = 12;
            // 
            // Ypoint
            // 
            this.Ypoint.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Ypoint.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Ypoint.Location = new System.Drawing.Point(132, 461);
            this.Ypoint.Name = "Ypoint";
            this.Ypoint.Size = new System.Drawing.Size(79, 19);
            this.Ypoint.TabIndex = 13;
            // 
            // Ypass
            // 
            this.Ypass.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Ypass.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Ypass.Location = new System.Drawing.Point(329, 461);
            this.Ypass.Name = "Ypass";
            this.Ypass.Size = new System.Drawing.Size(131, 19);
            this.Ypass.TabIndex = 14;
            // 
            // Ylic
            // 
            this.Ylic.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Ylic.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Ylic.Location = new System.Drawing.Point(134, 510);
            this.Ylic.Name = "Ylic";
            this.Ylic.Size = new System.Drawing.Size(274, 19);
            this.Ylic.TabIndex = 15;
            // 
            // Iplist
            // 
            this.Iplist.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Iplist.FormattingEnabled = true;
            this.Iplist.Location = new System.Drawing.Point(151, 59);
            this.Iplist.Name = "Iplist";
            this.Iplist.Size = new System.Drawing.Size(188, 20);
            this.Iplist.TabIndex = 16;
            // 
            // Info
            // 
            this.Info.AutoSize = true;
            this.Info.BackColor = System.Drawing.Color.Transparent;
            this.Info.Location = new System.Drawing.Point(130, 598);
            this.Info.Name = "Info";
            this.Info.Size = new System.Drawing.Size(0, 12);
            this.Info.TabIndex = 17;
            // 
            // Yins
            // 
            this.Yins.BackColor = System.Drawing.Color.Transparent;
            this.Yins.BackgroundImage = global::miledor.Properties.Resources.install;
            this.Yins.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Yins.Location = new System.Drawing.Point(167, 625);
            this.Yins.Name = "Yins";
            this.Yins.Size = new System.Drawing.Size(156, 35);
            this.Yins.TabIndex = 19;
            this.Yins.TabStop = false;
            this.Yins.Click += new System.EventHandler(this.Yins_Click);
            // 
            // Yres
            // 
            this.Yres.BackColor = System.Drawing.Color.Transparent;
            this.Yres.BackgroundImage = global::miledor.Properties.Resources.reset;
            this.Yres.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Yres.Location = new System.Drawing.Point(20, 625);
            this.Yres.Name = "Yres";
            this.Yres.Size = new System.Drawing.Size(120, 35);
            this.Yres.TabIndex = 20;
            this.Yres.TabStop = false;
            this.Yres.Click += new System.EventHandler(this.Yres_Click);
            // 
            // Yuns
            // 
            this.Yuns.BackColor = System.Drawing.Color.Transparent;
            this.Yuns.BackgroundImage = global::miledor.Properties.Resources.uninstall;
            this.Yuns.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Yuns.Location = new System.Drawing.Point(359, 626);
            this.Yuns.Name = "Yuns";
            this.Yuns.Size = new System.Drawing.Size(120, 35);
            this.Yuns.TabIndex = 21;
            this.Yuns.TabStop = false;
            this.Yuns.Click += new System.EventHandler(this.Yuns_Click);
            // 
            // Servercode
            // 
            this.Servercode.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Servercode.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Servercode.ForeColor = System.Drawing.Color.Red;
            this.Servercode.Location = new System.Drawing.Point(132, 559);
            this.Servercode.Name = "Servercode";
            this.Servercode.Size = new System.Drawing.Size(274, 19);
            this.Servercode.TabIndex = 22;
            // 
            // Yclose
            // 
            this.Yclose.BackColor = System.Drawing.Color.Transparent;
            this.Yclose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Yclose.Image = global::miledor.Properties.Resources.close;
            this.Yclose.Location = new System.Drawing.Point(460, 6);
            this.Yclose.Name = "Yclose";
            this.Yclose.Size = new System.Drawing.Size(18, 18);
            this.Yclose.TabIndex = 23;
            this.Yclose.TabStop = false;
            this.Yclose.Click += new System.EventHandler(this.Yclose_Click);
            // 
            // soldenex
            // 
            this.BackgroundImage = global::miledor.Properties.Resources.serversetup;
            this.ClientSize = new System.Drawing.Size(500, 700);
            this.Controls.Add(this.Yclose);
            this.Controls.Add(this.Servercode);
            this.Controls.Add(this.Yuns);
            this.Controls.Add(this.Yres);
            this.Controls.Add(this.Yins);
            this.Controls.Add(this.Info);
            this.Controls.Add(this.Iplist);
            this.Controls.Add(this.Ylic);
            this.Controls.Add(this.Ypass);
            this.Controls.Add(this.Ypoint);
            this.Controls.Add(this.Mailapi);
            this.Controls.Add(this.Mysqlpass);
            this.Controls.Add(this.Mysqlpath);
            this.Controls.Add(this.Mssqlpath);
            this.Controls.Add(this.Rarpath);
            this.Controls.Add(this.Backpath);
            this.Controls.Add(this.Ftppath);
            this.Controls.Add(this.Openmysql);
            this.Controls.Add(this.Openmssql);
            this.Controls.Add(this.Openrar);
            this.Controls.Add(this.Openback);
            this.Controls.Add(this.Openftp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximumSize = new System.Drawing.Size(500, 700);
            this.Name = "soldenex";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "依然小助手";
            this.TransparencyKey = System.Drawing.SystemColors.Control;
            this.Load += new System.EventHandler(this.soldenex_Load);
            ((System.ComponentModel.ISupportInitialize)(this.Openftp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Openback)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Openrar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Openmssql)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Openmysql)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Yins)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Yres)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Yuns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Yclose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
